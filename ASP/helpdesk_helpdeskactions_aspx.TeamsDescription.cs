/*
 * Builds and renders popup forms for the helpdesk actions page: a team-change panel, an editor for
 * a ticket's subject and description, and the builder for a subject-history edit form. Each Build
 * method creates an HtmlForm, stores it in the page field of the same name, sets its post
 * attributes and hands rendering to a render method through SetRenderMethodDelegate, so the form's
 * markup comes entirely from that method's __w.Write calls. The render methods mix literal HTML
 * with values taken from the request, from DB.ExecuteScalar lookups, from the cached team list and
 * from the current user's language and permissions. Every written chunk is wrapped by
 * page-inspector tracing calls that name the .aspx page. Each render method opens with an End call
 * and leaves its last Begin open.
 */
namespace ASP {
    using System.Data;
    using System.Data.SqlClient;
    using System.Drawing;
    using System.Linq;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using GARTATRO;
    
    
    public partial class helpdesk_helpdeskactions_aspx : global::helpdesk_HelpdeskActions, System.Web.IHttpHandler {
        /// <summary>
        /// Renders the inner markup of the team-change form: a heading, one list item per cached
        /// team, an optional subscriber-type table and two hidden inputs. The team currently linked
        /// to the ticket in the tid request value gets the selectedteam class, so the list opens
        /// with the ticket's present team marked.
        /// </summary>
        private void __RenderfrmChangeteams(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            // Starts with an End rather than a Begin, matching the pattern in which each render
            // method finishes with a Begin still open.
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            // The last argument of each Begin call is true before a literal markup write and false
            // before an expression or code block, as the calls below show.
            __PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/helpdesk/HelpdeskActions.aspx",
                    340567,
                    71,
                    true});
            __w.Write("\r\n<p style=\"margin-top: -10px; font-weight: bold; margin-bottom: 5px;\">");
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/helpdesk/HelpdeskActions.aspx",
                    340638,
                    38,
                    false});
            // The heading text is translated through Tr.Do and written as returned.
            __w.Write(Tr.Do("Select new ticket team"));
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/helpdesk/HelpdeskActions.aspx",
                    340676,
                    6,
                    true});
            __w.Write("</p>\r\n");
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/helpdesk/HelpdeskActions.aspx",
                    340682,
                    265,
                    false});
            // currentSub stays 0 when tid is absent. Otherwise it takes the team id stored for
            // that ticket, with tid passed as parameter @p1. Any exception from the lookup, from
            // ToString or from int.Parse is caught and ignored, which leaves it 0. Example: tid=42
            // with a htblticketteam row whose teamid is 7 gives currentSub 7, and the list item
            // with data-tid 7 is marked as selected.
            int currentSub = 0; if(Request["tid"] != null){ try { currentSub = int.Parse(DB.ExecuteScalar("SELECT teamid FROM htblticketteam WHERE ticketid = @p1", DB.NewDBParameter("@p1", Request["tid"])).ToString()); } catch {}}
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/helpdesk/HelpdeskActions.aspx",
                    340947,
                    28,
                    true});
            // Each li in this list carries its team id in data-tid and uses the team color as its
            // inline text color.
            __w.Write("\r\n<ul id=\"selectteam\">\r\n    ");
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/helpdesk/HelpdeskActions.aspx",
                    340975,
                    359,
                    false});
            // Teams come from GetClonedCachedTeams. They are ordered by their name in the current
            // user's language when NameTranslations has that key, and by Name otherwise. The
            // result is rebuilt into a dictionary whose Values are looped. Example: for language
            // de, a team named Support with the translation Kundendienst sorts by Kundendienst,
            // and an untranslated team named Billing sorts by Billing, so Billing is listed first.
            foreach(var team in GARTATRO.Controllers.TeamController.GetClonedCachedTeams().OrderBy(kvp => kvp.Value.NameTranslations.ContainsKey(GARTATRO.User.Current().Lang) ? kvp.Value.NameTranslations[GARTATRO.User.Current().Lang] : kvp.Value.Name).ToDictionary(x => x.Key, x => x.Value).Values){
                __PageInspector_EndRenderTracing(new object[] {
                        __w});
                __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        341334,
                        24,
                        true});
                __w.Write("\r\n        <li data-tid=\"");
                __PageInspector_EndRenderTracing(new object[] {
                        __w});
                __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        341358,
                        18,
                        false});
                // TeamID is written as is into the data-tid attribute, and the selection check
                // below compares it with currentSub.
                __w.Write(team.TeamID);
                __PageInspector_EndRenderTracing(new object[] {
                        __w});
                __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        341376,
                        16,
                        true});
                __w.Write("\" style=\"color: ");
                __PageInspector_EndRenderTracing(new object[] {
                        __w});
                __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        341392,
                        17,
                        false});
                // The color is written exactly as the team holds it, so the inline style contains
                // whatever color text the team stores.
                __w.Write(team.Color);
                __PageInspector_EndRenderTracing(new object[] {
                        __w});
                __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        341409,
                        2,
                        true});
                __w.Write("\" ");
                __PageInspector_EndRenderTracing(new object[] {
                        __w});
                __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        341411,
                        32,
                        false});
                // Marks only the team that matches currentSub. When no tid was given or the lookup
                // failed, currentSub is 0, and no item is marked unless some team has TeamID 0.
                if(currentSub == team.TeamID){
                    __PageInspector_EndRenderTracing(new object[] {
                            __w});
                    __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/helpdesk/HelpdeskActions.aspx",
                            341443,
                            20,
                            true});
                    __w.Write("class=\"selectedteam\"");
                    __PageInspector_EndRenderTracing(new object[] {
                            __w});
                    __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/helpdesk/HelpdeskActions.aspx",
                            341463,
                            6,
                            false});
                }
                // These tracing calls sit inside the foreach, so each team produces its own set of
                // spans.
                __PageInspector_EndRenderTracing(new object[] {
                        __w});
                __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        341469,
                        21,
                        true});
                __w.Write(">\r\n            <span>");
                __PageInspector_EndRenderTracing(new object[] {
                        __w});
                __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        341490,
                        54,
                        false});
                // The visible name comes from GetNameTranslation for the user's language. It is
                // HTML-encoded, so any markup in a team name shows as text instead of being
                // rendered.
                __w.Write(HttpUtility.HtmlEncode(team.GetNameTranslation(GARTATRO.User.Current().Lang)));
                __PageInspector_EndRenderTracing(new object[] {
                        __w});
                __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        341544,
                        28,
                        true});
                __w.Write("</span>\r\n        </li>\r\n    ");
                __PageInspector_EndRenderTracing(new object[] {
                        __w});
                __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        341572,
                        7,
                        false});
            }
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/helpdesk/HelpdeskActions.aspx",
                    341579,
                    30,
                    true});
            __w.Write("\r\n</ul>\r\n<br class=\"clear\"/>\r\n");
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/helpdesk/HelpdeskActions.aspx",
                    341609,
                    66,
                    false});
            // The subscriber-type table is rendered only for users who hold the AssignOtherAgents
            // permission. Other users get only the team list and the hidden inputs.
            if(GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.AssignOtherAgents)){
                __PageInspector_EndRenderTracing(new object[] {
                        __w});
                __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        341675,
                        155,
                        true});
                __w.Write("\r\n<div style=\" margin-top: 7px; margin-bottom: 3px;\">\r\n    <p style=\"margin-bottom: 5px; margin-top: 0px; font-weight: bold; padding-right: 5px;\">\r\n       ");
                __PageInspector_EndRenderTracing(new object[] {
                        __w});
                __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        341830,
                        43,
                        false});
                // The heading and each row's title and visible label are translated per request.
                // In each row, the title attribute and the label use the same Tr.Do key.
                __w.Write(Tr.Do("Set self as subscriber type"));
                __PageInspector_EndRenderTracing(new object[] {
                        __w});
                __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        341873,
                        104,
                        true});
                // All four rows follow the same pattern: a translated title, a data-type code, an
                // icon under General.PathPrefix(), then the translated label. The codes are 1 for
                // secondary agent, 2 for internal notes only, 3 for view only and 0 for no
                // subscription.
                __w.Write("</p>\r\n    <table style=\"white-space: nowrap; margin-left: 10px;\">\r\n        <tr>\r\n            <td title=\"");
                __PageInspector_EndRenderTracing(new object[] {
                        __w});
                __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        341977,
                        31,
                        false});
                __w.Write(Tr.Do("Secondary agent"));
                __PageInspector_EndRenderTracing(new object[] {
                        __w});
                __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        342008,
                        143,
                        true});
                // Only this first row has the white-on-blue style. Its data-type 1 equals the
                // default value of the hidden subscr input written at the end, so the highlighted
                // row and the default code agree.
                __w.Write("\" data-type=\"1\"  class=\"subscriptionitempop\" style=\"color: #fff; background-color: #39F;\">\r\n                <img align=\"absbottom\" alt=\"\" src=\"");
                __PageInspector_EndRenderTracing(new object[] {
                        __w});
                __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        342151,
                        25,
                        false});
                // The icon URL is the path prefix followed directly by images/agent.png, and the
                // other rows use the same prefix for their icons.
                __w.Write(General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] {
                        __w});
                __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        342176,
                        49,
                        true});
                __w.Write("images/agent.png\" width=\"16\" height=\"16\" />&nbsp;");
                __PageInspector_EndRenderTracing(new object[] {
                        __w});
                __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        342225,
                        31,
                        false});
                __w.Write(Tr.Do("Secondary agent"));
                __PageInspector_EndRenderTracing(new object[] {
                        __w});
                __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        342256,
                        73,
                        true});
                __w.Write("\r\n            </td>\r\n        </tr>\r\n        <tr>\r\n            <td title=\"");
                __PageInspector_EndRenderTracing(new object[] {
                        __w});
                __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        342329,
                        41,
                        false});
                __w.Write(Tr.Do("Limited to internal notes"));
                __PageInspector_EndRenderTracing(new object[] {
                        __w});
                __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        342370,
                        121,
                        true});
                // data-type 2 is the row for subscribing with access limited to internal notes.
                __w.Write("\" style=\"color: #000000;\" data-type=\"2\" class=\"subscriptionitempop\">\r\n                <img align=\"absbottom\" alt=\"\" src=\"");
                __PageInspector_EndRenderTracing(new object[] {
                        __w});
                __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        342491,
                        25,
                        false});
                __w.Write(General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] {
                        __w});
                __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        342516,
                        48,
                        true});
                __w.Write("images/note.gif\" width=\"16\" height=\"16\" />&nbsp;");
                __PageInspector_EndRenderTracing(new object[] {
                        __w});
                __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        342564,
                        41,
                        false});
                __w.Write(Tr.Do("Limited to internal notes"));
                __PageInspector_EndRenderTracing(new object[] {
                        __w});
                __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        342605,
                        73,
                        true});
                __w.Write("\r\n            </td>\r\n        </tr>\r\n        <tr>\r\n            <td title=\"");
                __PageInspector_EndRenderTracing(new object[] {
                        __w});
                __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        342678,
                        36,
                        false});
                __w.Write(Tr.Do("Can only view ticket"));
                __PageInspector_EndRenderTracing(new object[] {
                        __w});
                __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        342714,
                        121,
                        true});
                // data-type 3 is the row for view-only access.
                __w.Write("\" style=\"color: #000000;\" data-type=\"3\" class=\"subscriptionitempop\">\r\n                <img align=\"absbottom\" alt=\"\" src=\"");
                __PageInspector_EndRenderTracing(new object[] {
                        __w});
                __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        342835,
                        25,
                        false});
                __w.Write(General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] {
                        __w});
                __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        342860,
                        47,
                        true});
                __w.Write("images/eye.png\" width=\"16\" height=\"16\" />&nbsp;");
                __PageInspector_EndRenderTracing(new object[] {
                        __w});
                __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        342907,
                        36,
                        false});
                __w.Write(Tr.Do("Can only view ticket"));
                __PageInspector_EndRenderTracing(new object[] {
                        __w});
                __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        342943,
                        73,
                        true});
                __w.Write("\r\n            </td>\r\n        </tr>\r\n        <tr>\r\n            <td title=\"");
                __PageInspector_EndRenderTracing(new object[] {
                        __w});
                __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        343016,
                        31,
                        false});
                __w.Write(Tr.Do("Don't subscribe"));
                __PageInspector_EndRenderTracing(new object[] {
                        __w});
                __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        343047,
                        121,
                        true});
                // data-type 0 means no subscription. It is the last row although its code is the
                // lowest.
                __w.Write("\" style=\"color: #000000;\" data-type=\"0\" class=\"subscriptionitempop\">\r\n                <img align=\"absbottom\" alt=\"\" src=\"");
                __PageInspector_EndRenderTracing(new object[] {
                        __w});
                __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        343168,
                        25,
                        false});
                __w.Write(General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] {
                        __w});
                __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        343193,
                        52,
                        true});
                __w.Write("images/delete16.png\" width=\"16\" height=\"16\" />&nbsp;");
                __PageInspector_EndRenderTracing(new object[] {
                        __w});
                __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        343245,
                        30,
                        false});
                __w.Write(Tr.Do("Don't subscribe"));
                __PageInspector_EndRenderTracing(new object[] {
                        __w});
                __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        343275,
                        60,
                        true});
                __w.Write("\r\n            </td>\r\n        </tr>\r\n    </table>\r\n</div>\r\n\r\n");
                __PageInspector_EndRenderTracing(new object[] {
                        __w});
                __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        343335,
                        7,
                        false});
            }
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/helpdesk/HelpdeskActions.aspx",
                    343342,
                    114,
                    true});
            // teamid is written with no value, and subscr defaults to 1, the secondary-agent code.
            // These named inputs are posted with the form. The subscr default is emitted even when
            // the permission block was skipped, so a post from a user without AssignOtherAgents
            // still carries 1.
            __w.Write("\r\n<input type=\"hidden\" id=\"teamid\" name=\"teamid\" />\r\n<input type=\"hidden\" id=\"subscr\" name=\"subscr\" value=\"1\" />\r\n");
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            // Ends with a Begin left open, as the other render method does.
            __PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/helpdesk/HelpdeskActions.aspx",
                    343456,
                    7,
                    false});
        }
        
        /// <summary>
        /// Creates the edit-description popup form, stores it in frmEditDescription and hands its
        /// content to __RenderfrmEditDescription.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm __BuildControlfrmEditDescription() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            
            // After this assignment the page field and the returned control are the same instance.
            this.frmEditDescription = @__ctrl;
            @__ctrl.ID = "frmEditDescription";
            
            // Posting keeps the subject and description text in the request body instead of the
            // URL.
            @__ctrl.Method = "post";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            // The form is set to multipart/form-data encoding, so its post body is sent multipart
            // even though the fields rendered for it are a text input, a textarea and a hidden
            // input.
            @__ctrl.Enctype = "multipart/form-data";
            // Once a render delegate is set, the form's inner content is whatever
            // __RenderfrmEditDescription writes.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__RenderfrmEditDescription));
            __PageInspector_SetTraceData(new object[] {
                    @__ctrl,
                    null,
                    344391,
                    112,
                    false});
            return @__ctrl;
        }
        
        /// <summary>
        /// Renders the subject and description editor for the ticket named by the id request value.
        /// The subject is read from htblticket, the description text comes from strdata, and the id
        /// is written back into a hidden input so the post names the same ticket.
        /// </summary>
        private void __RenderfrmEditDescription(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/helpdesk/HelpdeskActions.aspx",
                    344503,
                    2,
                    true});
            __w.Write("\r\n");
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/helpdesk/HelpdeskActions.aspx",
                    344505,
                    147,
                    false});
            // The subject is read from the database on each render, with id passed as parameter
            // @p1. ToString turns the scalar result into the text placed in the input.
            string sbj = DB.ExecuteScalar("SELECT subject FROM htblticket WHERE ticketid = @p1", DB.NewDBParameter("@p1", Request["id"])).ToString();
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/helpdesk/HelpdeskActions.aspx",
                    344652,
                    40,
                    true});
            __w.Write("\r\n<table>\r\n    <tr>\r\n        <td><label>");
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/helpdesk/HelpdeskActions.aspx",
                    344692,
                    22,
                    false});
            __w.Write(Tr.Do("Subject"));
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/helpdesk/HelpdeskActions.aspx",
                    344714,
                    68,
                    true});
            __w.Write(":</label></td>\r\n        <td>\r\n            <input type=\"text\" value=\"");
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/helpdesk/HelpdeskActions.aspx",
                    344782,
                    14,
                    false});
            // HtmlEncode escapes quotes and angle brackets, so a subject that contains a double
            // quote cannot end the value attribute early.
            __w.Write(HttpUtility.HtmlEncode(sbj));
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/helpdesk/HelpdeskActions.aspx",
                    344796,
                    148,
                    true});
            __w.Write("\" id=\"subject\" name=\"subject\" style=\"width: 894px;\"/>\r\n        </td>\r\n    </tr>\r\n    <tr>\r\n        <td valign=\"top\">\r\n            <label for=\"text\">");
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/helpdesk/HelpdeskActions.aspx",
                    344944,
                    26,
                    false});
            __w.Write(Tr.Do("Description"));
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/helpdesk/HelpdeskActions.aspx",
                    344970,
                    105,
                    true});
            __w.Write(":</label>\r\n        </td>\r\n        <td>\r\n            <textarea id=\"text\" name=\"text\" cols=\"110\" rows=\"10\">");
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/helpdesk/HelpdeskActions.aspx",
                    345075,
                    13,
                    false});
            // strdata is HTML-encoded inside the textarea. The browser decodes it again, so the
            // user edits the original text with any markup shown literally.
            __w.Write(HttpUtility.HtmlEncode(strdata));
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/helpdesk/HelpdeskActions.aspx",
                    345088,
                    95,
                    true});
            __w.Write("</textarea>\r\n        </td>\r\n    </tr>\r\n</table>\r\n<input type=\"hidden\" id=\"id\" name=\"id\" value=\"");
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/helpdesk/HelpdeskActions.aspx",
                    345183,
                    20,
                    false});
            // Writes back the same id used for the subject lookup, encoded, so the posted form
            // refers to the ticket it was built for. Example: a request with id=42 renders
            // value="42".
            __w.Write(HttpUtility.HtmlEncode(Request["id"]));
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/helpdesk/HelpdeskActions.aspx",
                    345203,
                    6,
                    true});
            __w.Write("\" />\r\n");
            __PageInspector_EndRenderTracing(new object[] {
                    __w});
            __PageInspector_BeginRenderTracing(new object[] {
                    __w,
                    "/helpdesk/HelpdeskActions.aspx",
                    345209,
                    7,
                    false});
        }
        
        /// <summary>
        /// Builds the subject-history edit popup in the same way as the description form. It also
        /// adds an inline style with a max-width of 1165px and a min-width of 102%, and routes its
        /// content to __Rendereditsubjecthistoryfrm.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm __BuildControleditsubjecthistoryfrm() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            
            // After this assignment the editsubjecthistoryfrm field refers to this same instance,
            // as frmEditDescription does for its form.
            this.editsubjecthistoryfrm = @__ctrl;
            @__ctrl.ID = "editsubjecthistoryfrm";
            
            @__ctrl.Method = "post";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            @__ctrl.Enctype = "multipart/form-data";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "max-width:1165px; min-width:102%;");
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Rendereditsubjecthistoryfrm));
            __PageInspector_SetTraceData(new object[] {
                    @__ctrl,
                    null,
                    345297,
                    157,
                    false});
            return @__ctrl;
        }
    }
}
