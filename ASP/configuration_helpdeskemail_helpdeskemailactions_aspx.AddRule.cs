/*
 * Writes the HTML for a rule dialog: a name, a description, a "stop processing other rules" flag,
 * one condition row that tests an e-mail's subject, description or addresses, and one action row.
 * The action row holds hidden panels for building an event (with event-type, agent and team
 * pickers) and for setting a follow-up. The render method streams fixed markup and values from the
 * cached event types, agents and teams straight into the HtmlTextWriter it is handed. Each
 * fragment is wrapped in page-inspector tracing calls. A second method creates the editrulefrm
 * HtmlForm, stores it in the page field, sets it to post as multipart data, and points its
 * rendering at __Rendereditrulefrm.
 */
using System.Web;
using System.Diagnostics;
using System.Linq;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace ASP {
    #pragma warning disable 1591
    
    public partial class configuration_helpdeskemail_helpdeskemailactions_aspx : global::configuration_HelpdeskEmail_HelpdeskEmailActions, global::System.Web.IHttpHandler {

        // Control tree construction
        
#line 1 "~/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx"
        private void @__RenderfrmAddRule(global::System.Web.UI.HtmlTextWriter __w, global::System.Web.UI.Control parameterContainer) {
            
#line 1
             // The method opens with an End tracing call and no Begin before it inside this
             // method. Tracing brackets therefore straddle the method's edges: a span opened
             // elsewhere is closed here, and the last Begin below stays open when the method
             // returns.
             __PageInspector_EndRenderTracing(new object[] {__w});

#line default
#line hidden
            
#line 139
             // From here on, every literal or value write sits between a Begin call and an End
             // call that name the page path plus two numbers. Keep each write inside its own
             // bracket when editing, so the pairing still holds.
             __PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 140880, 1727, true});


#line default
#line hidden
// Emits the rule header fields and opens the first condition row. The name input carries class
// "required". The hidden chksm input and the name and description values are all written empty, so
// this markup always starts as a blank rule.
__w.Write("\r\n        <table>\r\n            <tr><td><label for=\"name\">Name:</label></td><td><input type=\"text\" id=\"name\" name=\"name\" class=\"required\" style=\"width: 400px;\" value=\"\"/></td></tr>\r\n            <tr><td><label for=\"description\">Description:</label></td><td><input type=\"text\" id=\"description\" name=\"description\" style=\"width: 400px;\" value=\"\"/></td></tr>\r\n            <tr><td><label for=\"stopdispatching\">Stop processing other rules:</label></td><td><input type=\"checkbox\" id=\"stopdispatching\" name=\"stopdispatching\" /></td></tr>\r\n        </table>\r\n        <input type=\"hidden\" id=\"chksm\" name=\"chksm\" value=\"\"/>\r\n        <fieldset>\r\n            <legend>Conditions</legend>\r\n            <table>\r\n                <tr id=\"conditiontr\">\r\n                    <td class=\"conditiontd\" style=\"position: relative;\">");

#line 140
             __PageInspector_EndRenderTracing(new object[] {__w});

#line default
#line hidden
            
#line 140
             // Writes only whitespace, yet it still gets its own tracing bracket, like every other
             // fragment.
             __PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 142653, 30, true});


#line default
#line hidden
            __w.Write("\r\n                            ");

#line 140

#line default
#line hidden
             __PageInspector_EndRenderTracing(new object[] {__w});

#line default
#line hidden
            
#line 141
             __PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 142726, 923, true});


#line default
#line hidden
// The condition row holds three controls, all suffixed with 1 to match the starting nrofconditions
// value of 1. The first is the field type: option values 1, 2, 5 and 6 go with Subject,
// Description, From E-mail and To E-mail. The second is the comparison, values 1 to 4 for Equal,
// Not Equal, Like and Not Like. The third is a required text input. The remove link is written
// with display: none.
__w.Write("<select class=\"conditiontype\" name=\"conditiontype1\" id=\"conditiontype1\" style=\"width: 100px; float: left;\"><option value=\"1\">Subject</option><option value=\"2\">Description</option><option value=\"5\">From E-mail</option><option value=\"6\">To E-mail</option></select>\r\n                            <select class=\"conditioncondition\" name=\"conditioncondition1\" id=\"conditioncondition1\" style=\"width: 90px; float: left; margin-left: 10px;\"><option value=\"1\">Equal</option><option value=\"2\">Not Equal</option><option value=\"3\">Like</option><option value=\"4\">Not Like</option></select>\r\n                            <input type=\"text\" class=\"conditiontext required\" name=\"conditiontext1\" id=\"conditiontext1\" style=\"margin-left: 10px;width:400px\" value=\"\"/>\r\n                            <a style=\"margin-left: 10px; display: none;\" href=\"#\" class=\"removeCondition btn\" title=\"remove condition\"><img src=\"");

#line 141
             __PageInspector_EndRenderTracing(new object[] {__w});

#line default
#line hidden
            
#line 141
             __PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 143649, 25, false});


#line default
#line hidden
            // The image URL is PathPrefix() output followed directly by "images/minus.png". For
            // example, a return value of "/" gives the src "/images/minus.png". The result is
            // written as is.
            __w.Write(GARTATRO.General.PathPrefix());

#line 141

#line default
#line hidden
             __PageInspector_EndRenderTracing(new object[] {__w});

#line default
#line hidden
            
#line 141
             __PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 143674, 520, true});


#line default
#line hidden
// Closes the only condition row and the conditions table, then opens the add-condition link with
// id addCondition. Its icon path is built from PathPrefix the same way.
__w.Write("images/minus.png\" alt=\"remove condition\" width=\"10\" height=\"10\"/></a>\r\n                        </td>\r\n                    </tr>\r\n            </table>\r\n            <div style=\"margin-top: 10px; margin-bottom: 5px;\">\r\n                <a style=\"margin-left: 4px; margin-top: -4px;\" href=\"#\" id=\"addCondition\" class=\"btn\" title=\"add condition\"><img src=\"");

#line 141
             __PageInspector_EndRenderTracing(new object[] {__w});

#line default
#line hidden
            
#line 141
             __PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 144194, 25, false});


#line default
#line hidden
            __w.Write(GARTATRO.General.PathPrefix());

#line 141

#line default
#line hidden
             __PageInspector_EndRenderTracing(new object[] {__w});

#line default
#line hidden
            
#line 141
             __PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 144219, 3385, true});


#line default
#line hidden
// Opens the single action row. The action type select offers values 1 to 8. The actionaction
// select is written with no options and an empty data-selected attribute. The taskconstruction
// panel starts with display: none and begins with title, description and an event-type select
// whose options come from the loop below.
__w.Write("images/plus.png\" alt=\"add condition\" width=\"10\" height=\"10\"/></a>\r\n            </div>\r\n        </fieldset>\r\n        <fieldset>\r\n            <legend>Actions</legend>\r\n            <table>\r\n                <tr id=\"actiontr\">\r\n                    <td>\r\n                        <select class=\"actiontype\" name=\"actiontype1\" id=\"actiontype1\" style=\"float: left;\"><option value=\"1\">Set Ticket Type</option><option value=\"2\">Set State</option><option value=\"3\">Set Priority</option><option value=\"4\">Assign to Team</option><option value=\"5\">Assign to Agent</option><option value=\"6\">Add Event</option><option value=\"7\">Set follow up</option><option value=\"8\">Ignore E-mail</option></select>\r\n                        <select class=\"actionaction\" name=\"actionaction1\" id=\"actionaction1\" style=\"float: left; width: 227px; margin-left: 10px;\" data-selected=\"\"></select>\r\n                        <div class=\"taskconstruction\" style=\"margin-left: 10px; float: left; margin-top: -5px; display: none;\">\r\n                            <table>\r\n                                <tr><td><label for=\"tasktitle1\"><strong>Title</strong></label></td><td><input type=\"text\" class=\"tasktitle\" id=\"tasktitle1\" name=\"tasktitle1\" style=\"width: 250px;\"/></td></tr>\r\n                                <tr><td><label for=\"taskdescription1\"><strong>Description</strong></label></td><td><textarea class=\"taskdescription\" id=\"taskdescription1\" name=\"taskdescription1\" style=\"width: 250px\"></textarea></td></tr>\r\n                                <tr><td><label for=\"tasktypeselect1\"><strong>Event type</strong></label></td><td><select class=\"tasktypeselect\" id=\"tasktypeselect1\" name=\"tasktypeselect1\" style=\"width: 250px\">");

#line 141
             __PageInspector_EndRenderTracing(new object[] {__w});

#line default
#line hidden
            
#line 141
             __PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 147604, 269, false});


#line default
#line hidden

#line 141
             
                    // Reads the event types once per render. If the collection is empty, the
                    // event-type select is written with no options.
                    var eventtypes = GARTATRO.Controllers.EventTypeController.GetClonedCachedEventTypes();
                    // Each event type becomes one option, written by the fragments that follow.
                    // For an EventTypeID of 3, a Color of "#f00" and a Name of "Call", the output
                    // is <option value="3" style="color: #f00;">Call</option>.
                    foreach (GARTATRO.Models.EventType S in eventtypes.Values)
                    {
                       

#line default
#line hidden
             // This End call runs at the top of every iteration. On the first pass it closes the
             // bracket opened just before the loop; on later passes it closes the one opened at
             // the bottom of the previous iteration.
             __PageInspector_EndRenderTracing(new object[] {__w});

#line default
#line hidden
            
#line 147
             __PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 147873, 77, true});


#line default
#line hidden
            __w.Write("\r\n                                                            <option value=\"");

#line 147

#line default
#line hidden
             __PageInspector_EndRenderTracing(new object[] {__w});

#line default
#line hidden
            
#line 147
             __PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 147950, 23, false});


#line default
#line hidden
            // The ID goes through HtmlEncode before landing in the value attribute. That attribute
            // is what the form posts for tasktypeselect1.
            __w.Write(System.Web.HttpUtility.HtmlEncode(S.EventTypeID));

#line 147

#line default
#line hidden
             __PageInspector_EndRenderTracing(new object[] {__w});

#line default
#line hidden
            
#line 147
             __PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 147973, 16, true});


#line default
#line hidden
            __w.Write("\" style=\"color: ");

#line 147

#line default
#line hidden
             __PageInspector_EndRenderTracing(new object[] {__w});

#line default
#line hidden
            
#line 147
             __PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 147989, 17, false});


#line default
#line hidden
            // The color is HTML-encoded and placed inside the inline style, followed by a
            // semicolon and the closing of the start tag.
            __w.Write(System.Web.HttpUtility.HtmlEncode(S.Color));

#line 147

#line default
#line hidden
             __PageInspector_EndRenderTracing(new object[] {__w});

#line default
#line hidden
            
#line 147
             __PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 148006, 3, true});


#line default
#line hidden
            __w.Write(";\">");

#line 147

#line default
#line hidden
             __PageInspector_EndRenderTracing(new object[] {__w});

#line default
#line hidden
            
#line 147
             __PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 148009, 15, false});


#line default
#line hidden
            // The visible option text is the encoded Name, so markup characters in a name appear
            // as text rather than tags.
            __w.Write(System.Web.HttpUtility.HtmlEncode(S.Name));

#line 147

#line default
#line hidden
             __PageInspector_EndRenderTracing(new object[] {__w});

#line default
#line hidden
            
#line 147
             __PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 148024, 71, true});


#line default
#line hidden
            __w.Write("</option>    \r\n                                                        ");

#line 147

#line default
#line hidden
             __PageInspector_EndRenderTracing(new object[] {__w});

#line default
#line hidden
            
#line 148
             // This Begin call is the last statement of the loop body. Its bracket is closed by
             // the End at the top of the next iteration, or by the End just after the loop when no
             // items remain.
             __PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 148095, 6, false});
             }
                    

#line default
#line hidden
             __PageInspector_EndRenderTracing(new object[] {__w});

#line default
#line hidden
            
#line 155
             __PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 148101, 3325, true});


#line default
#line hidden
// Closes the event-type select and adds the remaining event fields. The two checkboxes, allday1
// and showtoteam1, are written unchecked. Two number inputs follow, with defaults of 15 minutes
// required and 60 minutes delay. Then the agent picker opens with its "available" table header.
__w.Write("\r\n                                </select></td></tr>\r\n                                <tr><td><label for=\"allday1\"><strong>All day</strong></label></td><td><input type=\"checkbox\" class=\"allday\" id=\"allday1\" name=\"allday1\"/></td></tr>\r\n                                <tr><td><label for=\"showtoteam1\"><strong>Show to team</strong></label></td><td><input type=\"checkbox\" class=\"showtoteam\" id=\"showtoteam1\" name=\"showtoteam1\"/></td></tr>\r\n                                <tr><td><label for=\"taskrequired1\"><strong>Minutes required</strong></label></td><td><input type=\"text\" class=\"number taskrequired\" id=\"taskrequired1\" name=\"taskrequired1\" style=\"width: 60px;\" value=\"15\"/></td></tr>\r\n                                <tr><td><label for=\"taskdelay1\"><strong>Minutes delay</strong></label></td><td><input type=\"text\" class=\"number taskdelay\" id=\"taskdelay1\" name=\"taskdelay1\" style=\"width: 60px;\" value=\"60\"/></td></tr>\r\n                            </table>\r\n                            <table class=\"agentselect\">\r\n                                <tr>\r\n                                    <td valign=\"top\"><table class=\"available\"><thead><tr><th>");

#line 155
             __PageInspector_EndRenderTracing(new object[] {__w});

#line default
#line hidden
            
#line 155
             __PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 151426, 20, false});


#line default
#line hidden
            // The header text comes from Tr.Do("Agent") and is written without HtmlEncode, as are
            // the other Tr.Do headers below.
            __w.Write(GARTATRO.Tr.Do("Agent"));

#line 155

#line default
#line hidden
             __PageInspector_EndRenderTracing(new object[] {__w});

#line default
#line hidden
            
#line 155
             __PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 151446, 281, true});


#line default
#line hidden
// Opens the body of the available-agents table. The rows written by the loop below go inside it.
__w.Write("</th></tr></thead><tbody>");

#line 155
             __PageInspector_EndRenderTracing(new object[] {__w});

#line default
#line hidden
            
#line 155
             __PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 151727, 461, false});


#line default
#line hidden

#line 157
             
                                    // Keeps only entries whose agent is Active and whose
                                    // Client.ClientID is not -1, then rebuilds a dictionary with
                                    // the same keys. If no agent passes the filter, the available
                                    // table body stays empty.
                                    var agents = GARTATRO.Controllers.AgentController.GetClonedCachedAgents().Where(agent => agent.Value.Active && !(agent.Value.Client.ClientID == -1)).ToDictionary(agent => agent.Key, agent => agent.Value);


                                    // Each remaining agent becomes one row. The row's data-id is
                                    // the agent's ID, and the name cell shows the agent's
                                    // Client.Name, not a field of the agent itself.
                                    foreach (GARTATRO.Models.Agent agent in agents.Values)
                                    { 
                                        


#line default
#line hidden
             __PageInspector_EndRenderTracing(new object[] {__w});

#line default
#line hidden
            
#line 163
             __PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 152188, 83, true});


#line default
#line hidden
            __w.Write("\r\n                                                                    <tr data-id=\"");

#line 163

#line default
#line hidden
             __PageInspector_EndRenderTracing(new object[] {__w});

#line default
#line hidden
            
#line 163
             __PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 152271, 18, false});


#line default
#line hidden
            // AgentID is written into the data-id attribute without HtmlEncode, unlike the name
            // cell.
            __w.Write(agent.AgentID);

#line 163

#line default
#line hidden
             __PageInspector_EndRenderTracing(new object[] {__w});

#line default
#line hidden
            
#line 163
             __PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 152289, 93, true});


#line default
#line hidden
            __w.Write("\">\r\n                                                                        <td class=\"name\">");

#line 163

#line default
#line hidden
             __PageInspector_EndRenderTracing(new object[] {__w});

#line default
#line hidden
            
#line 163
             __PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 152382, 23, false});


#line default
#line hidden
            // The displayed name is the encoded Client.Name of the agent, so agents that share a
            // client name produce rows with identical text that differ only by data-id.
            __w.Write(System.Web.HttpUtility.HtmlEncode(agent.Client.Name));

#line 163

#line default
#line hidden
             __PageInspector_EndRenderTracing(new object[] {__w});

#line default
#line hidden
            
#line 163
             __PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 152405, 146, true});


#line default
#line hidden
            __w.Write("</td>\r\n                                                                    </tr>\r\n                                                                ");

#line 163

#line default
#line hidden
             __PageInspector_EndRenderTracing(new object[] {__w});

#line default
#line hidden
            
#line 165
             // Closes the agent loop with the same straddling pattern as the event-type loop: this
             // Begin is ended at the next iteration's top or right after the loop.
             __PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 152551, 5, false});
             }
                                    

#line default
#line hidden
             __PageInspector_EndRenderTracing(new object[] {__w});

#line default
#line hidden
            
#line 169
             __PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 152556, 338, true});


#line default
#line hidden
// Closes the available-agents table and starts the selectitem link. That link sits between the
// available table and the selected table.
__w.Write("\r\n                                    </tbody></table></td>\r\n                                    <td valign=\"top\"><a href=\"#\" class=\"btn selectitem\"><img src=\"");

#line 169
             __PageInspector_EndRenderTracing(new object[] {__w});

#line default
#line hidden
            
#line 169
             __PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 152894, 25, false});


#line default
#line hidden
            __w.Write(GARTATRO.General.PathPrefix());

#line 169

#line default
#line hidden
             __PageInspector_EndRenderTracing(new object[] {__w});

#line default
#line hidden
            
#line 169
             __PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 152919, 292, true});


#line default
#line hidden
// Opens the selected-agents table. Its first header row spans two columns, which lines up with the
// Name and Allow Edit header cells written next.
__w.Write("images/plus.png\" alt=\"\" width=\"10\" height=\"10\"/></a></td>\r\n                                    <td valign=\"top\"><table class=\"selected\"><thead><tr><th colspan=\"2\">");

#line 169
             __PageInspector_EndRenderTracing(new object[] {__w});

#line default
#line hidden
            
#line 169
             __PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 153211, 23, false});


#line default
#line hidden
            __w.Write(GARTATRO.Tr.Do("Selected"));

#line 169

#line default
#line hidden
             __PageInspector_EndRenderTracing(new object[] {__w});

#line default
#line hidden
            
#line 169
             __PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 153234, 467, true});


#line default
#line hidden
// Starts the second header row of the selected table. The Name header text goes here.
__w.Write("</th></tr><tr><th>");

#line 169
             __PageInspector_EndRenderTracing(new object[] {__w});

#line default
#line hidden
            
#line 169
             __PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 153701, 19, false});


#line default
#line hidden
            __w.Write(GARTATRO.Tr.Do("Name"));

#line 169

#line default
#line hidden
             __PageInspector_EndRenderTracing(new object[] {__w});

#line default
#line hidden
            
#line 169
             __PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 153720, 75, true});


#line default
#line hidden
            // Adds the second column header, Allow Edit. Every selected row is expected to carry
            // this column next to the name.
            __w.Write("</th>\r\n                                                                <th>");

#line 169

#line default
#line hidden
             __PageInspector_EndRenderTracing(new object[] {__w});

#line default
#line hidden
            
#line 169
             __PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 153795, 25, false});


#line default
#line hidden
            __w.Write(GARTATRO.Tr.Do("Allow Edit"));

#line 169

#line default
#line hidden
             __PageInspector_EndRenderTracing(new object[] {__w});

#line default
#line hidden
            
#line 169
             __PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 153820, 1370, true});


#line default
#line hidden
// The selected-agents body is written empty, and the hidden agents1 input starts with an empty
// value. A new rule therefore posts no agents unless something fills that input before submit. The
// team picker then opens with the same available/select/selected layout.
__w.Write("</th></tr></thead><tbody></tbody></table></td>\r\n                                </tr>\r\n                            </table>\r\n                            <input type=\"hidden\" class=\"agents\" name=\"agents1\" value=\"\"/>\r\n                            <table class=\"teamselect\">\r\n                                <tr>\r\n                                    <td valign=\"top\"><table class=\"available\"><thead><tr><th>");

#line 169
             __PageInspector_EndRenderTracing(new object[] {__w});

#line default
#line hidden
            
#line 169
             __PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 155190, 19, false});


#line default
#line hidden
            __w.Write(GARTATRO.Tr.Do("Team"));

#line 169

#line default
#line hidden
             __PageInspector_EndRenderTracing(new object[] {__w});

#line default
#line hidden
            
#line 169
             __PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 155209, 281, true});


#line default
#line hidden
// Opens the body of the available-teams table, filled by the team loop below.
__w.Write("</th></tr></thead><tbody>");

#line 169
             __PageInspector_EndRenderTracing(new object[] {__w});

#line default
#line hidden
            
#line 169
             __PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 155490, 334, false});


#line default
#line hidden

#line 171
             
                                    // Sorts teams by Name, then rebuilds a dictionary with the
                                    // same keys. The loop below walks that dictionary's Values.
                                    var teams = GARTATRO.Controllers.TeamController.GetClonedCachedTeams().OrderBy(team => team.Value.Name).ToDictionary(team => team.Key, team => team.Value);


                                    // The loop variable is named agent but holds each Team. Every
                                    // use of agent inside this loop reads team members: TeamID,
                                    // Color and GetNameTranslation.
                                    foreach (GARTATRO.Models.Team agent in teams.Values)
                                    {
                                        

#line default
#line hidden
             __PageInspector_EndRenderTracing(new object[] {__w});

#line default
#line hidden
            
#line 177
             __PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 155824, 83, true});


#line default
#line hidden
            __w.Write("\r\n                                                                    <tr data-id=\"");

#line 177

#line default
#line hidden
             __PageInspector_EndRenderTracing(new object[] {__w});

#line default
#line hidden
            
#line 177
             __PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 155907, 16, false});


#line default
#line hidden
            // TeamID fills the row's data-id unencoded, mirroring the AgentID row in the agent
            // table.
            __w.Write(agent.TeamID);

#line 177

#line default
#line hidden
             __PageInspector_EndRenderTracing(new object[] {__w});

#line default
#line hidden
            
#line 177
             __PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 155923, 94, true});


#line default
#line hidden
            __w.Write("\">\r\n                                                                        <td style=\"color: ");

#line 177

#line default
#line hidden
             __PageInspector_EndRenderTracing(new object[] {__w});

#line default
#line hidden
            
#line 177
             __PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 156017, 15, false});


#line default
#line hidden
            // Unlike the agent rows, team rows color their name cell with the team's encoded Color
            // in an inline style.
            __w.Write(System.Web.HttpUtility.HtmlEncode(agent.Color));

#line 177

#line default
#line hidden
             __PageInspector_EndRenderTracing(new object[] {__w});

#line default
#line hidden
            
#line 177
             __PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 156032, 15, true});


#line default
#line hidden
            __w.Write("\" class=\"name\">");

#line 177

#line default
#line hidden
             __PageInspector_EndRenderTracing(new object[] {__w});

#line default
#line hidden
            
#line 177
             __PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 156047, 31, false});


#line default
#line hidden
            // The visible text is GetNameTranslation(), while the sort above uses Name. When the
            // two differ, the list as displayed need not look alphabetical.
            __w.Write(System.Web.HttpUtility.HtmlEncode(agent.GetNameTranslation()));

#line 177

#line default
#line hidden
             __PageInspector_EndRenderTracing(new object[] {__w});

#line default
#line hidden
            
#line 177
             __PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 156078, 147, true});


#line default
#line hidden
            __w.Write("</td>\r\n                                                                    </tr>\r\n                                                                 ");

#line 177

#line default
#line hidden
             __PageInspector_EndRenderTracing(new object[] {__w});

#line default
#line hidden
            
#line 180
             // Ends the team loop body with the same Begin-without-End pattern used by the other
             // two loops.
             __PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 156225, 5, false});
             }
                                    

#line default
#line hidden
             __PageInspector_EndRenderTracing(new object[] {__w});

#line default
#line hidden
            
#line 184
             __PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 156230, 338, true});


#line default
#line hidden
// Closes the available-teams table and writes the team-side selectitem link.
__w.Write("\r\n                                    </tbody></table></td>\r\n                                    <td valign=\"top\"><a href=\"#\" class=\"btn selectitem\"><img src=\"");

#line 184
             __PageInspector_EndRenderTracing(new object[] {__w});

#line default
#line hidden
            
#line 184
             __PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 156568, 25, false});


#line default
#line hidden
            __w.Write(GARTATRO.General.PathPrefix());

#line 184

#line default
#line hidden
             __PageInspector_EndRenderTracing(new object[] {__w});

#line default
#line hidden
            
#line 184
             __PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 156593, 533, true});


#line default
#line hidden
// Opens the selected-teams table. Unlike the agent side, its header has no colspan row: a single
// row holds the Team and Allow Edit headers.
__w.Write("images/plus.png\" alt=\"\" width=\"10\" height=\"10\"/></a></td>\r\n                                    <td valign=\"top\"><table class=\"selected\"><thead><tr><th>");

#line 184
             __PageInspector_EndRenderTracing(new object[] {__w});

#line default
#line hidden
            
#line 184
             __PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 157126, 19, false});


#line default
#line hidden
            __w.Write(GARTATRO.Tr.Do("Team"));

#line 184

#line default
#line hidden
             __PageInspector_EndRenderTracing(new object[] {__w});

#line default
#line hidden
            
#line 184
             __PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 157145, 75, true});


#line default
#line hidden
            __w.Write("</th>\r\n                                                                <th>");

#line 184

#line default
#line hidden
             __PageInspector_EndRenderTracing(new object[] {__w});

#line default
#line hidden
            
#line 184
             __PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 157220, 25, false});


#line default
#line hidden
            __w.Write(GARTATRO.Tr.Do("Allow Edit"));

#line 184

#line default
#line hidden
             __PageInspector_EndRenderTracing(new object[] {__w});

#line default
#line hidden
            
#line 184
             __PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 157245, 2684, true});


#line default
#line hidden
// The selected-teams body and the hidden teams1 input are written empty. The followupconstruction
// panel starts hidden and offers radios for Instant (value 0, checked by default) and Delayed
// (value 1), plus a days field defaulting to 15. The remove-action link starts with display: none,
// like the remove-condition link.
__w.Write("</th></tr></thead><tbody></tbody></table></td>\r\n                                </tr>\r\n                            </table>\r\n                            <input type=\"hidden\" class=\"teams\" name=\"teams1\" value=\"\"/>\r\n                        </div>\r\n                        <div class=\"followupconstruction\" style=\"margin-left: 10px; float: left; display: none;\">\r\n                            <input class=\"followuptypex\" type=\"radio\" name=\"followuptype1\" id=\"followuptypex1\" value=\"0\" checked=\"checked\"/><label for=\"followuptypex1\">Instant</label>\r\n                            <input class=\"followuptypey\" type=\"radio\" name=\"followuptype1\" id=\"followuptypey1\" value=\"1\"/><label for=\"followuptypey1\">Delayed</label>\r\n                            <input class=\"number followupdays\" id=\"followupdays1\" name=\"followupdays1\" style=\"width: 50px;\" value=\"15\"/>&nbsp;days\r\n                        </div>\r\n                        <a style=\"margin-left: 10px; display: none;\" href=\"#\" class=\"removeAction btn\" title=\"remove action\"><img src=\"");

#line 184
             __PageInspector_EndRenderTracing(new object[] {__w});

#line default
#line hidden
            
#line 184
             __PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 159929, 25, false});


#line default
#line hidden
            __w.Write(GARTATRO.General.PathPrefix());

#line 184

#line default
#line hidden
             __PageInspector_EndRenderTracing(new object[] {__w});

#line default
#line hidden
            
#line 184
             __PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 159954, 444, true});


#line default
#line hidden
// Closes the only action row and the actions fieldset area, then opens the add-action link with id
// addAction.
__w.Write("images/minus.png\" alt=\"remove action\" width=\"10\" height=\"10\"/></a>\r\n                    </td>\r\n                </tr>\r\n            </table>\r\n            <div style=\"margin-top: 10px; margin-bottom: 5px;\">\r\n                <a style=\"margin-left: 4px; margin-top: -4px;\" href=\"#\" id=\"addAction\" class=\"btn\" title=\"add action\"><img src=\"");

#line 184
             __PageInspector_EndRenderTracing(new object[] {__w});

#line default
#line hidden
            
#line 184
             __PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 160398, 25, false});


#line default
#line hidden
            __w.Write(GARTATRO.General.PathPrefix());

#line 184

#line default
#line hidden
             __PageInspector_EndRenderTracing(new object[] {__w});

#line default
#line hidden
            
#line 184
             __PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 160423, 291, true});


#line default
#line hidden
// The nrofconditions and nrofactions counters are ordinary inputs hidden with display: none. A
// browser still submits such inputs with the form, so both post the value 1, which matches the
// single condition row and single action row rendered above.
__w.Write("images/plus.png\" alt=\"add action\" width=\"10\" height=\"10\"/></a>\r\n            </div>\r\n        </fieldset>\r\n        <input id=\"nrofconditions\" name=\"nrofconditions\" value=\"1\" style=\"display: none;\"/>\r\n        <input id=\"nrofactions\" name=\"nrofactions\" value=\"1\" style=\"display: none;\"/>\r\n    ");

#line 184
             __PageInspector_EndRenderTracing(new object[] {__w});

#line default
#line hidden
            
#line 184
             // The final Begin call has no matching End and no write after it, so this span stays
             // open when the method returns.
             __PageInspector_BeginRenderTracing(new object[] {__w, "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx", 160714, 7, false});

#line default
#line hidden
        }

        
#line 188
        /// <summary>
        /// The attribute tells the debugger to treat this method as non-user code and step over it.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlForm @__BuildControleditrulefrm() {
            // Builds the edit form as a server-side HtmlForm, so ASP.NET renders the form element
            // and its own attributes around whatever the render delegate writes.
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlForm();

#line default
#line hidden
            // The page field points at the new form before any property is set. Code that reads
            // editrulefrm afterwards sees this same instance.
            this.editrulefrm = @__ctrl;

#line 188
            // The ID gives the form its server identity, which ASP.NET uses when rendering the
            // element's id and name.
            @__ctrl.ID = "editrulefrm";

#line default
#line hidden

#line 188
            // Posting sends the fields in the request body rather than the query string.
            @__ctrl.Method = "post";

#line default
#line hidden


#line 188
            // With multipart/form-data, each field is sent as a separate part. That encoding is
            // the one browsers require to upload file inputs, and ASP.NET still exposes the
            // ordinary fields through the request's form collection.
            @__ctrl.Enctype = "multipart/form-data";

#line default
#line hidden


#line 189
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");

#line default
#line hidden

#line 189
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "min-width: 800px;");

#line default
#line hidden



#line 188
            // SetRenderMethodDelegate makes the form call __Rendereditrulefrm for its contents
            // instead of rendering child controls, so the form's body comes entirely from that
            // method.
            @__ctrl.SetRenderMethodDelegate(new global::System.Web.UI.RenderMethod(this.@__Rendereditrulefrm));

#line default
#line hidden


#line 188
             // Records tracing data for this control, passing the control itself, a null, two
             // numbers and a false flag.
             __PageInspector_SetTraceData(new object[] {@__ctrl, null, 182485, 131, false});

#line default
#line hidden

#line 190
             
            // Returns the configured form to the caller.
            return @__ctrl;
        }
#line default
#line hidden
    }
}
