/*
 * Writes the HTML bodies of two popup forms and builds the server-side form controls that host
 * them. For the priority popup, it looks up two values first: whether the current agent has a team
 * row with web role 2, and the current priority of the ticket named in the request. It then lists
 * every cached priority, marking the current one, and shows two SLA checkboxes only when that role
 * row exists. The rename popup reads a filter's title by its request id. Each builder stores its
 * new form in a page field and attaches a render delegate, so rendering happens only when the form
 * itself renders.
 */
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Collections.Generic;
using GARTATRO;
using GARTATRO.Controllers;
using GARTATRO.Exceptions;
using GARTATRO.Enums;
using GARTATRO.Models;

namespace ASP {
    public partial class helpdesk_helpdeskactions_aspx : global::helpdesk_HelpdeskActions {
        
        /// <summary>
        /// Writes directly to the response writer, so every value taken from the database or the
        /// request must be encoded here before it is written.
        /// </summary>
        private void @__Renderfrmchangepriorities(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            __w.Write("\r\n");
            
                // Only the row count of this result is used later: zero rows hides the SLA table
                // and leaves both checkboxes unchecked, and one or more rows shows it with both
                // checked.
                DataTable dt = DB.ExecuteDataset("SELECT webroleid " +
                                                 "FROM htblagentteam " +
                                                 "WHERE webroleid = 2 " +
                                                 "AND agentid = @p1", DB.NewDBParameter("@p1", GARTATRO.User.Current().AgentID));
            
            __w.Write("\r\n<p style=\"margin-top: -10px; margin-bottom: 5px; font-weight: bold;\">");
            __w.Write(GARTATRO.Tr.Do("Select new ticket priority"));
            __w.Write(":</p>\r\n");
            
                // Defaults to 0 when there is no tid, or when the lookup or parse fails, since the
                // empty catch swallows any exception. With 0, no entry is marked unless some
                // priority has ID 0.
                int selTime = 0;
                if (Request["tid"] != null) {
                    try {
                        selTime = int.Parse(DB.ExecuteScalar("SELECT priority " +
                                                 "FROM htblticket " +
                                                 "WHERE ticketid = @p1",
                                                 DB.NewDBParameter("@p1", Request["tid"])).ToString());
                    } catch { }
                }
            
            __w.Write("\r\n<dl id=\"ttype\" style=\"overflow-y: auto; max-height: 310px;\">\r\n    ");
            // Iterates a cloned copy of the cached priorities, so the loop never works on the
            // cache's own collection.
            foreach (KeyValuePair<int, Priority> ck in PriorityController.GetClonedCachedPriorities()) {
                Priority p = ck.Value;
                
            __w.Write("\r\n        <dd data-tid=\"");
            // The data-tid attribute carries the priority ID, not a ticket ID; client code
            // presumably copies it into the hidden priority input written at the end.
            __w.Write(HttpUtility.HtmlEncode(p.PriorityID));
            __w.Write("\" style=\"margin-bottom: 4px; cursor: pointer; color: ");
            __w.Write(p.Color);
            __w.Write(";\" ");
            // With tid pointing to a ticket of priority 3, only the entry whose PriorityID is 3
            // gets the selectedteam class.
            if (selTime == p.PriorityID) {
                __w.Write("class=\"selectedteam\"");
            }
            __w.Write(">\r\n            <span>");
            // The name is translated into the current user's language and HTML-encoded. The Color
            // value written above is not encoded.
            __w.Write(HttpUtility.HtmlEncode(p.GetNameTranslation(GARTATRO.User.Current().Lang)));
            __w.Write("</span>\r\n        </dd>\r\n    ");
            }
            
            __w.Write("\r\n</dl>\r\n<br />\r\n<table style=\"margin-top: -15px; ");
            if (dt.Rows.Count == 0) {
                __w.Write("display: none;");
            }
            __w.Write("\">\r\n    <tr>\r\n        <td>\r\n            <input type=\"checkbox\" ");
            if (dt.Rows.Count > 0) {
                __w.Write(" checked=\"checked\" ");
            }
            __w.Write(" id=\"recalculatesla\"\r\n                name=\"recalculatesla\" />\r\n        </td>\r\n        <td>\r\n            <label for=\"recalculatesla\">\r\n                ");
            __w.Write(GARTATRO.Tr.Do("Recalculate SLA"));
            __w.Write("</label>\r\n        </td>\r\n    </tr>\r\n    <tr>\r\n        <td>\r\n            <input type=\"checkbox\" ");
            if (dt.Rows.Count > 0) {
                __w.Write("checked=\"checked\" ");
            }
            __w.Write(" id=\"nowdate\"\r\n                name=\"nowdate\" />\r\n        </td>\r\n        <td>\r\n            <label for=\"nowdate\">\r\n                ");
            __w.Write(GARTATRO.Tr.Do("Use now as start date"));
            // The hidden priority input is left empty here and is posted with the form.
            __w.Write("</label>\r\n        </td>\r\n    </tr>\r\n</table>\r\n<input type=\"hidden\" id=\"priority\" name=\"priority\" />\r\n");
            
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlfrmrenamefilter() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            // Stores the control in the page field before its settings are applied, so other page
            // code can reach the form through that field.
            this.frmrenamefilter = @__ctrl;
            
            @__ctrl.ID = "frmrenamefilter";
            
            @__ctrl.Method = "post";
            
            // Multipart encoding is set on this post form, although its body contains only a text
            // input.
            @__ctrl.Enctype = "multipart/form-data";
            
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            
            // Rendering is delegated to the method below rather than to child controls, so the
            // form's content is written as raw HTML at render time.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Renderfrmrenamefilter));
            
            return @__ctrl;
        }

        private void @__Renderfrmrenamefilter(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            __w.Write("\r\n<p>\r\n    ");
            __w.Write(GARTATRO.Tr.Do("This appears to be already a filter. Do you want to rename it?"));
            __w.Write("</p>\r\n");
            
                // The fid value is passed as a parameter, not spliced into the SQL. It must match
                // an existing filter, because the first row of the result is read directly below.
                DataTable dtFilter = DB.ExecuteDataset("SELECT title " +
                                                       "FROM htblcustomticketfilters " +
                                                       "WHERE filterid = @p1",
                                                        DB.NewDBParameter("@p1", Request["fid"]));
            
            __w.Write("\r\n<table>\r\n    <tr>\r\n        <td>\r\n            <label>\r\n                ");
            __w.Write(GARTATRO.Tr.Do("Old title"));
            __w.Write(":</label>\r\n        </td>\r\n        <td>\r\n            ");
            // The old title is HTML-encoded because it comes from stored user data.
            __w.Write(HttpUtility.HtmlEncode(dtFilter.Rows[0][0]));
            __w.Write("\r\n        </td>\r\n    </tr>\r\n    <tr>\r\n        <td>\r\n            <label for=\"newtitle\">\r\n                ");
            __w.Write(GARTATRO.Tr.Do("New title"));
            // The required class on newtitle is the only check on the new title in this markup.
            __w.Write(":</label>\r\n        </td>\r\n        <td>\r\n            <input id=\"newtitle\" name=\"newtitle\" style=\"width: 309px;\" class=\"required\"/>\r\n        </td>\r\n    </tr>\r\n</table>\r\n");
            
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControladdassetfrm() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            // This form gets no Method or Enctype here, unlike the rename form, so it uses
            // HtmlForm's defaults.
            this.addassetfrm = @__ctrl;
            
            @__ctrl.ID = "addassetfrm";
            
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width: 440px;");
            
            // Content comes from the attached render method, as with the other forms.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Renderaddassetfrm));
            
            return @__ctrl;
        }
    }
}
