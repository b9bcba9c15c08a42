/*
 * Serves the helpdesk configuration page's actions for teams, ticket types, states, priorities,
 * custom fields and their values, templates with their categories, and ticket sources. Load checks
 * the EditConfiguration permission and lists the .png icons. It then runs one private handler
 * chosen by the request's "action" value, several of them only on postback. A typical handler
 * reads request fields and changes rows through DB with parameterised SQL. It then refreshes the
 * matching controller cache, writes an AuditLog entry and replies, mostly with JsReturnObject JSON
 * carrying AddedRows or Error and Emsg, sometimes with plain text. Handlers share no fields; their
 * state comes from HttpContext.Current and the controllers' caches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Data;
using System.Data.SqlClient;
using Newtonsoft.Json;
using System.IO;
using System.Text.RegularExpressions;
using System.Web.UI;
using GARTATRO.Exceptions;
using Newtonsoft.Json.Linq;
using GARTATRO.WS;
using GARTATRO.WS.Exclude;
using GARTATRO.Enums;
using GARTATRO.Controllers;
using GARTATRO.Models;


namespace GARTATRO.CF
{
    /// <summary>
    /// Handlers keep no fields between calls and read HttpContext.Current each time. Most of them
    /// also cast its Handler to Page to write their reply, so they only work inside a Page request.
    /// </summary>
    public static class TicketContentActions
    {
        /// <summary>
        /// Action codes passed to AuditLog.Log as its first argument: 1 marks an edit, 2 an
        /// addition and 3 a deletion. Every audit call in this class uses one of these three
        /// constants.
        /// </summary>
        private const int LogEdit = 1;
        private const int LogAdd = 2;
        private const int LogDelete = 3;

        /// <summary>
        /// Entry point called from the page's load. The three ref parameters act as outputs. icons
        /// is rebuilt on every call. DsCustomFields and CustomFieldTypes are replaced only for the
        /// getCustomFields action and otherwise keep whatever the caller passed in.
        /// </summary>
        public static void Load(object sender, EventArgs e, ref List<string> icons, ref DataTable DsCustomFields, ref DataTable CustomFieldTypes)
        {
            Page page = (Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;

            // The permission check runs before the icon scan and before the switch, so it precedes
            // every handler below.
            User.Current().CheckRoleRedirect(Permission.EditConfiguration);
            icons = new List<string>();
            // Collects the file names, with extension, of files directly inside ~/helpdesk/icons
            // whose extension is exactly ".png". The comparison is case-sensitive, so "logo.PNG"
            // is left out. The list feeds the icon dropdowns built by addtickettype and
            // AddTicketSource.
            DirectoryInfo dir = new DirectoryInfo(HttpContext.Current.Server.MapPath("~/helpdesk/icons"));
            FileInfo[] fil = dir.GetFiles();
            foreach (FileInfo fi in fil)
            {
                if (fi.Extension == ".png")
                {
                    icons.Add(fi.Name);
                }
            }
            // Dispatches on the "action" request value. A missing or unrecognised value matches no
            // case, so no handler runs and this method writes nothing.
            switch (context.Request["action"])
            {
                case "tblteams":
                    TblTeams();
                    break;
                case "teamcolor":
                    teamcolor();
                    break;
                // Cases guarded by page.IsPostBack run their handler only when the page reports a
                // postback; otherwise they break without writing a reply. The same guard sits on
                // most add and alter actions below.
                case "addteam":
                    if (!page.IsPostBack)
                        break;
                    AddTeam();
                    break;
                case "delteam":
                    DelTeam();
                    break;
                case "alterteamstypes":
                    if (!page.IsPostBack)
                        break;
                    alterteamstypes();
                    break;
                case "tbltickettypes":
                    tbltickettypes();
                    break;
                // One action name serves several ticket type settings. The first key found, in the
                // order icon, defagent, showdifferenttype, agentteam, initialdescription,
                // extraticketoptions, picks the handler. A request carrying none of them falls
                // through to the default note type update, which then needs defnotetype. For
                // example, a request carrying both icon and defagent updates only the icon.
                case "SELECTtbltickettypes":
                    if (context.Request["icon"] != null)
                    {
                        SELECTtbltickettypes();
                        break;
                    }
                    else if (context.Request["defagent"] != null)
                    {
                        UpdateDefaultAgent();
                        break;
                    }
                    else if (context.Request["showdifferenttype"] != null)
                    {
                        UpdateShowDifferentType();
                        break;
                    }
                    else if (context.Request["agentteam"] != null)
                    {
                        UpdateAgentTeam();
                        break;
                    }
                    else if (context.Request["initialdescription"] != null)
                    {
                        UpdateInitialDescription();
                        break;
                    }
                    else if (context.Request["extraticketoptions"] != null)
                    {
                        UpdateExtraOptions();
                        break;
                    }

                    SELECTDefaultNoteType();
                    break;
                case "addtickettype":
                    if (!page.IsPostBack)
                        break;
                    addtickettype(icons);
                    break;
                case "deltickettype":
                    if (!page.IsPostBack)
                        break;
                    deltickettype();
                    break;
                case "altertypecustomfields":
                    if (!page.IsPostBack)
                        break;
                    alterTypeCustomFields();
                    break;
                case "CHKtbltickettypes":
                    CHKtbltickettypes();
                    break;
                // Runs the same handler as altertypecustomfields, but without the postback guard.
                case "savetypecustomfields":
                    alterTypeCustomFields();
                    break;
                case "typeteamchange":
                    typeteamchange();
                    break;
                case "tblticketstates":
                    tblticketstates();
                    break;
                case "statecolor":
                    statecolor();
                    break;
                case "addticketstate":
                    if (!page.IsPostBack)
                        break;
                    addticketstate();
                    break;
                case "delticketstate":
                    DelState();
                    break;
                case "CHKtblticketstates":
                    CHKtblticketstates();
                    break;
                case "statesortchange":
                    statesortchange();
                    break;
                case "SELECTtblticketstates":
                    SELECTtblticketstates();
                    break;
                case "tblpriorities":
                    tblpriorities();
                    break;
                case "prioritycolor":
                    prioritycolor();
                    break;
                case "addpriority":
                    if (!page.IsPostBack)
                        break;
                    addpriority();
                    break;
                case "delpriority":
                    DeletePriority();
                    break;
                case "prioritysortchange":
                    prioritysortchange();
                    break;
                case "getCustomFields":
                    getcustomfields(ref DsCustomFields, ref CustomFieldTypes);
                    break;
                // After these custom field edits, CacheController refills the HDCustomField cache
                // item. This comes on top of the per-field UpdateCustomField calls the handlers
                // make themselves. The refill runs after the handler has already written its
                // reply.
                case "tblcustomfields":
                    tblcustomfields();
                    CacheController.FillCache(new List<CacheItem> { CacheItem.HDCustomField });
                    break;
                case "SELECTtblcustomfields":
                    SELECTtblcustomfields();
                    CacheController.FillCache(new List<CacheItem> { CacheItem.HDCustomField });
                    break;
                // No cache refill happens here; AddCustomField refreshes the new field through
                // HDCustomFieldController itself.
                case "addcustomfield":
                    if (!page.IsPostBack)
                        break;
                    AddCustomField();
                    break;
                case "delcustomfield":
                    delcustomfield();
                    CacheController.FillCache(new List<CacheItem> { CacheItem.HDCustomField });
                    break;
                case "addvalues":
                    if (!page.IsPostBack)
                        break;
                    addvalues();
                    break;
                case "removevalue":
                    removevalue();
                    CacheController.FillCache(new List<CacheItem> { CacheItem.HDCustomField });
                    break;
                case "removefieldlink":
                    removefieldlink();
                    break;
                case "reordervaluelinks":
                    reordervaluelinks();
                    break;
                case "setcustomfieldcolor":
                    setcustomfieldcolor();
                    CacheController.FillCache(new List<CacheItem> { CacheItem.HDCustomField });
                    break;
                case "CHKtblcustomfields":
                    CHKtblcustomfields();
                    break;
                case "editcustomfieldvaluetxt":
                    editcustomfieldvaluetxt();
                    CacheController.FillCache(new List<CacheItem> { CacheItem.HDCustomField });
                    break;
                case "testcustomfieldusage":
                    testcustomfieldusage();
                    break;
                case "tbltemplates":
                    tbltemplates();
                    break;
                case "changetemplatetext":
                    if (!page.IsPostBack)
                        break;
                    changetemplatetext();
                    break;
                case "addtemplate":
                    if (!page.IsPostBack)
                        break;
                    addtemplate();
                    break;
                case "deltemplate":
                    deletetemplate();
                    break;
                case "addtemplatecategory":
                    if (!page.IsPostBack)
                        break;
                    addtemplatecategory();
                    break;
                case "editcategories":
                    editcategories();
                    break;
                case "delCat":
                    delCat();
                    break;
                case "addticketsource":
                    if (!page.IsPostBack)
                        break;
                    AddTicketSource(icons);
                    break;
                case "delsource":
                    if (!page.IsPostBack)
                        break;
                    DelSource();
                    break;
                case "tblticketsources":
                    tblticketsources();
                    break;
                case "SELECTtblticketsources":
                    SELECTtblticketsources();
                    break;
                case "setdefsource":
                    SetDefSource();
                    break;
                case "selectchange":
                    selectchange();
                    break;
            }
        }

        /// <summary>
        /// Fills both output tables from HDCustomFieldController and writes nothing to the
        /// response.
        /// </summary>
        private static void getcustomfields(ref DataTable DsCustomFields, ref DataTable CustomFieldTypes)
        {
            DsCustomFields = HDCustomFieldController.GetCustomFields();
            CustomFieldTypes = HDCustomFieldController.LoadCustomFieldTypes();
        }

        /// <summary>
        /// Renames a team from an inline edit. On success the reply row carries the new value; on
        /// failure it carries the request's originalvalue, so the client has a value to restore.
        /// The other inline rename handlers use the same echo pattern.
        /// </summary>
        private static void TblTeams()
        {
            Page page = (Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;

            JsReturnObject js = new JsReturnObject();

            try
            {
                // Parsing happens inside the try, so a missing or non-numeric teamid produces an
                // error reply instead of an unhandled exception.
                int teamId = int.Parse(context.Request["teamid"]);
                string value = context.Request["value"]; ;

                string query = "UPDATE htblteams SET teamname=@p1 WHERE teamid=@p2";
                IDbDataParameter[] parameters = new IDbDataParameter[2];
                parameters[0] = DB.NewDBParameter("@p1", value);
                parameters[1] = DB.NewDBParameter("@p2", teamId);
                DB.ExecuteNonQuery(query, parameters);

                js.AddedRows.Add(new[] { context.Request["value"] });

                // The cache refresh comes after the UPDATE so the reloaded team carries the new
                // name.
                TeamController.UpdateTeam(teamId);

                AuditLog.Log(LogEdit, "Altered helpdesk team: " + context.Request["originalvalue"] + ". (Helpdesk teams)", context.Request["originalvalue"], value, User.Current());
            }
            catch (Exception ex)
            {
                // Shared error pattern. A CustomException carries a message meant for the user and
                // is not written to the error log; any other exception is logged to file. The test
                // compares exact types, so a class derived from CustomException would still be
                // logged. Either way the message is returned in Emsg with Error set.
                if (ex.GetType() != typeof(CustomException)) ErrorLogging.LogToFile(ex, "");
                js.Error = true;
                js.Emsg = ex.Message;

                js.AddedRows.Add(new[] { context.Request["originalvalue"] });
            }

            page.Response.Write(js.GetJson());
        }

        /// <summary>
        /// Changes a team's colour. The old colour and the team name are read before the UPDATE so
        /// the audit entry can record old and new values. The id is parsed outside the try, so a
        /// bad id escapes this method without a JSON reply.
        /// </summary>
        private static void teamcolor()
        {
            HttpContext context = HttpContext.Current;
            Page page = (Page)HttpContext.Current.Handler;
            JsReturnObject js = new JsReturnObject();

            int teamid = int.Parse(context.Request["id"]);
            string color = context.Request["color"];

            try
            {
                string query_c = "Select color from htblteams where teamid=@p2";
                string oldvalue = (string)DB.ExecuteScalar(query_c, new IDbDataParameter[] { DB.NewDBParameter("@p2", teamid) });

                string query1 = "SELECT teamname FROM htblteams WHERE teamid = @p1";
                string name = DB.ExecuteScalar(query1, new IDbDataParameter[] { DB.NewDBParameter("@p1", teamid) }).ToString();

                string query = "UPDATE htblteams SET color=@p1 WHERE teamid=@p2";
                IDbDataParameter[] parameters = new IDbDataParameter[2];
                parameters[0] = DB.NewDBParameter("@p1", color);
                parameters[1] = DB.NewDBParameter("@p2", teamid);
                DB.ExecuteNonQuery(query, parameters);

                // The reply row is the team name followed by the new colour.
                js.AddedRows.Add(new[] { name, color });

                TeamController.UpdateTeam(teamid);
                AuditLog.Log(LogEdit, "Altered color of helpdesk team : " + name + ". (Helpdesk teams)", oldvalue, color, User.Current());
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException)) ErrorLogging.LogToFile(ex, "");
                js.Error = true;
                js.Emsg = ex.Message;
            }

            // Response.Clear discards whatever is already buffered for this response, so the
            // client receives only the JSON.
            page.Response.Clear();
            page.Response.Write(js.GetJson());
        }

        /// <summary>
        /// Creates a team and links it to the ticket types listed in typeids. The insert happens
        /// only when the name is non-empty and the checksum posted in chksm matches the name.
        /// Otherwise the reply is a JSON object with no rows and no error.
        /// </summary>
        private static void AddTeam()
        {
            string insertname = "";
            string[] typeids;
            HttpContext context = HttpContext.Current;
            Page page = (Page)HttpContext.Current.Handler;
            JsReturnObject js = new JsReturnObject();

            try
            {
                string name = context.Request["teamname"];
                string color = context.Request["color"];
                // Splitting an empty typeids yields one empty element, which the typeids[0] check
                // below treats as "no types". A missing typeids throws here and ends in the error
                // reply.
                typeids = context.Request["typeids"].Split(',');
                insertname = "";
                
                if (name != "" && General.ValidChecksum(context.Request["chksm"], name))
                {
                    int newid;

                    const string query = "INSERT INTO htblteams(teamname, color) VALUES(@p1,@p2)";
                    // ExecuteInsert returns the new identity through newid. The link rows and the
                    // returned row both need it, so this insert must run first.
                    DB.ExecuteInsert(query, out newid, DB.NewDBParameter("@p1", name), DB.NewDBParameter("@p2", color));

                    // Example: typeids "3,7" inserts two htbltickettypeteams rows for the new
                    // team. It also builds insertname as the two type names joined with ", ".
                    if (typeids[0] != "")
                    {
                        foreach (string s in typeids)
                        {
                            const string q = "SELECT typename FROM htbltickettypes WHERE tickettypeid=@p1";
                            // Looks up the type name only for the reply text. Rows[0] throws when
                            // the id has no ticket type row.
                            string typename = DB.ExecuteDataset(q, DB.NewDBParameter("@p1", s)).Rows[0][0].ToString();

                            if (insertname != "")
                                insertname += ", ";
                            insertname += typename;

                            const string q2 = "INSERT htbltickettypeteams (teamid,tickettypeid) VALUES (@p1,@p2)";
                            DB.ExecuteNonQuery(q2, DB.NewDBParameter("@p1", newid), DB.NewDBParameter("@p2", s));
                        }
                    }

                    // The cells follow the order the client's team table expects: name, id, colour
                    // picker input, linked type names, translation link.
                    string[] row = new[] { name, newid.ToString(), "<input type=\"text\" data-type=\"teamcolor\" data-id=\"" + newid + "\" class=\"colorSelect stylish\" style=\"background-color: " + color + "\"/>", insertname, "<a href=\"#\" class=\"alteritemlanguages\" data-type=\"agentteam\" data-id=\"" + newid + "\"><img alt=\"lang\" src=\"" + General.PathPrefix() + "images/translate.png\" /></a>" };
                    js.AddedRows.Add(row);
                    TeamController.UpdateTeam(newid);
                }
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException)) ErrorLogging.LogToFile(ex, "");
                js.Error = true;
                js.Emsg = ex.Message;

                js.AddedRows.Add(new[] { context.Request["originalvalue"] });
            }
            page.Response.Clear();
            page.Response.Write(js.GetJson());
        }

        /// <summary>
        /// Deletes a team after four guards, checked in this order: it still has agents, it is the
        /// only team left, it still has linked ticket types, it still has tickets. Each guard
        /// throws a CustomException whose text the user sees. Only after all pass are the team row,
        /// its assignment exclusions and its custom filter items removed and the cached team
        /// dropped.
        /// </summary>
        private static void DelTeam()
        {
            // teamid is parsed outside the try, so a bad value escapes without a JSON reply.
            int teamid = int.Parse(HttpContext.Current.Request["teamid"]);
            JsReturnObject js = new JsReturnObject();
            HttpContext context = HttpContext.Current;
            Page page = (Page)HttpContext.Current.Handler;

            try
            {
                string query = "SELECT agentid FROM htblagentteam WHERE teamid=@p1";
                if (DB.ExecuteDataset(query, DB.NewDBParameter("@p1", teamid)).Rows.Count > 0)
                {
                    throw new CustomException("This team still has some agents.");
                }

                // Counts every team; a count of one means the team being deleted is the last one
                // left.
                if (DB.ExecuteDataset("SELECT teamid FROM  htblteams").Rows.Count == 1)
                {
                    throw new CustomException("Unable to delete the last agent team");
                }

                string query2 =
                    "SELECT tickettypeid FROM htbltickettypeteams WHERE teamid = @p1";

                if (DB.ExecuteDataset(query2, DB.NewDBParameter("@p1", teamid)).Rows.Count > 0)
                {
                    throw new CustomException("This team still has some linked ticket types.");
                }

                string query3 =
                 "SELECT ticketid FROM htblticketteam WHERE teamid = @teamid";

                if (DB.ExecuteDataset(query3, DB.NewDBParameter("@teamid", teamid)).Rows.Count > 0)
                {
                    throw new CustomException("This team still has some tickets.");
                }

                var q = "DELETE FROM htblteams WHERE teamid=@p1";
                DB.ExecuteNonQuery(q, DB.NewDBParameter("@p1", teamid));

                // In htblassignexclusions, type 2 marks team rows. The other handlers use 3 for
                // ticket types, 4 for states and 5 for priorities.
                string query1 =
                    "DELETE FROM htblassignexclusions WHERE typeid=@p1 AND type=2";
                DB.ExecuteNonQuery(query1, DB.NewDBParameter("@p1", teamid));

                // In htblcustomticketfilteritems, type 3 marks teams. The other handlers use 0 for
                // states, 1 for ticket types, 2 for priorities, 6 for sources and 7 or 8 for
                // custom fields.
                const string deleteCustomFilters = "DELETE FROM htblcustomticketfilteritems WHERE type = 3 AND itemid = @p1";
                DB.ExecuteNonQuery(deleteCustomFilters, DB.NewDBParameter("@p1", teamid));

                // A single "ok" cell tells the client the delete went through.
                js.AddedRows.Add(new string[] { "ok" });

                TeamController.DeleteTeam(teamid);

                AuditLog.Log(LogDelete, "Deleted helpdesk team: '" + HttpContext.Current.Request["teamname"] + "'. (Helpdesk teams)", HttpContext.Current.Request["teamname"], User.Current());
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException)) ErrorLogging.LogToFile(ex, "");
                js.Error = true;
                js.Emsg = ex.Message;

                js.AddedRows.Add(new[] { context.Request["originalvalue"] });
            }

            page.Response.Clear();
            page.Response.Write(js.GetJson());
        }

        /// <summary>
        /// Replaces the whole set of ticket types linked to a team. All existing links are deleted,
        /// the cached team's TicketTypes is emptied, and one link is inserted per id in typeids.
        /// The cached Team object is edited in place rather than reloaded. A blank typeids leaves
        /// the team with no types and the reply holds an empty string.
        /// </summary>
        private static void alterteamstypes()
        {
            HttpContext context = HttpContext.Current;
            JsReturnObject js = new JsReturnObject();
            int id = int.Parse(context.Request["id"]);
            List<int> agentteam = new List<int>();
            string insertresult = "";

            // The id is parsed and the cached team fetched outside the try, so failures there
            // produce no JSON reply.
            Team team = TeamController.GetCachedTeam(id);

            try
            {
                const string query = "DELETE FROM htbltickettypeteams WHERE teamid=@p1";
                DB.ExecuteNonQuery(query, DB.NewDBParameter("@p1", id));

                team.TicketTypes.Clear();


                if (!string.IsNullOrWhiteSpace(context.Request["typeids"])) 
                {
                    // ToList parses every id before the loop starts. A non-numeric entry therefore
                    // fails after the delete above but before any new link is written.
                    agentteam = context.Request["typeids"].Split(',').Select(int.Parse).ToList();

                    foreach (var s in agentteam)
                    {
                        var type = TicketTypeController.GetCachedTicketType(s);
                        const string q = "SELECT typename FROM htbltickettypes WHERE tickettypeid=@p1";
                        string typename = DB.ExecuteDataset(q, DB.NewDBParameter("@p1", s)).Rows[0][0].ToString();

                        if (insertresult != "")
                            insertresult += ", ";
                        insertresult += typename;

                        const string q2 = "INSERT htbltickettypeteams (teamid,tickettypeid) VALUES (@p1,@p2)";
                        DB.ExecuteNonQuery(q2, DB.NewDBParameter("@p1", id), DB.NewDBParameter("@p2", s));

                        // Dictionary.Add throws on a repeated id such as "4,4", which ends in the
                        // error reply.
                        team.TicketTypes.Add(s, type);
                    }
                }

                // The reply holds the linked type names joined with ", ", in the order they were
                // posted.
                js.AddedRows.Add(new[] { insertresult });
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException)) ErrorLogging.LogToFile(ex, "");
                js.Error = true;
                js.Emsg = ex.Message;

                js.AddedRows.Add(new[] { context.Request["originalvalue"] });
            }
            Page page = (Page)HttpContext.Current.Handler;
            page.Response.Clear();
            page.Response.Write(js.GetJson());
        }

        /// <summary>
        /// Renames a ticket type from an inline edit, following the same echo pattern as TblTeams.
        /// </summary>
        private static void tbltickettypes()
        {
            HttpContext context = HttpContext.Current;
            JsReturnObject js = new JsReturnObject();
            Page page = (Page)HttpContext.Current.Handler;

            try
            {
                int id = int.Parse(context.Request["tickettypeid"]);
                string value = context.Request["value"]; ;

                const string query = "UPDATE htbltickettypes SET typename=@p1 WHERE tickettypeid=@p2";
                DB.ExecuteNonQuery(query, DB.NewDBParameter("@p1", value), DB.NewDBParameter("@p2", id));

                js.AddedRows.Add(new[] { context.Request["value"] });

                TicketTypeController.UpdateTicketType(id);

                AuditLog.Log(LogEdit, "Altered ticket type name '" + context.Request["originalvalue"] + "'. (Ticket types)", context.Request["originalvalue"], context.Request["value"], User.Current());
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException)) ErrorLogging.LogToFile(ex, "");
                js.Error = true;
                js.Emsg = ex.Message;

                js.AddedRows.Add(new[] { context.Request["originalvalue"] });
            }

            page.Response.Write(js.GetJson());
        }

        /// <summary>
        /// Sets a ticket type's icon file name. It replies with plain text: "ok" on success, or the
        /// exception message with nothing logged. Both values are read outside the try.
        /// </summary>
        private static void SELECTtbltickettypes()
        {
            HttpContext context = HttpContext.Current;
            Page page = (Page)HttpContext.Current.Handler;
            int id = int.Parse(context.Request["tickettypeid"]);
            string icon = context.Request["icon"];

            try
            {
                const string query = "UPDATE htbltickettypes SET icon=@p1 WHERE tickettypeid=@p2";
                DB.ExecuteNonQuery(query, DB.NewDBParameter("@p1", icon), DB.NewDBParameter("@p2", id));

                TicketTypeController.UpdateTicketType(id);
                page.Response.Write("ok");
                AuditLog.Log(LogEdit, "Altered 'Icon' in ticket types table. (Ticket types)", User.Current());
            }
            catch (Exception ex)
            {
                page.Response.Write(ex.Message);
            }
        }

        /// <summary>
        /// Stores the initial description mode for a ticket type. addtickettype's dropdown offers 1
        /// Required, 2 Optional and 3 Not needed. The reply is JSON with no rows.
        /// </summary>
        private static void UpdateInitialDescription()
        {
            HttpContext context = HttpContext.Current;
            Page page = (Page)HttpContext.Current.Handler;
            JsReturnObject js = new JsReturnObject();
            int id = int.Parse(context.Request["tickettypeid"]);
            int initialdescription = int.Parse(context.Request["initialdescription"]);
            try
            {
                const string query = "UPDATE htbltickettypes SET initialdescription = @p1 WHERE tickettypeid = @p2";
                DB.ExecuteNonQuery(query, DB.NewDBParameter("@p1", initialdescription), DB.NewDBParameter("@p2", id));

                TicketTypeController.UpdateTicketType(id);

                AuditLog.Log(LogEdit, "Altered 'Ticket description' in ticket types table. (Ticket types)", User.Current());
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException)) ErrorLogging.LogToFile(ex, "");
                js.Error = true;
                js.Emsg = ex.Message;
            }
            page.Response.Write(js.GetJson());
        }

        /// <summary>
        /// Stores the extra new-ticket options mode. addtickettype's dropdown offers 1 Visible, 2
        /// Only for agents and 3 Not visible.
        /// </summary>
        private static void UpdateExtraOptions()
        {
            HttpContext context = HttpContext.Current;
            Page page = (Page)HttpContext.Current.Handler;
            JsReturnObject js = new JsReturnObject();
            int id = int.Parse(context.Request["tickettypeid"]);
            int extraTicketOptions = int.Parse(context.Request["extraticketoptions"]);
            try
            {
                const string query = "UPDATE htbltickettypes SET extraticketoptions = @p1 WHERE tickettypeid = @p2";
                DB.ExecuteNonQuery(query, DB.NewDBParameter("@p1", extraTicketOptions), DB.NewDBParameter("@p2", id));

                TicketTypeController.UpdateTicketType(id);

                AuditLog.Log(LogEdit, "Altered 'Extra new ticket options' in ticket types table. (Ticket types)", User.Current());
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException)) ErrorLogging.LogToFile(ex, "");
                js.Error = true;
                js.Emsg = ex.Message;
            }
            page.Response.Write(js.GetJson());
        }

        /// <summary>
        /// Adds a ticket type from the add form and replies with a complete HTML table row for it.
        /// Every numeric field is parsed first, so a missing defagent, defnotetype, defteam,
        /// initialdescription or extraticketoptions fails before anything is written. The type is
        /// inserted only when the name is non-empty and the checksum matches. It is linked to one
        /// default team, and both the type and that team are refreshed in their caches.
        /// </summary>
        private static void addtickettype(List<string> icons)
        {
            HttpContext context = HttpContext.Current;
            JsReturnObject js = new JsReturnObject();
            Page page = (Page)HttpContext.Current.Handler;

            try
            {
                string name = context.Request["typename"];
                string icon = context.Request["icon"];
                int defagent = int.Parse(context.Request["defagent"]);
                int defnotetype = int.Parse(context.Request["defnotetype"]);
                int defteam = int.Parse(context.Request["defteam"]);
                int initialdescription = int.Parse(context.Request["initialdescription"]);
                // These are presence-only checkboxes. An unchecked box is not posted, so null
                // gives 0, while any posted value, even "0", gives 1.
                int ignoredefaultstate = context.Request["ignoredefaultstate"] == null ? 0 : 1;
                int extraticketoptions = int.Parse(context.Request["extraticketoptions"]);
                int timeworked = context.Request["timeworked"] == null ? 0 : 1;
                int ccusers = context.Request["addccusers"] == null ? 0 : 1;
                int initialpriority = context.Request["initialpriority"] == null ? 0 : 1;
                if (name != "" && General.ValidChecksum(context.Request["chksm"], name))
                {
                    int newid;
                    // tickettypeid is assigned here as the current maximum plus one; for example,
                    // a maximum of 12 gives 13. On an empty table MAX returns NULL, whose string
                    // form does not parse, so newid stays 0 and becomes 1.
                    int.TryParse(DB.ExecuteDataset("SELECT Max(tickettypeid) FROM htbltickettypes").Rows[0][0].ToString(), out newid);
                    newid++;

                    const string query = @"INSERT htbltickettypes(tickettypeid, typename, icon, agentid, notetype, initialdescription, ignoredefaultstate, extraticketoptions, timeworked,
                                        addccusers, initialpriority) VALUES(@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10,@p11)";
                    // A default agent of 0 means none and is stored as NULL.
                    DB.ExecuteNonQuery(query, DB.NewDBParameter("@p1", newid), DB.NewDBParameter("@p2", name),
                        DB.NewDBParameter("@p3", icon), DB.NewDBParameter("@p4", defagent != 0 ? (object)defagent : DBNull.Value),
                        DB.NewDBParameter("@p5", defnotetype), DB.NewDBParameter("@p6", initialdescription), 
                         DB.NewDBParameter("@p7", ignoredefaultstate), DB.NewDBParameter("@p8", extraticketoptions),
                        DB.NewDBParameter("@p9", timeworked), DB.NewDBParameter("@p10", ccusers), DB.NewDBParameter("@p11", initialpriority));

                    const string query1 = "INSERT htbltickettypeteams (teamid, tickettypeid) VALUES (@p1,@p2)";
                    DB.ExecuteNonQuery(query1, DB.NewDBParameter("@p1", defteam), DB.NewDBParameter("@p2", newid));

                    string iconHtml =
                        "<select name=\"icon\" title=\"icon\" class=\"typeicon\"><option value=\"0\">None</option>";

                    // getFilename reduces the posted icon to its last '/' segment, so an icon
                    // posted as a path still selects the matching file in the dropdown.
                    foreach (string filename in icons)
                    {
                        iconHtml += "<option style=\"background: url('" +
                                    General.PathPrefix() +
                                    "helpdesk/icons/" + filename + "') left no-repeat; padding-left: 18px; padding-top: 1px; padding-bottom: 1px;\" value=\"" +
                                    filename + "\" " + (getFilename(icon) == filename ? "selected=\"selected\"" : "") + ">" + filename + "</option>";
                    }
                    iconHtml += "</select>";

                    // Only active agents with a positive user id are listed, sorted by name. The
                    // agent chosen on the form is pre-selected by comparing ids as strings.
                    const string q = "SELECT htblagents.agentid, htblusers.name FROM htblagents INNER JOIN\r\n                                                    htblusers ON htblagents.userid = htblusers.userid WHERE htblusers.userid > 0 AND active = 1 ORDER BY name";
                    DataTable dt = DB.ExecuteDataset(q);
                    string defAgentHtml =
                        "<select name=\"defagent\" title=\"defagent\" style=\"width: auto;\"><option value=\"0\">" + Tr.Do("None selected...", Tr.TranslationEncoding.Html) + "</option>";
                    foreach (DataRow dr in dt.Rows)
                    {
                        defAgentHtml += "<option value=\"" + dr["agentid"] + "\" " +
                                        (dr["agentid"].ToString() == defagent.ToString()
                                            ? "selected=\"selected\""
                                            : "") +
                                        ">" + dr["name"] + "</option>";
                    }
                    defAgentHtml += "</select>";

                    var defNoteHtml = "<select name=\"defnotetype\" title=\"defnotetype\"><option value=\"1\" " + (defnotetype == 1 ? "selected=\"selected\"" : "") + ">Public reply</option><option value=\"2\" " + (defnotetype == 2 ? "selected=\"selected\"" : "") + ">Internal note</option></select>";
                    string diffType = "<select title=\"showdifferenttype\" name=\"showdifferenttype\" style='width: 170px;'><option value=\"0\">None selected...</option>";

                    // The new type is left out of its own "show different type" list by comparing
                    // ids as strings.
                    DataTable dt2 = DB.ExecuteDataset("SELECT * FROM htbltickettypes ORDER BY typename");
                    foreach (DataRow dr2 in dt2.Rows)
                    {
                        if (dr2["tickettypeid"].ToString() != newid.ToString())
                            diffType += "<option value=\"" + dr2["tickettypeid"] + "\" style=\"background: url('" + General.PathPrefix() + "helpdesk/icons/" + dr2["icon"] + "') left no-repeat; padding-left: 18px; padding-top: 1px; padding-bottom: 1px;\">" + dr2["typename"] + "</option>";
                    }

                    diffType += "</select>";

                    string atTeam = "<select title=\"agentteam\" name=\"agentteam\" class=\"typeat\" style=\"width: auto;\">";

                    DataTable dt3 = DB.ExecuteDataset("SELECT * FROM htblteams ORDER BY teamname ");
                    foreach (DataRow dr3 in dt3.Rows)
                    {
                        // The default team chosen on the form is pre-selected.
                        atTeam += "<option value=\"" + dr3["teamid"] + "\" style=\"color: " + dr3["color"] + "\" " + (int.Parse(dr3["teamid"].ToString()) == defteam ? "selected=\"selected\"" : "") + ">" + dr3["teamname"] + "</option>";
                    }
                    atTeam += "</select>";


                    string initialDescriptionDropdown = "<select title=\"initialdescription\" name=\"initialdescription\"><option value=\"1\" " + (initialdescription == 1 ? "selected=\"selected\"" : "") + ">"+ Tr.Do("Required", Tr.TranslationEncoding.Html) + "</option><option value=\"2\" " + (initialdescription == 2 ? "selected=\"selected\"" : "") + ">" + Tr.Do("Optional", Tr.TranslationEncoding.Html) + "</option><option value=\"3\" " + (initialdescription == 3 ? "selected=\"selected\"" : "") + ">" + Tr.Do("Not needed", Tr.TranslationEncoding.Html) + "</option></select>";
                    string extraTicketOptionsDropdown = "<select title=\"extraticketoptions\" name=\"extraticketoptions\"><option value=\"1\" " + (extraticketoptions == 1 ? "selected=\"selected\"" : "") + ">" + Tr.Do("Visible", Tr.TranslationEncoding.Html) + "</option><option value=\"2\" " + (extraticketoptions == 2 ? "selected=\"selected\"" : "") + ">" + Tr.Do("Only for agents", Tr.TranslationEncoding.Html) + "</option><option value=\"3\" " + (extraticketoptions == 3 ? "selected=\"selected\"" : "") + ">" + Tr.Do("Not visible", Tr.TranslationEncoding.Html) + "</option></select>";

                    // The 17 cells must stay in the order of the client's ticket type table
                    // columns. The enabled checkbox starts checked.
                    string[] row = {"<img alt=\"\" src=\"../../helpdesk/icons/" + icon + "\" width=\"16\" height=\"16\"/>", name, newid.ToString(), defAgentHtml,
                      iconHtml, atTeam, defNoteHtml,
                      "<a title='Alter Custom Fields' href='#' class='btn typefields' style='margin: 0px 3px;  padding: 2px 8px; width: 129px'><img src='/images/customfields.png' style='margin-right: 5px;'>Alter Custom Fields</a>",
                      initialDescriptionDropdown, extraTicketOptionsDropdown, 
                      "<input type=\"checkbox\" name=\"addccusers\" title=\"addccusers\" " + (ccusers == 1 ? "checked=\"checked\"" : "") + "/>", 
                      "<input type=\"checkbox\" name=\"initialpriority\" title=\"initialpriority\" " + (initialpriority == 1 ? "checked=\"checked\"" : "") + "/>", 
                      "<input type=\"checkbox\" name=\"ignoredefaultstate\" title=\"ignoredefaultstate\" " + (ignoredefaultstate == 1 ? "checked=\"checked\"" : "") + "/>",  
                      "<input type=\"checkbox\" name=\"timeworked\" title=\"timeworked\" " + (timeworked == 1 ? "checked=\"checked\"" : "") + "/>", 
                      "<input class=\"TypeEnable\" type=\"checkbox\" name=\"enabled\" title=\"enabled\" checked=\"checked\" checked=\"checked\"/>",
                      diffType, "<a href=\"#\" class=\"alteritemlanguages\" data-type=\"tickettype\" data-id=\"" + newid + "\"><img alt=\"lang\" src=\"" + General.PathPrefix() + "images/translate.png\" /></a>" };
                    js.AddedRows.Add(row);

                    // Two caches are refreshed: the new type, and the default team whose linked
                    // types just changed.
                    TicketTypeController.UpdateTicketType(newid);
                    TeamController.UpdateTeam(defteam);

                    AuditLog.Log(LogAdd, "Added new ticket type: " + name + ". (Ticket types)", name, User.Current());
                }
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException)) ErrorLogging.LogToFile(ex, "");
                js.Error = true;
                js.Emsg = ex.Message;

                js.AddedRows.Add(new[] { context.Request["originalvalue"] });
            }
            page.Response.Clear();
            page.Response.Write(js.GetJson());
        }

        /// <summary>
        /// Deletes a ticket type and moves its tickets to the type given in newid. It refuses the
        /// default ticket type and any type that other types show to users in their place. Tickets,
        /// history rows with typeid 2 and special-rule actions with type 1 are repointed to newid.
        /// The type's custom field links, filter items and assignment exclusions are deleted. id
        /// and newid are parsed outside the try.
        /// </summary>
        private static void deltickettype()
        {
            HttpContext context = HttpContext.Current;
            int id = int.Parse(context.Request["id"]);
            JsReturnObject js = new JsReturnObject();
            int newid = int.Parse(context.Request["newid"]);

            Page page = (Page)HttpContext.Current.Handler;

            try
            {
                const string query = "Select typename from htbltickettypes where tickettypeid =@tickettypeid";
                String Oldvalue = (string)DB.ExecuteScalar(query, DB.NewDBParameter("@tickettypeid", id));

                // The default type is read from the first row of the setup DataTable kept in
                // application state under "hdsetup". The ids are compared as strings.
                if (((DataTable)context.Application["hdsetup"]).Rows[0]["defaulttickettype"].ToString()==id.ToString())
                {
                    throw new CustomException("Cannot delete the default ticket type.");
                }

                const string query1 =
                    "SELECT tickettypeid FROM htbltickettypes WHERE replacementid =  @p1";

                // A row here means another type has this one as its replacementid, the value
                // UpdateShowDifferentType sets.
                if (DB.ExecuteDataset(query1, DB.NewDBParameter("@p1", id)).Rows.Count > 0)
                {
                    throw new CustomException("This ticket type is shown to users as a replacement for other ticket types. Change these settings first.");
                }

                const string query2 =
                    "UPDATE htblticket SET tickettypeid = @p1 WHERE tickettypeid = @p2";

                // Every ticket of the deleted type is moved to newid before the type row is
                // removed.
                DB.ExecuteNonQuery(query2, DB.NewDBParameter("@p1", newid), DB.NewDBParameter("@p2", id));


                const string query3 =
                    "UPDATE htblhistory SET tickettypeid = @p1 WHERE tickettypeid = @p2 AND typeid = 2";

                DB.ExecuteNonQuery(query3, DB.NewDBParameter("@p1", newid), DB.NewDBParameter("@p2", id));


                // The type's custom field links are removed before the type row itself.
                const string query5 =
                    "DELETE FROM htbltickettypecustomfield WHERE tickettypeid=@p1";
                DB.ExecuteNonQuery(query5, DB.NewDBParameter("@p1", id));

                const string query4 =
                    "DELETE FROM htbltickettypes WHERE tickettypeid=@p1";
                DB.ExecuteNonQuery(query4, DB.NewDBParameter("@p1", id));

                const string query6 =
                    "DELETE FROM htblcustomticketfilteritems WHERE type = 1 AND itemid = @p1";
                DB.ExecuteNonQuery(query6, DB.NewDBParameter("@p1", id));

                const string query7 =
                    "DELETE FROM htblassignexclusions WHERE typeid=@p1 AND type=3";
                DB.ExecuteNonQuery(query7, DB.NewDBParameter("@p1", id));

                // Special-rule actions of type 1 that refer to this type are repointed rather than
                // deleted.
                const string query10 =
                    "UPDATE htblspecialrulesactions SET typeid = @p1 WHERE type = 1 AND typeid = @p2";
                DB.ExecuteNonQuery(query10, DB.NewDBParameter("@p1", newid), DB.NewDBParameter("@p2", id));

                TicketTypeController.DeleteTicketType(id);

                AuditLog.Log(LogDelete, "Deleted ticket type: " + Oldvalue + ". (Ticket types)", Oldvalue, User.Current());
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException)) ErrorLogging.LogToFile(ex, "");
                js.Error = true;
                js.Emsg = ex.Message;
            }

            page.Response.Write(js.GetJson());
        }

        /// <summary>
        /// Saves which custom fields a ticket type shows, and how. fieldsJSON is an object of
        /// entries, each a dictionary with selected, typefieldid, id, order, agentsOnly, required,
        /// requiredOnClosing, linked, collapsed, parentvalueid and parentid. typefieldid is an
        /// existing htbltickettypecustomfield id, or absent or null for a new row. The first pass
        /// deletes the type's existing rows that no selected entry refers to. The second inserts or
        /// updates every selected entry and rebuilds its nesting link.
        /// </summary>
        private static void alterTypeCustomFields()
        {
            HttpContext context = HttpContext.Current;
                        
            try
            {
                int id = int.Parse(context.Request["id"]);

                // Json.NET turns JSON integers into long and true/false into bool. That is why ids
                // go through Convert.ToInt32 or int.Parse while selected is cast straight to bool.
                var fields = JsonConvert.DeserializeObject<Dictionary<string, Dictionary<string, object>>>(context.Request["fieldsJSON"]);

                const string selectQuery =
                    "SELECT * FROM htbltickettypecustomfield WHERE tickettypeid = @typeid";
                DataTable types = DB.ExecuteDataset(selectQuery, DB.NewDBParameter("@typeid", id));
                foreach (DataRow type in types.Rows)
                {
                    // Finds the selected entry whose typefieldid equals this row's id.
                    // SingleOrDefault throws if two selected entries carry the same typefieldid.
                    var matchingField = fields.AsEnumerable().Where(kvp => kvp.Value.Keys.Contains("typefieldid") && (bool)kvp.Value["selected"]).SingleOrDefault(kvp => Convert.ToInt32(kvp.Value["typefieldid"]) == (int)type["tickettypecustomfieldid"]);
                    // KeyValuePair is a struct, so "not found" is detected by comparing with the
                    // default pair, whose key and value are null.
                    bool fieldFound = !EqualityComparer<KeyValuePair<string, Dictionary<string, object>>>.Default.Equals(matchingField, default(KeyValuePair<string, Dictionary<string, object>>));
                    if (!fieldFound)
                    {
                        const string deleteQuery =
                     "DELETE FROM htbltickettypecustomfield WHERE tickettypecustomfieldid=@fieldid";
                        DB.ExecuteNonQuery(deleteQuery, DB.NewDBParameter("@fieldid", type["tickettypecustomfieldid"]));
                    }
                }

                // Example: an entry with selected true and no typefieldid is inserted. One with
                // selected true and typefieldid 7 updates row 7 if that row belongs to this type.
                // One with selected false was either deleted in the first pass or is ignored.
                foreach (var field in fields.Keys)
                {
                    if ((bool)fields[field]["selected"])
                    {
                        if (!fields[field].Keys.Contains("typefieldid") || fields[field]["typefieldid"] == null)
                        {
                            const string q =
                                "INSERT INTO htbltickettypecustomfield (tickettypeid,fieldid,orderindex,agentonly,requiredoncreation,requiredonclosing,linked, collapsed) VALUES (@p1,@p2,@p3,@p4,@p5,@p6,@p7, @p8)";
                            int newid;
                            DB.ExecuteInsert(q, out newid, DB.NewDBParameter("@p1", id), DB.NewDBParameter("@p2", int.Parse(fields[field]["id"].ToString())), DB.NewDBParameter("@p3", int.Parse(fields[field]["order"].ToString())), DB.NewDBParameter("@p4", fields[field]["agentsOnly"]), DB.NewDBParameter("@p5", fields[field]["required"]), DB.NewDBParameter("@p6", fields[field]["requiredOnClosing"]), DB.NewDBParameter("@p7", fields[field]["linked"]), DB.NewDBParameter("@p8", fields[field]["collapsed"]));

                            if (fields[field]["parentvalueid"] != null)
                            {
                                var query = "INSERT INTO [htblcustomfieldvaluelinks] (fieldid, fieldvalueid, sortorder, parentfieldid) VALUES (@fieldid, @fieldvalueid, @sortorder,@parentfieldid)";
                                int linkId;
                                // parentvalueid and parentid are strings whose part after the
                                // first underscore is the numeric id, so "v_42" gives "42". The
                                // link's fieldid is the new htbltickettypecustomfield id, not the
                                // custom field id. The child's order doubles as the link's
                                // sortorder.
                                DB.ExecuteInsert(query, out linkId, DB.NewDBParameter("@fieldid", newid), DB.NewDBParameter("@fieldvalueid", fields[field]["parentvalueid"].ToString().Split('_')[1]), DB.NewDBParameter("@sortorder", fields[field]["order"]), DB.NewDBParameter("@parentfieldid", fields[field]["parentid"].ToString().Split('_')[1]));
                            }
                        }
                        else
                        {
                            DataTable dttypes = types;
                            // Only rows loaded for this type are updated. A typefieldid belonging
                            // to another type matches nothing here, and the entry is skipped.
                            bool fieldFound = dttypes.AsEnumerable().SingleOrDefault(dr => (int)dr["tickettypecustomfieldid"] == Convert.ToInt32(fields[field]["typefieldid"])) != null;
                            if (fieldFound)
                            {
                                // Existing nesting links for this row are removed before the
                                // update. A null parentvalueid therefore leaves the field
                                // un-nested, while a non-null one is re-created below.
                                const string deleteQuery = "DELETE FROM htblcustomfieldvaluelinks WHERE fieldid = @fieldid";
                                DB.ExecuteNonQuery(deleteQuery, DB.NewDBParameter("@fieldid", fields[field]["typefieldid"]));

                                const string q =
                                "UPDATE htbltickettypecustomfield SET tickettypeid = @p1,fieldid=@p2,orderindex=@p3,agentonly=@p4,requiredoncreation=@p5,requiredonclosing=@p6,linked=@p7,collapsed=@p8 WHERE tickettypecustomfieldid = @fieldid";

                            DB.ExecuteNonQuery(q, DB.NewDBParameter("@p1", id), DB.NewDBParameter("@p2", int.Parse(fields[field]["id"].ToString())), DB.NewDBParameter("@p3", int.Parse(fields[field]["order"].ToString())), DB.NewDBParameter("@p4", fields[field]["agentsOnly"]), DB.NewDBParameter("@p5", fields[field]["required"]), DB.NewDBParameter("@p6", fields[field]["requiredOnClosing"]), DB.NewDBParameter("@p7", fields[field]["linked"]), DB.NewDBParameter("@p8", fields[field]["collapsed"]), DB.NewDBParameter("@fieldid", fields[field]["typefieldid"].ToString()));
               
                                if (fields[field]["parentvalueid"] != null)
                                {
                                    var query = "INSERT INTO [htblcustomfieldvaluelinks] (fieldid, fieldvalueid, sortorder, parentfieldid) VALUES (@fieldid, @fieldvalueid, @sortorder,@parentfieldid)";
                                    int linkId;
                                    DB.ExecuteInsert(query, out linkId, DB.NewDBParameter("@fieldid", fields[field]["typefieldid"]), DB.NewDBParameter("@fieldvalueid", fields[field]["parentvalueid"].ToString().Split('_')[1]), DB.NewDBParameter("@sortorder", fields[field]["order"]), DB.NewDBParameter("@parentfieldid", fields[field]["parentid"].ToString().Split('_')[1]));
                                }
                            }
                        }
                    }
                }

                const string query1 =
                                "Select typename from htbltickettypes where tickettypeid = @tickettypeid";
                string ticketTypeName = (string)DB.ExecuteScalar(query1, DB.NewDBParameter("@tickettypeid", id));

                AuditLog.Log(LogEdit, "Altered custom fields of ticket type: " + ticketTypeName + ". (Ticket types)", User.Current());

                // The success reply is the markup of the button that reopens this editor on the
                // client.
                context.Response.Write("<a title='Alter Custom Fields' href='#' class='btn typefields' style='margin: 0px 3px;  padding: 2px 8px;width: 129px'><img src='/images/customfields.png' style='margin-right: 5px;'>Alter Custom Fields</a>");

                TicketTypeController.UpdateTicketType(id);
            }
            catch (Exception ex)
            {
                // Errors are written as the bare message, with no logging and no JSON.
                context.Response.Write(ex.Message);
            }
        }

        /// <summary>
        /// Updates a state's name and description in one statement. The column being edited arrives
        /// as value, while the other is sent under its own key. A request with description but no
        /// statename stores value as the name; one with statename but no description stores value
        /// as the description. The audit label follows the same choice.
        /// </summary>
        private static void tblticketstates()
        {
            HttpContext context = HttpContext.Current;
            JsReturnObject js = new JsReturnObject();
            Page page = (Page)HttpContext.Current.Handler;

            try
            {
                int stateId = int.Parse(context.Request["ticketstateid"]);
                string description = context.Request["description"] ?? context.Request["value"];
                string statename = context.Request["statename"] ?? context.Request["value"];

                const string query = "UPDATE htblticketstates SET statename=@p1, description=@p3 WHERE ticketstateid=@p2";
                DB.ExecuteNonQuery(query, DB.NewDBParameter("@p1", statename), DB.NewDBParameter("@p2", stateId), DB.NewDBParameter("@p3", description));

                js.AddedRows.Add(new[] { context.Request["value"] });

                StateController.UpdateState(stateId);

                if (context.Request["statename"] == null)
                {
                    AuditLog.Log(LogEdit, "Altered ticket state: '" + context.Request["originalvalue"] + "'. (Ticket states)", context.Request["originalvalue"], context.Request["value"], User.Current());
                }
                else
                {
                    AuditLog.Log(LogEdit, "Altered ticket state: '" + context.Request["statename"] + "'. (Ticket states)", context.Request["originalvalue"], context.Request["value"], User.Current());
                }
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException)) ErrorLogging.LogToFile(ex, "");
                js.Error = true;
                js.Emsg = ex.Message;

                js.AddedRows.Add(new[] { context.Request["originalvalue"] });
            }

            page.Response.Write(js.GetJson());
        }

        /// <summary>
        /// Sets a state's colour after reading the old one for the audit entry. It replies with
        /// plain "ok" or the exception message. The id is parsed outside the try.
        /// </summary>
        private static void statecolor()
        {
            HttpContext context = HttpContext.Current;
            Page page = (Page)HttpContext.Current.Handler;
            int stateId = int.Parse(context.Request["id"]);
            string color = context.Request["color"];

            try
            {
                const string query1 = "Select color from htblticketstates WHERE ticketstateid=@p2";
                string oldvalue = (string)DB.ExecuteScalar(query1, DB.NewDBParameter("@p2", stateId));

                const string query = "UPDATE htblticketstates SET color=@p1 WHERE ticketstateid=@p2";
                DB.ExecuteNonQuery(query, DB.NewDBParameter("@p1", color), DB.NewDBParameter("@p2", stateId));

                page.Response.Write("ok");
                StateController.UpdateState(stateId);
                AuditLog.Log(LogEdit, "Altered state color. (Ticket states)", oldvalue, color, User.Current());
            }
            catch (Exception ex)
            {
                page.Response.Write(ex.Message);
            }
        }

        /// <summary>
        /// Adds a ticket state and replies with its full table row. The checksum covers name plus
        /// description. The state list used for the "different state" dropdown is read before the
        /// insert, so the new state does not appear in its own dropdown.
        /// </summary>
        private static void addticketstate()
        {
            HttpContext context = HttpContext.Current;
            JsReturnObject js = new JsReturnObject();
            Page page = (Page)HttpContext.Current.Handler;

            try
            {
                string name = context.Request["statename"];
                string color = context.Request["color"];
                string description = context.Request["description"];
                // The checkbox counts only when it is posted as "on".
                int trackaswork = context.Request["trackaswork"] == "on" ? 1 : 0;

                if (name != "" && General.ValidChecksum(context.Request["chksm"], name + description))
                {
                    DataTable states = DB.ExecuteDataset("SELECT * FROM htblticketstates ORDER BY sortorder ASC");

                    int newid = 0;
                    // Uses the same maximum-plus-one id scheme as ticket types, so an empty table
                    // yields 1.
                    int.TryParse(DB.ExecuteDataset("SELECT Max(ticketstateid) FROM htblticketstates").Rows[0][0].ToString(), out newid);
                    newid++;

                    int sortorder = 0;
                    // The empty catch keeps sortorder at 0 when MAX yields nothing parsable on an
                    // empty table, so the first state gets sortorder 1.
                    try
                    {
                        sortorder = int.Parse(DB.ExecuteScalar("SELECT MAX(sortorder) FROM htblticketstates").ToString());
                    }
                    catch
                    {
                    }
                    sortorder++;

                    const string query = "INSERT INTO htblticketstates(ticketstateid, statename, color, description, trackaswork, sortorder) VALUES(@p1,@p2,@p3,@p4,@p5,@p6)";
                    DB.ExecuteNonQuery(query, DB.NewDBParameter("@p1", newid), DB.NewDBParameter("@p2", name),
                        DB.NewDBParameter("@p3", color), DB.NewDBParameter("@p4", description),
                        DB.NewDBParameter("@p5", trackaswork), DB.NewDBParameter("@p6", sortorder));

                    string differentState = "<select autocomplete=\"off\" name=\"differentstate\" title=\"differentstate\" style=\"width: 100%;\"><option value=\"0\">None selected...</option>";
                    // The options list every state that existed before the insert, in sort order.
                    foreach (DataRow dr in states.Rows)
                    {
                        differentState += "<option value=\"" + dr["ticketstateid"] + "\">" + dr["statename"] + "</option>";
                    }
                    differentState += "</select>";

                    // sortorder is sent as the last cell so the client can place the row. The
                    // default and client-replies radios start unchecked.
                    string[] row = { newid.ToString(), "<img alt=\"\" src=\"" + General.PathPrefix() + "images/Performanceinfo.png\"/>", name,
                        "<input type=\"text\" data-type=\"statecolor\" data-id=\"" + newid + "\" class=\"colorSelect stylish\" style=\"background-color: " + color + "\"/>",
                        description,
                        "<input type=\"radio\" name=\"statedefault\" class=\"statedefault\" title=\"statedefault\"/>",
                        "<input type=\"radio\" name=\"clientreplies\" class=\"clientreplies\" title=\"clientreplies\"/>",
                        "<input type=\"checkbox\" name=\"statework\" title=\"statework\" " + (trackaswork == 1 ? "checked=\"checked\"" : "") + "/>",
                        differentState,
                        "<a href=\"#\" class=\"down\"><img src=\"" + General.PathPrefix() + "img/ContextMenu/arrow_down.png\" /></a><a href=\"#\" class=\"up\"><img src=\"" + General.PathPrefix() + "img/ContextMenu/arrow_up.png\" /></a>",
                        "<a href=\"#\" class=\"alteritemlanguages\" data-type=\"ticketstate\" data-id=\"" + newid + "\"><img alt=\"lang\" src=\"" + General.PathPrefix() + "images/translate.png\" /></a>",
                        sortorder.ToString() };
                    js.AddedRows.Add(row);

                    StateController.UpdateState(newid);

                    AuditLog.Log(LogAdd, "Added ticket state: " + name + ". (Ticket states)", name, User.Current());
                }
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException)) ErrorLogging.LogToFile(ex, "");
                js.Error = true;
                js.Emsg = ex.Message;

                js.AddedRows.Add(new[] { context.Request["originalvalue"] });
            }
            page.Response.Clear();
            page.Response.Write(js.GetJson());
        }

        /// <summary>
        /// Deletes a state unless tickets still use it, it is the default state, or it is the state
        /// set when a user replies. After deleting the state row it removes the state's assignment
        /// exclusions (type 4) and filter items (type 0) and drops it from the state cache.
        /// </summary>
        private static void DelState()
        {
            HttpContext context = HttpContext.Current;
            Page page = (Page)HttpContext.Current.Handler;
            int stateId = int.Parse(context.Request["ticketstateid"]);
            JsReturnObject js = new JsReturnObject();

            try
            {
                // COUNT returns exactly one row, read through Rows[0][0].
                const string query = "SELECT count(ticketid) FROM htblticket WHERE ticketstateid=@p1";
                if (int.Parse(DB.ExecuteDataset(query, DB.NewDBParameter("@p1", stateId)).Rows[0][0].ToString()) > 0)
                {
                    throw new CustomException("There are still some tickets with this state.");
                }

                // default is a SQL keyword, so the column name is bracketed.
                const string query1 = "SELECT ticketstateid FROM htblticketstates WHERE ticketstateid = @p1 AND [default] = 1";
                if (DB.ExecuteDataset(query1, DB.NewDBParameter("@p1", stateId)).Rows.Count > 0)
                {
                    throw new CustomException("Cannot delete the default state.");
                }

                const string query2 = "SELECT ticketstateid FROM htblticketstates WHERE ticketstateid = @p1 AND [clientreplies] = 1";
                if (DB.ExecuteDataset(query2, DB.NewDBParameter("@p1", stateId)).Rows.Count > 0)
                {
                    throw new CustomException("Cannot delete the state which is set when a user replies.");
                }

                const string query3 = "DELETE FROM htblticketstates WHERE ticketstateid=@p1";
                DB.ExecuteNonQuery(query3, DB.NewDBParameter("@p1", stateId));

                const string query4 = "DELETE FROM htblassignexclusions WHERE typeid=@p1 AND type=4";
                DB.ExecuteNonQuery(query4, DB.NewDBParameter("@p1", stateId));

                const string deleteCustomFilters = "DELETE FROM htblcustomticketfilteritems WHERE type = 0 AND itemid = @p1";
                DB.ExecuteNonQuery(deleteCustomFilters, DB.NewDBParameter("@p1", stateId));

                // This "ok" is discarded by the Response.Clear below, so the client only receives
                // the JSON.
                page.Response.Write("ok");
                StateController.DeleteState(stateId);

                AuditLog.Log(LogDelete, "Deleted ticket state: '" + context.Request["statename"] + "'. (Ticket states)", context.Request["statename"], User.Current());
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException)) ErrorLogging.LogToFile(ex, "");
                js.Error = true;
                js.Emsg = ex.Message;
            }
            page.Response.Clear();
            page.Response.Write(js.GetJson());
        }

        /// <summary>
        /// Renames a priority; name falls back to value when it is not posted. The priority column
        /// is the row's id.
        /// </summary>
        private static void tblpriorities()
        {
            HttpContext context = HttpContext.Current;
            JsReturnObject js = new JsReturnObject();
            Page page = (Page)HttpContext.Current.Handler;

            try
            {
                int priority = int.Parse(context.Request["priority"]);
                string name = context.Request["name"] ?? context.Request["value"];

                const string query = "UPDATE htblpriorities SET name=@p1 WHERE priority=@p2";
                DB.ExecuteNonQuery(query, DB.NewDBParameter("@p1", name), DB.NewDBParameter("@p2", priority));

                js.AddedRows.Add(new[] { context.Request["value"] });

                PriorityController.UpdatePriority(priority);

                AuditLog.Log(LogEdit, "Altered ticket priority: '" + context.Request["originalvalue"] + "'. (Ticket priorities)", context.Request["originalvalue"], context.Request["value"], User.Current());
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException)) ErrorLogging.LogToFile(ex, "");
                js.Error = true;
                js.Emsg = ex.Message;

                js.AddedRows.Add(new[] { context.Request["originalvalue"] });
            }

            page.Response.Write(js.GetJson());
        }

        /// <summary>
        /// Sets a priority's colour after reading the old one for the audit entry. The reply is
        /// plain text, and the id is parsed outside the try.
        /// </summary>
        private static void prioritycolor()
        {
            HttpContext context = HttpContext.Current;
            Page page = (Page)HttpContext.Current.Handler;
            int priority = int.Parse(context.Request["id"]);
            string color = context.Request["color"];

            try
            {
                const string query1 = "select color from htblpriorities where priority=@p2";
                string oldvalue = (string)DB.ExecuteScalar(query1, DB.NewDBParameter("@p2", priority));

                const string query = "UPDATE htblpriorities SET color=@p1 WHERE priority=@p2";
                DB.ExecuteNonQuery(query, DB.NewDBParameter("@p1", color), DB.NewDBParameter("@p2", priority));

                page.Response.Write("ok");
                PriorityController.UpdatePriority(priority);
                AuditLog.Log(LogEdit, "Altered ticket priority color. (Ticket priorities)", oldvalue, color, User.Current());
            }
            catch (Exception ex)
            {
                page.Response.Write(ex.Message);
            }
        }

        /// <summary>
        /// Adds a priority after the checksum check. The new id is the highest priority plus one. A
        /// name already present in htblpriorities is refused with a CustomException that quotes it.
        /// sortorder is the current maximum plus one, or 1 on an empty table.
        /// </summary>
        private static void addpriority()
        {
            HttpContext context = HttpContext.Current;
            JsReturnObject js = new JsReturnObject();
            Page page = (Page)HttpContext.Current.Handler;

            try
            {
                string name = context.Request["priority"];
                string color = context.Request["color"];

                if (name != "" && General.ValidChecksum(context.Request["chksm"], name))
                {
                    int newid;
                    int.TryParse(DB.ExecuteDataset("SELECT Max(priority) FROM htblpriorities").Rows[0][0].ToString(), out newid);
                    newid++;

                    const string query1 = "select name from htblpriorities where name=@name";
                    // Whether a name differing only in case counts as taken depends on the
                    // database collation.
                    DataTable existing = DB.ExecuteDataset(query1, DB.NewDBParameter("name", name));
                    if (existing.Rows.Count > 0)
                    {
                        throw new CustomException("There is already a value with name '" + name + "'");
                    }

                    int sortorder = 0;
                    try
                    {
                        sortorder = int.Parse(DB.ExecuteScalar("SELECT MAX(sortorder) FROM htblpriorities").ToString());
                    }
                    catch
                    {
                    }
                    sortorder++;

                    const string query = "INSERT INTO htblpriorities(priority, name, color, sortorder) VALUES(@p1,@p2,@p3,@p4)";
                    DB.ExecuteNonQuery(query, DB.NewDBParameter("@p1", newid), DB.NewDBParameter("@p2", name),
                        DB.NewDBParameter("@p3", color), DB.NewDBParameter("@p4", sortorder));

                    // Seven cells, with sortorder last as in addticketstate.
                    string[] row = { newid.ToString(), "<img alt=\"\" src=\"" + General.PathPrefix() + "images/bar.png\"/>", name,
                        "<input type=\"text\" data-type=\"prioritycolor\" data-id=\"" + newid + "\" class=\"colorSelect stylish\" style=\"background-color: " + color + "\"/>",
                        "<a href=\"#\" class=\"down\"><img src=\"" + General.PathPrefix() + "img/ContextMenu/arrow_down.png\" /></a><a href=\"#\" class=\"up\"><img src=\"" + General.PathPrefix() + "img/ContextMenu/arrow_up.png\" /></a>",
                        "<a href=\"#\" class=\"alteritemlanguages\" data-type=\"priority\" data-id=\"" + newid + "\"><img alt=\"lang\" src=\"" + General.PathPrefix() + "images/translate.png\" /></a>",
                        sortorder.ToString() };
                    js.AddedRows.Add(row);

                    PriorityController.UpdatePriority(newid);

                    AuditLog.Log(LogAdd, "Added ticket priority: '" + name + "'. (Ticket priorities)", name, User.Current());
                }
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException)) ErrorLogging.LogToFile(ex, "");
                js.Error = true;
                js.Emsg = ex.Message;

                js.AddedRows.Add(new[] { context.Request["originalvalue"] });
            }
            page.Response.Clear();
            page.Response.Write(js.GetJson());
        }

        /// <summary>
        /// Deletes a priority unless it is the default in the setup table or tickets still use it.
        /// It then removes the priority's assignment exclusions (type 5) and filter items (type 2).
        /// The interim "ok" is cleared before the JSON is written.
        /// </summary>
        private static void DeletePriority()
        {
            HttpContext context = HttpContext.Current;
            Page page = (Page)HttpContext.Current.Handler;
            int priority = int.Parse(context.Request["priority"]);
            JsReturnObject js = new JsReturnObject();

            try
            {
                // The default priority comes from the setup DataTable in application state, not
                // from a fresh query.
                if (((DataTable)context.Application["hdsetup"]).Rows[0]["defaultpriority"].ToString() == priority.ToString())
                {
                    throw new CustomException("Cannot delete the default priority.");
                }

                const string query = "SELECT count(ticketid) FROM htblticket WHERE priority=@p1";
                if (int.Parse(DB.ExecuteDataset(query, DB.NewDBParameter("@p1", priority)).Rows[0][0].ToString()) > 0)
                {
                    throw new CustomException("There are still some tickets with this priority.");
                }

                const string query1 = "DELETE FROM htblpriorities WHERE priority=@p1";
                DB.ExecuteNonQuery(query1, DB.NewDBParameter("@p1", priority));

                const string query2 = "DELETE FROM htblassignexclusions WHERE typeid=@p1 AND type=5";
                DB.ExecuteNonQuery(query2, DB.NewDBParameter("@p1", priority));

                const string deleteCustomFilters = "DELETE FROM htblcustomticketfilteritems WHERE type = 2 AND itemid = @p1";
                DB.ExecuteNonQuery(deleteCustomFilters, DB.NewDBParameter("@p1", priority));

                page.Response.Write("ok");
                PriorityController.DeletePriority(priority);

                AuditLog.Log(LogDelete, "Deleted ticket priority: '" + context.Request["name"] + "'. (Ticket priorities)", context.Request["name"], User.Current());
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException)) ErrorLogging.LogToFile(ex, "");
                js.Error = true;
                js.Emsg = ex.Message;
            }
            page.Response.Clear();
            page.Response.Write(js.GetJson());
        }

        /// <summary>
        /// Toggles one checkbox column of a ticket type. The first key present, in the order
        /// ignoredefaultstate, timeworked, initialpriority, addccusers, picks the column; if none
        /// is present, enabled is used and must be posted. Each branch reads the old bit as bool,
        /// writes the posted 0 or 1, and audits old and new as booleans with the "checkbox" kind.
        /// </summary>
        private static void CHKtbltickettypes()
        {
            // The id is parsed outside the try, so a bad value produces no JSON reply.
            int index = int.Parse(HttpContext.Current.Request["tickettypeid"]);
            HttpContext context = HttpContext.Current;
            JsReturnObject js = new JsReturnObject();
             Page page = (Page)HttpContext.Current.Handler;
            string type;
            

            try
            {
                const string query = "Select typename from htbltickettypes where tickettypeid = @tickettypeid";
                // The type name is used only in the audit text.
                type = (string)DB.ExecuteScalar(query, DB.NewDBParameter("@tickettypeid", index));

                if (context.Request["ignoredefaultstate"] != null)
                {
                    int value = int.Parse(context.Request["ignoredefaultstate"]);

                    const string query1 = "Select ignoredefaultstate from htbltickettypes where tickettypeid = @tickettypeid";
                    bool Oldvalue = (bool)DB.ExecuteScalar(query1, DB.NewDBParameter("@tickettypeid", index));

                    const string query2 = "UPDATE htbltickettypes SET ignoredefaultstate = @p1 WHERE tickettypeid = @p2";
                    DB.ExecuteNonQuery(query2, DB.NewDBParameter("@p1", value), DB.NewDBParameter("@p2", index));

                    AuditLog.Log(LogEdit, "Altered 'Ignore default state' checkbox in ticket types table, row '" + type + "'.", Oldvalue, Convert.ToBoolean(value), User.Current(), "checkbox");
                }
                else if (context.Request["timeworked"] != null)
                {
                    int value = int.Parse(context.Request["timeworked"]);

                    const string query1 = "Select timeworked from htbltickettypes where tickettypeid = @tickettypeid";
                    bool Oldvalue = (bool)DB.ExecuteScalar(query1, DB.NewDBParameter("@tickettypeid", index));

                    const string query2 = "UPDATE htbltickettypes SET timeworked = @p1 WHERE tickettypeid = @p2";
                    DB.ExecuteNonQuery(query2, DB.NewDBParameter("@p1", value), DB.NewDBParameter("@p2", index));

                    AuditLog.Log(LogEdit, "Altered 'Input worktime' checkbox in ticket types table, row '" + type + "'.", Oldvalue, Convert.ToBoolean(value), User.Current(), "checkbox");
                }
                else if (context.Request["initialpriority"] != null)
                {
                    int value = int.Parse(context.Request["initialpriority"]);

                    const string query1 = "Select initialpriority from htbltickettypes where tickettypeid = @tickettypeid";
                    bool Oldvalue = (bool)DB.ExecuteScalar(query1, DB.NewDBParameter("@tickettypeid", index));

                    const string query2 = "UPDATE htbltickettypes SET initialpriority = @p1 WHERE tickettypeid = @p2";
                    DB.ExecuteNonQuery(query2, DB.NewDBParameter("@p1", value), DB.NewDBParameter("@p2", index));

                    AuditLog.Log(LogEdit, "Altered 'User sets initial priority' checkbox in ticket types table, row '" + type + "'.", Oldvalue, Convert.ToBoolean(value), User.Current(), "checkbox");
                }
                else if (context.Request["addccusers"] != null)
                {
                    int value = int.Parse(context.Request["addccusers"]);

                    const string query1 = "Select addccusers from htbltickettypes where tickettypeid = @tickettypeid";
                    bool Oldvalue = (bool)DB.ExecuteScalar(query1, DB.NewDBParameter("@tickettypeid", index));

                    const string query2 = "UPDATE htbltickettypes SET addccusers = @p1 WHERE tickettypeid = @p2";
                    DB.ExecuteNonQuery(query2, DB.NewDBParameter("@p1", value), DB.NewDBParameter("@p2", index));

                    AuditLog.Log(LogEdit, "Altered 'User may add CC users' checkbox in ticket types table, row '" + type + "'.", Oldvalue, Convert.ToBoolean(value), User.Current(), "checkbox");
                }
                else
                {
                    int value = int.Parse(context.Request["enabled"]);

                    const string query1 = "Select enabled from htbltickettypes where tickettypeid = @tickettypeid";
                    bool Oldvalue = (bool)DB.ExecuteScalar(query1, DB.NewDBParameter("@tickettypeid", index));

                    
                    const string query2 = "UPDATE htbltickettypes SET enabled = @p1 WHERE tickettypeid = @p2";
                    DB.ExecuteNonQuery(query2, DB.NewDBParameter("@p1", value), DB.NewDBParameter("@p2", index));

                    AuditLog.Log(LogEdit, "Altered 'Enabled' checkbox in ticket types table, row '" + type + "'.", Oldvalue, Convert.ToBoolean(value), User.Current(), "checkbox");
                }

                // One cache refresh covers whichever column changed.
                TicketTypeController.UpdateTicketType (index);
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException)) ErrorLogging.LogToFile(ex, "");
                js.Error = true;
                js.Emsg = ex.Message;
            }

            page.Response.Write(js.GetJson());
        }

        /// <summary>
        /// Writes an integer into a column of htblsetup named by the "type" request value, then
        /// reloads setup. The UPDATE has no WHERE clause, so every htblsetup row receives the
        /// value. Only defaulttickettype and defaultpriority produce an audit entry. val is parsed
        /// outside the try.
        /// </summary>
        private static void selectchange()
        {
            JsReturnObject js = new JsReturnObject();
            HttpContext context = HttpContext.Current;
            string type = context.Request["type"];
            int val = int.Parse(context.Request["val"]); ;
            Page page = (Page)HttpContext.Current.Handler;

            try
            {
                // The column name is concatenated into the SQL, so it is first limited to letters,
                // digits and underscores. "defaultpriority" passes, while "a b" or "x;y" throw the
                // "Invalid setting." message.
                if (type == null || !Regex.IsMatch(type, "^[A-Za-z0-9_]+$"))
                {
                    throw new CustomException("Invalid setting.");
                }

                string query = "UPDATE htblsetup SET " + type + "=@p1";
                IDbDataParameter[] parameters = new IDbDataParameter[1];
                parameters[0] = DB.NewDBParameter("@p1", val);
                DB.ExecuteNonQuery(query, parameters);

                // Runs after the write, so the reloaded setup includes the new value.
                General.ReloadSetup();

                switch (type)
                {
                    case "defaulttickettype":
                        AuditLog.Log(LogEdit, "Altered 'Default ticket type'. (Ticket types)", User.Current());
                        break;
                    case "defaultpriority":
                        AuditLog.Log(LogEdit, "Altered 'Default priority'. (Ticket priorities)", User.Current());
                        break;
                }
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException)) ErrorLogging.LogToFile(ex, "");
                js.Error = true;
                js.Emsg = ex.Message;
            }

            page.Response.Write(js.GetJson());
        }

        /// <summary>
        /// Sets which state users see in place of this one (replacementid); 0 clears it to NULL.
        /// When target and origin differ and the target is non-zero, two rules keep replacements
        /// one level deep. The target must not itself show another state, and the origin must not
        /// already be shown in place of other states. Example: with A showing B, pointing C at A
        /// fails the first rule and pointing B at D fails the second.
        /// </summary>
        private static void SELECTtblticketstates()
        {
            HttpContext context = HttpContext.Current;
            Page page = (Page)HttpContext.Current.Handler;

            int origin = int.Parse(context.Request["ticketstateid"]);
            int ident = int.Parse(context.Request["differentstate"]);
            try
            {
                // Pointing a state at itself skips both checks and is stored as posted.
                if (origin != ident)
                {
                    if (ident != 0)
                    {
                        const string query1 =
                            "SELECT replacementid FROM htblticketstates WHERE ticketstateid = @p1 AND replacementid IS NOT NULL AND replacementid <> 0";
                        IDbDataParameter[] pd1 = new IDbDataParameter[1];
                        pd1[0] = DB.NewDBParameter("@p1", ident);
                        if (DB.ExecuteDataset(query1, pd1).Rows.Count > 0)
                        {
                            throw new CustomException("<b>" +
                                                      StateController.GetCachedState(ident).Name +
                                                      "</b> shows a different state to users.");
                        }
                    }

                    if (ident != 0)
                    {
                        const string query2 =
                            "SELECT ticketstateid FROM htblticketstates WHERE replacementid = @p1 AND ticketstateid <> @p1";
                        IDbDataParameter[] pd2 = new IDbDataParameter[1];
                        pd2[0] = DB.NewDBParameter("@p1", origin);
                        if (DB.ExecuteDataset(query2, pd2).Rows.Count > 0)
                        {
                            throw new CustomException("<b>" +
                                                      StateController.GetCachedState(origin).Name +
                                                      "</b> is used to show to users instead of a different state.");
                        }
                    }
                }

                const string query =
                    "UPDATE htblticketstates SET replacementid=@p1 WHERE ticketstateid=@p2";
                IDbDataParameter[] parameters = new IDbDataParameter[2];
                // A target of 0 is stored as NULL, which clears the replacement.
                parameters[0] = DB.NewDBParameter("@p1", ident == 0 ? DBNull.Value : (object)ident);
                parameters[1] = DB.NewDBParameter("@p2", origin);
                DB.ExecuteNonQuery(query, parameters);

                StateController.UpdateState(origin);

                AuditLog.Log(LogEdit, "Altered 'Show different state to users' in ticket states table. (Ticket states)", User.Current());
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException)) ErrorLogging.LogToFile(ex, "");
                // Errors are signalled with HTTP 500 and the message as the body.
                // TrySkipIisCustomErrors asks IIS to send that body instead of its own error page.
                // Non-custom exceptions are logged first.
                context.Response.TrySkipIisCustomErrors = true;
                context.Response.StatusCode = 500;
                context.Response.Write(ex.Message);
            }
        }

        /// <summary>
        /// Adds a ticket source without a checksum check. The insert runs only when both name and
        /// icon are non-empty. The reply row holds the icon image, id, name, icon dropdown,
        /// description and translation link.
        /// </summary>
        private static void AddTicketSource(List<string> icons)
        {
            HttpContext context = HttpContext.Current;
            JsReturnObject js = new JsReturnObject();
            Page page = (Page)HttpContext.Current.Handler;

            try
            {
                string name = context.Request["name"];
                string icon = context.Request["icon"];
                string description = context.Request["description"];
                int add = 0;
                if (name != "" && icon != "")
                {
                    // New source ids start at 51: the highest existing sourceid plus one, raised
                    // to 51 if smaller. Example: a highest id of 7 gives 51, and a highest id of
                    // 60 gives 61.
                    add = int.Parse(DB.ExecuteScalar("SELECT TOP 1 sourceid FROM htblsource ORDER BY sourceid DESC").ToString()) + 1;

                    if (add < 51)
                    {
                        add = 51;
                    }

                    const string query = "INSERT htblsource (sourceid, name, icon, description) VALUES (@p1,@p2,@p3,@p4)";
                    DB.ExecuteNonQuery(query, DB.NewDBParameter("@p1", add), DB.NewDBParameter("@p2", name), DB.NewDBParameter("@p3", icon), DB.NewDBParameter("@p4", description));
                }

                string iconHtml = "<select name=\"sourceicon\" class=\"sourceicon\" title=\"sourceicon\"><option value=\"0\">None selected...</option>";

                foreach (string filename in icons)
                {
                    iconHtml += "<option value=\"" + filename + "\" " +
                                (icon == filename ? "selected=\"selected\"" : "") + " style=\"background: url('" +
                                General.PathPrefix() + "helpdesk/icons/" + filename + "') left no-repeat; padding-left: 18px; padding-top: 1px; padding-bottom: 1px;\">" + filename + "</option>";
                }
                iconHtml += "</select>";

                string iconImage = "<img alt=\"\" src=\"" + General.PathPrefix() + "helpdesk/icons/" + icon + "\" width=\"16\" height=\"16\"/>";

                string[] row = { iconImage, add.ToString(), name, iconHtml, description,
                                     "<a href='#' class='alteritemlanguages' data-type='source' data-id='" + add + "'><img alt='lang' src='" + General.PathPrefix() + "images/translate.png' width='16' height='16'/></a>" };
                js.AddedRows.Add(row);

                HDSourceController.UpdateHDSource(add);

                AuditLog.Log(LogAdd, "Added ticket source: '" + name + "'. (Ticket sources)", name, User.Current());
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException)) ErrorLogging.LogToFile(ex, "");
                js.Error = true;
                js.Emsg = ex.Message;
            }
            page.Response.Write(js.GetJson());
        }

        /// <summary>
        /// Deletes a source after moving its tickets to the replacement source repl. Replacement
        /// ids 2 and 3 are refused, and so is deleting the default source from the setup table. The
        /// name used in the audit text is taken from the cache before the cache entry is removed.
        /// </summary>
        private static void DelSource()
        {
            HttpContext context = HttpContext.Current;
            JsReturnObject js = new JsReturnObject();
            Page page = (Page)HttpContext.Current.Handler;

            try
            {
                int sid = int.Parse(context.Request["sid"]);
                int repl = int.Parse(context.Request["repl"]);

                if (repl == 3 || repl == 2)
                {
                    throw new CustomException("Invalid replacement source.");
                }

                if (((DataTable)context.Application["hdsetup"]).Rows[0]["defaultsourceid"].ToString() == sid.ToString())
                {
                    throw new CustomException("Can't delete the default source.");
                }

                string oldvalue = HDSourceController.GetCachedSource(sid).Name;

                // The controller's cache entry is dropped before the database rows.
                // CacheController.DeleteCacheItem below also removes the HDSource item for this
                // id.
                HDSourceController.DeleteHDSource(int.Parse(context.Request["sid"]));

                const string query3 =
                   "UPDATE htblticket SET sourceid = @p1 WHERE sourceid = @p2";
                DB.ExecuteDataset(query3, DB.NewDBParameter("@p1", repl), DB.NewDBParameter("@p2", sid));

                const string deleteCustomFitlers = "DELETE FROM htblcustomticketfilteritems WHERE type = 6 AND itemid = @p1";
                DB.ExecuteDataset(deleteCustomFitlers, DB.NewDBParameter("@p1", sid));

                const string query4 = "DELETE FROM htblsource WHERE sourceid = @p1";
                DB.ExecuteNonQuery(query4, DB.NewDBParameter("@p1", sid));

                CacheController.DeleteCacheItem(CacheItem.HDSource, sid);

                AuditLog.Log(LogDelete, "Deleted ticket source: '" + oldvalue + "'. (Ticket sources)", oldvalue, User.Current());
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException)) ErrorLogging.LogToFile(ex, "");
                js.Error = true;
                js.Emsg = ex.Message;
            }



            page.Response.Write(js.GetJson());
        }

        /// <summary>
        /// Updates a source's name and description with the same fallback as tblticketstates: the
        /// field not posted under its own key takes value. The audit text says "description" when
        /// name was absent and "name" otherwise.
        /// </summary>
        private static void tblticketsources()
        {
            HttpContext context = HttpContext.Current;
            JsReturnObject js = new JsReturnObject();
            Page page = (Page)HttpContext.Current.Handler;

            try
            {
                int sourceid = int.Parse(context.Request["sourceid"]);
                string value = context.Request["name"] ?? context.Request["value"]; ;
                string description = context.Request["description"] ?? context.Request["value"]; ;

                const string query = "UPDATE htblsource SET name=@p1, description = @p4 WHERE sourceid=@p3";
                DB.ExecuteNonQuery(query, DB.NewDBParameter("@p1", value), DB.NewDBParameter("@p3", sourceid), DB.NewDBParameter("@p4", description));

                js.AddedRows.Add(new[] { context.Request["value"] });

                HDSourceController.UpdateHDSource(sourceid);

                AuditLog.Log(LogEdit, "Altered " + (context.Request["name"]==null ? "description" : "name") +" of ticket source: '" + context.Request["originalvalue"] + "'. (Ticket sources)", context.Request["originalvalue"], context.Request["value"], User.Current());
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException)) ErrorLogging.LogToFile(ex, "");
                js.Error = true;
                js.Emsg = ex.Message;

                js.AddedRows.Add(new[] { context.Request["originalvalue"] });
            }

            page.Response.Write(js.GetJson());
        }

        /// <summary>
        /// Sets a source's icon from sourceicon. The name in the audit text comes from the request.
        /// The id is parsed outside the try.
        /// </summary>
        private static void SELECTtblticketsources()
        {
            HttpContext context = HttpContext.Current;
            JsReturnObject js = new JsReturnObject();
            Page page = (Page)HttpContext.Current.Handler;
            int id = int.Parse(context.Request["sourceid"]);
            string icon = context.Request["sourceicon"];

            try
            {
                const string query = "UPDATE htblsource SET icon = @p1 WHERE sourceid = @p2";
                DB.ExecuteNonQuery(query, DB.NewDBParameter("@p1", icon), DB.NewDBParameter("@p2", id));

                HDSourceController.UpdateHDSource(id);
                AuditLog.Log(LogEdit, "Altered 'Icon' in ticket sources table, row '" + context.Request["name"] + "'. (Ticket sources)", User.Current());
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException)) ErrorLogging.LogToFile(ex, "");
                js.Error = true;
                js.Emsg = ex.Message;
            }
            page.Response.Write(js.GetJson());
        }

        /// <summary>
        /// Sets the default source in every htblsetup row and reloads setup. The id is not checked
        /// against htblsource. Apart from Load, this is the only public method in the class.
        /// </summary>
        public static void SetDefSource()
        {
            HttpContext context = HttpContext.Current;
            JsReturnObject js = new JsReturnObject();
            int sid = int.Parse(context.Request["sid"]);
            Page page = (Page)HttpContext.Current.Handler;

            try
            {
                const string query = "UPDATE htblsetup SET defaultsourceid = @sourceid";
                DB.ExecuteNonQuery(query, DB.NewDBParameter("@sourceid", sid));

                General.ReloadSetup();

                AuditLog.Log(LogEdit, "Altered default source'. Set to "+ sid + ". (Ticket sources)", User.Current());
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException)) ErrorLogging.LogToFile(ex, "");
                js.Error = true;
                js.Emsg = ex.Message;
            }

            page.Response.Write(js.GetJson());
        }

        /// <summary>
        /// Renames a template from an inline edit. The trimmed value must be 1 to 100 characters
        /// and unique among templates of the same category, the template itself excluded. The id
        /// and value are read outside the try, so a missing value throws without a JSON reply.
        /// </summary>
        private static void tbltemplates()
        {
            HttpContext context = HttpContext.Current;
            int ticketTemplateId = int.Parse(context.Request["templateid"]);
            string value = context.Request["value"].Trim();
            JsReturnObject js = new JsReturnObject();
            Page page = (Page)HttpContext.Current.Handler;

            try
            {
                if (value.Length > 100)
                {
                    throw new CustomException(Tr.Do("Please enter a shorter title. (Maximum 100 characters)", Tr.TranslationEncoding.Html));
                }

                // This throws a plain Exception rather than CustomException, so besides being
                // shown the message is also written to the error log. The duplicate-name check
                // below does the same.
                if (string.IsNullOrEmpty(value))
                {
                    throw new Exception("Please enter a valid name.");
                }

                const string query1 = "SELECT categoryid FROM htbltemplates WHERE templateid = @templateid";
                // The template's category is looked up so the uniqueness check applies only within
                // it.
                int categoryid = int.Parse(DB.ExecuteScalar(query1, DB.NewDBParameter("@templateid", ticketTemplateId)).ToString());

                const string query2 = "SELECT name FROM htbltemplates WHERE categoryid = @categoryid AND name = @name AND templateid <> @templateid";

                if (DB.ExecuteDataset(query2, DB.NewDBParameter("@categoryid", categoryid), DB.NewDBParameter("@templateid", ticketTemplateId), DB.NewDBParameter("@name", value)).Rows.Count > 0)
                {
                    throw new Exception("This template name is already used in this category.");
                }


                const string query = "UPDATE htbltemplates SET name=@p1 WHERE templateid=@p2";
                DB.ExecuteNonQuery(query, DB.NewDBParameter("@p1", value), DB.NewDBParameter("@p2", ticketTemplateId));

                // The reply echoes the posted value untrimmed, while the stored name is the
                // trimmed one.
                js.AddedRows.Add(new[] { context.Request["value"] });

                AuditLog.Log(LogEdit, "Altered ticket template: " + context.Request["originalvalue"] + ". (Ticket templates)", context.Request["originalvalue"], value, User.Current());

                TemplateController.UpdateTemplate(ticketTemplateId);
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException)) ErrorLogging.LogToFile(ex, "");
                js.Emsg = ex.Message;
                js.Error = true;
            }

            page.Response.Write(js.GetJson());
        }

        /// <summary>
        /// Deletes an empty template category unless it is the only one left. The name is read
        /// first for the audit entry. The "ok" written on success is discarded by Response.Clear
        /// and replaced by the JSON.
        /// </summary>
        private static void delCat()
        {
            int cid = int.Parse(HttpContext.Current.Request["categoryid"]);
            Page page = (Page)HttpContext.Current.Handler;
            JsReturnObject js = new JsReturnObject();

            try
            {
                string oldName = (string)DB.ExecuteScalar("Select name from htbltemplatecategories where categoryid = @p1", DB.NewDBParameter("@p1", cid));

                const string query = "SELECT templateid FROM htbltemplates WHERE categoryid = @p1";
                if (DB.ExecuteDataset(query, DB.NewDBParameter("@p1", cid)).Rows.Count > 0)
                {
                    throw new CustomException("This category still has some templates.");
                }

                DataTable cats = DB.ExecuteDataset("SELECT categoryid FROM htbltemplatecategories");
                if (cats.Rows.Count == 1)
                {
                    throw new CustomException("The last category cannot be deleted.");
                }

                const string query2 =
                    "DELETE FROM htbltemplatecategories WHERE categoryid = @p1";
                DB.ExecuteNonQuery(query2, DB.NewDBParameter("@p1", cid));

                TemplateCategoryController.DeleteTemplateCategory(cid);
                AuditLog.Log(LogDelete, "Deleted ticket category: '" + oldName + "'. (Ticket templates)", oldName, User.Current());

                page.Response.Write("ok");
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException)) ErrorLogging.LogToFile(ex, "");
                js.Error = true;
                js.Emsg = ex.Message;
            }
            page.Response.Clear();
            page.Response.Write(js.GetJson());
        }

        /// <summary>
        /// Saves an edited template: name, text, category, attachments and removed files. All
        /// checks run before any write: a name of at most 100 characters, the extension of every
        /// uploaded file, and the extension of each inline attachment name. Only a non-empty name
        /// leads to the writes. The reply row is name, category id and the string form of megaSize.
        /// </summary>
        private static void changetemplatetext()
        {
            HttpContext context = HttpContext.Current;
            int id = int.Parse(context.Request["id"]);
            string templatetext = context.Request["templatetext"];
            string name = context.Request["name"];
            int categoryId = int.Parse(context.Request["templatecategory"]);
            JsReturnObject js = new JsReturnObject();

            bool megaSize = false;
            Page page = (Page)HttpContext.Current.Handler;

            var fileCollection = context.Request.Files;
            try
            {                
                if (name.Length > 100)
                {
                    throw new CustomException(Tr.Do("Please enter a shorter title. (Maximum 100 characters)", Tr.TranslationEncoding.Html));
                }

                for (int i = 0; i < fileCollection.Count; i++)
                {
                    if (fileCollection[i].FileName != "")
                    {
                        // Uploaded file extensions are lower-cased before the lookup in
                        // General.AllowedExtensions; the inline attachment names below are checked
                        // as posted.
                        string ext = Path.GetExtension(fileCollection[i].FileName).ToLower();
                        if (!General.AllowedExtensions.Contains(ext))
                        {
                            throw new CustomException("Extension '" + ext + "' is not allowed as attachment.");
                        }
                    }
                }

                // inlineattachments is the count N of inline attachments, whose names arrive as
                // inlineattachmentname1 to inlineattachmentnameN. Blank extensions are allowed.
                // The count is parsed again on each loop test.
                for (int i = 1; i <= int.Parse(context.Request["inlineattachments"]); i++)
                {
                    var extension = Path.GetExtension(context.Request["inlineattachmentname" + i]);
                    if (!string.IsNullOrWhiteSpace(extension) && !General.AllowedExtensions.Contains(extension))
                    {
                        throw new CustomException("Extension '" + extension + "' is not allowed as attachment.");
                    }
                }

                if (name != "")
                {
                    const string query = "UPDATE htbltemplates SET text=@p1, name=@p2, categoryid=@p4 WHERE templateid=@p3";
                    DB.ExecuteNonQuery(query, DB.NewDBParameter("@p1", templatetext), DB.NewDBParameter("@p2", name),
                        DB.NewDBParameter("@p3", id), DB.NewDBParameter("@p4", categoryId));

                    // filestodelete is a "|||"-separated list of file names relative to
                    // helpdesk/templatefiles; empty entries are skipped.
                    string[] files = context.Request["filestodelete"].Split(new string[] { "|||" }, StringSplitOptions.None);

                    foreach (string file in files)
                    {
                        if (file != "")
                        {
                            try
                            {
                                // The folder path is given a trailing separator so the prefix test
                                // below cannot match a sibling folder such as templatefiles2.
                                string templateFolder = Path.GetFullPath(Path.Combine(context.Server.MapPath("~/"), "helpdesk", "templatefiles"))
                                    .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
                                // GetFullPath collapses ".." segments before the prefix test, so a
                                // file is deleted only when its path resolves inside the template
                                // folder. A failure on one file is ignored and the loop moves on.
                                string target = Path.GetFullPath(context.Server.MapPath("~/") + General.CombinePath("helpdesk", "templatefiles", file));
                                if (target.StartsWith(templateFolder, StringComparison.OrdinalIgnoreCase))
                                {
                                    File.Delete(target);
                                }
                            }
                            catch { }
                        }
                    }

                    // TextType.Template identifies the owning text kind to the attachment helper.
                    const int teId = (int)TextType.Template;
                    
                    var pars = new Dictionary<TextAttachments, object>();
                    pars.Add(TextAttachments.FileCollection, context.Request.Files);
                    pars.Add(TextAttachments.Inline, int.Parse(context.Request["inlineattachments"]));
                    
                    // Attachments are saved under the template id first. ModifyLinks then receives
                    // the text by reference and may change it, which is why the text is written a
                    // second time below.
                    GARTATRO.WS.GlobalActions.SaveTextAttachments((TextType) teId, pars, id);
                    GARTATRO.WS.GlobalActions.ModifyLinks(ref templatetext, GARTATRO.Enums.TextType.Template, id);

                    const string query4 = "select name from htbltemplates where templateid = @p2";
                    IDbDataParameter[] parameters3 = { DB.NewDBParameter("@p2", id) };
                    string templatename = (string)DB.ExecuteScalar(query4, parameters3);

                    const string query1 =
                        "UPDATE htbltemplates SET text = @p1 WHERE templateid = @p2";
                    DB.ExecuteNonQuery(query1, DB.NewDBParameter("@p1", templatetext), DB.NewDBParameter("@p2", id));

                    AuditLog.Log(LogEdit, "Altered ticket template: " + templatename + ". (Ticket templates)", templatename, name, User.Current());

                    // megaSize is never set to true in this method, so the third cell is always
                    // "False".
                    js.AddedRows.Add(new[] { name, categoryId.ToString(), megaSize.ToString() });

                    TemplateController.UpdateTemplate(id);
                }
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException)) ErrorLogging.LogToFile(ex, "");

                js.Emsg = ex.Message;
                js.Error = true;
            }
            page.Response.Write(js.GetJson());
        }

        /// <summary>
        /// Creates a template. It trims the name, checks it is at most 100 characters, verifies the
        /// checksum, refuses a name already used in the same category, and validates attachment
        /// extensions as changetemplatetext does. The row is inserted before attachments are saved
        /// because they are filed under its new id.
        /// </summary>
        private static void addtemplate()
        {
            HttpContext context = HttpContext.Current;
            string templatetext = context.Request["templatetext"];
            string name = context.Request["name"].Trim();
            int categoryId = int.Parse(context.Request["cid"]);

            const int teId = (int)TextType.Template;
            JsReturnObject js = new JsReturnObject();



            bool megaSize = false;
            Page page = (Page)HttpContext.Current.Handler;

            try
            {
                if (name.Length > 100)
                {
                    throw new CustomException(Tr.Do("Please enter a shorter title. (Maximum 100 characters)", Tr.TranslationEncoding.Html));
                }

                if (name != "" && General.ValidChecksum(context.Request["chksm"], name))
                {

                    const string query1 = "SELECT name FROM htbltemplates WHERE name = @name AND categoryid = @categoryid";
                    if (DB.ExecuteDataset(query1, DB.NewDBParameter("@name", name), DB.NewDBParameter("@categoryid", categoryId)).Rows.Count > 0)
                    {
                        throw new Exception("This template name is already used in this category.");
                    }

                    var fileCollection = context.Request.Files;
                    for (int i = 0; i < fileCollection.Count; i++)
                    {
                        if (fileCollection[i].FileName != "")
                        {
                            string ext = Path.GetExtension(fileCollection[i].FileName).ToLower();
                            if (!General.AllowedExtensions.Contains(ext))
                            {
                                throw new CustomException("Extension '" + ext + "' is not allowed as attachment.");
                            }
                        }
                    }

                    for (int i = 1; i <= int.Parse(context.Request["inlineattachments"]); i++)
                    {
                        var extension = Path.GetExtension(context.Request["inlineattachmentname" + i]);
                        if (!string.IsNullOrWhiteSpace(extension) && !General.AllowedExtensions.Contains(extension))
                        {
                            throw new CustomException("Extension '" + extension + "' is not allowed as attachment.");
                        }
                    }

                    const string query = "INSERT htbltemplates (name,text,categoryid) VALUES(@p1,@p2,@p3)";
                    int newid;
                    DB.ExecuteInsert(query, out newid, DB.NewDBParameter("@p1", name), DB.NewDBParameter("@p2", templatetext),
                        DB.NewDBParameter("@p3", categoryId));

                    var pars = new Dictionary<TextAttachments, object>();
                    pars.Add(TextAttachments.FileCollection, context.Request.Files);
                    pars.Add(TextAttachments.Inline, int.Parse(context.Request["inlineattachments"]));
                    
                    GARTATRO.WS.GlobalActions.SaveTextAttachments((TextType) teId, pars, newid);
                    GARTATRO.WS.GlobalActions.ModifyLinks(ref templatetext, GARTATRO.Enums.TextType.Template, newid);

                    const string query1234 =
                        "UPDATE htbltemplates SET text = @p1 WHERE templateid = @p2";
                    DB.ExecuteNonQuery(query1234, DB.NewDBParameter("@p1", templatetext), DB.NewDBParameter("@p2", newid));

                    AuditLog.Log(LogAdd, "Added new ticket template: '" + name + "'. (Ticket templates)", name, User.Current());

                    TemplateController.UpdateTemplate(newid);

                    // The reply cells are the new id, the name, "0" for megaSize and two empty
                    // cells.
                    js.AddedRows.Add(new[] { newid.ToString(), name, megaSize ? "1" : "0", "", "" });
                }
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException)) ErrorLogging.LogToFile(ex, "");
                js.Emsg = ex.Message;
                js.Error = true;
            }
            page.Response.Write(js.GetJson());
        }

        /// <summary>
        /// Deletes a template row and every file in the template files folder whose name begins
        /// with the template id and an underscore. The interim "ok" is cleared before the JSON is
        /// written.
        /// </summary>
        private static void deletetemplate()
        {
            int id = int.Parse(HttpContext.Current.Request["templateid"]);
            Page page = (Page)HttpContext.Current.Handler;
            JsReturnObject js = new JsReturnObject();
            HttpContext context = HttpContext.Current;

            try
            {
                const string query = "select name from htbltemplates where templateid=@p1";
                IDbDataParameter[] parameters2 = { DB.NewDBParameter("@p1", id) };
                string templatename = (string)DB.ExecuteScalar(query, parameters2);

                const string query1 =
                    "DELETE FROM htbltemplates WHERE templateid=@p1";
                IDbDataParameter[] parameters = { DB.NewDBParameter("@p1", id) };
                DB.ExecuteDataset(query1, parameters);

                //delete all template files
                if (Directory.Exists(FolderMethods.GetPath(LSFolder.HelpdeskTemplateFiles)))
                {
                    DirectoryInfo dirnfo = new DirectoryInfo(FolderMethods.GetPath(LSFolder.HelpdeskTemplateFiles));
                    // The pattern anchors at the start of the name: for id 5 it matches
                    // "5_logo.png" but not "15_logo.png".
                    FileInfo[] files = dirnfo.GetFiles(id + "_*");
                    foreach (FileInfo file in files)
                    {
                        file.Delete();
                    }
                }

                TemplateController.DeleteTemplate(id);
                page.Response.Write("ok");
                AuditLog.Log(LogDelete, "Deleted ticket template: '" + templatename + "'. (Ticket templates)", templatename, User.Current());
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof (CustomException)) ErrorLogging.LogToFile(ex, "");
                js.Error = true;
                js.Emsg = ex.Message;
            }
            page.Response.Clear();
            page.Response.Write(js.GetJson());
        }

        /// <summary>
        /// Sets a ticket type's default agent, storing 0 as NULL. Success writes "ok". Failure sets
        /// status 500 and writes the message, without logging and without TrySkipIisCustomErrors.
        /// Both ids are parsed outside the try.
        /// </summary>
        private static void UpdateDefaultAgent()
        {
            int id = int.Parse(HttpContext.Current.Request["tickettypeid"]);
            int defagent = int.Parse(HttpContext.Current.Request["defagent"]);
            HttpContext context = HttpContext.Current;
            Page page = (Page)HttpContext.Current.Handler;

            try
            {
                const string query = "UPDATE htbltickettypes SET agentid = @p1 WHERE tickettypeid = @p2";
                DB.ExecuteNonQuery(query, DB.NewDBParameter("@p1", defagent != 0 ? (object)defagent : DBNull.Value), DB.NewDBParameter("@p2", id));

                page.Response.Write("ok");
                AuditLog.Log(LogEdit, "Altered 'Default agent' in ticket types table. (Ticket types)", User.Current());

                TicketTypeController.UpdateTicketType(id);
            }
            catch (Exception ex)
            {
                page.Response.StatusCode = 500;
                page.Response.Write(ex.Message);
            }
        }

        /// <summary>
        /// Adds values to a custom field in one of two modes. With commadelimited "on",
        /// delimitedfieldinput is split on commas; otherwise fields val1 to valN are read together
        /// with their colours. Every value is validated before any insert, and the reply has one
        /// row per inserted value.
        /// </summary>
        private static void addvalues()
        {
            HttpContext context = HttpContext.Current;
            JsReturnObject js = new JsReturnObject();
            Page page = (Page)HttpContext.Current.Handler;

            int nroffields = int.Parse(context.Request["nroffields"]);
            int fieldId = int.Parse(context.Request["id"]);
            bool commaDelimited = context.Request["commadelimited"] == "on";

            // Existing values come from a cloned copy of the cached fields. An unknown field id
            // throws here, outside the try.
            Dictionary<int, HDCustomField> cfields = HDCustomFieldController.GetClonedCachedCustomFields();
            Dictionary<int, CustomFieldValue> existingValues = cfields[fieldId].Values;

            try
            {
                if (commaDelimited)
                {
                    // Comma mode: empty pieces are skipped, each value may have at most 500
                    // characters, and duplicates are checked case-insensitively against earlier
                    // pieces and existing values. Example: "Red,,blue,red" skips the empty piece
                    // and fails on "red".
                    string[] values = context.Request["delimitedfieldinput"].Split(',');
                    List<string> vallist = new List<string>();
                    int validcount = 0;

                    foreach (string val in values)
                    {
                        if (val != "")
                        {
                            if (val.Length > 500)
                            {
                                throw new CustomException(Tr.Do("One of your values is too long. (Maximum 500 characters)", Tr.TranslationEncoding.Html));
                            }
                            validcount++;
                            foreach (string val2 in vallist)
                            {
                                if (val2.ToLowerInvariant() == val.ToLowerInvariant())
                                {
                                    throw new CustomException("A duplicate value was filled in.");
                                }
                            }
                            vallist.Add(val);
                            foreach (CustomFieldValue existing in existingValues.Values)
                            {
                                if (existing.Name.ToLowerInvariant() == val.ToLowerInvariant())
                                {
                                    throw new CustomException("A duplicate value was filled in.");
                                }
                            }
                        }
                    }

                    foreach (string val in values)
                    {
                        if (val != "")
                        {
                            const string query = "INSERT htblcustomfieldvalues (fieldid, value) VALUES(@p1,@p2)";
                            int newValueId;
                            DB.ExecuteInsert(query, out newValueId, DB.NewDBParameter("@p1", fieldId), DB.NewDBParameter("@p2", val));

                            // In comma mode the reply row carries the raw value, not HTML-encoded.
                            js.AddedRows.Add(new[] { newValueId.ToString(), val });
                        }
                    }

                    if (validcount == 0)
                    {
                        throw new CustomException("There were no values to add to the custom field");
                    }
                }
                else
                {
                    // Field mode: the duplicate checks compare with exact case and there is no
                    // length check here, so "Red" and "red" can both be added.
                    int validcount = 0;
                    List<string> vallist = new List<string>();
                    for (int i = 1; i < nroffields + 1; i++)
                    {
                        if (context.Request["val" + i] != "")
                        {
                            validcount++;
                            foreach (string val2 in vallist)
                            {
                                if (val2 == context.Request["val" + i])
                                {
                                    throw new CustomException("A duplicate value was filled in.");
                                }
                            }
                            vallist.Add(context.Request["val" + i]);
                            foreach (CustomFieldValue existing in existingValues.Values)
                            {
                                if (existing.Name == context.Request["val" + i])
                                {
                                    throw new CustomException("A duplicate value was filled in.");
                                }
                            }
                        }
                    }

                    for (int i = 1; i < nroffields + 1; i++)
                    {
                        if (context.Request["val" + i] != "")
                        {
                            const string query = "INSERT htblcustomfieldvalues (fieldid, value, color,color2) VALUES(@p1,@p2,@p3,@p4)";
                            int newValueId;
                            DB.ExecuteInsert(query, out newValueId, DB.NewDBParameter("@p1", fieldId), DB.NewDBParameter("@p2", context.Request["val" + i]),
                                DB.NewDBParameter("@p3", context.Request["color" + i]), DB.NewDBParameter("@p4", context.Request["color2" + i]));

                            // In field mode the value and colours are HTML-encoded in the reply
                            // row.
                            js.AddedRows.Add(new[] { newValueId.ToString(), HttpUtility.HtmlEncode(context.Request["val" + i]), HttpUtility.HtmlEncode(context.Request["color" + i]), HttpUtility.HtmlEncode(context.Request["color2" + i]) });
                        }
                    }

                    // The empty check comes after the insert loop, but with validcount at 0 that
                    // loop inserted nothing.
                    if (validcount == 0)
                    {
                        throw new CustomException("There were no values to add to the customfield");
                    }
                }

                // The field's own cache entry is refreshed, and so are all ticket types, as after
                // most custom field changes in this class.
                HDCustomFieldController.UpdateCustomField(fieldId);
                TicketTypeController.UpdateAllTicketTypes();

                const string query1 = "select name from htblcustomfields where fieldid=@id";
                string fieldName = (string)DB.ExecuteScalar(query1, DB.NewDBParameter("@id", context.Request["id"]));
                AuditLog.Log(LogAdd, "Added values for custom field: " + fieldName + ". (Ticket custom fields)", User.Current());
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException)) ErrorLogging.LogToFile(ex, "");
                js.Error = true;
                js.Emsg = ex.Message;
            }
            page.Response.Write(js.GetJson());
        }

        /// <summary>
        /// Deletes one custom field value unless a nesting link uses it. The owning field id is
        /// read before the delete so that field can be refreshed afterwards.
        /// </summary>
        private static void removevalue()
        {
            HttpContext context = HttpContext.Current;
            Page page = (Page)HttpContext.Current.Handler;
            JsReturnObject js = new JsReturnObject();
            int valueId = int.Parse(context.Request["id"]);
            int fieldId = 0;

            try
            {
                const string query = "SELECT fieldvalueid FROM htblcustomfieldvaluelinks WHERE fieldvalueid = @p1";
                if (DB.ExecuteDataset(query, DB.NewDBParameter("@p1", valueId)).Rows.Count > 0)
                {
                    throw new CustomException("This value is being used to nest custom fields for one or more ticket types.");
                }

                const string query1 = "SELECT fieldid FROM htblcustomfieldvalues where fieldvalueid = @p1";
                fieldId = (int)DB.ExecuteScalar(query1, DB.NewDBParameter("@p1", valueId));

                const string query2 = "DELETE FROM htblcustomfieldvalues WHERE fieldvalueid = @p1";
                DB.ExecuteNonQuery(query2, DB.NewDBParameter("@p1", valueId));

                HDCustomFieldController.UpdateCustomField(fieldId);
                TicketTypeController.UpdateAllTicketTypes();
                AuditLog.Log(LogDelete, "Deleted a custom field value. (Ticket custom fields)", User.Current());
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException)) ErrorLogging.LogToFile(ex, "");
                js.Error = true;
                js.Emsg = ex.Message;
            }
            page.Response.Write(js.GetJson());
        }

        /// <summary>
        /// Removes one nesting link. The owning ticket type is found through the link's type-field
        /// row before the delete, because the join would find nothing afterwards.
        /// </summary>
        private static void removefieldlink()
        {
            HttpContext context = HttpContext.Current;
            Page page = (Page)HttpContext.Current.Handler;
            JsReturnObject js = new JsReturnObject();
            int linkId = int.Parse(context.Request["id"]);
            int typeId = 0;

            try
            {
                const string query = "SELECT htbltickettypecustomfield.tickettypeid FROM htblcustomfieldvaluelinks \r\n                                            JOIN htbltickettypecustomfield ON htbltickettypecustomfield.tickettypecustomfieldid = htblcustomfieldvaluelinks.fieldid\r\n                                            WHERE linkid = @linkid";
                typeId = (int)DB.ExecuteScalar(query, DB.NewDBParameter("@linkid", linkId));

                const string query1 = "DELETE FROM htblcustomfieldvaluelinks WHERE linkid = @linkid";
                DB.ExecuteNonQuery(query1, DB.NewDBParameter("@linkid", linkId));

                TicketTypeController.UpdateTicketType(typeId);
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException)) ErrorLogging.LogToFile(ex, "");
                js.Error = true;
                js.Emsg = ex.Message;
            }
            page.Response.Write(js.GetJson());
        }

        /// <summary>
        /// Re-sorts nesting links. ids is a comma list of link ids, and each link's new sortorder
        /// is read from the request key equal to its id: ids=4,9 with 4=1 and 9=2 puts link 4
        /// first. Only the ticket type of the first link is refreshed. The ids are parsed outside
        /// the try, so an unparsable entry produces no JSON reply.
        /// </summary>
        private static void reordervaluelinks()
        {
            HttpContext context = HttpContext.Current;
            Page page = (Page)HttpContext.Current.Handler;
            JsReturnObject js = new JsReturnObject();
            List<int> linkIds = context.Request["ids"].Split(',').Select(int.Parse).ToList();
            int typeId = 0;

            try
            {
                const string query = "SELECT htbltickettypecustomfield.tickettypeid FROM htblcustomfieldvaluelinks \r\n                                            JOIN htbltickettypecustomfield ON htbltickettypecustomfield.tickettypecustomfieldid = htblcustomfieldvaluelinks.fieldid\r\n                                            WHERE linkid = @linkid";
                typeId = (int)DB.ExecuteScalar(query, DB.NewDBParameter("@linkid", linkIds.First()));

                foreach (int linkId in linkIds)
                {
                    const string query1 = "UPDATE htblcustomfieldvaluelinks SET sortorder = @p1 WHERE linkid = @p2";
                    DB.ExecuteNonQuery(query1, DB.NewDBParameter("@p1", context.Request[linkId.ToString()]), DB.NewDBParameter("@p2", linkId));
                }

                TicketTypeController.UpdateTicketType(typeId);
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException)) ErrorLogging.LogToFile(ex, "");
                js.Error = true;
                js.Emsg = ex.Message;
            }
            page.Response.Write(js.GetJson());
        }

        /// <summary>
        /// Sets both colours of one custom field value, each stored as posted.
        /// </summary>
        private static void setcustomfieldcolor()
        {
            HttpContext context = HttpContext.Current;
            Page page = (Page)HttpContext.Current.Handler;
            JsReturnObject js = new JsReturnObject();

            try
            {
                int valueId = int.Parse(context.Request["id"]);
                string color = context.Request["color"];
                string color2 = context.Request["color2"];

                const string query = "UPDATE htblcustomfieldvalues SET color = @p1, color2 = @p3 WHERE fieldvalueid = @p2";
                DB.ExecuteNonQuery(query, DB.NewDBParameter("@p1", color), DB.NewDBParameter("@p2", valueId), DB.NewDBParameter("@p3", color2));

                HDCustomFieldController.UpdateCustomField(valueId);
                TicketTypeController.UpdateAllTicketTypes();
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException)) ErrorLogging.LogToFile(ex, "");
                js.Error = true;
                js.Emsg = ex.Message;
            }
            page.Response.Write(js.GetJson());
        }

        /// <summary>
        /// Ticket type counterpart of SELECTtblticketstates. It sets replacementid, 0 clears it to
        /// NULL, and the same two rules keep replacements one level deep. The first query also
        /// ignores a target whose replacementid is its own id. Errors reply with status 500 and the
        /// message.
        /// </summary>
        private static void UpdateShowDifferentType()
        {
            int tickettypeid = int.Parse(HttpContext.Current.Request["tickettypeid"]);
            int showdifferenttype = int.Parse(HttpContext.Current.Request["showdifferenttype"]);
            HttpContext context = HttpContext.Current;
            Page page = (Page)HttpContext.Current.Handler;

            try
            {
                if (tickettypeid != showdifferenttype)
                {
                    if (showdifferenttype != 0)
                    {
                        const string query1 =
                            "SELECT replacementid FROM htbltickettypes WHERE tickettypeid = @p1 AND replacementid IS NOT NULL AND replacementid <> 0 AND replacementid <> @p1";

                        IDbDataParameter[] pd1 = new IDbDataParameter[1];
                        pd1[0] = DB.NewDBParameter("@p1", showdifferenttype);
                        if (DB.ExecuteDataset(query1, pd1).Rows.Count > 0)
                        {
                            throw new CustomException("<b>" +
                                                      TicketTypeController.GetCachedTicketType(showdifferenttype).
                                                          Name +
                                                      "</b> shows a different type to users.");
                        }
                    }

                    if (showdifferenttype != 0)
                    {
                        const string query2 =
                            "SELECT tickettypeid FROM htbltickettypes WHERE replacementid = @p1 AND tickettypeid <> @p1";

                        IDbDataParameter[] pd2 = new IDbDataParameter[1];
                        pd2[0] = DB.NewDBParameter("@p1", tickettypeid);
                        if (DB.ExecuteDataset(query2, pd2).Rows.Count > 0)
                        {
                            throw new CustomException("<b>" +
                                                      TicketTypeController.GetCachedTicketType(tickettypeid).
                                                          Name +
                                                      "</b> is used to show to users instead of a different state.");
                        }
                    }
                }

                const string query =
                    "UPDATE htbltickettypes SET replacementid=@p1 WHERE tickettypeid=@p2";
                IDbDataParameter[] parameters = new IDbDataParameter[2];
                parameters[0] = DB.NewDBParameter("@p1",
                    showdifferenttype == 0 ? DBNull.Value : (object)showdifferenttype);
                parameters[1] = DB.NewDBParameter("@p2", tickettypeid);
                DB.ExecuteNonQuery(query, parameters);

                TicketTypeController.UpdateTicketType(tickettypeid);

                AuditLog.Log(LogEdit,
                    "Altered 'Show different type to users' in ticket types table. (Ticket types)", User.Current());
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof (CustomException)) ErrorLogging.LogToFile(ex, "");
                context.Response.TrySkipIisCustomErrors = true;
                context.Response.StatusCode = 500;
                context.Response.Write(ex.Message);
            }
        }

        /// <summary>
        /// Creates a template category. The trimmed name must be non-empty, at most 100 characters
        /// and not already used. The empty and duplicate cases throw plain Exception and so are
        /// also logged. The reply row is the name and the new id.
        /// </summary>
        private static void addtemplatecategory()
        {
            string name;
            JsReturnObject js = new JsReturnObject();
            HttpContext context = HttpContext.Current;
            Page page = (Page)HttpContext.Current.Handler;

            try
            {
                name = context.Request["name"].Trim();
                int newid = 0;
                if (string.IsNullOrEmpty(name))
                {
                    throw new Exception("Please enter a valid name.");
                }

                if (name.Length > 100)
                {
                    throw new CustomException(Tr.Do("Please enter a shorter title. (Maximum 100 characters)", Tr.TranslationEncoding.Html));
                }

                const string query1 = "SELECT name FROM htbltemplatecategories WHERE name = @name";

                if (DB.ExecuteDataset(query1, DB.NewDBParameter("@name", name)).Rows.Count > 0)
                {
                    throw new Exception("This name is already in use.");
                }

                const string query = "INSERT htbltemplatecategories (name) VALUES (@p1)";
                DB.ExecuteInsert(query, out newid, DB.NewDBParameter("@p1", name));

                js.AddedRows.Add(new[] { name, newid.ToString() });

                TemplateCategoryController.UpdateTemplateCaegory(newid);

                AuditLog.Log(LogAdd, "Added new ticket category: " + name + ". (Ticket templates)", name, User.Current());
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException)) ErrorLogging.LogToFile(ex, "");
                js.Emsg = ex.Message;
                js.Error = true;
            }
            page.Response.Write(js.GetJson());
        }

        /// <summary>
        /// Renames a template category under the same rules as addtemplatecategory, excluding the
        /// category itself from the duplicate check. The reply echoes the untrimmed value.
        /// </summary>
        private static void editcategories()
        {
            HttpContext context = HttpContext.Current;
            string name;
            JsReturnObject js = new JsReturnObject();
            Page page = (Page)HttpContext.Current.Handler;
            int id;
            try
            {
                id = int.Parse(context.Request["categoryid"]);
                name = context.Request["value"].Trim();
                if (name.Length > 100)
                {
                    throw new CustomException(Tr.Do("Please enter a shorter title. (Maximum 100 characters)", Tr.TranslationEncoding.Html));
                }

                if (string.IsNullOrEmpty(name))
                {
                    throw new Exception("Please enter a valid name.");
                }

                const string query1 = "SELECT categoryid FROM htbltemplatecategories WHERE name = @p1 AND categoryid <> @p2";
                if (DB.ExecuteDataset(query1, DB.NewDBParameter("@p1", name), DB.NewDBParameter("@p2", id)).Rows.Count > 0)
                {
                    throw new Exception("This name is already in use.");
                }

                const string query = "UPDATE htbltemplatecategories SET name=@p1 WHERE categoryid=@p2";
                DB.ExecuteNonQuery(query, DB.NewDBParameter("@p1", name), DB.NewDBParameter("@p2", id));

                js.AddedRows.Add(new[] { context.Request["value"] });

                TemplateCategoryController.UpdateTemplateCaegory(id);

                AuditLog.Log(LogEdit, "Altered ticket category: '" + context.Request["originalvalue"] + "'. (Ticket templates)", context.Request["originalvalue"], name, User.Current());
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException)) ErrorLogging.LogToFile(ex, "");
                js.Emsg = ex.Message;
                js.Error = true;
            }
            page.Response.Write(js.GetJson());
        }

        /// <summary>
        /// Creates a custom field with its initial values and replies with its table row. Values
        /// val1 to valN must be at most 500 characters, unique without regard to case and free of
        /// commas. Types 4, 5, 10 and 12 need at least one value. The checksum covers the name
        /// followed by all non-empty values. Every field also gets a "Filled In" value, and type 3
        /// additionally gets "1" and "0".
        /// </summary>
        private static void AddCustomField()
        {
            HttpContext context = HttpContext.Current;
            JsReturnObject js = new JsReturnObject();
            Page page = (Page)HttpContext.Current.Handler;

            int newid = 0;
            try
            {
                string name = context.Request["name"];
                if (name.Length > 100)
                {
                    throw new CustomException(Tr.Do("Please enter a shorter title. (Maximum 500 characters)", Tr.TranslationEncoding.Html));
                }
                int type = int.Parse(context.Request["type"]);
                string labeltext = context.Request["labeltext"];
                int nroffields = int.Parse(context.Request["nroffields"]);
                // A presence-only checkbox: any posted show value gives 1.
                int show = context.Request["show"] == null ? 0 : 1;


                List<string> vallist = new List<string>();
                int validcount = 0;
                string checksum = "";
                for (int i = 1; i < nroffields + 1; i++)
                {
                    if (context.Request["val" + i] != "")
                    {
                        if (context.Request["val" + i].Length > 500)
                        {
                            throw new CustomException(Tr.Do("Please enter a shorter value.", Tr.TranslationEncoding.Html));
                        }
                        validcount++;
                        foreach (string val2 in vallist)
                        {
                            if (val2.ToLowerInvariant() == context.Request["val" + i].ToLowerInvariant())
                            {
                                throw new CustomException("A duplicate value was filled in.");
                            }
                        }
                        vallist.Add(context.Request["val" + i]);
                        // Values are concatenated in posting order with no separator; the chksm
                        // value must be built from the same concatenation.
                        checksum += context.Request["val" + i];
                    }
                }

                if (type == 4 || type == 5 || type == 10 || type == 12)
                {
                    if (validcount == 0)
                    {
                        throw new CustomException("There were no values to add to the custom field");
                    }
                }

                for (int i = 1; i < nroffields + 1; i++)
                {
                    if (context.Request["val" + i] != "")
                    {
                        // Commas are checked in a separate pass, after the length, duplicate and
                        // count checks.
                        if (context.Request["val" + i].Contains(","))
                        {
                            throw new CustomException("Values cannot contain commas.");
                        }
                    }
                }

                if (name != "" && General.ValidChecksum(context.Request["chksm"], name + checksum))
                {
                    string query = "INSERT INTO htblcustomfields(name, type, labeltext, editable, showinoverview, showinsummary) VALUES(@p2,@p3,@p4,1,@p5,@p6)";
                    // editable and showinsummary are fixed at 1; showinoverview takes the show
                    // flag.
                    DB.ExecuteInsert(query, out newid, DB.NewDBParameter("@p2", name), DB.NewDBParameter("@p3", type),
                        DB.NewDBParameter("@p4", labeltext), DB.NewDBParameter("@p5", show), DB.NewDBParameter("@p6", 1));
                    // For types 4, 5, 10 and 12 the show-values link is visible and the "No values
                    // needed." note hidden; for other types it is the other way round.
                    string htmlvals = "<a href=\"#\" class=\"showdetails\" " + (type != 4 && type != 5 && type != 10 && type != 12 ? "style=\"display: none;\"" : "") + "><img src=\"" + General.PathPrefix() + "images/expand.gif\" width=\"9\" height=\"9\" style=\"padding-top:1px\"/>&nbsp;Show values</a>";
                    htmlvals += "<span class=\"shownovalues\" style=\"color: lightgrey; " + (type == 4 || type == 5 || type == 10 || type == 12 ? "display: none;" : "") + "\">No values needed.</span>";
                    htmlvals += "<div style=\"display: none;\"><a href=\"#\" class=\"btn addvalues\" data-fid=\"" + newid + "\" style=\"margin-left: 5px; margin-top: 10px; margin-bottom: 5px;\"><img src=\"" + General.PathPrefix() + "images/plus.png\" width=\"10\" height=\"10\" style=\"padding-top:2px;\"/>&nbsp;Values</a>";

                    const string query2 =
                        "INSERT htblcustomfieldvalues (fieldid, value, color,color2) VALUES(@p1,@p2,@p3,@p4)";
                    int fieldid;
                    DB.ExecuteInsert(query2, out fieldid, DB.NewDBParameter("@p1", newid), DB.NewDBParameter("@p2", "Filled In"), DB.NewDBParameter("@p3", "#ffffff"), DB.NewDBParameter("@p4", "#ffffff"));

                    if (type == 3)
                    {
                        const string querycb =
                            "INSERT htblcustomfieldvalues (fieldid, value, color,color2) VALUES(@p1,@p2,@p3,@p4)";
                        DB.ExecuteInsert(querycb, out fieldid, DB.NewDBParameter("@p1", newid), DB.NewDBParameter("@p2", "1"), DB.NewDBParameter("@p3", "#ffffff"), DB.NewDBParameter("@p4", "#ffffff"));
                        const string querycb2 =
                            "INSERT htblcustomfieldvalues (fieldid, value, color,color2) VALUES(@p1,@p2,@p3,@p4)";
                        DB.ExecuteInsert(querycb2, out fieldid, DB.NewDBParameter("@p1", newid), DB.NewDBParameter("@p2", "0"), DB.NewDBParameter("@p3", "#ffffff"), DB.NewDBParameter("@p4", "#ffffff"));
                    }


                    for (int i = 1; i < nroffields + 1; i++)
                    {
                        if (context.Request["val" + i] != "")
                        {
                            // A blank colour becomes white. color2 becomes white only when the
                            // first colour is blank; otherwise it is taken as posted.
                            string color = !String.IsNullOrWhiteSpace(context.Request["color" + i]) ? context.Request["color" + i] : "#ffffff";
                            string color2 = !String.IsNullOrWhiteSpace(context.Request["color" + i])
                                ? context.Request["color2" + i]
                                : "#ffffff";

                            const string query1234 =
                                "INSERT htblcustomfieldvalues (fieldid, value, color,color2) VALUES(@p1,@p2,@p3,@p4)";
                            DB.ExecuteInsert(query1234, out fieldid, DB.NewDBParameter("@p1", newid), DB.NewDBParameter("@p2", context.Request["val" + i]), DB.NewDBParameter("@p3", color), DB.NewDBParameter("@p4", color2));

                            htmlvals += "<div style=\"width: 100%;\" data-fvid=\"" + fieldid + "\"><div class=\"lijntje\">";
                            // The swatch image name is color2 without its '#', so "#ff0000" gives
                            // ff0000.png. The swatch is shown only for type 10.
                            htmlvals += "<div class=\"customfieldcolorselect\" style=\"" + (type != 10 ? "display: none;" : "") + "\"><img alt=\"\" src=\"" + General.PathPrefix() + "images/dynamic/" + HttpUtility.HtmlEncode(context.Request["color2" + i].Replace("#", "")) + ".png\" width=\"16\" height=\"16\"/></div>";
                            htmlvals += "<a href=\"#\" style=\"float: right; margin-right: 10px;\" class=\"removevalue\"><img src=\"" + General.PathPrefix() + "images/delete16.png\" /></a>";
                            htmlvals += "<span class=\"grr editcustomvalue\" title=\"" + HttpUtility.HtmlEncode(context.Request["val" + i]) + "\">" + HttpUtility.HtmlEncode(context.Request["val" + i]) + "</span></div></div>";
                        }
                    }

                    htmlvals += "</div>";

                    var types = DB.ExecuteDataset("SELECT * FROM tsysCustomFieldTypes ORDER BY typename ASC");

                    string typeshmtl = "<select class=\"customtypeselect\" title=\"type\" name=\"type\" style=\"font-size:11px;\"><optgroup>";

                    foreach (DataRow dr in types.Rows)
                    {
                        // Pre-selects the posted type among all rows of tsysCustomFieldTypes.
                        typeshmtl += "<option value=\"" + dr["typeid"] + "\"" + ((type == (int)dr["typeid"]) ? "selected=\"selected\"" : "") + ">" + dr["typename"] + "</option>";
                    }

                    typeshmtl += "</select>";

                    HDCustomFieldController.UpdateCustomField(newid);
                    TicketTypeController.UpdateAllTicketTypes();

                    // Eight cells: id, name, label, type dropdown, "No", the values block,
                    // translation link and delete link.
                    string[] row = { newid.ToString(), name, labeltext, typeshmtl, "No", htmlvals,
                           "<a href=\"#\" class=\"alteritemlanguages\" data-type=\"customfield\" data-id=\"" + newid + "\"><img alt=\"lang\" src=\"" + General.PathPrefix() + "images/translate.png\" /></a>",
                           "<a href=\"#\" class=\"delcustomfield\"><img src=\"../../images/delete16.png\" /></a>"};
                    js.AddedRows.Add(row);
                }
                AuditLog.Log(LogAdd, "Added custom field: '" + name + "'. (Ticket custom fields)", name, User.Current());

            }
            catch (Exception ex)
            {
                // On any failure the field row with id newid is deleted. newid is still 0 when the
                // failure came before the field insert.
                string deleteCustomFields = "DELETE htblcustomfields WHERE fieldid = @fieldid";
                IDbDataParameter[] par = new IDbDataParameter[1];
                par[0] = DB.NewDBParameter("@fieldid", newid);
                DB.ExecuteNonQuery(deleteCustomFields, par);

                if (ex.GetType() != typeof(CustomException)) ErrorLogging.LogToFile(ex, "");
                js.Error = true;
                js.Emsg = ex.Message;
                js.AddedRows.Add(new[] { context.Request["originalvalue"] });
            }

            page.Response.Clear();
            page.Response.Write(js.GetJson());
        }

        /// <summary>
        /// Updates either name or labeltext from value. The column is chosen by which key is
        /// absent: a request without name updates name, and one with name but without labeltext
        /// updates labeltext. Only these two literal column names are ever concatenated into the
        /// SQL.
        /// </summary>
        private static void tblcustomfields()
        {
            HttpContext context = HttpContext.Current;
            JsReturnObject js = new JsReturnObject();
            Page page = (Page)HttpContext.Current.Handler;

            try
            {
                int fieldid = int.Parse(context.Request["fieldid"]);
                string column = "";
                if (context.Request["name"] == null)
                {
                    column = "name";
                }
                else if (context.Request["labeltext"] == null)
                {
                    column = "labeltext";
                }

                string query =
                    "UPDATE htblcustomfields SET " + column + "=@p1 WHERE fieldid=@p2";
                IDbDataParameter[] parameters = new IDbDataParameter[2];
                parameters[0] = DB.NewDBParameter("@p1", context.Request["value"]);
                parameters[1] = DB.NewDBParameter("@p2", fieldid);
                DB.ExecuteNonQuery(query, parameters);

                HDCustomFieldController.UpdateCustomField(fieldid);
                TicketTypeController.UpdateAllTicketTypes();


                js.AddedRows.Add(new[] { context.Request["value"] });

                if (context.Request["name"] == null)
                {
                    AuditLog.Log(LogEdit, "Altered custom field: '" + context.Request["originalvalue"] + "'. (Ticket custom fields)", User.Current());
                }
                else
                {
                    AuditLog.Log(LogEdit, "Altered custom field: '" + context.Request["name"] + "'. (Ticket custom fields)", User.Current());
                }
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException)) ErrorLogging.LogToFile(ex, "");
                js.Error = true;
                js.Emsg = ex.Message;

                js.AddedRows.Add(new[] { context.Request["originalvalue"] });
            }

            page.Response.Write(js.GetJson());
        }

        /// <summary>
        /// Changes a custom field's type, passing the posted string as the parameter. It replies
        /// with plain "ok" or the message.
        /// </summary>
        private static void SELECTtblcustomfields()
        {
            HttpContext context = HttpContext.Current;
            Page page = (Page)HttpContext.Current.Handler;
            int fieldid = int.Parse(context.Request["fieldid"]);
            string type = context.Request["type"];

            try
            {
                const string query =
                    "UPDATE htblcustomfields SET type=@p1 WHERE fieldid=@p2";
                IDbDataParameter[] parameters = new IDbDataParameter[2];
                parameters[0] = DB.NewDBParameter("@p1", type);
                parameters[1] = DB.NewDBParameter("@p2", fieldid);
                DB.ExecuteNonQuery(query, parameters);

                HDCustomFieldController.UpdateCustomField(fieldid);
                TicketTypeController.UpdateAllTicketTypes();

                page.Response.Write("ok");
                AuditLog.Log(LogEdit, "Altered 'Type' in ticket custom fields table. (Ticket custom fields)", User.Current());
            }
            catch (Exception ex)
            {
                page.Response.Write(ex.Message);
            }
        }

        /// <summary>
        /// Deletes a custom field. First, every ticket type custom field row nested under one of
        /// this field's values is removed, together with its own nested children. Then the field,
        /// its filter items (types 7 and 8) and its cache entry go, and all ticket types are
        /// refreshed. The name is read first for the audit entry.
        /// </summary>
        private static void delcustomfield()
        {
            int fieldid = int.Parse(HttpContext.Current.Request["fieldid"]);
            JsReturnObject js = new JsReturnObject();
            Page page = (Page)HttpContext.Current.Handler;

            try
            {
                const string query5 =
                        "select name from htblcustomfields where fieldid = @fieldid";
                IDbDataParameter[] p = new IDbDataParameter[1];
                p[0] = DB.NewDBParameter("@fieldid", fieldid);
                string oldvalue = (string)DB.ExecuteScalar(query5, p);

                // Follows the field to its values, then to the links using those values, then to
                // the type-field rows those links point at.
                const string query6 =
                  "SELECT htbltickettypecustomfield.tickettypecustomfieldid FROM htbltickettypecustomfield\r\n                                    JOIN htblcustomfieldvaluelinks ON htblcustomfieldvaluelinks.fieldid = htbltickettypecustomfield.tickettypecustomfieldid\r\n                                    JOIN htblcustomfieldvalues oN htblcustomfieldvalues.fieldvalueid = htblcustomfieldvaluelinks.fieldvalueid\r\n                                    JOIN htblcustomfields ON htblcustomfields.fieldid = htblcustomfieldvalues.fieldid\r\n                                    WHERE htblcustomfields.fieldid = @fieldid";
                IDbDataParameter[] p1 = new IDbDataParameter[1];
                p1[0] = DB.NewDBParameter("@fieldid", fieldid);

                DataTable typecustomfields = DB.ExecuteDataset(query6, p1);

                foreach (DataRow typecustomfield in typecustomfields.Rows)
                {
                    Deletecustomticketfieldlink((int)typecustomfield["tickettypecustomfieldid"]);
                }

                const string query =
                    "DELETE FROM htblcustomfields WHERE fieldid=@p1";
                DB.ExecuteNonQuery(query, DB.NewDBParameter("@p1", fieldid));

                const string deleteCustomFilters =
                    "DELETE FROM htblcustomticketfilteritems WHERE (type = 7 OR type = 8) AND itemid = @p1";
                DB.ExecuteNonQuery(deleteCustomFilters, DB.NewDBParameter("@p1", fieldid));

                HDCustomFieldController.DeleteCustomField(fieldid);
                TicketTypeController.UpdateAllTicketTypes();
                AuditLog.Log(LogDelete, "Deleted custom field: " + oldvalue + ". (Ticket custom fields)", oldvalue, User.Current());
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException)) ErrorLogging.LogToFile(ex, "");
                js.Error = true;
                js.Emsg = ex.Message;
            }
            page.Response.Clear();
            page.Response.Write(js.GetJson());
        }

        /// <summary>
        /// Removes one ticket type custom field row after first removing, depth first, every row
        /// nested under it. Children are the type-field rows whose nesting link points at any value
        /// of this row's custom field. Each level removes its children before itself.
        /// </summary>
        private static void Deletecustomticketfieldlink(int tickettypecustomfieldid)
        {
            const string query5 = "SELECT childfield.tickettypecustomfieldid FROM htbltickettypecustomfield\r\n                            JOIN htblcustomfields ON htblcustomfields.fieldid = htbltickettypecustomfield.fieldid\r\n                            JOIN htblcustomfieldvalues oN htblcustomfieldvalues.fieldid = htblcustomfields.fieldid\r\n                            JOIN htblcustomfieldvaluelinks ON htblcustomfieldvaluelinks.fieldvalueid = htblcustomfieldvalues.fieldvalueid\r\n                            JOIN htbltickettypecustomfield childfield ON childfield.tickettypecustomfieldid = htblcustomfieldvaluelinks.fieldid\r\n                            WHERE htbltickettypecustomfield.tickettypecustomfieldid = @typeFieldid";
            IDbDataParameter[] pd5 = new IDbDataParameter[1];
            pd5[0] = DB.NewDBParameter("@typeFieldid", tickettypecustomfieldid);

            DataTable typecustomfields = DB.ExecuteDataset(query5, pd5);

            foreach (DataRow typecustomfield in typecustomfields.Rows)
            {
                Deletecustomticketfieldlink((int)typecustomfield["tickettypecustomfieldid"]);
            }

            const string query4 =
                    "DELETE FROM htbltickettypecustomfield WHERE tickettypecustomfieldid=@typeFieldid";
            IDbDataParameter[] p4 = new IDbDataParameter[1];
            p4[0] = DB.NewDBParameter("@typeFieldid", tickettypecustomfieldid);
            DB.ExecuteNonQuery(query4, p4);


        }

        /// <summary>
        /// Returns the part after the last '/'. A string without '/' comes back unchanged.
        /// </summary>
        internal static string getFilename(string path)
        {
            return path.Split('/').Last();
        }

        /// <summary>
        /// Toggles a custom field flag. show sets showinoverview and is audited with old and new
        /// booleans; show2 sets showinsummary without an audit entry. With neither key, only the
        /// caches are refreshed. fieldid goes to the queries as the posted string and is parsed
        /// only for the cache refresh.
        /// </summary>
        private static void CHKtblcustomfields()
        {
            HttpContext context = HttpContext.Current;
            JsReturnObject js = new JsReturnObject();
            Page page = (Page)HttpContext.Current.Handler;

            try
            {
                if (context.Request["show"] != null)
                {
                    const string query5 = "Select showinoverview from htblcustomfields where fieldid = @fieldid";
                    IDbDataParameter[] parameters5 = new IDbDataParameter[1];
                    parameters5[0] = DB.NewDBParameter("@fieldid", context.Request["fieldid"]);
                    bool Oldvalue = (bool)DB.ExecuteScalar(query5, parameters5);

                    const string query1 = "Select name from htblcustomfields  where fieldid = @fieldid";
                    IDbDataParameter[] parameters = new IDbDataParameter[1];
                    parameters[0] = DB.NewDBParameter("@fieldid", context.Request["fieldid"]);
                    string type = (string)DB.ExecuteScalar(query1, parameters);

                    const string query =
                        "UPDATE htblcustomfields SET showinoverview = @p1 WHERE fieldid = @p2";
                    IDbDataParameter[] parameters1 = new IDbDataParameter[2];
                    parameters1[0] = DB.NewDBParameter("@p1", int.Parse(context.Request["show"]));
                    parameters1[1] = DB.NewDBParameter("@p2", context.Request["fieldid"]);
                    DB.ExecuteNonQuery(query, parameters1);

                    AuditLog.Log(LogEdit, "Altered 'Show in overview' checkbox in Ticket custom fields table, row '" + type + "'.", Oldvalue, Convert.ToBoolean(int.Parse(context.Request["show"])), User.Current(), "checkbox");
                }
                else if (context.Request["show2"] != null)
                {
                    const string query1 =
                        "UPDATE htblcustomfields SET showinsummary = @p1 WHERE fieldid = @p2";
                    IDbDataParameter[] parameters1 = new IDbDataParameter[2];
                    parameters1[0] = DB.NewDBParameter("@p1", int.Parse(context.Request["show2"]));
                    parameters1[1] = DB.NewDBParameter("@p2", context.Request["fieldid"]);
                    DB.ExecuteNonQuery(query1, parameters1);
                }

                HDCustomFieldController.UpdateCustomField(int.Parse(context.Request["fieldid"]));
                TicketTypeController.UpdateAllTicketTypes();
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException)) ErrorLogging.LogToFile(ex, "");
                js.Error = true;
                js.Emsg = ex.Message;
            }

            page.Response.Write(js.GetJson());
        }

        /// <summary>
        /// Updates one ticket state flag. default, clientreplies and taskstate behave like radio
        /// buttons: the flag is cleared on every state, then set on this one from the posted value,
        /// and the names holding it before and after are audited. statework is a per-state
        /// checkbox. The first key present, in the order statedefault, statework, clientreplies,
        /// picks the branch; otherwise taskstate must be posted.
        /// </summary>
        private static void CHKtblticketstates()
        {
            HttpContext context = HttpContext.Current;
            JsReturnObject js = new JsReturnObject();

            int state = int.Parse(context.Request["ticketstateid"]);
            Page page = (Page)HttpContext.Current.Handler;

            try
            {
                if (context.Request["statedefault"] != null)
                {
                    // The previous holder's name is read before the flag is cleared, so the audit
                    // can record it as the old value.
                    string query1 = ((string)DB.ExecuteScalar("Select statename from htblticketstates where [default] = 1"));

                    // Clearing every row first leaves at most one state flagged as default.
                    const string query3 = "UPDATE htblticketstates SET [default]=0";
                    DB.ExecuteNonQuery(query3);
                    const string query =
                        "UPDATE htblticketstates SET [default]=@p1 WHERE ticketstateid=@p2";
                    IDbDataParameter[] parameters = new IDbDataParameter[2];
                    parameters[0] = DB.NewDBParameter("@p1", int.Parse(context.Request["statedefault"]));
                    parameters[1] = DB.NewDBParameter("@p2", state);
                    DB.ExecuteNonQuery(query, parameters);


                    string newvalue = ((string)DB.ExecuteScalar("Select statename from htblticketstates where [default] = 1"));

                    AuditLog.Log(LogEdit, "Altered 'Default' radiobutton in Ticket state table.", query1, newvalue, User.Current(), "radiobutton");
                }
                else if (context.Request["statework"] != null)
                {
                    const string query3 = "Select trackaswork from htblticketstates where ticketstateid = @ticketstateid";
                    IDbDataParameter[] parameters3 = new IDbDataParameter[1];
                    parameters3[0] = DB.NewDBParameter("@ticketstateid", state);
                    bool Oldvalue = (bool)DB.ExecuteScalar(query3, parameters3);

                    const string query4 = "Select statename from htblticketstates  where ticketstateid = @ticketstateid";
                    IDbDataParameter[] parameters4 = new IDbDataParameter[1];
                    parameters4[0] = DB.NewDBParameter("@ticketstateid", state);
                    string statename = (string)DB.ExecuteScalar(query4, parameters4);

                    const string query =
                        "UPDATE htblticketstates SET [trackaswork]=@p1 WHERE ticketstateid=@p2";
                    IDbDataParameter[] parameters = new IDbDataParameter[2];
                    parameters[0] = DB.NewDBParameter("@p1", int.Parse(context.Request["statework"]));
                    parameters[1] = DB.NewDBParameter("@p2", state);
                    DB.ExecuteNonQuery(query, parameters);

                    AuditLog.Log(LogEdit, "Altered 'Track as work' checkbox in Ticket state table, row '" + statename + "'.", Oldvalue, Convert.ToBoolean(int.Parse(context.Request["statework"])), User.Current(), "checkbox");
                }
                else if (context.Request["clientreplies"] != null)
                {
                    // The same clear-then-set pattern applies to the state set when a user
                    // replies.
                    string query1 = ((string)DB.ExecuteScalar("Select statename from htblticketstates where [clientreplies] = 1"));

                    const string query3 = "UPDATE htblticketstates SET [clientreplies]=0";
                    DB.ExecuteNonQuery(query3);
                    const string query =
                        "UPDATE htblticketstates SET [clientreplies]=@p1 WHERE ticketstateid=@p2";
                    IDbDataParameter[] parameters = new IDbDataParameter[2];
                    parameters[0] = DB.NewDBParameter("@p1", int.Parse(context.Request["clientreplies"]));
                    parameters[1] = DB.NewDBParameter("@p2", state);
                    DB.ExecuteNonQuery(query, parameters);


                    string query2 = ((string)DB.ExecuteScalar("Select statename from htblticketstates where [clientreplies] = 1"));

                    AuditLog.Log(LogEdit, "Altered 'Set state when user replies' radiobutton in Ticket state table.", query1, query2, User.Current(), "radiobutton");
                }
                else
                {
                    string query1 = ((string)DB.ExecuteScalar("Select statename from htblticketstates where [taskstate] = 1"));

                    const string query3 = "UPDATE htblticketstates SET [taskstate]=0";
                    DB.ExecuteNonQuery(query3);
                    const string query =
                        "UPDATE htblticketstates SET [taskstate]=@p1 WHERE ticketstateid=@p2";
                    IDbDataParameter[] parameters = new IDbDataParameter[2];
                    parameters[0] = DB.NewDBParameter("@p1", int.Parse(context.Request["taskstate"]));
                    parameters[1] = DB.NewDBParameter("@p2", state);
                    DB.ExecuteNonQuery(query, parameters);


                    string query2 = ((string)DB.ExecuteScalar("Select statename from htblticketstates where [taskstate] = 1"));

                    AuditLog.Log(LogEdit, "Altered 'Default event state' radiobutton in Ticket state table.", query1, query2, User.Current(), "radiobutton");
                }

                StateController.UpdateState(state);

            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException)) ErrorLogging.LogToFile(ex, "");
                js.Error = true;
                js.Emsg = ex.Message;

                js.AddedRows.Add(new[] { context.Request["originalvalue"] });
            }

            page.Response.Write(js.GetJson());
        }

        /// <summary>
        /// Swaps two states' positions: id takes sort2 and oid takes sort. Example: id=5, sort2=2,
        /// oid=2, sort=3 leaves state 5 at 2 and state 2 at 3. All states are reloaded in the cache
        /// because two rows changed.
        /// </summary>
        private static void statesortchange()
        {
            HttpContext context = HttpContext.Current;
            JsReturnObject js = new JsReturnObject();
            Page page = (Page)HttpContext.Current.Handler;

            int id = int.Parse(context.Request["id"]);
            int oid = int.Parse(context.Request["oid"]);
            int sort = int.Parse(context.Request["sort"]);
            int newsort = int.Parse(context.Request["sort2"]);

            try
            {
                const string query1 =
                    "UPDATE htblticketstates SET sortorder = @p1 WHERE ticketstateid = @p2";
                IDbDataParameter[] parameters1 = new IDbDataParameter[2];
                parameters1[0] = DB.NewDBParameter("@p1", newsort);
                parameters1[1] = DB.NewDBParameter("@p2", id);
                // These UPDATEs are sent through ExecuteDataset and return no rows.
                DB.ExecuteDataset(query1, parameters1);
                const string query2 =
                    "UPDATE htblticketstates SET sortorder = @p1 WHERE ticketstateid = @p2";
                IDbDataParameter[] parameters2 = new IDbDataParameter[2];
                parameters2[0] = DB.NewDBParameter("@p1", sort);
                parameters2[1] = DB.NewDBParameter("@p2", oid);
                DB.ExecuteDataset(query2, parameters2);

                StateController.UpdateAllStates();

                AuditLog.Log(LogEdit, "Altered positions of ticket states table elements. (Ticket states)", User.Current());
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException)) ErrorLogging.LogToFile(ex, "");
                js.Error = true;
                js.Emsg = ex.Message;
            }

            page.Response.Write(js.GetJson());
        }

        /// <summary>
        /// Swaps the sort positions of two priorities in the same way as statesortchange.
        /// </summary>
        private static void prioritysortchange()
        {
            HttpContext context = HttpContext.Current;
            JsReturnObject js = new JsReturnObject();
            Page page = (Page)HttpContext.Current.Handler;

            int id = int.Parse(context.Request["id"]);
            int oid = int.Parse(context.Request["oid"]);
            int sort = int.Parse(context.Request["sort"]);
            int newsort = int.Parse(context.Request["sort2"]);

            try
            {
                const string query1 =
                    "UPDATE htblpriorities SET sortorder = @p1 WHERE priority = @p2";
                IDbDataParameter[] parameters1 = new IDbDataParameter[2];
                parameters1[0] = DB.NewDBParameter("@p1", newsort);
                parameters1[1] = DB.NewDBParameter("@p2", id);
                DB.ExecuteDataset(query1, parameters1);
                const string query2 =
                    "UPDATE htblpriorities SET sortorder = @p1 WHERE priority = @p2";
                IDbDataParameter[] parameters2 = new IDbDataParameter[2];
                parameters2[0] = DB.NewDBParameter("@p1", sort);
                parameters2[1] = DB.NewDBParameter("@p2", oid);
                DB.ExecuteDataset(query2, parameters2);

                PriorityController.UpdateAllPriorities();

                AuditLog.Log(LogEdit, "Altered position of Ticket priorities table elements. (Ticket priorities)", User.Current());
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException)) ErrorLogging.LogToFile(ex, "");
                js.Error = true;
                js.Emsg = ex.Message;
            }

            page.Response.Write(js.GetJson());
        }

        /// <summary>
        /// Returns, per team, the names of its linked ticket types joined with ", ". The outer join
        /// yields one row per team and type, ordered by team name then type name. A row is emitted
        /// each time the team id changes, plus once after the loop. Example: rows (1,A), (1,B),
        /// (2,no type) give ["1","A, B"] and ["2",""]. It reloads all teams in the cache and writes
        /// nothing to the database.
        /// </summary>
        private static void typeteamchange()
        {
            string oldvalue;
            JsReturnObject js = new JsReturnObject();
            Page page = (Page)HttpContext.Current.Handler;

            try
            {
                DataTable dt = DB.ExecuteDataset("SELECT htblteams.teamid, htbltickettypes.typename FROM htblteams LEFT OUTER JOIN\r\n                                          htbltickettypeteams ON htblteams.teamid = htbltickettypeteams.teamid LEFT OUTER JOIN\r\n                                          htbltickettypes ON htbltickettypeteams.tickettypeid = htbltickettypes.tickettypeid ORDER BY htblteams.teamname, htbltickettypes.typename");
                int id = 0;
                oldvalue = "";
                foreach (DataRow dr in dt.Rows)
                {
                    // Grouping relies on rows of one team being adjacent, which the ORDER BY on
                    // team name provides.
                    if (id != 0 && id != int.Parse(dr["teamid"].ToString()))
                    {
                        js.AddedRows.Add(new[] { id.ToString(), oldvalue });
                        oldvalue = "";
                    }
                    id = int.Parse(dr["teamid"].ToString());
                    if (oldvalue != "")
                        oldvalue += ", ";
                    // A team with no types has a DBNull typename, which concatenates as an empty
                    // string.
                    oldvalue += dr["typename"];
                }

                TeamController.UpdateAllTeams();

                // With no teams at all this still emits ["0",""].
                js.AddedRows.Add(new[] { id.ToString(), oldvalue });
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException)) ErrorLogging.LogToFile(ex, "");
                js.Error = true;
                js.Emsg = ex.Message;
            }

            page.Response.Write(js.GetJson());
        }

        /// <summary>
        /// Links a ticket type to exactly one team by deleting all its team links and inserting the
        /// posted one. Both ids are parsed outside the try.
        /// </summary>
        private static void UpdateAgentTeam()
        {
            HttpContext context = HttpContext.Current;
            JsReturnObject js = new JsReturnObject();
            int id = int.Parse(context.Request["tickettypeid"]);
            int agentteam = int.Parse(context.Request["agentteam"]);
            Page page = (Page)HttpContext.Current.Handler;

            try
            {
                const string query = "DELETE FROM htbltickettypeteams WHERE tickettypeid = @p1";
                DB.ExecuteNonQuery(query, DB.NewDBParameter("@p1", id));

                const string query1 = "INSERT htbltickettypeteams (tickettypeid, teamid) VALUES (@p1,@p2)";
                DB.ExecuteNonQuery(query1, DB.NewDBParameter("@p1", id), DB.NewDBParameter("@p2", agentteam));

                TicketTypeController.UpdateTicketType(id);
                AuditLog.Log(LogEdit, "Altered 'Agent team' in ticket types table. (Ticket types)", User.Current());
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException)) ErrorLogging.LogToFile(ex, "");
                js.Error = true;
                js.Emsg = ex.Message;
            }

            page.Response.Write(js.GetJson());
        }

        /// <summary>
        /// The fallback of the SELECTtbltickettypes action. It sets the default note type, which
        /// addtickettype offers as 1 Public reply and 2 Internal note. Both values are parsed
        /// outside the try.
        /// </summary>
        private static void SELECTDefaultNoteType()
        {
            HttpContext context = HttpContext.Current;
            JsReturnObject js = new JsReturnObject();
            int id = int.Parse(context.Request["tickettypeid"]);
            int defnotetype = int.Parse(context.Request["defnotetype"]);
            Page page = (Page)HttpContext.Current.Handler;

            try
            {
                const string query = "UPDATE htbltickettypes SET notetype = @p1 WHERE tickettypeid = @p2";
                DB.ExecuteNonQuery(query, DB.NewDBParameter("@p1", defnotetype), DB.NewDBParameter("@p2", id));


                TicketTypeController.UpdateTicketType(id);

                AuditLog.Log(LogEdit, "Altered 'Default note type' in ticket types table. (Ticket types)", User.Current());
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException)) ErrorLogging.LogToFile(ex, "");
                js.Error = true;
                js.Emsg = ex.Message;
            }
            page.Response.Write(js.GetJson());
        }

        /// <summary>
        /// Renames one custom field value. The new text must differ, ignoring case, from every
        /// other value of field fid in the cloned cache; it must also be at most 500 characters and
        /// not blank. The owning field id is read from the database for the cache refresh.
        /// </summary>
        private static void editcustomfieldvaluetxt()
        {
            HttpContext context = HttpContext.Current;
            JsReturnObject js = new JsReturnObject();
            Page page = (Page)HttpContext.Current.Handler;

            try
            {
                int valueId = int.Parse(context.Request["fvid"]);
                int fieldId = 0;

                Dictionary<int, HDCustomField> cfields = HDCustomFieldController.GetClonedCachedCustomFields();
                Dictionary<int, Models.CustomFieldValue> cvalues = cfields[int.Parse(context.Request["fid"])].Values;

                foreach (var value in cvalues.Values)
                {
                    // The value's own id is skipped, so changing only its letter case is allowed.
                    if (value.CustomFieldValueID != valueId && value.Name.ToLowerInvariant() ==  context.Request["text"].ToLowerInvariant())
                    {
                        throw new CustomException("A duplicate value was filled in.");
                    }
                }

                string value1 = context.Request["text"];
                if (value1.Length > 500)
                {
                    throw new CustomException("Your input contains too many characters.");
                }
                if (value1.Trim() == "")
                {
                    throw new CustomException("There was no value filled in");
                }

                const string query2 = "SELECT fieldid FROM htblcustomfieldvalues WHERE fieldvalueid = @p1";
                IDbDataParameter[] parameters2 = new IDbDataParameter[1];
                parameters2[0] = DB.NewDBParameter("@p1", valueId);
                fieldId = (int)DB.ExecuteScalar(query2, parameters2);

                const string query =
                    "UPDATE htblcustomfieldvalues SET [value] = @p1 WHERE fieldvalueid = @p2";
                IDbDataParameter[] parameters = new IDbDataParameter[2];
                // The parameters are matched by name, so their order in the array does not matter.
                parameters[0] = DB.NewDBParameter("@p2", valueId);
                parameters[1] = DB.NewDBParameter("@p1", value1);
                DB.ExecuteNonQuery(query, parameters);


                HDCustomFieldController.UpdateCustomField(fieldId);
                TicketTypeController.UpdateAllTicketTypes();
                AuditLog.Log(LogEdit, "Altered a custom field value: " + value1 + ". (Ticket custom fields)", User.Current());
            }
            catch (SqlException sqlEx)
            {
                // SQL Server error 8152 means string or binary data would be truncated. It is
                // reported with the same text as the length check above.
                if (sqlEx.Number == 8152)
                {
                    js.Emsg = "Your input contains too many characters.";
                }
                else
                {
                    js.Emsg = sqlEx.Message;
                }
                js.Error = true;
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException)) ErrorLogging.LogToFile(ex, "");
                js.Error = true;
                js.Emsg = ex.Message;
            }
            page.Response.Write(js.GetJson());
        }

        /// <summary>
        /// Reports how widely a custom field is used, without changing anything. It returns the
        /// number of ticket type custom field rows nested under the field's values, and the number
        /// of tickets with a stored value for the field. The two counts go back in ReturnValues as
        /// relatedFieldsCount and relatedTicketCount.
        /// </summary>
        private static void testcustomfieldusage()
        {
            HttpContext context = HttpContext.Current;
            JsReturnObject js = new JsReturnObject();
            int fieldId;
            Page page = (Page)HttpContext.Current.Handler;

            try
            {
                fieldId = int.Parse(context.Request["cfid"]);

                const string query = "SELECT htbltickettypecustomfield.tickettypecustomfieldid FROM htbltickettypecustomfield\r\n                                    JOIN htblcustomfieldvaluelinks ON htblcustomfieldvaluelinks.fieldid = htbltickettypecustomfield.tickettypecustomfieldid\r\n                                    JOIN htblcustomfieldvalues oN htblcustomfieldvalues.fieldvalueid = htblcustomfieldvaluelinks.fieldvalueid\r\n                                    JOIN htblcustomfields ON htblcustomfields.fieldid = htblcustomfieldvalues.fieldid\r\n                                    WHERE htblcustomfields.fieldid = @fieldid";
                IDbDataParameter[] parameters = new IDbDataParameter[1];
                parameters[0] = DB.NewDBParameter("@fieldid", fieldId);
                // This uses the same join as delcustomfield, so the count matches the rows that
                // handler would remove first.
                int relatedFields = DB.ExecuteDataset(query, parameters).Rows.Count;

                const string query2 = "SELECT COUNT(ticketid) FROM htblticketcustomfield WHERE fieldid = @p1";
                IDbDataParameter[] parameters2 = new IDbDataParameter[1];
                parameters2[0] = DB.NewDBParameter("@p1", fieldId);
                int relatedTickets = (int)DB.ExecuteScalar(query2, parameters2);

                js.ReturnValues.Add("relatedFieldsCount", relatedFields.ToString());
                js.ReturnValues.Add("relatedTicketCount", relatedTickets.ToString());
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof (CustomException)) ErrorLogging.LogToFile(ex, "");
                js.Error = true;
                js.Emsg = ex.Message;
            }
            page.Response.Write(js.GetJson());
        }
        
    }
}
