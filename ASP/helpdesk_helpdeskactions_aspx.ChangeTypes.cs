/*
 * Builds and renders a popup form where an agent picks a new ticket type, plus option checkboxes
 * for adjusting the agent team, recalculating the SLA and using now as the start date, and builds
 * the empty shell of a second form for changing priorities. Each build method creates an HtmlForm,
 * stores it in the page field, sets its id, post method, multipart encoding and CSS attributes,
 * and hands rendering to a delegate that writes raw markup to the HtmlTextWriter. The render
 * delegate first asks the database whether the current agent belongs to a team with webroleid 2,
 * scoped to the ticket's teams when a "tid" request value is present, and that answer, together
 * with role permissions, decides which option rows appear and which are pre-checked. Every write
 * is bracketed by tracing calls that go through MethodInfo fields resolved by reflection, and each
 * of those calls does nothing when its field is null.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.Mail;
using System.Reflection;
using System.Security.Cryptography;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Xsl;

namespace ASP {
    public partial class helpdesk_helpdeskactions_aspx : global::helpdesk_HelpdeskActions, IHttpHandler {
        
        #pragma warning disable 1591

        /// <summary>
        /// Resolves a static method on the tracing helper type by name. Type.GetType is called with
        /// throwOnError false and ignoreCase false, so when the helper assembly cannot be loaded
        /// the result is null instead of an exception, and this method then returns null as well.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            System.Type helperClass = System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", false, false);
            // A null type is the normal outcome when the helper assembly is absent, and it is what
            // leaves the tracing wrappers below inert.
            if ((helperClass != null)) {
                // GetMethod looks up a public method by exact name and returns null when there is
                // none, so a renamed helper also turns tracing off rather than failing the page.
                return helperClass.GetMethod(helperName);
            }
            return null;
        }
        
        /// <summary>
        /// Forwards its argument array to the cached SetTraceData method, passing a null target
        /// because the helper method is static. When the cached field is null the call is skipped,
        /// so rendering never depends on tracing being available.
        /// </summary>
        private void __PageInspector_SetTraceData(params object[] parameters) {
            if ((__PageInspector_SetTraceDataMethod != null)) {
                __PageInspector_SetTraceDataMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Opens a tracing span around a chunk of output. Like the other wrappers it is a no-op
        /// when its cached MethodInfo is null, and the arguments are passed through unchanged.
        /// </summary>
        private void __PageInspector_BeginRenderTracing(params object[] parameters) {
            if ((__PageInspector_BeginRenderTracingMethod != null)) {
                __PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Closes the current tracing span for the given writer, or does nothing when the
        /// end-tracing method could not be resolved.
        /// </summary>
        private void __PageInspector_EndRenderTracing(params object[] parameters) {
            if ((__PageInspector_EndRenderTracingMethod != null)) {
                __PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }

        /// <summary>
        /// Creates the ticket-type form and wires it to the page. The field is assigned before the
        /// form is configured, so any code that reads frmchangetypes sees this same instance. Its
        /// content is not built from child controls but written by the render delegate.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm __BuildControlfrmchangetypes() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            
            #line 1082 "E:\RalvorixDev\Ralvorix\Help_Desk\helpdesk\HelpdeskActions.aspx"
// Storing the control in the page field first makes the configuration lines below, which go
// through the field, act on the new instance.
this.frmchangetypes = @__ctrl;

#line default
            this.frmchangetypes.ID = "frmchangetypes";
            this.frmchangetypes.Method = "post";
            // Multipart encoding together with the post method sets how the browser submits the
            // checkboxes and the hidden typeid value.
            this.frmchangetypes.Enctype = "multipart/form-data";
            ((System.Web.UI.IAttributeAccessor)(this.frmchangetypes)).SetAttribute("class", "frmConfigPopup");
            ((System.Web.UI.IAttributeAccessor)(this.frmchangetypes)).SetAttribute("style", "max-height: 500px;");
            // From here on the form renders its body by calling __Renderfrmchangetypes with the
            // writer, so any change to the form's markup belongs in that method and not in this
            // builder.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Renderfrmchangetypes));
            
            #line 1212 "E:\RalvorixDev\Ralvorix\Help_Desk\helpdesk\HelpdeskActions.aspx"
 // Registers the new control with the tracing helper. This is a no-op when tracing is unavailable,
 // so the returned form is the same either way.
 __PageInspector_SetTraceData(@__ctrl, null, 30160, 135, false);
            
            #line default
            

            return @__ctrl;
        }
        
        #line 1240 "E:\RalvorixDev\Ralvorix\Help_Desk\helpdesk\HelpdeskActions.aspx"
#pragma warning disable 1591

        /// <summary>
        /// Writes the full body of the ticket-type popup: a heading, a scrollable list with one
        /// entry per enabled ticket type, a table of three option checkboxes and a hidden typeid
        /// input. Two values computed at the top, the webaccess table and the ticket's current type
        /// id, drive every conditional write further down, so they have to be computed before the
        /// markup that uses them.
        /// </summary>
        private void @__Renderfrmchangetypes(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            
            #line default
            
            #line 1241 "E:\RalvorixDev\Ralvorix\Help_Desk\helpdesk\HelpdeskActions.aspx"
// The method opens by closing the previous tracing span and then starts a new one; the same
// End-then-Begin pattern comes before every chunk below.
__PageInspector_EndRenderTracing(__w);


#line default
__PageInspector_BeginRenderTracing(__w, "/helpdesk/HelpdeskActions.aspx", 30295, 2, true);
#line hidden
            
            #line 1243 "E:\RalvorixDev\Ralvorix\Help_Desk\helpdesk\HelpdeskActions.aspx"
__w.Write("\r\n");


#line default
__PageInspector_EndRenderTracing(__w);


#line default
__PageInspector_BeginRenderTracing(__w, "/helpdesk/HelpdeskActions.aspx", 30297, 748, false);
#line hidden
            
            #line 1245 "E:\RalvorixDev\Ralvorix\Help_Desk\helpdesk\HelpdeskActions.aspx"
 
        // Checks whether the agent has a team role with webroleid 2. With tid=42 the query joins
        // htblticketteam and adds "AND htblticketteam.ticketid = @p2", with @p2 bound to "42", so
        // only teams assigned to that ticket count. With no tid the join and the ticketid filter
        // are left out of the SQL text, and the "0" bound to @p2 is not referenced. Only the
        // number of returned rows is used below.
        System.Data.DataTable webaccess = GARTATRO.DB.ExecuteDataset("SELECT webroleid FROM htblagentteam " + (Request["tid"] == null ? "" : "INNER JOIN htblticketteam ON htblticketteam.teamid = htblagentteam.teamid ") + "WHERE webroleid = 2 AND agentid = @p1" + (Request["tid"] == null ? "" : " AND htblticketteam.ticketid = @p2"), GARTATRO.DB.NewDBParameter("@p1", GARTATRO.User.Current().AgentID), GARTATRO.DB.NewDBParameter("@p2", Request["tid"] ?? "0"));

        // Works on a cloned copy of the cached ticket types, so reassigning and reordering TTypes
        // here leaves the shared cache untouched.
        Dictionary<int, GARTATRO.Models.TicketType> TTypes = GARTATRO.Controllers.TicketTypeController.GetClonedCachedTicketTypes();
        // Sorts by the name in the current user's language when NameTranslations has that key, and
        // otherwise by the plain Name. For example, with Lang "de" a type that has a "de" entry
        // sorts by its translated text, while a type without one sorts by Name. The keys come from
        // an existing dictionary, so ToDictionary meets no duplicate keys.
        TTypes = TTypes.OrderBy(kvp => (kvp.Value.NameTranslations.ContainsKey(GARTATRO.User.Current().Lang) ? kvp.Value.NameTranslations[GARTATRO.User.Current().Lang] : kvp.Value.Name)).ToDictionary(x => x.Key, x => x.Value);

    
#line default
__PageInspector_EndRenderTracing(__w);


#line default
__PageInspector_BeginRenderTracing(__w, "/helpdesk/HelpdeskActions.aspx", 31045, 71, true);
#line hidden
            
            #line 1249 "E:\RalvorixDev\Ralvorix\Help_Desk\helpdesk\HelpdeskActions.aspx"
// Starts the bold heading paragraph. Its negative top margin pulls it up toward the top edge of
// the popup.
__w.Write("\r\n<p style=\"margin-top: -10px; margin-bottom: 5px; font-weight: bold;\">");


#line default
__PageInspector_EndRenderTracing(__w);


#line default
__PageInspector_BeginRenderTracing(__w, "/helpdesk/HelpdeskActions.aspx", 31116, 37, false);
#line hidden
            
            #line 1249 "E:\RalvorixDev\Ralvorix\Help_Desk\helpdesk\HelpdeskActions.aspx"
              // The heading text goes through the translation helper before it is written.
              __w.Write(GARTATRO.Tr.Do("Select new ticket type", GARTATRO.Tr.TranslationEncoding.None));

#line default
__PageInspector_EndRenderTracing(__w);


#line default
__PageInspector_BeginRenderTracing(__w, "/helpdesk/HelpdeskActions.aspx", 31153, 7, true);
#line hidden
            
            #line 1249 "E:\RalvorixDev\Ralvorix\Help_Desk\helpdesk\HelpdeskActions.aspx"
                                                                                             __w.Write(":</p>\r\n");


#line default
__PageInspector_EndRenderTracing(__w);


#line default
__PageInspector_BeginRenderTracing(__w, "/helpdesk/HelpdeskActions.aspx", 31160, 236, false);
#line hidden
            
            #line 1250 "E:\RalvorixDev\Ralvorix\Help_Desk\helpdesk\HelpdeskActions.aspx"
            // Defaults to 0, so when there is no tid, or the lookup below fails, no list entry is
            // marked as selected unless a ticket type actually has ID 0.
            int? ttypeid = 0;
            if (Request["tid"] != null)
            {
                // Any exception from the scalar query, from calling ToString on its result or from
                // int.Parse is swallowed, and ttypeid keeps the value 0. A missing ticket or a
                // non-numeric value therefore only removes the highlight and does not break the
                // popup.
                try
                {
                    // The scalar result is turned into a string and parsed, so it must print as a
                    // plain integer.
                    ttypeid = int.Parse(GARTATRO.DB.ExecuteScalar("SELECT tickettypeid FROM htblticket WHERE ticketid =  @p1", GARTATRO.DB.NewDBParameter("@p1", Request["tid"])).ToString());
                }
                catch { }
            }
        
#line default
__PageInspector_EndRenderTracing(__w);


#line default
__PageInspector_BeginRenderTracing(__w, "/helpdesk/HelpdeskActions.aspx", 31396, 54, true);
#line hidden
            
            #line 1259 "E:\RalvorixDev\Ralvorix\Help_Desk\helpdesk\HelpdeskActions.aspx"
// Opens the type list as a vertically scrollable dl element. Its max-height value is filled in by
// the next write.
__w.Write("\r\n<dl id=\"ttype\" style=\"overflow-y: auto; max-height: ");


#line default
__PageInspector_EndRenderTracing(__w);


#line default
__PageInspector_BeginRenderTracing(__w, "/helpdesk/HelpdeskActions.aspx", 31450, 41, false);
#line hidden
            
            #line 1259 "E:\RalvorixDev\Ralvorix\Help_Desk\helpdesk\HelpdeskActions.aspx"
                                                               // The list gets a max-height of 315px when the agent
                                                               // has a qualifying team role and 365px when not,
                                                               // which makes it 50px shorter in the first case.
                                                               __w.Write(webaccess.Rows.Count > 0 ? 315 : 365);

#line default
__PageInspector_EndRenderTracing(__w);


#line default
__PageInspector_BeginRenderTracing(__w, "/helpdesk/HelpdeskActions.aspx", 31491, 11, true);
#line hidden
            
            #line 1259 "E:\RalvorixDev\Ralvorix\Help_Desk\helpdesk\HelpdeskActions.aspx"
                                                                                     __w.Write("px;\">\r\n    ");


#line default
__PageInspector_EndRenderTracing(__w);


#line default
__PageInspector_BeginRenderTracing(__w, "/helpdesk/HelpdeskActions.aspx", 31502, 110, false);
#line hidden
            
            #line 1261 "E:\RalvorixDev\Ralvorix\Help_Desk\helpdesk\HelpdeskActions.aspx"
     // Walks the sorted values in order and writes a dd element only for types whose Enabled flag
     // is true. Disabled types produce no markup at all, so they cannot be picked.
     foreach (GARTATRO.Models.TicketType ttype in TTypes.Values)
     {
         if (ttype.Enabled) { 
    
#line default
__PageInspector_EndRenderTracing(__w);


#line default
__PageInspector_BeginRenderTracing(__w, "/helpdesk/HelpdeskActions.aspx", 31612, 18, true);
#line hidden
            
            #line 1263 "E:\RalvorixDev\Ralvorix\Help_Desk\helpdesk\HelpdeskActions.aspx"
__w.Write("\r\n            <dd ");


#line default
__PageInspector_EndRenderTracing(__w);


#line default
__PageInspector_BeginRenderTracing(__w, "/helpdesk/HelpdeskActions.aspx", 31630, 44, false);
#line hidden
            
            #line 1263 "E:\RalvorixDev\Ralvorix\Help_Desk\helpdesk\HelpdeskActions.aspx"
                       // ttypeid is an int?, so this is lifted equality. It matches only the type
                       // whose ID equals the ticket's current type, or a type with ID 0 when the
                       // lookup failed.
                       if (ttype.TicketTypeID == ttypeid) { 
    
#line default
__PageInspector_EndRenderTracing(__w);


#line default
__PageInspector_BeginRenderTracing(__w, "/helpdesk/HelpdeskActions.aspx", 31674, 20, true);
#line hidden
            
            #line 1263 "E:\RalvorixDev\Ralvorix\Help_Desk\helpdesk\HelpdeskActions.aspx"
                                                                               // Marks the ticket's current type with the
                                                                               // selectedteam class so it stands out in the list.
                                                                               __w.Write("class=\"selectedteam\"");

#line default
__PageInspector_EndRenderTracing(__w);


#line default
__PageInspector_BeginRenderTracing(__w, "/helpdesk/HelpdeskActions.aspx", 31694, 6, false);
#line hidden
            
            #line 1263 "E:\RalvorixDev\Ralvorix\Help_Desk\helpdesk\HelpdeskActions.aspx"
                                                                                                       }

#line default
__PageInspector_EndRenderTracing(__w);


#line default
__PageInspector_BeginRenderTracing(__w, "/helpdesk/HelpdeskActions.aspx", 31700, 11, true);
#line hidden
            
            #line 1263 "E:\RalvorixDev\Ralvorix\Help_Desk\helpdesk\HelpdeskActions.aspx"
                                                                                          // Each entry carries its type ID in a data-tid
                                                                                          // attribute. This is the only place in the rendered
                                                                                          // list where the type ID appears.
                                                                                          __w.Write(" data-tid=\"");

#line default
__PageInspector_EndRenderTracing(__w);


#line default
__PageInspector_BeginRenderTracing(__w, "/helpdesk/HelpdeskActions.aspx", 31711, 30, false);
#line hidden
            
            #line 1263 "E:\RalvorixDev\Ralvorix\Help_Desk\helpdesk\HelpdeskActions.aspx"
                                                                                                                         // The integer ID is HTML-encoded through the object
                                                                                                                         // overload, which converts it to a string first.
                                                                                                                         __w.Write(HttpUtility.HtmlEncode(ttype.TicketTypeID));

#line default
__PageInspector_EndRenderTracing(__w);


#line default
__PageInspector_BeginRenderTracing(__w, "/helpdesk/HelpdeskActions.aspx", 31741, 92, true);
#line hidden
            
            #line 1263 "E:\RalvorixDev\Ralvorix\Help_Desk\helpdesk\HelpdeskActions.aspx"
                                                                                                                                                 __w.Write("\" style=\"margin-bottom: 4px; cursor: pointer; padding: 3px;\">\r\n            <img alt=\"\" src=\"");

#line default
__PageInspector_EndRenderTracing(__w);


#line default
__PageInspector_BeginRenderTracing(__w, "/helpdesk/HelpdeskActions.aspx", 31833, 25, false);
#line hidden
            
            #line 1263 "E:\RalvorixDev\Ralvorix\Help_Desk\helpdesk\HelpdeskActions.aspx"
                                                                                                                                                                                  // The icon URL is built as PathPrefix, then
                                                                                                                                                                                  // "helpdesk/icons/", then the HTML-encoded Icon
                                                                                                                                                                                  // value. The icon is drawn at 16 by 16 pixels.
                                                                                                                                                                                  __w.Write(GARTATRO.General.PathPrefix());

#line default
__PageInspector_EndRenderTracing(__w);


#line default
__PageInspector_BeginRenderTracing(__w, "/helpdesk/HelpdeskActions.aspx", 31858, 15, true);
#line hidden
            
            #line 1263 "E:\RalvorixDev\Ralvorix\Help_Desk\helpdesk\HelpdeskActions.aspx"
                                                                                                                                                                                                        __w.Write("helpdesk/icons/");

#line default
__PageInspector_EndRenderTracing(__w);


#line default
__PageInspector_BeginRenderTracing(__w, "/helpdesk/HelpdeskActions.aspx", 31873, 22, false);
#line hidden
            
            #line 1263 "E:\RalvorixDev\Ralvorix\Help_Desk\helpdesk\HelpdeskActions.aspx"
                                                                                                                                                                                                                                   // Icon is HTML-encoded before it goes into the src
                                                                                                                                                                                                                                   // attribute, so quotes or angle brackets in it
                                                                                                                                                                                                                                   // cannot break out of the attribute.
                                                                                                                                                                                                                                   __w.Write(HttpUtility.HtmlEncode(ttype.Icon));

#line default
__PageInspector_EndRenderTracing(__w);


#line default
__PageInspector_BeginRenderTracing(__w, "/helpdesk/HelpdeskActions.aspx", 31895, 51, true);
#line hidden
            
            #line 1263 "E:\RalvorixDev\Ralvorix\Help_Desk\helpdesk\HelpdeskActions.aspx"
                                                                                                                                                                                                                                                                __w.Write("\" align=\"absbottom\" width=\"16\" height=\"16\" />&nbsp;");

#line default
__PageInspector_EndRenderTracing(__w);


#line default
__PageInspector_BeginRenderTracing(__w, "/helpdesk/HelpdeskActions.aspx", 31946, 59, false);
#line hidden
            
            #line 1263 "E:\RalvorixDev\Ralvorix\Help_Desk\helpdesk\HelpdeskActions.aspx"
                                                                                                                                                                                                                                                                                         // The displayed name is whatever GetNameTranslation
                                                                                                                                                                                                                                                                                         // returns for the user's language, HTML-encoded
                                                                                                                                                                                                                                                                                         // before it is written.
                                                                                                                                                                                                                                                                                         __w.Write(HttpUtility.HtmlEncode(ttype.GetNameTranslation(GARTATRO.User.Current().Lang)));

#line default
__PageInspector_EndRenderTracing(__w);


#line default
__PageInspector_BeginRenderTracing(__w, "/helpdesk/HelpdeskActions.aspx", 32005, 29, true);
#line hidden
            
            #line 1263 "E:\RalvorixDev\Ralvorix\Help_Desk\helpdesk\HelpdeskActions.aspx"
                                                                                                                                                                                                                                                                                                                           // Closes the dd element. This write happens only
                                                                                                                                                                                                                                                                                                                           // inside the Enabled branch, so every opened dd is
                                                                                                                                                                                                                                                                                                                           // closed.
                                                                                                                                                                                                                                                                                                                           __w.Write("\r\n            </dd>\r\n        ");


#line default
__PageInspector_EndRenderTracing(__w);


#line default
__PageInspector_BeginRenderTracing(__w, "/helpdesk/HelpdeskActions.aspx", 32034, 14, false);
#line hidden
            
            #line 1268 "E:\RalvorixDev\Ralvorix\Help_Desk\helpdesk\HelpdeskActions.aspx"
         }
     }
    
#line default
__PageInspector_EndRenderTracing(__w);


#line default
__PageInspector_BeginRenderTracing(__w, "/helpdesk/HelpdeskActions.aspx", 32048, 61, true);
#line hidden
            
            #line 1270 "E:\RalvorixDev\Ralvorix\Help_Desk\helpdesk\HelpdeskActions.aspx"
// Closes the list and opens the options table. Each of its three rows is written as "<tr "
// followed by an optional hidden style.
__w.Write("\r\n</dl>\r\n<br />\r\n<table style=\"margin-top: -15px;\">\r\n    <tr ");


#line default
__PageInspector_EndRenderTracing(__w);


#line default
__PageInspector_BeginRenderTracing(__w, "/helpdesk/HelpdeskActions.aspx", 32109, 88, false);
#line hidden
            
            #line 1276 "E:\RalvorixDev\Ralvorix\Help_Desk\helpdesk\HelpdeskActions.aspx"
                     // The team row is hidden when the agent has no qualifying team role and lacks
                     // AccessAllTickets.
                     if (webaccess.Rows.Count == 0 && !(GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.AccessAllTickets)))
                    { 
    
#line default
__PageInspector_EndRenderTracing(__w);


#line default
__PageInspector_BeginRenderTracing(__w, "/helpdesk/HelpdeskActions.aspx", 32197, 22, true);
#line hidden
            
            #line 1277 "E:\RalvorixDev\Ralvorix\Help_Desk\helpdesk\HelpdeskActions.aspx"
__w.Write("style=\"display: none;\"");

#line default
__PageInspector_EndRenderTracing(__w);


#line default
__PageInspector_BeginRenderTracing(__w, "/helpdesk/HelpdeskActions.aspx", 32219, 6, false);
#line hidden
            
            #line 1277 "E:\RalvorixDev\Ralvorix\Help_Desk\helpdesk\HelpdeskActions.aspx"
                                        }

#line default
__PageInspector_EndRenderTracing(__w);


#line default
__PageInspector_BeginRenderTracing(__w, "/helpdesk/HelpdeskActions.aspx", 32225, 77, true);
#line hidden
            
            #line 1277 "E:\RalvorixDev\Ralvorix\Help_Desk\helpdesk\HelpdeskActions.aspx"
                                                                                                                                  // Ends the tr opening tag and opens the cell, the
                                                                                                                                  // label and the start of the team checkbox.
                                                                                                                                  __w.Write(">\r\n        <td>\r\n            <label>\r\n                <input type=\"checkbox\" ");

#line default
__PageInspector_EndRenderTracing(__w);


#line default
__PageInspector_BeginRenderTracing(__w, "/helpdesk/HelpdeskActions.aspx", 32302, 85, false);
#line hidden
            
            #line 1280 "E:\RalvorixDev\Ralvorix\Help_Desk\helpdesk\HelpdeskActions.aspx"
                         // This is the exact negation of the hide condition above, so the row is
                         // either visible and pre-checked or hidden and unchecked. A browser does
                         // not submit an unchecked checkbox, so a hidden row sends nothing for
                         // adjustteam.
                         if (webaccess.Rows.Count > 0 || GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.AccessAllTickets)){
    
#line default
__PageInspector_EndRenderTracing(__w);


#line default
__PageInspector_BeginRenderTracing(__w, "/helpdesk/HelpdeskActions.aspx", 32387, 18, true);
#line hidden
            
            #line 1280 "E:\RalvorixDev\Ralvorix\Help_Desk\helpdesk\HelpdeskActions.aspx"
__w.Write("checked=\"checked\" ");

#line default
__PageInspector_EndRenderTracing(__w);


#line default
__PageInspector_BeginRenderTracing(__w, "/helpdesk/HelpdeskActions.aspx", 32405, 5, false);
#line hidden
            
            #line 1280 "E:\RalvorixDev\Ralvorix\Help_Desk\helpdesk\HelpdeskActions.aspx"
                                                                                                                                                                               } 

#line default
__PageInspector_EndRenderTracing(__w);


#line default
__PageInspector_BeginRenderTracing(__w, "/helpdesk/HelpdeskActions.aspx", 32410, 58, true);
#line hidden
            
            #line 1280 "E:\RalvorixDev\Ralvorix\Help_Desk\helpdesk\HelpdeskActions.aspx"
                                                                                                                                                                                                             // "adjustteam" is the name under which the team
                                                                                                                                                                                                             // checkbox is posted.
                                                                                                                                                                                                             __w.Write(" id=\"adjustteam\"\r\n                    name=\"adjustteam\" />");

#line default
__PageInspector_EndRenderTracing(__w);


#line default
__PageInspector_BeginRenderTracing(__w, "/helpdesk/HelpdeskActions.aspx", 32468, 45, false);
#line hidden
            
            #line 1281 "E:\RalvorixDev\Ralvorix\Help_Desk\helpdesk\HelpdeskActions.aspx"
                                                                                                                                   // The team label is translated before it is written,
                                                                                                                                   // like the heading.
                                                                                                                                   __w.Write(GARTATRO.Tr.Do("Adjust agent team accordingly", GARTATRO.Tr.TranslationEncoding.None));

#line default
__PageInspector_EndRenderTracing(__w);


#line default
__PageInspector_BeginRenderTracing(__w, "/helpdesk/HelpdeskActions.aspx", 32513, 44, true);
#line hidden
            
            #line 1281 "E:\RalvorixDev\Ralvorix\Help_Desk\helpdesk\HelpdeskActions.aspx"
                                                                                                                                                                 __w.Write("</label>\r\n        </td>\r\n    </tr>\r\n    <tr ");

#line default
__PageInspector_EndRenderTracing(__w);


#line default
__PageInspector_BeginRenderTracing(__w, "/helpdesk/HelpdeskActions.aspx", 32557, 86, false);
#line hidden
            
            #line 1284 "E:\RalvorixDev\Ralvorix\Help_Desk\helpdesk\HelpdeskActions.aspx"
                     // The SLA row uses the same rule as the team row, but with the AlterSla
                     // permission in place of AccessAllTickets.
                     if (webaccess.Rows.Count == 0 && !(GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.AlterSla)))
                    { 
    
#line default
__PageInspector_EndRenderTracing(__w);


#line default
__PageInspector_BeginRenderTracing(__w, "/helpdesk/HelpdeskActions.aspx", 32643, 22, true);
#line hidden
            
            #line 1285 "E:\RalvorixDev\Ralvorix\Help_Desk\helpdesk\HelpdeskActions.aspx"
__w.Write("style=\"display: none;\"");

#line default
__PageInspector_EndRenderTracing(__w);


#line default
__PageInspector_BeginRenderTracing(__w, "/helpdesk/HelpdeskActions.aspx", 32665, 6, false);
#line hidden
            
            #line 1285 "E:\RalvorixDev\Ralvorix\Help_Desk\helpdesk\HelpdeskActions.aspx"
                                        }

#line default
__PageInspector_EndRenderTracing(__w);


#line default
__PageInspector_BeginRenderTracing(__w, "/helpdesk/HelpdeskActions.aspx", 32671, 77, true);
#line hidden
            
            #line 1285 "E:\RalvorixDev\Ralvorix\Help_Desk\helpdesk\HelpdeskActions.aspx"
                                                                                                                                  // Ends the SLA row's tr opening tag and opens the
                                                                                                                                  // cell, the label and the start of its checkbox.
                                                                                                                                  __w.Write(">\r\n        <td>\r\n            <label>\r\n                <input type=\"checkbox\" ");

#line default
__PageInspector_EndRenderTracing(__w);


#line default
__PageInspector_BeginRenderTracing(__w, "/helpdesk/HelpdeskActions.aspx", 32748, 83, false);
#line hidden
            
            #line 1288 "E:\RalvorixDev\Ralvorix\Help_Desk\helpdesk\HelpdeskActions.aspx"
                         // Again the negation of the hide test, so a visible SLA row always starts
                         // checked.
                         if (webaccess.Rows.Count > 0 || GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.AlterSla))
                        { 
    
#line default
__PageInspector_EndRenderTracing(__w);


#line default
__PageInspector_BeginRenderTracing(__w, "/helpdesk/HelpdeskActions.aspx", 32831, 18, true);
#line hidden
            
            #line 1289 "E:\RalvorixDev\Ralvorix\Help_Desk\helpdesk\HelpdeskActions.aspx"
__w.Write("checked=\"checked\" ");

#line default
__PageInspector_EndRenderTracing(__w);


#line default
__PageInspector_BeginRenderTracing(__w, "/helpdesk/HelpdeskActions.aspx", 32849, 5, false);
#line hidden
            
            #line 1289 "E:\RalvorixDev\Ralvorix\Help_Desk\helpdesk\HelpdeskActions.aspx"
                                       } 

#line default
__PageInspector_EndRenderTracing(__w);


#line default
__PageInspector_BeginRenderTracing(__w, "/helpdesk/HelpdeskActions.aspx", 32854, 66, true);
#line hidden
            
            #line 1290 "E:\RalvorixDev\Ralvorix\Help_Desk\helpdesk\HelpdeskActions.aspx"
                                                                                                                                                     // "recalculatesla" is the name under which the SLA
                                                                                                                                                     // checkbox is posted.
                                                                                                                                                     __w.Write(" id=\"recalculatesla\"\r\n                    name=\"recalculatesla\" />");

#line default
__PageInspector_EndRenderTracing(__w);


#line default
__PageInspector_BeginRenderTracing(__w, "/helpdesk/HelpdeskActions.aspx", 32920, 31, false);
#line hidden
            
            #line 1291 "E:\RalvorixDev\Ralvorix\Help_Desk\helpdesk\HelpdeskActions.aspx"
                                                                                           // The SLA label is translated before it is written.
                                                                                           __w.Write(GARTATRO.Tr.Do("Recalculate SLA", GARTATRO.Tr.TranslationEncoding.None));

#line default
__PageInspector_EndRenderTracing(__w);


#line default
__PageInspector_BeginRenderTracing(__w, "/helpdesk/HelpdeskActions.aspx", 32951, 44, true);
#line hidden
            
            #line 1291 "E:\RalvorixDev\Ralvorix\Help_Desk\helpdesk\HelpdeskActions.aspx"
                                                                                                                         __w.Write("</label>\r\n        </td>\r\n    </tr>\r\n    <tr ");

#line default
__PageInspector_EndRenderTracing(__w);


#line default
__PageInspector_BeginRenderTracing(__w, "/helpdesk/HelpdeskActions.aspx", 32995, 86, false);
#line hidden
            
            #line 1294 "E:\RalvorixDev\Ralvorix\Help_Desk\helpdesk\HelpdeskActions.aspx"
                     // The start-date row is also gated by AlterSla, so it is visible exactly when
                     // the SLA row is.
                     if (webaccess.Rows.Count == 0 && !(GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.AlterSla)))
                    { 
    
#line default
__PageInspector_EndRenderTracing(__w);


#line default
__PageInspector_BeginRenderTracing(__w, "/helpdesk/HelpdeskActions.aspx", 33081, 22, true);
#line hidden
            
            #line 1295 "E:\RalvorixDev\Ralvorix\Help_Desk\helpdesk\HelpdeskActions.aspx"
__w.Write("style=\"display: none;\"");

#line default
__PageInspector_EndRenderTracing(__w);


#line default
__PageInspector_BeginRenderTracing(__w, "/helpdesk/HelpdeskActions.aspx", 33103, 6, false);
#line hidden
            
            #line 1295 "E:\RalvorixDev\Ralvorix\Help_Desk\helpdesk\HelpdeskActions.aspx"
                                        }

#line default
__PageInspector_EndRenderTracing(__w);


#line default
__PageInspector_BeginRenderTracing(__w, "/helpdesk/HelpdeskActions.aspx", 33109, 77, true);
#line hidden
            
            #line 1295 "E:\RalvorixDev\Ralvorix\Help_Desk\helpdesk\HelpdeskActions.aspx"
                                                                                                                                  // Ends the start-date row's tr opening tag and opens
                                                                                                                                  // the cell, the label and the start of its checkbox.
                                                                                                                                  __w.Write(">\r\n        <td>\r\n            <label>\r\n                <input type=\"checkbox\" ");

#line default
__PageInspector_EndRenderTracing(__w);


#line default
__PageInspector_BeginRenderTracing(__w, "/helpdesk/HelpdeskActions.aspx", 33186, 82, false);
#line hidden
            
            #line 1298 "E:\RalvorixDev\Ralvorix\Help_Desk\helpdesk\HelpdeskActions.aspx"
                         // The non-short-circuit | evaluates both operands, but with two bool
                         // operands it gives the same true or false as the || used in the rows
                         // above.
                         if (webaccess.Rows.Count > 0 | GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.AlterSla))
                        { 
    
#line default
__PageInspector_EndRenderTracing(__w);


#line default
__PageInspector_BeginRenderTracing(__w, "/helpdesk/HelpdeskActions.aspx", 33268, 18, true);
#line hidden
            
            #line 1299 "E:\RalvorixDev\Ralvorix\Help_Desk\helpdesk\HelpdeskActions.aspx"
__w.Write("checked=\"checked\" ");

#line default
__PageInspector_EndRenderTracing(__w);


#line default
__PageInspector_BeginRenderTracing(__w, "/helpdesk/HelpdeskActions.aspx", 33286, 5, false);
#line hidden
            
            #line 1299 "E:\RalvorixDev\Ralvorix\Help_Desk\helpdesk\HelpdeskActions.aspx"
                                       } 

#line default
__PageInspector_EndRenderTracing(__w);


#line default
__PageInspector_BeginRenderTracing(__w, "/helpdesk/HelpdeskActions.aspx", 33291, 52, true);
#line hidden
            
            #line 1300 "E:\RalvorixDev\Ralvorix\Help_Desk\helpdesk\HelpdeskActions.aspx"
                                                                                                                                       // "nowdate" is the name under which the start-date
                                                                                                                                       // checkbox is posted.
                                                                                                                                       __w.Write(" id=\"nowdate\"\r\n                    name=\"nowdate\" />");

#line default
__PageInspector_EndRenderTracing(__w);


#line default
__PageInspector_BeginRenderTracing(__w, "/helpdesk/HelpdeskActions.aspx", 33343, 36, false);
#line hidden
            
            #line 1301 "E:\RalvorixDev\Ralvorix\Help_Desk\helpdesk\HelpdeskActions.aspx"
                                                                                        // The start-date label is translated before it is
                                                                                        // written.
                                                                                        __w.Write(GARTATRO.Tr.Do("Use now as start date", GARTATRO.Tr.TranslationEncoding.None));

#line default
__PageInspector_EndRenderTracing(__w);


#line default
__PageInspector_BeginRenderTracing(__w, "/helpdesk/HelpdeskActions.aspx", 33379, 97, true);
#line hidden
            
            #line 1301 "E:\RalvorixDev\Ralvorix\Help_Desk\helpdesk\HelpdeskActions.aspx"
                                                                                                                                   // Closes the table and writes the typeid hidden
                                                                                                                                   // input with no value. Nothing in this method fills
                                                                                                                                   // it in, so it is empty when the popup first
                                                                                                                                   // renders.
                                                                                                                                   __w.Write("</label>\r\n        </td>\r\n    </tr>\r\n</table>\r\n<input type=\"hidden\" id=\"typeid\" name=\"typeid\" />\r\n");

#line default
__PageInspector_EndRenderTracing(__w);


#line default
// Opens a final tracing span that this method does not close.
__PageInspector_BeginRenderTracing(__w, "/helpdesk/HelpdeskActions.aspx", 33476, 7, false);
#line hidden

        }
        #pragma warning restore 1591
        
        #line default
        
        /// <summary>
        /// Builds the priorities form the same way as the ticket-type form: the field is assigned
        /// first, then the id, post method, multipart encoding and the frmConfigPopup class are
        /// set. It has no max-height style, and its body comes from __Renderfrmchangepriorities.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm __BuildControlfrmchangepriorities() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            
            #line 1899 "E:\RalvorixDev\Ralvorix\Help_Desk\helpdesk\HelpdeskActions.aspx"
this.frmchangepriorities = @__ctrl;

#line default
            this.frmchangepriorities.ID = "frmchangepriorities";
            this.frmchangepriorities.Method = "post";
            this.frmchangepriorities.Enctype = "multipart/form-data";
            ((System.Web.UI.IAttributeAccessor)(this.frmchangepriorities)).SetAttribute("class", "frmConfigPopup");
            // Rendering of this form's body goes through the priorities render delegate, just as
            // the ticket-type form's does.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Renderfrmchangepriorities));
            
            #line 2028 "E:\RalvorixDev\Ralvorix\Help_Desk\helpdesk\HelpdeskActions.aspx"
 // Registers the form with the tracing helper, which does nothing when tracing could not be
 // resolved.
 __PageInspector_SetTraceData(@__ctrl, null, 34732, 113, false);
            
            #line default
            

            return @__ctrl;
        }
    }
}
#pragma warning restore 1591
