/*
 * Builds the HTML edit form for one email rule, chosen by the id request value. It loads the
 * rule's name, description and stop flag, its conditions, and its actions merged with its
 * event-creating tasks, then writes every piece of markup straight to the supplied HtmlTextWriter.
 * Cached event types, agents and teams fill the option lists and the agent and team pickers, and
 * each stored task row runs two extra queries for the agents and teams already attached to it. A
 * hidden template action row whose fields end in 0 comes first, then one row per stored action
 * with suffixes 1, 2, 3 and so on. The counts of conditions and actions go into two hidden inputs
 * at the end.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;

using GARTATRO.Models;
using GARTATRO.Controllers;

namespace ASP
{
public partial class configuration_helpdeskemail_helpdeskemailactions_aspx : global::configuration_HelpdeskEmail_HelpdeskEmailActions, System.Web.IHttpHandler
{
    /// <summary>
    /// Writes the whole form in one pass, so the order of the Write calls is the order of the
    /// markup. Most attribute values are built from three adjacent writes: a literal ending in an
    /// opening quote, the encoded value, and a literal starting with the closing quote. Moving or
    /// dropping one of the three breaks the attribute, and often the rest of the tag.
    /// </summary>
    private void __Rendereditrulefrm(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer)
    {
        // Each output segment is closed by __PageInspector_EndRenderTracing and the next one
        // opened by __PageInspector_BeginRenderTracing on the same writer. Each call passes the
        // page path, two integers and a flag, and in this method the flag is true before literal
        // markup and false before code. Any Write added to the method needs the same balanced End
        // and Begin pair around it, as every segment here has.
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 182616, 10, true });
        __w.Write("\r\n        ");
        __PageInspector_EndRenderTracing(new object[] { __w });
        // All three queries and the three cached lookups run here, before the first table tag is
        // written. A failing query or a missing rule therefore stops rendering with nothing but
        // leading whitespace on the writer.
        __PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 182626, 1439, false });
        // The id comes from the HttpRequest indexer, which checks the query string, form, cookies
        // and server variables in turn, and it is bound as @p1 rather than pasted into the SQL.
        // Rows[0] takes the first matching row. An id that matches no rule leaves the table empty,
        // and the indexer then throws IndexOutOfRangeException.
        DataRow rule = GARTATRO.DB.ExecuteDataset("SELECT name, description, stopdispatching FROM htblspecialrules WHERE ruleid=@p1", new IDbDataParameter[]{GARTATRO.DB.NewDBParameter("@p1", Request["id"])}).Rows[0];
        // The conditions have no ORDER BY, so the order the database returns decides the 1-based
        // suffix each condition row receives below. An empty result is allowed: the loop writes no
        // rows and nrofconditions is written as 0.
        DataTable conds = GARTATRO.DB.ExecuteDataset("SELECT type, condition, text FROM htblspecialrulesconditions WHERE ruleid=@p1", new IDbDataParameter[]{GARTATRO.DB.NewDBParameter("@p1", Request["id"])});
        // Merges two sources into one table with a shared column layout, and the single @ruleid
        // parameter serves both halves. Task rows get the literal type 6, their own typeid moved
        // into eventtypeid, and a NULL typeid. Rows from htblspecialrulesactions keep their type
        // and typeid and get NULL in every task column. Later code therefore casts task columns
        // only when type is 6, and typeid only when type is 7. Example: one task plus actions (2,
        // 4) and (7, 30) gives three rows and nrofactions 3. UNION, unlike UNION ALL, collapses
        // identical rows, so two action rows with the same type and typeid come back as one.
        DataTable actions = GARTATRO.DB.ExecuteDataset(@"SELECT 6 as type, typeid as eventtypeid, NULL as typeid, taskid, minutesdelay, minutesrequired, title, description, allday, showtoteam FROM htblspecialrulestasks
                                                    WHERE ruleid=@ruleid
                                                    union
                                                    SELECT type, null, typeid, NULL, NULL, NULL, NULL, NULL, NULL, NULL FROM htblspecialrulesactions WHERE ruleid= @ruleid", new IDbDataParameter[]{GARTATRO.DB.NewDBParameter("@ruleid", Request["id"])});

        // The dictionary is enumerated through Values twice: once for the template row's event
        // type list and once inside every stored action row. Its enumeration order is therefore
        // the option order in each of those lists.
        Dictionary<int, EventType> eventTypes = EventTypeController.GetClonedCachedEventTypes();

        // Keeps only agents whose Active flag is set and whose Client.ClientID is not -1. This
        // filtered set is the only source for the available-agents lists, so an inactive agent is
        // never offered for selection, though it can still appear in a task's selected list, which
        // has its own query. Every agent must have a non-null Client, or the lambda throws
        // NullReferenceException.
        Dictionary<int, Agent> agents = AgentController.GetClonedCachedAgents().AsEnumerable().Where(agent => agent.Value.Active && agent.Value.Client.ClientID != -1).ToDictionary(agent => agent.Key, agent => agent.Value);

        //teams
        Dictionary<int, Team> teams = TeamController.GetClonedCachedTeams().OrderBy(team => team.Value.Name).ToDictionary(team => team.Key, team => team.Value);
        // The teams were sorted by Name before ToDictionary built the dictionary that the team
        // pickers below enumerate. The query results and cached lookups are all ready at this
        // point, and literal markup begins.
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 184065, 286, true });
        // The name input has class required, and its value attribute is left open. The next
        // segment writes the encoded name, and the one after starts with the closing quote.
        __w.Write("\r\n        <table>\r\n            <tr><td><label for=\"name\">Name:</label></td><td><input type=\"text\" id=\"name\" name=\"name\" class=\"required\" style=\"width: 400px;\" value=\"");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 184351, 17, false });
        // The object overload of HtmlEncode converts the column value to text and escapes quotes,
        // ampersands and angle brackets. A name containing a double quote therefore cannot end the
        // value attribute early, and a NULL name converts to an empty value.
        __w.Write(System.Web.HttpUtility.HtmlEncode((rule["name"])));
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 184368, 274, true });
        // Unlike the name input, the description input has no required class, so it is the one
        // rule field the markup allows to stay empty.
        __w.Write("\"/></td></tr>\r\n            <tr><td><label for=\"description\">Description:</label></td><td><input type=\"text\" id=\"description\" name=\"description\" style=\"width: 400px;\" value=\"");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 184642, 24, false });
        // Encoded the same way as the name. A NULL description renders as an empty value attribute
        // rather than the text of DBNull.
        __w.Write(System.Web.HttpUtility.HtmlEncode((rule["description"])));
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 184666, 262, true });
        // The checkbox tag is left open without its closing '/>' so that the next block can insert
        // the checked attribute inside the tag.
        __w.Write("\"/></td></tr>\r\n            <tr><td><label for=\"stopdispatching\">Stop processing other rules:</label></td><td><input type=\"checkbox\" id=\"stopdispatching\" name=\"stopdispatching\" ");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 184928, 38, false });
        // The cast needs stopdispatching to come back as a non-null Boolean, and a DBNull value
        // throws InvalidCastException. When the flag is false nothing is written, so the box
        // renders unchecked.
        if ((Boolean)rule["stopdispatching"])
        {
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 184966, 17, true });
        // No trailing space is needed after checked="checked", because the literal that follows
        // begins with '/>' and closes the tag directly.
        __w.Write("checked=\"checked\"");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 184983, 6, false });
        } 
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 184989, 503, true });
        // Closes the tag and the rule table, writes the chksm hidden input with an empty value,
        // and opens the Conditions fieldset and the table that the loop fills.
        __w.Write("/></td></tr>\r\n        </table>\r\n        <input type=\"hidden\" id=\"chksm\" name=\"chksm\" value=\"\"/>\r\n        <fieldset>\r\n            <legend>Conditions</legend>\r\n            <table>");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 185492, 71, false });
        // Writes one table row per stored condition. Field names use i + 1, so the first
        // condition's fields are conditiontype1, conditioncondition1 and conditiontext1, the
        // second's end in 2, and so on up to conds.Rows.Count. That same count is written into
        // nrofconditions at the end.
        for (int i = 0; i < conds.Rows.Count; i++)
        {
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 185563, 26, true });
__w.Write("\r\n                    <tr ");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 185589, 18, false });
// Only the first row gets the id conditiontr. When there are no conditions, no element on the page
// carries that id.
if (i == 0)
                        { 
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 185607, 16, true });
// The id is written with no leading space, because the preceding literal '<tr ' already supplies
// one. The literal that follows starts with '>', which closes the tr tag in both branches.
__w.Write("id=\"conditiontr\"");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 185623, 7, false });
} 
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 185630, 158, true });
// The select's name and id are each split around the encoded index, so both read conditiontype
// followed by the row number.
__w.Write(">\r\n                        <td class=\"conditiontd\" style=\"position: relative;\">\r\n                            <select class=\"conditiontype\" name=\"conditiontype");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 185788, 25, false });
// (i + 1).ToString() holds only digits, so HtmlEncode returns it unchanged. For i = 2 it writes 3.
__w.Write(System.Web.HttpUtility.HtmlEncode(( i + 1).ToString()));
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 185813, 19, true });
__w.Write("\" id=\"conditiontype");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 185832, 25, false });
__w.Write(System.Web.HttpUtility.HtmlEncode(( i + 1).ToString()));
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 185857, 89, true });
// The option tag is left open before each comparison so that selected="selected" can be written
// inside it. The next literal then supplies the closing '>' and the label.
__w.Write("\" style=\"width: 100px; float: left;\">\r\n                                <option value=\"1\" ");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 185946, 56, false });
// The type is compared as its string form rather than cast, so any numeric column type works here.
// Only the values 1, 2, 5 and 6 have options. A stored 3 or 4 matches none of them, no option is
// marked selected, and the browser shows the first option, Subject.
if (conds.Rows[i]["type"].ToString() == "1")
                                { 
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 186002, 19, true });
__w.Write("selected=\"selected\"");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 186021, 7, false });
} 
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 186028, 69, true });
__w.Write(">Subject</option>\r\n                                <option value=\"2\" ");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 186097, 56, false });
// Value 2 is labelled Description. Each of the four tests checks a different value, so at most one
// option per row is marked selected.
if (conds.Rows[i]["type"].ToString() == "2")
                                { 
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 186153, 19, true });
__w.Write("selected=\"selected\"");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 186172, 7, false });
} 
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 186179, 55, true });
__w.Write(">Description</option>\r\n                                ");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 186363, 34, true });
__w.Write("\r\n                                ");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 186523, 52, true });
// The two segments just before this one write only whitespace, so the option list goes straight
// from value 2 to value 5 with nothing in between.
__w.Write("\r\n                                <option value=\"5\" ");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 186575, 56, false });
// Value 5 is labelled From E-mail and value 6 To E-mail. Both are tested with the same string
// comparison as the earlier options.
if (conds.Rows[i]["type"].ToString() == "5")
                                { 
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 186631, 19, true });
__w.Write("selected=\"selected\"");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 186650, 7, false });
} 
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 186657, 73, true });
__w.Write(">From E-mail</option>\r\n                                <option value=\"6\" ");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 186730, 56, false });
if (conds.Rows[i]["type"].ToString() == "6")
                                { 
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 186786, 19, true });
__w.Write("selected=\"selected\"");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 186805, 7, false });
} 
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 186812, 147, true });
// Closes the type select and opens the comparison select. Its name and id are conditioncondition
// followed by the same 1-based index.
__w.Write(">To E-mail</option>\r\n                            </select>\r\n                            <select class=\"conditioncondition\" name=\"conditioncondition");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 186959, 25, false });
__w.Write(System.Web.HttpUtility.HtmlEncode(( i + 1).ToString()));
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 186984, 24, true });
__w.Write("\" id=\"conditioncondition");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 187008, 25, false });
__w.Write(System.Web.HttpUtility.HtmlEncode(( i + 1).ToString()));
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 187033, 107, true });
// The comparison select is narrower and sits beside the type select with a 10px left margin. Its
// option tag is left open for the selection test.
__w.Write("\" style=\"width: 90px; float: left; margin-left: 10px;\">\r\n                                <option value=\"1\" ");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 187140, 61, false });
// Values 1 to 4 are labelled, in order, Equal, Not Equal, Like and Not Like. As with type, the
// stored value is compared as text. Any other value leaves no option selected, and the browser
// then shows Equal.
if (conds.Rows[i]["condition"].ToString() == "1")
                                { 
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 187201, 19, true });
__w.Write("selected=\"selected\"");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 187220, 7, false });
} 
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 187227, 67, true });
__w.Write(">Equal</option>\r\n                                <option value=\"2\" ");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 187294, 61, false });
if (conds.Rows[i]["condition"].ToString() == "2")
                                { 
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 187355, 19, true });
__w.Write("selected=\"selected\"");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 187374, 7, false });
} 
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 187381, 71, true });
__w.Write(">Not Equal</option>\r\n                                <option value=\"3\" ");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 187452, 61, false });
if (conds.Rows[i]["condition"].ToString() == "3")
                                { 
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 187513, 19, true });
__w.Write("selected=\"selected\"");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 187532, 7, false });
} 
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 187539, 66, true });
__w.Write(">Like</option>\r\n                                <option value=\"4\" ");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 187605, 61, false });
if (conds.Rows[i]["condition"].ToString() == "4")
                                { 
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 187666, 19, true });
__w.Write("selected=\"selected\"");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 187685, 7, false });
} 
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 187692, 156, true });
// The text input has class required as well as conditiontext. Its name and id take the same
// 1-based suffix as the two selects in the row.
__w.Write(">Not Like</option>\r\n                            </select>\r\n                            <input type=\"text\" class=\"conditiontext required\" name=\"conditiontext");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 187848, 25, false });
__w.Write(System.Web.HttpUtility.HtmlEncode(( i + 1).ToString()));
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 187873, 19, true });
__w.Write("\" id=\"conditiontext");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 187892, 25, false });
__w.Write(System.Web.HttpUtility.HtmlEncode(( i + 1).ToString()));
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 187917, 47, true });
__w.Write("\" style=\"margin-left: 10px;width:400px\" value=\"");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 187964, 33, false });
// The stored match text is encoded before it goes inside value="", so a double quote or angle
// bracket in a pattern stays part of the text instead of ending the attribute.
__w.Write(System.Web.HttpUtility.HtmlEncode((conds.Rows[i]["text"])));
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 187997, 61, true });
// The remove link's style attribute is left open so that the next block can append display: none
// inside the same attribute.
__w.Write("\"/>\r\n                            <a style=\"margin-left: 10px;");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 188058, 17, false });
// Only the first condition's remove link is hidden. The first row therefore has no visible remove
// control, while every later row has one.
if (i == 0)
                            { 
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 188075, 14, true });
__w.Write("display: none;");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 188089, 6, false });
} 
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 188095, 74, true });
__w.Write("\" href=\"#\" class=\"removeCondition btn\" title=\"remove condition\"><img src=\"");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 188169, 25, false });
// PathPrefix() is written immediately before the relative path, so the image src becomes the
// prefix followed by images/minus.png. Every icon on the form builds its src this way.
__w.Write(GARTATRO.General.PathPrefix());
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 188194, 335, true });
// Closes the remove link, the cell and the row. These closing tags are written for every
// condition, including the first.
__w.Write("images/minus.png\" alt=\"remove condition\" width=\"10\" height=\"10\"/></a>\r\n                        </td>\r\n                    </tr>");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 188529, 7, false });
}
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 188536, 223, true });
// Closes the conditions table after the last row and writes the addCondition link, which sits
// outside the table. Its icon src is again PathPrefix followed by images/plus.png.
__w.Write("\r\n            </table>\r\n            <div style=\"margin-top: 10px; margin-bottom: 5px;\">\r\n                <a style=\"margin-left: 4px; margin-top: -4px;\" href=\"#\" id=\"addCondition\" class=\"btn\" title=\"add condition\"><img src=\"");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 188759, 25, false });
__w.Write(GARTATRO.General.PathPrefix());
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 188784, 3479, true });
// Opens the Actions fieldset with a hidden row whose id is actiontemplate. Every field in this row
// ends in 0. The action type select lists codes 1 to 8 with none marked selected, the second
// select is empty with an empty data-selected, and the task panel starts hidden. Stored rows below
// use suffixes from 1 upward, so the template's names never clash with theirs, and the template is
// not counted in nrofactions.
__w.Write("images/plus.png\" alt=\"add condition\" width=\"10\" height=\"10\"/></a>\r\n            </div>\r\n        </fieldset>\r\n        <fieldset>\r\n            <legend>Actions</legend>\r\n            <table>\r\n                <tr id=\"actiontemplate\" style=\"display: none;\">\r\n                    <td>\r\n                        <select class=\"actiontype\" name=\"actiontype0\" id=\"actiontype0\" style=\"float: left;\"><option value=\"1\">Set Ticket Type</option><option value=\"2\">Set State</option><option value=\"3\">Set Priority</option><option value=\"4\">Assign to Team</option><option value=\"5\">Assign to Agent</option><option value=\"6\">Add Event</option><option value=\"7\">Set follow up</option><option value=\"8\">Ignore E-mail</option></select>\r\n                        <select class=\"actionaction\" name=\"actionaction0\" id=\"actionaction0\" style=\"float: left; width: 227px; margin-left: 10px;\" data-selected=\"\"></select>\r\n                        <div class=\"taskconstruction\" style=\"margin-left: 10px; float: left; margin-top: -5px; display: none;\">\r\n                            <table>\r\n                                <tr><td><label for=\"tasktitle0\"><strong>Title</strong></label></td><td><input type=\"text\" class=\"tasktitle\" id=\"tasktitle0\" name=\"tasktitle0\" style=\"width: 250px;\"/></td></tr>\r\n                                <tr><td><label for=\"taskdescription0\"><strong>Description</strong></label></td><td><textarea class=\"taskdescription\" id=\"taskdescription0\" name=\"taskdescription0\" style=\"width: 250px\"></textarea></td></tr>\r\n                                <tr><td><label for=\"tasktypeselect0\"><strong>Event type</strong></label></td><td><select class=\"tasktypeselect\" id=\"tasktypeselect0\" name=\"tasktypeselect0\" style=\"width: 250px\">");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 192263, 53, false });
                                                        // The template's event type list has one option per
                                                        // cached event type, none of them selected. Each
                                                        // option is coloured by an inline style taken from
                                                        // the event type's Color.
                                                        foreach (var et in eventTypes.Values)
                                                        { 
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 192316, 81, true });
__w.Write("\r\n                                                                <option value=\"");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 192397, 23, false });
// EventTypeID is numeric and is written unencoded as digits. Color and Name are strings and go
// through HtmlEncode.
__w.Write(et.EventTypeID);
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 192420, 16, true });
__w.Write("\" style=\"color: ");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 192436, 17, false });
// The color value sits inside a style attribute. Encoding keeps a quote in the stored value from
// closing the attribute.
__w.Write(System.Web.HttpUtility.HtmlEncode(et.Color));
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 192453, 4, true });
__w.Write(";\" >");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 192457, 15, false });
__w.Write(System.Web.HttpUtility.HtmlEncode(et.Name));
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 192472, 75, true });
__w.Write("</option>    \r\n                                                            ");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 192547, 7, false });
} 
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 192554, 3517, true });
// Template defaults: both checkboxes unchecked, minutes required 15 and minutes delay 60. Stored
// rows whose minutesrequired or minutesdelay is NULL fall back to these same numbers, so a new
// action and an action without task data show the same defaults. The available-agents table with
// its header comes next.
__w.Write("\r\n                                </select></td></tr>\r\n                                <tr><td><label for=\"allday0\"><strong>All day</strong></label></td><td><input type=\"checkbox\" class=\"allday\" id=\"allday0\" name=\"allday0\"/></td></tr>\r\n                                <tr><td><label for=\"showtoteam0\"><strong>Show to team</strong></label></td><td><input type=\"checkbox\" class=\"showtoteam\" id=\"showtoteam0\" name=\"showtoteam0\"/></td></tr>\r\n                                <tr><td><label for=\"taskrequired0\"><strong>Minutes required</strong></label></td><td><input type=\"text\" class=\"number taskrequired\" id=\"taskrequired0\" name=\"taskrequired0\" style=\"width: 60px;\" value=\"15\"/></td></tr>\r\n                                <tr><td><label for=\"taskdelay0\"><strong>Minutes delay</strong></label></td><td><input type=\"text\" class=\"number taskdelay\" id=\"taskdelay0\" name=\"taskdelay0\" style=\"width: 60px;\" value=\"60\"/></td></tr>\r\n                            </table>\r\n                            <table class=\"agentselect\">\r\n                                <tr>\r\n                                    <td valign=\"top\"><table class=\"available\"><thead><tr><th>");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 196071, 20, false });
__w.Write(GARTATRO.Tr.Do("Agent"));
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 196091, 299, true });
__w.Write("</th></tr></thead><tbody>");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 196390, 194, false });
                                                                // The template's available list holds every filtered
                                                                // agent, since a new action has no one selected. Its
                                                                // selected table body is written empty, and the
                                                                // hidden agents0 input has an empty value.
                                                                foreach (var agent in agents.Values)
                                                                { 
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 196584, 95, true });
__w.Write("\r\n                                                                                <tr data-id=\"");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 196679, 18, false });
// Each row's data-id is the AgentID, the same key that the selected rows further down write from
// their query. This lets one agent be matched across both tables.
__w.Write(agent.AgentID);
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 196697, 105, true });
__w.Write("\">\r\n                                                                                    <td class=\"name\">");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 196802, 23, false });
// The visible text in the available list is the agent's Client.Name, encoded because it is free
// text.
__w.Write(System.Web.HttpUtility.HtmlEncode(agent.Client.Name));
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 196825, 162, true });
__w.Write("</td>\r\n                                                                                </tr>\r\n                                                                    ");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 196987, 5, false });
} 
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 196992, 358, true });
// Between the available and selected tables sits a selectitem link with a plus icon. The same
// three-column layout is repeated for teams and again in every stored row.
__w.Write("\r\n                                    </tbody></table></td>\r\n                                    <td valign=\"top\"><a href=\"#\" class=\"btn selectitem\"><img src=\"");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 197350, 25, false });
__w.Write(GARTATRO.General.PathPrefix());
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 197375, 304, true });
// The selected-agents header spans two columns, because selected rows carry an Allow Edit checkbox
// next to the name.
__w.Write("images/plus.png\" alt=\"\" width=\"10\" height=\"10\"/></a></td>\r\n                                    <td valign=\"top\"><table class=\"selected\"><thead><tr><th colspan=\"2\">");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 197679, 23, false });
__w.Write(GARTATRO.Tr.Do("Selected"));
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 197702, 491, true });
__w.Write("</th></tr><tr><th>");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 198193, 19, false });
__w.Write(GARTATRO.Tr.Do("Name"));
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 198212, 79, true });
__w.Write("</th>\r\n                                                                    <th>");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 198291, 25, false });
__w.Write(GARTATRO.Tr.Do("Allow Edit"));
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 198316, 1409, true });
// Closes the agent picker, writes the empty hidden agents0 input, and opens the team picker, which
// has the same three columns: the available table, the add link and the selected table.
__w.Write("</th></tr></thead><tbody></tbody></table></td>\r\n                                </tr>\r\n                            </table>\r\n                            <input type=\"hidden\" class=\"agents\" name=\"agents0\" value=\"\"/>\r\n                            <table class=\"teamselect\">\r\n                                <tr>\r\n                                    <td valign=\"top\"><table class=\"available\"><thead><tr><th>");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 199725, 19, false });
__w.Write(GARTATRO.Tr.Do("Team"));
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 199744, 295, true });
__w.Write("</th></tr></thead><tbody>");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 200039, 259, false });
                                                                // Teams come from the dictionary built from the
                                                                // Name-sorted sequence. Each row shows
                                                                // GetNameTranslation() in the team's Color, whereas
                                                                // the selected team rows further down show teamname
                                                                // straight from the database.
                                                                foreach (var team in teams.Values)
                                                                {      
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 200298, 87, true });
__w.Write("\r\n                                                                        <tr data-id=\"");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 200385, 16, false });
// TeamID is the data-id, which matches the teamid written on selected team rows. The same team can
// therefore be identified in either table.
__w.Write(team.TeamID);
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 200401, 94, true });
__w.Write("\">\r\n                                                                        <td style=\"color: ");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 200495, 15, false });
__w.Write(System.Web.HttpUtility.HtmlEncode(team.Color));
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 200510, 15, true });
__w.Write("\" class=\"name\">");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 200525, 30, false });
// The displayed name comes from GetNameTranslation() and is encoded, while the sort applied
// earlier used Name. The visible order can therefore differ from alphabetical order of the
// displayed text.
__w.Write(System.Web.HttpUtility.HtmlEncode(team.GetNameTranslation()));
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 200555, 158, true });
__w.Write("</td>\r\n                                                                        </tr>\r\n                                                                        ");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 200713, 75, false });
}
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 200788, 358, true });
__w.Write("\r\n                                    </tbody></table></td>\r\n                                    <td valign=\"top\"><a href=\"#\" class=\"btn selectitem\"><img src=\"");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 201146, 25, false });
__w.Write(GARTATRO.General.PathPrefix());
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 201171, 557, true });
// The selected-teams header has a single Team column followed by Allow Edit. Unlike the agent
// header, it has no spanning Selected row above it.
__w.Write("images/plus.png\" alt=\"\" width=\"10\" height=\"10\"/></a></td>\r\n                                    <td valign=\"top\"><table class=\"selected\"><thead><tr><th>");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 201728, 19, false });
__w.Write(GARTATRO.Tr.Do("Team"));
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 201747, 79, true });
__w.Write("</th>\r\n                                                                    <th>");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 201826, 25, false });
__w.Write(GARTATRO.Tr.Do("Allow Edit"));
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 201851, 2716, true });
// Closes the team picker with an empty teams0 input and writes the follow-up panel, hidden, with
// Instant checked and 15 days. In this template the days input is not disabled, while stored rows
// disable it unless their follow-up is delayed.
__w.Write("</th></tr></thead><tbody></tbody></table></td>\r\n                                </tr>\r\n                            </table>\r\n                            <input type=\"hidden\" class=\"teams\" name=\"teams0\" value=\"\"/>\r\n                        </div>\r\n                        <div class=\"followupconstruction\" style=\"margin-left: 10px; float: left; display: none;\">\r\n                            <input class=\"followuptypex\" type=\"radio\" name=\"followuptype0\" id=\"followuptypex0\" value=\"0\" checked=\"checked\"/><label for=\"followuptypex0\">Instant</label>\r\n                            <input class=\"followuptypey\" type=\"radio\" name=\"followuptype0\" id=\"followuptypey0\" value=\"1\"/><label for=\"followuptypey0\">Delayed</label>\r\n                            <input class=\"number followupdays\" id=\"followupdays0\" name=\"followupdays0\" style=\"width: 50px;\" value=\"15\"/>&nbsp;days\r\n                        </div>\r\n                        <a style=\"margin-left: 10px; display: none;\" href=\"#\" class=\"removeAction btn\" title=\"remove action\"><img src=\"");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 204567, 25, false });
__w.Write(GARTATRO.General.PathPrefix());
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 204592, 257, true });
// Ends the template row, whose remove link was written with display: none. Each stored row below
// gets a visible remove link instead.
__w.Write("images/minus.png\" alt=\"remove action\" width=\"10\" height=\"10\"/></a>\r\n                    </td>\r\n                </tr>");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 204849, 73, false });
{
// Writes one row per merged action. Every field name ends in i + 1, so with three actions the
// selects are actiontype1 to actiontype3, matching nrofactions 3. The (int) casts on type below
// need the column to arrive boxed as Int32, and any other numeric type throws
// InvalidCastException. The action query has no ORDER BY, so the numbering follows the order the
// database returns.
for (int i = 0; i < actions.Rows.Count; i++)
                    {
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 204922, 354, true });
__w.Write("\r\n                <tr>\r\n                    <td>\r\n                        <select class=\"actiontype\" name=\"actiontype");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 205276, 12, false });
// HtmlEncode receives i + 1 boxed as an int and writes its decimal text, for example 1 for the
// first action.
__w.Write(System.Web.HttpUtility.HtmlEncode(i + 1));
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 205288, 16, true });
__w.Write("\" id=\"actiontype");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 205304, 12, false });
__w.Write(System.Web.HttpUtility.HtmlEncode(i + 1));
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 205316, 87, true });
__w.Write("\" style=\"float: left;\">\r\n                                            <option value=\"1\" ");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 205403, 45, false });
// The eight tests each check a different code from 1 to 8. A row whose code is in that range marks
// exactly one option. A code outside the range marks none, and the browser shows Set Ticket Type.
// Task rows always carry the literal 6 and land on Add Event.
if ((int)actions.Rows[i]["type"] == 1)
                                            { 
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 205448, 19, true });
__w.Write("selected=\"selected\"");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 205467, 7, false });
} 
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 205474, 89, true });
__w.Write(">Set Ticket Type</option>\r\n                                            <option value=\"2\" ");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 205563, 45, false });
if ((int)actions.Rows[i]["type"] == 2)
                                            { 
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 205608, 19, true });
__w.Write("selected=\"selected\"");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 205627, 7, false });
} 
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 205634, 83, true });
__w.Write(">Set State</option>\r\n                                            <option value=\"3\" ");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 205717, 45, false });
if ((int)actions.Rows[i]["type"] == 3)
                                            { 
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 205762, 19, true });
__w.Write("selected=\"selected\"");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 205781, 7, false });
} 
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 205788, 86, true });
__w.Write(">Set Priority</option>\r\n                                            <option value=\"4\" ");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 205874, 44, false });
if ((int)actions.Rows[i]["type"] == 4)
                                            { 
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 205918, 19, true });
__w.Write("selected=\"selected\"");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 205937, 7, false });
} 
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 205944, 88, true });
__w.Write(">Assign to Team</option>\r\n                                            <option value=\"5\" ");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 206032, 45, false });
if ((int)actions.Rows[i]["type"] == 5)
                                            { 
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 206077, 19, true });
__w.Write("selected=\"selected\"");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 206096, 7, false });
} 
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 206103, 89, true });
__w.Write(">Assign to Agent</option>\r\n                                            <option value=\"6\" ");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 206192, 45, false });
if ((int)actions.Rows[i]["type"] == 6)
                                            { 
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 206237, 19, true });
__w.Write("selected=\"selected\"");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 206256, 7, false });
} 
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 206263, 83, true });
__w.Write(">Add Event</option>\r\n                                            <option value=\"7\" ");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 206346, 45, false });
if ((int)actions.Rows[i]["type"] == 7)
                                            { 
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 206391, 19, true });
__w.Write("selected=\"selected\"");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 206410, 7, false });
} 
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 206417, 87, true });
__w.Write(">Set follow up</option>\r\n                                            <option value=\"8\" ");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 206504, 45, false });
if ((int)actions.Rows[i]["type"] == 8)
                                            { 
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 206549, 19, true });
__w.Write("selected=\"selected\"");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 206568, 7, false });
} 
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 206575, 260, true });
// Closes the type select and opens the actionaction select with the same suffix. Its style
// attribute is left open for the display rule that follows.
__w.Write(">Ignore E-mail</option>\r\n                        </select>\r\n                        <select class=\"actionaction\" name=\"actionaction");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 206835, 12, false });
__w.Write(System.Web.HttpUtility.HtmlEncode(i + 1));
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 206847, 18, true });
__w.Write("\" id=\"actionaction");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 206865, 12, false });
__w.Write(System.Web.HttpUtility.HtmlEncode(i + 1));
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 206877, 55, true });
__w.Write("\" style=\"float: left; width: 227px; margin-left: 10px; ");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 206932, 118, false });
// The second select is hidden for Add Event (6), Set follow up (7) and Ignore E-mail (8). Rows
// with code 6 or 7 show the task panel or the follow-up panel instead, and code 8 rows show
// neither. The select stays visible for codes 1 to 5.
if ((int)actions.Rows[i]["type"] == 7 || (int)actions.Rows[i]["type"] == 8 || (int)actions.Rows[i]["type"] == 6){ 
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 207050, 14, true });
__w.Write("display: none;");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 207064, 6, false });
} 
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 207070, 17, true });
__w.Write("\" data-selected=\"");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 207087, 32, false });
// The stored typeid goes into data-selected, and the select itself is written without any options.
// Task rows have a NULL typeid from the UNION, and DBNull converts to an empty string, so for them
// the attribute is empty.
__w.Write(System.Web.HttpUtility.HtmlEncode(actions.Rows[i]["typeid"]));
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 207119, 140, true });
__w.Write("\"></select>\r\n                                        <div class=\"taskconstruction\" style=\"margin-left: 10px; float: left; margin-top: -5px; ");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 207259, 45, false });
// The task panel is written for every row, whatever its code, and only code 6 leaves it visible.
// The other rows carry it hidden, filled with empty or default values.
if ((int)actions.Rows[i]["type"] != 6){ 
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 207304, 14, true });
__w.Write("display: none;");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 207318, 7, false });
} 
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 207325, 384, true });
// The Title label in stored rows has no for attribute, while the template's labels point at their
// inputs. The input's id and name take the row suffix.
__w.Write("\">\r\n                            <table>\r\n                                <tr><td><label><strong>Title</strong></label></td><td><input type=\"text\" class=\"tasktitle\" id=\"tasktitle");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 207709, 12, false });
__w.Write(System.Web.HttpUtility.HtmlEncode(i + 1));
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 207721, 17, true });
__w.Write("\" name=\"tasktitle");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 207738, 12, false });
__w.Write(System.Web.HttpUtility.HtmlEncode(i + 1));
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 207750, 31, true });
__w.Write("\" style=\"width: 250px;\" value=\"");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 207781, 71, false });
// Title is read from the task columns only for code 6. For other codes those columns are NULL, and
// an empty string is written instead. One branch of the conditional is object and the other
// string, so the result is object and passes through HtmlEncode(object).
__w.Write(System.Web.HttpUtility.HtmlEncode((int)actions.Rows[i]["type"] == 6 ? actions.Rows[i]["title"] : ""));
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 207852, 479, true });
__w.Write("\"/></td></tr>\r\n                                <tr><td><label><strong>Description</strong></label></td><td><textarea class=\"taskdescription\" id=\"taskdescription");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 208331, 12, false });
__w.Write(System.Web.HttpUtility.HtmlEncode(i + 1));
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 208343, 23, true });
__w.Write("\" name=\"taskdescription");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 208366, 12, false });
__w.Write(System.Web.HttpUtility.HtmlEncode(i + 1));
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 208378, 23, true });
__w.Write("\" style=\"width: 250px\">");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 208401, 78, false });
// Applies the same code 6 guard to the description, which is written as the textarea's content
// rather than as an attribute. Encoding keeps stored text such as '</textarea>' from closing the
// element early.
__w.Write(System.Web.HttpUtility.HtmlEncode((int)actions.Rows[i]["type"] == 6 ? actions.Rows[i]["description"] : ""));
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 208479, 443, true });
__w.Write("</textarea></td></tr>\r\n                                <tr><td><label><strong>Event type</strong></label></td><td><select class=\"tasktypeselect\" id=\"tasktypeselect");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 208922, 12, false });
__w.Write(System.Web.HttpUtility.HtmlEncode(i + 1));
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 208934, 22, true });
__w.Write("\" name=\"tasktypeselect");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 208956, 12, false });
__w.Write(System.Web.HttpUtility.HtmlEncode(i + 1));
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 208968, 85, true });
__w.Write("\" style=\"width: 250px\">\r\n                                                            ");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 209053, 53, false });
// Each stored row repeats the full event type list. With E event types and A actions, the page
// carries E * (A + 1) options once the template is counted, so 12 types and 4 actions give 60.
foreach (var et in eventTypes.Values)
                                                            { 
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 209106, 81, true });
__w.Write("\r\n                                                                <option value=\"");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 209187, 23, false });
__w.Write(et.EventTypeID);
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 209210, 16, true });
__w.Write("\" style=\"color: ");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 209226, 17, false });
__w.Write(System.Web.HttpUtility.HtmlEncode(et.Color));
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 209243, 3, true });
__w.Write(";\" ");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 209246, 103, false });
// The type test runs first, and && short-circuits, so eventtypeid, which is NULL on non-task rows,
// is cast to int only for task rows. A task whose eventtypeid matches no cached event type gets no
// selected option, and the browser then shows the first event type.
if ((int)actions.Rows[i]["type"] == 6 && et.EventTypeID == (int)actions.Rows[i]["eventtypeid"])
                                                                { 
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 209349, 19, true });
__w.Write("selected=\"selected\"");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 209368, 7, false });
} 
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 209375, 1, true });
// The option tag closes here whether or not selected was written. The attribute is inserted
// between the style attribute and this '>'.
__w.Write(">");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 209376, 15, false });
__w.Write(System.Web.HttpUtility.HtmlEncode(et.Name));
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 209391, 75, true });
__w.Write("</option>    \r\n                                                            ");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 209466, 7, false });
} 
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 209473, 340, true });
__w.Write("\r\n                                </select></td></tr>\r\n                                <tr><td><label for=\"allday");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 209813, 12, false });
__w.Write(System.Web.HttpUtility.HtmlEncode(i + 1));
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 209825, 232, true });
__w.Write("\"><strong>All day</strong></label></td>\r\n                                                    <td style=\"white-space: nowrap;\">\r\n                                                        <input type=\"checkbox\" class=\"allday\" id=\"allday");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 210057, 12, false });
__w.Write(System.Web.HttpUtility.HtmlEncode(i + 1));
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 210069, 14, true });
__w.Write("\" name=\"allday");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 210083, 12, false });
__w.Write(System.Web.HttpUtility.HtmlEncode(i + 1));
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 210095, 2, true });
__w.Write("\" ");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 210097, 79, false });
// The type test again guards the Boolean cast of allday, which is NULL on every non-task row. A
// task row whose allday is NULL would still throw InvalidCastException.
if ((int)actions.Rows[i]["type"] == 6 && (Boolean)actions.Rows[i]["allday"])
                                                        { 
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 210176, 17, true });
__w.Write("checked=\"checked\"");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 210193, 6, false });
} 
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 210199, 329, true });
// Unlike the Title label, the All day and Show to team labels in stored rows do have for
// attributes, suffixed to match their checkboxes.
__w.Write("/></td></tr>\r\n                                <tr><td><label for=\"showtoteam");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 210528, 12, false });
__w.Write(System.Web.HttpUtility.HtmlEncode(i + 1));
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 210540, 245, true });
__w.Write("\"><strong>Show to team</strong></label></td>\r\n                                                    <td style=\"white-space: nowrap;\">\r\n                                                        <input type=\"checkbox\" class=\"showtoteam\" id=\"showtoteam");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 210785, 12, false });
__w.Write(System.Web.HttpUtility.HtmlEncode(i + 1));
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 210797, 18, true });
__w.Write("\" name=\"showtoteam");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 210815, 12, false });
__w.Write(System.Web.HttpUtility.HtmlEncode(i + 1));
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 210827, 2, true });
__w.Write("\" ");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 210829, 83, false });
// Uses the same guard for showtoteam: the box is checked only for a task row whose flag is true.
if ((int)actions.Rows[i]["type"] == 6 && (Boolean)actions.Rows[i]["showtoteam"])
                                                        { 
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 210912, 17, true });
__w.Write("checked=\"checked\"");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 210929, 6, false });
} 
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 210935, 569, true });
__w.Write("/></td></tr>\r\n                                <tr><td><label><strong>Minutes required</strong></label></td><td><input type=\"text\" class=\"number taskrequired\" id=\"taskrequired");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 211504, 12, false });
__w.Write(System.Web.HttpUtility.HtmlEncode(i + 1));
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 211516, 20, true });
__w.Write("\" name=\"taskrequired");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 211536, 12, false });
__w.Write(System.Web.HttpUtility.HtmlEncode(i + 1));
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 211548, 30, true });
__w.Write("\" style=\"width: 60px;\" value=\"");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 211578, 99, false });
// DBNull is checked before the value is used. A NULL minutesrequired, which every non-task row
// has, shows 15, the template's default. A stored 45 renders as value="45".
__w.Write(System.Web.HttpUtility.HtmlEncode(actions.Rows[i]["minutesrequired"] != System.DBNull.Value ? actions.Rows[i]["minutesrequired"] : 15));
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 211677, 532, true });
__w.Write("\"/></td></tr>\r\n                                <tr><td><label><strong>Minutes delay</strong></label></td><td><input type=\"text\" class=\"number taskdelay\" id=\"taskdelay");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 212209, 12, false });
__w.Write(System.Web.HttpUtility.HtmlEncode(i + 1));
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 212221, 17, true });
__w.Write("\" name=\"taskdelay");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 212238, 12, false });
__w.Write(System.Web.HttpUtility.HtmlEncode(i + 1));
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 212250, 30, true });
__w.Write("\" style=\"width: 60px;\" value=\"");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 212280, 92, false });
// Follows the same pattern with a default of 60 for minutesdelay. A stored 0 is not NULL, so it
// renders as 0, not 60.
__w.Write(System.Web.HttpUtility.HtmlEncode(actions.Rows[i]["minutesdelay"] != System.DBNull.Value ? actions.Rows[i]["minutesdelay"] : 60));
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 212372, 1084, true });
__w.Write("\"/></td></tr>\r\n                            </table>\r\n                            <table class=\"agentselect\">\r\n                                <tr>\r\n                                    <td valign=\"top\"><table class=\"available\"><thead><tr><th>");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 213456, 20, false });
__w.Write(GARTATRO.Tr.Do("Agent"));
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 213476, 299, true });
__w.Write("</th></tr></thead><tbody>");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 213775, 1507, false });
 
                                                                    // Runs one query per action row while rendering, so
                                                                    // A actions cost A agent queries plus A team queries
                                                                    // on top of the three initial ones; 4 actions mean
                                                                    // 11 queries. The query joins through htblagents to
                                                                    // htblusers for the display name and orders by that
                                                                    // name. For rows from htblspecialrulesactions the
                                                                    // taskid column is NULL, and that is the value bound
                                                                    // to @ruletaskid.
                                                                    DataTable selectedAgents = GARTATRO.DB.ExecuteDataset(@"SELECT htblspecialrulestaskagents.agentid, htblspecialrulestaskagents.editAllowed, htblagents.active, htblusers.name 
                                                                                                                FROM htblspecialrulestaskagents 
                                                                                                                JOIN htblagents ON htblagents.agentid = htblspecialrulestaskagents.agentid
                                                                                                                JOIN htblusers ON htblusers.userid = htblagents.userid 
                                                                                                                WHERE ruletaskid = @ruletaskid
                                                                                                                ORDER BY htblusers.name", new IDbDataParameter[]
                                                                                               {
                                                                                                    GARTATRO.DB.NewDBParameter("@ruletaskid", actions.Rows[i]["taskid"])
                                                                                               });
                                                                    // The available list is the filtered agent set minus
                                                                    // the agents already attached to this task. Within
                                                                    // one row, an active agent therefore appears in one
                                                                    // table or the other, never both.
                                                                    foreach (var agent in agents.Values)
                                                                    {
                                                                        // All returns true on an empty sequence, so with no
                                                                        // selected agents every filtered agent is listed.
                                                                        // Example: filtered agents 3, 5 and 8 with agent 5
                                                                        // selected lists 3 and 8. The check scans
                                                                        // selectedAgents once per agent, and the int cast
                                                                        // needs agentid boxed as Int32.
                                                                        if (selectedAgents.AsEnumerable().All(selectedAgent => (int)selectedAgent["agentid"] != agent.AgentID))
                                                                        {
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 215282, 95, true });
__w.Write("\r\n                                                                                <tr data-id=\"");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 215377, 18, false });
__w.Write(agent.AgentID);
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 215395, 105, true });
__w.Write("\">\r\n                                                                                    <td class=\"name\">");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 215500, 23, false });
__w.Write(System.Web.HttpUtility.HtmlEncode(agent.Client.Name));
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 215523, 166, true });
__w.Write("</td>\r\n                                                                                </tr>\r\n                                                                        ");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 215689, 76, false });
                                                                        }
                                                                    }

__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 215765, 358, true });
// Closes the available table for this row and writes the selectitem link, repeating the template's
// layout with real data on both sides.
__w.Write("\r\n                                    </tbody></table></td>\r\n                                    <td valign=\"top\"><a href=\"#\" class=\"btn selectitem\"><img src=\"");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 216123, 25, false });
__w.Write(GARTATRO.General.PathPrefix());
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 216148, 304, true });
__w.Write("images/plus.png\" alt=\"\" width=\"10\" height=\"10\"/></a></td>\r\n                                    <td valign=\"top\"><table class=\"selected\"><thead><tr><th colspan=\"2\">");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 216452, 23, false });
__w.Write(GARTATRO.Tr.Do("Selected"));
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 216475, 491, true });
__w.Write("</th></tr><tr><th>");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 216966, 19, false });
__w.Write(GARTATRO.Tr.Do("Name"));
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 216985, 79, true });
__w.Write("</th>\r\n                                                                    <th>");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 217064, 25, false });
__w.Write(GARTATRO.Tr.Do("Allow Edit"));
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 217089, 295, true });
__w.Write("</th></tr></thead><tbody>");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 217384, 123, false });
                                                                        // Selected rows come from the query, not from the
                                                                        // filtered dictionary, so an inactive agent attached
                                                                        // to the task still appears here. Such an agent
                                                                        // cannot also appear in the available list, because
                                                                        // the dictionary excludes inactive agents.
                                                                        foreach (DataRow agent in selectedAgents.Rows)
                                                                        { 
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 217507, 87, true });
__w.Write("\r\n                                                                        <tr data-id=\"");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 217594, 21, false });
// Writes the agentid from the query as the data-id, the same key the available rows use.
__w.Write(agent["agentid"]);
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 217615, 9, true });
__w.Write("\" class=\"");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 217624, 31, false });
// The class attribute gets " nonActive" for an agent whose active flag is false and stays empty
// otherwise. The cast needs a non-null Boolean.
if (!((Boolean)agent["active"])) {
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 217655, 10, true });
__w.Write(" nonActive");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 217665, 5, false });
}
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 217670, 93, true });
__w.Write("\">\r\n                                                                        <td class=\"name\">");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 217763, 18, false });
__w.Write(System.Web.HttpUtility.HtmlEncode(agent["name"]));
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 217781, 124, true });
__w.Write("</td>\r\n                                                                        <td><input type='checkbox' class='allowEdit' ");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 217905, 61, false });
// editAllowed drives the allowEdit checkbox. The Boolean cast needs a non-null value, and when the
// flag is false no checked attribute is produced.
if((Boolean)agent["editAllowed"]) { Response.Write("checked"); }
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 217966, 156, true });
__w.Write("/></td>\r\n                                                                        </tr>\r\n                                                                    ");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 218122, 6, false });
} 
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 218128, 398, true });
// Closes the agent picker and writes this row's hidden agents input, with the same suffix as the
// row's other fields (for example agents2 for the second action) and an empty value.
__w.Write("\r\n                                    </tbody></table></td>\r\n                                </tr>\r\n                            </table>\r\n                            <input type=\"hidden\" class=\"agents\" name=\"agents");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 218526, 11, false });
__w.Write(System.Web.HttpUtility.HtmlEncode(i + 1));
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 218537, 777, true });
__w.Write("\" value=\"\"/>\r\n                            <table class=\"teamselect\">\r\n                                <tr>\r\n                                    <td valign=\"top\"><table class=\"available\"><thead><tr><th>");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 219314, 19, false });
__w.Write(GARTATRO.Tr.Do("Team"));
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 219333, 295, true });
__w.Write("</th></tr></thead><tbody>");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 219628, 1314, false });
 
                                                                    // Does the same per-row lookup for teams. The query
                                                                    // selects TeamID but the code below reads it as
                                                                    // teamid, which resolves because DataRow column
                                                                    // lookup falls back to a case-insensitive match.
                                                                    // Selected teams are ordered by teamname, not by
                                                                    // translated name.
                                                                    DataTable selectedTeams = GARTATRO.DB.ExecuteDataset(@"SELECT htblspecialrulestaskteams.TeamID, htblspecialrulestaskteams.editAllowed, htblteams.color, htblteams.teamname 
                                                                                                                    FROM htblspecialrulestaskteams 
                                                                                                                    JOIN htblteams on htblteams.teamid = htblspecialrulestaskteams.teamid
                                                                                                                    WHERE htblspecialrulestaskteams.ruletaskid = @ruletaskid
                                                                                                                    ORDER BY htblteams.teamname", new IDbDataParameter[]
                                                                                               {
                                                                                                    GARTATRO.DB.NewDBParameter("@ruletaskid", actions.Rows[i]["taskid"])
                                                                                               });
                                                                    // Mirrors the agent logic: teams already attached to
                                                                    // this task are left out of the available list,
                                                                    // which otherwise keeps the order of the teams
                                                                    // dictionary.
                                                                    foreach (var team in teams.Values)
                                                                    {
                                                                        // All on an empty selectedTeams is true, so a row
                                                                        // with no attached teams lists every cached team.
                                                                        // Example: teams 1, 2 and 7 with team 2 attached
                                                                        // lists 1 and 7. The int cast needs teamid boxed as
                                                                        // Int32.
                                                                        if (selectedTeams.AsEnumerable().All(selectedTeam => (int)selectedTeam["teamid"] != team.TeamID))
                                                                        {
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 220942, 87, true });
__w.Write("\r\n                                                                        <tr data-id=\"");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 221029, 16, false });
__w.Write(team.TeamID);
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 221045, 94, true });
__w.Write("\">\r\n                                                                        <td style=\"color: ");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 221139, 15, false });
__w.Write(System.Web.HttpUtility.HtmlEncode(team.Color));
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 221154, 15, true });
__w.Write("\" class=\"name\">");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 221169, 30, false });
// The available rows here are built exactly like the template's team rows, with the translated
// name and the cached Color.
__w.Write(System.Web.HttpUtility.HtmlEncode(team.GetNameTranslation()));
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 221199, 158, true });
__w.Write("</td>\r\n                                                                        </tr>\r\n                                                                        ");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 221357, 76, false });
                                                                        }
                                                                    }
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 221433, 358, true });
__w.Write("\r\n                                    </tbody></table></td>\r\n                                    <td valign=\"top\"><a href=\"#\" class=\"btn selectitem\"><img src=\"");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 221791, 25, false });
__w.Write(GARTATRO.General.PathPrefix());
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 221816, 557, true });
__w.Write("images/plus.png\" alt=\"\" width=\"10\" height=\"10\"/></a></td>\r\n                                    <td valign=\"top\"><table class=\"selected\"><thead><tr><th>");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 222373, 19, false });
__w.Write(GARTATRO.Tr.Do("Team"));
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 222392, 79, true });
__w.Write("</th>\r\n                                                                    <th>");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 222471, 25, false });
__w.Write(GARTATRO.Tr.Do("Allow Edit"));
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 222496, 303, true });
__w.Write("</th></tr></thead><tbody>");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 222799, 50, false });
                                                                        // Selected team rows show teamname and color from
                                                                        // the query. No translation is applied here, unlike
                                                                        // the available rows.
                                                                        foreach (DataRow team in selectedTeams.Rows)
                                                                        {
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 222849, 87, true });
__w.Write("\r\n                                                                        <tr data-id=\"");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 222936, 19, false });
// Writes teamid from the query as the data-id, matching the TeamID that available rows carry.
__w.Write(team["teamid"]);
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 222955, 95, true });
__w.Write("\" >\r\n                                                                        <td style=\"color: ");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 223050, 18, false });
// color is encoded inside the style attribute, just as team.Color is in the available list.
__w.Write(System.Web.HttpUtility.HtmlEncode(team["color"]));
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 223068, 15, true });
__w.Write("\" class=\"name\">");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 223083, 21, false });
__w.Write(System.Web.HttpUtility.HtmlEncode(team["teamname"]));
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 223104, 124, true });
__w.Write("</td>\r\n                                                                        <td><input type='checkbox' class='allowEdit' ");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 223228, 60, false });
// editAllowed sets the team's allowEdit checkbox. A DBNull value throws on the Boolean cast.
if((Boolean)team["editAllowed"]) { Response.Write("checked"); }
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 223288, 157, true });
__w.Write(" /></td>\r\n                                                                        </tr>\r\n                                                                    ");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 223445, 5, false });
} 
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 223450, 396, true });
// Closes the team picker and writes this row's hidden teams input, suffixed like every other field
// (teams3 for the third action), then closes the task panel.
__w.Write("\r\n                                    </tbody></table></td>\r\n                                </tr>\r\n                            </table>\r\n                            <input type=\"hidden\" class=\"teams\" name=\"teams");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 223846, 12, false });
__w.Write(System.Web.HttpUtility.HtmlEncode(i + 1));
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 223858, 399, true });
__w.Write("\" value=\"\"/>\r\n                        </div>\r\n                        <div class=\"followupconstruction\" style=\"margin-left: 10px; float: left; ");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 224257, 44, false });
// The follow-up panel is visible only for code 7. Every other code still gets the panel, hidden,
// with Instant chosen and 15 days.
if((int)actions.Rows[i]["type"] != 7){ 
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 224301, 14, true });
__w.Write("display: none;");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 224315, 6, false });
} 
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 224321, 248, true });
// The two radios share the name followuptype plus the row index, so the browser allows at most one
// of them to be checked within a row. Instant posts 0 and Delayed posts 1.
__w.Write("\">\r\n                                            <table>\r\n                                                <tr>\r\n                                                    <td><input class=\"followuptypex\" style=\"margin: 0px;\" type=\"radio\" name=\"followuptype");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 224569, 11, false });
__w.Write(System.Web.HttpUtility.HtmlEncode(i + 1));
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 224580, 19, true });
__w.Write("\" id=\"followuptypex");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 224599, 25, false });
__w.Write(System.Web.HttpUtility.HtmlEncode((i + 1).ToString()));
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 224624, 2, true });
__w.Write("\" ");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 224626, 127, false });
// && binds tighter than ||, so this reads (type != 7) || (typeid == -99999 && type == 7). Rows
// with any other code short-circuit on the first test, so their typeid, NULL on task rows, is
// never cast. Instant is checked for every non-7 row and for a code 7 row whose typeid is -99999.
if ((int)actions.Rows[i]["type"] != 7 || (int)actions.Rows[i]["typeid"] == -99999 && (int)actions.Rows[i]["type"] == 7)
                                                        { 
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 224753, 17, true });
__w.Write("checked=\"checked\"");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 224770, 6, false });
} 
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 224776, 127, true });
__w.Write(" value=\"0\"/></td>\r\n                                                    <td><label class=\"followuptypexlabel\" for=\"followuptypex");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 224903, 12, false });
__w.Write(System.Web.HttpUtility.HtmlEncode(i + 1));
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 224915, 346, true });
__w.Write("\">Instant</label></td>\r\n                                    <td><input class=\"followuptypey\" style=\"margin: 0px;\" type=\"radio\" name=\"followuptype");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 225261, 12, false });
__w.Write(System.Web.HttpUtility.HtmlEncode(i + 1));
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 225273, 19, true });
__w.Write("\" id=\"followuptypey");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 225292, 25, false });
__w.Write(System.Web.HttpUtility.HtmlEncode((i + 1).ToString()));
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 225317, 2, true });
__w.Write("\" ");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 225319, 88, false });
// Delayed is checked exactly when Instant is not: code 7 with any typeid other than -99999.
// Example: code 7 with typeid 30 checks Delayed. The type test runs first, so typeid is cast only
// on code 7 rows.
if ((int)actions.Rows[i]["type"] == 7 && (int)actions.Rows[i]["typeid"] != -99999)
                                                        { 
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 225407, 17, true });
__w.Write("checked=\"checked\"");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 225424, 6, false });
} 
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 225430, 127, true });
__w.Write(" value=\"1\"/></td>\r\n                                                    <td><label class=\"followuptypeylabel\" for=\"followuptypey");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 225557, 11, false });
__w.Write(System.Web.HttpUtility.HtmlEncode(i + 1));
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 225568, 145, true });
__w.Write("\">Delayed</label></td>\r\n                                                    <td>\r\n                                                        <input ");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 225713, 127, false });
// The days input is disabled in exactly the cases where Instant is checked, so only a Delayed row
// renders it editable.
if ((int)actions.Rows[i]["type"] != 7 || ((int)actions.Rows[i]["type"] == 7 && (int)actions.Rows[i]["typeid"] == -99999)) { 
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 225840, 19, true });
__w.Write("disabled=\"disabled\"");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 225859, 6, false });
} 
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 225865, 45, true });
__w.Write(" class=\"number followupdays\" id=\"followupdays");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 225910, 25, false });
__w.Write(System.Web.HttpUtility.HtmlEncode((i + 1).ToString()));
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 225935, 20, true });
__w.Write("\" name=\"followupdays");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 225955, 12, false });
__w.Write(System.Web.HttpUtility.HtmlEncode(i + 1));
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 225967, 30, true });
__w.Write("\" style=\"width: 50px;\" value=\"");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 225997, 123, false });
// A nested conditional picks the day count. Non-7 rows show 15, a code 7 row with typeid -99999
// shows an empty value, and any other code 7 row shows its typeid. Example: code 7 with typeid 30
// writes 30, and code 3 writes 15. The branches mix int, string and object, so the result is an
// object written through its ToString.
__w.Write((int)actions.Rows[i]["type"] != 7 ? 15 : (int)actions.Rows[i]["typeid"] == -99999 ? "" : actions.Rows[i]["typeid"]);
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 226120, 525, true });
// Stored rows end with a visible remove link, unlike the template row, whose link is hidden.
__w.Write("\"/>&nbsp;days</td>\r\n                                </tr>\r\n                            </table>\r\n                        </div>\r\n                        <a style=\"margin-left: 10px;\" href=\"#\" class=\"removeAction btn\" title=\"remove action\"><img src=\"");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 226645, 25, false });
__w.Write(GARTATRO.General.PathPrefix());
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 226670, 265, true });
// Closes the remove link, the cell and the row. The next pass of the loop starts a fresh tr for
// the following action.
__w.Write("images/minus.png\" alt=\"remove action\" width=\"10\" height=\"10\"/></a>\r\n                    </td>\r\n                </tr>");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 226935, 7, false });
                    }
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 226942, 219, true });
// Closes the actions table after the last stored row and writes the addAction link outside the
// table.
__w.Write("\r\n\r\n            </table>\r\n            <div style=\"margin-top: 10px; margin-bottom: 5px;\">\r\n                <a style=\"margin-left: 4px; margin-top: -4px;\" href=\"#\" id=\"addAction\" class=\"btn\" title=\"add action\"><img src=\"");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 227161, 25, false });
__w.Write(GARTATRO.General.PathPrefix());
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 227186, 171, true });
// Two inputs hidden by style carry the counts. nrofconditions equals the number of condition rows
// written, and nrofactions the number of stored action rows, excluding the template. With no
// conditions and two actions they read 0 and 2.
__w.Write("images/plus.png\" alt=\"add action\" width=\"10\" height=\"10\"/></a>\r\n            </div>\r\n        </fieldset>\r\n\r\n        <input id=\"nrofconditions\" name=\"nrofconditions\" value=\"");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 227357, 28, false });
__w.Write(System.Web.HttpUtility.HtmlEncode(conds.Rows.Count));
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 227385, 86, true });
__w.Write("\" style=\"display: none;\"/>\r\n        <input id=\"nrofactions\" name=\"nrofactions\" value=\"");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 227471, 24, false });
// actions.Rows.Count counts rows after the UNION has collapsed any identical rows, so it always
// equals the number of action rows the loop wrote.
__w.Write(System.Web.HttpUtility.HtmlEncode(actions.Rows.Count));
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 227495, 32, true });
__w.Write("\" style=\"display: none;\"/>\r\n    ");
__PageInspector_EndRenderTracing(new object[] { __w });
__PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 227527, 7, false });
    }
}
}
}
