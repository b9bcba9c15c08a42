/*
 * Builds and renders the popup form for changing a ticket's SLA time, and builds a second popup
 * form for a custom SLA. __BuildControlchangeslafrm creates the form, stores it in the
 * changeslafrm field and attaches __Renderchangeslafrm as the writer of its inner markup.
 * __BuildControlcustomslafrm does the same for customslafrm with __Rendercustomslafrm. When the
 * request carries one=1, the render method loads the ticket named by the id request value. It then
 * shows either a missing-SLA notice or the remaining SLA time, with a colour and an icon, above
 * day, hour and minute selectors for a new time. Every chunk of output is bracketed by trace calls
 * that share the same writer.
 */
namespace ASP {
    using System;
    using System.Data;
    using System.Diagnostics;
    using System.Data.SqlClient;
    using System.Web;
    using GARTATRO;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    
    
    public partial class helpdesk_helpdeskactions_aspx : global::helpdesk_HelpdeskActions, System.Web.IHttpHandler {
        
        /// <summary>
        /// Creates the form that hosts the change-SLA popup. The steps run in a fixed order: the
        /// control is created, published to the page field, configured, and only then given its
        /// render delegate and trace data. Anything that reads changeslafrm afterwards therefore
        /// sees the same instance the delegate draws into. The attribute tells the debugger to
        /// treat this setup as non-user code, so it is stepped over under Just My Code.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm __BuildControlchangeslafrm() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            // A new HtmlForm is made on each call, and the next step overwrites whatever
            // changeslafrm held before.
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            
            #line 1 ".\'/helpdesk/HelpdeskActions.aspx'\changeslafrm"
            // The instance goes into the page field before any property is set, so the field and
            // the returned control are always the same object, and other page code can reach the
            // form through changeslafrm.
            this.changeslafrm = @__ctrl;
            
            #line default
            #line hidden
            
            #line 1 ".\'/helpdesk/HelpdeskActions.aspx'\changeslafrm"
            // The control ID is the basis of the id rendered on the form tag, so scripts or styles
            // that find the popup by changeslafrm depend on this value staying unchanged.
            @__ctrl.ID = "changeslafrm";
            
            #line default
            #line hidden
            
            #line 1 ".\'/helpdesk/HelpdeskActions.aspx'\changeslafrm"
            // With post, the chosen sladay, slahour and slaminute values travel in the request
            // body rather than the URL, and request lookups can still read them from the form
            // collection.
            @__ctrl.Method = "post";
            
            #line default
            #line hidden
            
            #line 1 ".\'/helpdesk/HelpdeskActions.aspx'\changeslafrm"
            // The class is set through the raw attribute collection, so it is written exactly as
            // given on the form tag and ties this form to the frmConfigPopup class shared with the
            // custom-SLA form.
            @__ctrl.Attributes["class"] = "frmConfigPopup";
            
            #line default
            #line hidden
            
            #line 1 ".\'/helpdesk/HelpdeskActions.aspx'\changeslafrm"
            // Multipart encoding sends each select value as its own body part; server code that
            // reads the values through the request's form collection gets them the same way as
            // with the default encoding.
            @__ctrl.Enctype = "multipart/form-data";
            
            #line default
            #line hidden
            // Setting a render delegate replaces normal child rendering: when the form renders its
            // contents, __Renderchangeslafrm writes all the inner markup straight to the writer.
            // Changes to the popup's markup belong in that method, not in added child controls.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Renderchangeslafrm));
            
            #line 1 ".\'/helpdesk/HelpdeskActions.aspx'"
            // Registers the control with the trace support, passing the control, a null, two
            // numbers and a false flag. The numbers are only passed through here and nothing in
            // this file reads them.
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl, null, 150297, 106, false});
            // The caller gets the fully configured form with its delegate attached, so rendering
            // it at any later point runs __Renderchangeslafrm.
            return @__ctrl;
        }
        
        /// <summary>
        /// Writes the inner markup of the change-SLA form. The one request value decides the path.
        /// With one=1 the ticket is loaded, and either a missing-SLA notice is printed on its own,
        /// or the current SLA row is written before the new-time selectors. Without one=1 only the
        /// new-time selectors are written, inside the table.
        /// </summary>
        private void __Renderchangeslafrm(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            
            #line 53 ".\'/helpdesk/HelpdeskActions.aspx'"
             // The method starts by ending a trace span instead of beginning one, so the span it
             // closes must have been begun before this delegate was entered. The Begin/End pairs
             // that follow keep the count balanced from here on.
             __PageInspector_EndRenderTracing(new object[] {
                        __w});
            
            #line default
            #line hidden
            
            #line 54 "\'/helpdesk/HelpdeskActions.aspx\'"
            // In this method, BeginRenderTracing gets the writer, the page path, two numbers and a
            // flag. The flag is true before a fixed markup write and false before a code block or
            // an expression, and each Begin is paired with the next EndRenderTracing on the same
            // path.
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w, "/helpdesk/HelpdeskActions.aspx", 150403, 2, true});
            // A single line break written ahead of the popup content; it only affects the
            // whitespace in the output.
            __w.Write("\r\n");
            
            #line default
            #line hidden
            
            #line 55 "\'/helpdesk/HelpdeskActions.aspx\'"
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            
            #line default
            #line hidden
            
            #line 61 "\'/helpdesk/HelpdeskActions.aspx\'"
            // This span covers the data-loading code and the branch test, so it stays open until
            // one of the two branches closes it.
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w, "/helpdesk/HelpdeskActions.aspx", 150405, 1072, false});
            
            #line default
            #line hidden
            
            #line 55 "\'/helpdesk/HelpdeskActions.aspx\'"
             
            // chk starts as an empty table so it is never null. When one is missing or not 1 it
            // stays empty, and every later read of row 0 sits behind a one=1 test, so the empty
            // table is never indexed.
            System.Data.DataTable chk = new System.Data.DataTable();
            // Only one equal to 1 triggers the ticket lookup. The Request indexer searches the
            // query string, form fields, cookies and server variables in turn, so the flag can
            // come from either the URL or a posted field.
            if ((this.Request["one"] != null) && (this.Request["one"] == "1")) {
                // The id request value is bound as parameter @p1 through NewDBParameter and is not
                // spliced into the SQL text. slatime picks the deadline from resolvecalc: 0
                // subtracts now from slainitial, anything else subtracts it from slaresolved. In
                // SQL Server, subtracting two datetimes gives a datetime measured from the
                // datetime zero point, and the result is null when the chosen deadline is null.
                // resolvecalc also comes back as slatype, and the LEFT JOIN keeps the ticket row
                // even when no user matches fromuserid.
                chk = GARTATRO.DB.ExecuteDataset("SELECT  htblticket.ticketid, htblticket.ticketstateid, htblticket.sourceid, htblticket.priority, htblticket.fromuserid, htblticket.tickettypeid, htblticket.date, \r\n" +
                                           "                                                        htblticket.agentid, htblusers.department, htblusers.company, GETDATE() AS datenow, CASE WHEN htblticket.resolvecalc = 0 THEN htblticket.slainitial - GETDATE() \r\n" +
                                           "                                                        ELSE htblticket.slaresolved - GETDATE() END AS slatime, htblticket.resolvecalc AS slatype, htblticket.slaname\r\n" +
                                           "                                                        FROM htblticket LEFT OUTER JOIN htblusers ON htblusers.userid = htblticket.fromuserid\r\n" +
                                           "                                                        WHERE (htblticket.ticketid = @p1)", new IDbDataParameter[] {
                                    GARTATRO.DB.NewDBParameter("@p1", this.Request["id"])});
            }
            
            #line default
            #line hidden
            
            #line 73 "\'/helpdesk/HelpdeskActions.aspx\'"
            // With one=1 this reads row 0, so the lookup must have found the ticket. A null
            // slatime arrives as DBNull, whose string form is empty, so the missing-SLA notice is
            // chosen whenever the selected deadline column is null. When one is not 1, the &&
            // stops before Rows[0] is read and control goes to the else branch.
            if (((this.Request["one"] != null) 
                        && ((this.Request["one"] == "1") 
                        && (chk.Rows[0]["slatime"].ToString() == "")))) {
                
                #line default
                #line hidden
                
                #line 73 "\'/helpdesk/HelpdeskActions.aspx\'"
                 // Closes the span begun before the data-loading code, now that the missing-SLA
                 // path has been chosen.
                 __PageInspector_EndRenderTracing(new object[] {
                            __w});
                
                #line default
                #line hidden
                
                #line 74 "\'/helpdesk/HelpdeskActions.aspx\'"
                // Begins the span for the fixed notice markup, which is the only content the
                // missing-SLA path writes.
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w, "/helpdesk/HelpdeskActions.aspx", 151477, 86, true});
                // The notice carries the missingsla id, so client code can detect a ticket without
                // an SLA. Its text is a fixed literal and does not pass through GARTATRO.Tr.Do
                // like the labels in the other branch. On this path no table and no selectors are
                // written at all.
                __w.Write("\r\n<span style=\"color: red;\" id=\"missingsla\">This ticket does not have an SLA.</sp" +
                        "an>\r\n");
                
                #line default
                #line hidden
                
                #line 75 "\'/helpdesk/HelpdeskActions.aspx\'"
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                
                #line default
                #line hidden
                
                #line 75 "\'/helpdesk/HelpdeskActions.aspx\'"
                // This span stays open when the branch ends. It is closed by the End after the
                // if/else joins, which is shared with the final span of the else path.
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w, "/helpdesk/HelpdeskActions.aspx", 151563, 13, false});
            }
            else {
                
                #line default
                #line hidden
                
                #line 77 "\'/helpdesk/HelpdeskActions.aspx\'"
                 // In the else path the loading span is closed here instead, so exactly one End
                 // matches it whichever branch runs.
                 __PageInspector_EndRenderTracing(new object[] {
                            __w});
                
                #line default
                #line hidden
                
                #line 78 "\'/helpdesk/HelpdeskActions.aspx\'"
                // Begins the span for the opening of the table markup, written whether or not the
                // current-SLA row follows.
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w, "/helpdesk/HelpdeskActions.aspx", 151576, 98, true});
                // The table wraps both the optional current-SLA row and the new-time row, and sets
                // its own font family and size inline.
                __w.Write("\r\n<table cellpadding=\"2\" style=\"font-family: Arial, Helvetica, sans-serif; font-s" +
                        "ize: 12px\">\r\n    ");
                
                #line default
                #line hidden
                
                #line 79 "\'/helpdesk/HelpdeskActions.aspx\'"
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                
                #line default
                #line hidden
                
                #line 79 "\'/helpdesk/HelpdeskActions.aspx\'"
                // This span covers only the test on one, and is closed either inside the
                // current-SLA block or just after it when the block is skipped.
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w, "/helpdesk/HelpdeskActions.aspx", 151674, 59, false});
                
                #line default
                #line hidden
                
                #line 97 "\'/helpdesk/HelpdeskActions.aspx\'"
                // The current-SLA row is written only when one=1. Without it the table holds just
                // the new-time row, and the still-empty chk is never read.
                if (((this.Request["one"] != null) 
                            && (this.Request["one"] == "1"))) {
                    
                    #line default
                    #line hidden
                    
                    #line 97 "\'/helpdesk/HelpdeskActions.aspx\'"
                     __PageInspector_EndRenderTracing(new object[] {
                                __w});
                    
                    #line default
                    #line hidden
                    
                    #line 98 "\'/helpdesk/HelpdeskActions.aspx\'"
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w, "/helpdesk/HelpdeskActions.aspx", 151733, 76, true});
                    // Opens the current-SLA row with a top-aligned label cell, matching the layout
                    // of the new-time row below.
                    __w.Write("\r\n    <tr>\r\n        <td valign=\"top\">\r\n            <label>\r\n                " +
                            "");
                    
                    #line default
                    #line hidden
                    
                    #line 102 "\'/helpdesk/HelpdeskActions.aspx\'"
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    
                    #line default
                    #line hidden
                    
                    #line 102 "\'/helpdesk/HelpdeskActions.aspx\'"
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w, "/helpdesk/HelpdeskActions.aspx", 151809, 27, false});
                    // The label is the result of GARTATRO.Tr.Do for the key Current SLA; the colon
                    // after it is written as plain markup by the next literal.
                    __w.Write(GARTATRO.Tr.Do("Current SLA"));
                    
                    #line default
                    #line hidden
                    
                    #line 102 "\'/helpdesk/HelpdeskActions.aspx\'"
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    
                    #line default
                    #line hidden
                    
                    #line 102 "\'/helpdesk/HelpdeskActions.aspx\'"
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w, "/helpdesk/HelpdeskActions.aspx", 151836, 52, true});
                    // Closes the label cell and opens the value cell that will hold the coloured
                    // span with the remaining time and the icon.
                    __w.Write(":</label>\r\n        </td>\r\n        <td>\r\n            ");
                    
                    #line default
                    #line hidden
                    
                    #line 106 "\'/helpdesk/HelpdeskActions.aspx\'"
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    
                    #line default
                    #line hidden
                    
                    #line 106 "\'/helpdesk/HelpdeskActions.aspx\'"
                    // This span covers the code that works out the remaining time and its colour;
                    // nothing is written to the output inside it.
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w, "/helpdesk/HelpdeskActions.aspx", 151888, 385, false});
                    
                    #line default
                    #line hidden
                    
                    #line 107 "\'/helpdesk/HelpdeskActions.aspx\'"
                     
                        // slatime is read as a DateTime measured from the datetime zero point, so
                        // subtracting that point gives the remaining time as a signed TimeSpan.
                        // Example: a value one day, three hours and fifteen minutes after the zero
                        // point gives 1.03:15:00, and a value ten minutes before it gives
                        // -00:10:00, a deadline passed ten minutes ago. The direct cast needs a
                        // non-null datetime, and the missing-SLA test has already sent null values
                        // to the other branch.
                        TimeSpan difdate = ((DateTime)chk.Rows[0]["slatime"]) - DateTime.Parse("1900-01-01 00:00:00.000");

                        // switchi holds the sign of the remaining time: 1 when on time or exactly
                        // due, -1 once overdue. Multiplying each component by it makes the parts
                        // positive for display and for the colour test.
                        int switchi = 1;
                        // A TimeSpan of exactly zero ticks counts as not overdue and leaves
                        // switchi at 1.
                        if (difdate.Ticks < 0)
                            switchi = -1;
                        // The empty value is always replaced by one of the two branches below
                        // before color is written.
                        string color = "";
                        // Red is chosen when the deadline has passed, or when zero days and zero
                        // hours remain with fewer than 31 minutes. Examples: 0d 0h 20m is red, 0d
                        // 0h 31m is black, 0d 1h 5m is black because the hours are nonzero, and
                        // anything overdue is red through the switchi test alone. Seconds are
                        // ignored, so 30 minutes 59 seconds counts as 30 minutes and is red.
                        if (((((difdate.Days * switchi) == 0) && ((difdate.Hours * switchi) == 0) 
                                    && ((difdate.Minutes * switchi) < 31)) 
                                    || (switchi == -1))) {
                            color = "#ff0000";
                        }
                        else {
                            color = "#000000";
                        }
                    
                    #line default
                    #line hidden
                    
                    #line 118 "\'/helpdesk/HelpdeskActions.aspx\'"
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    
                    #line default
                    #line hidden
                    
                    #line 118 "\'/helpdesk/HelpdeskActions.aspx\'"
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w, "/helpdesk/HelpdeskActions.aspx", 152273, 28, true});
                    // The span's title names which deadline is being counted. It is filled from
                    // slatype by the next expression and closed by the quote written after it.
                    __w.Write("\r\n            <span title=\" ");
                    
                    #line default
                    #line hidden
                    
                    #line 119 "\'/helpdesk/HelpdeskActions.aspx\'"
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    
                    #line default
                    #line hidden
                    
                    #line 119 "\'/helpdesk/HelpdeskActions.aspx\'"
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w, "/helpdesk/HelpdeskActions.aspx", 152301, 119, false});
                    
                    #line default
                    #line hidden
                    
                    #line 119 "\'/helpdesk/HelpdeskActions.aspx\'"
                    // slatype is parsed from its string form with bool.Parse. False selects the
                    // initial-response key and true selects the resolve key, matching the SQL,
                    // where resolvecalc = 0 picks slainitial. The column's string form must be one
                    // that bool.Parse accepts, or this line throws.
                    __w.Write(!(bool.Parse(chk.Rows[0]["slatype"].ToString())) ? GARTATRO.Tr.Do("Initial response time") : GARTATRO.Tr.Do("Resolve time"));
                    
                    #line default
                    #line hidden
                    
                    #line 119 "\'/helpdesk/HelpdeskActions.aspx\'"
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    
                    #line default
                    #line hidden
                    
                    #line 119 "\'/helpdesk/HelpdeskActions.aspx\'"
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w, "/helpdesk/HelpdeskActions.aspx", 152420, 33, true});
                    // Closes the title attribute and starts the inline colour style that receives
                    // the computed color.
                    __w.Write("\"\r\n                style=\"color: ");
                    
                    #line default
                    #line hidden
                    
                    #line 120 "\'/helpdesk/HelpdeskActions.aspx\'"
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    
                    #line default
                    #line hidden
                    
                    #line 120 "\'/helpdesk/HelpdeskActions.aspx\'"
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w, "/helpdesk/HelpdeskActions.aspx", 152453, 12, false});
                    
                    #line default
                    #line hidden
                    
                    #line 120 "\'/helpdesk/HelpdeskActions.aspx\'"
                    // Writes #ff0000 or #000000 as chosen by the remaining-time test above.
                    __w.Write(color);
                    
                    #line default
                    #line hidden
                    
                    #line 120 "\'/helpdesk/HelpdeskActions.aspx\'"
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    
                    #line default
                    #line hidden
                    
                    #line 120 "\'/helpdesk/HelpdeskActions.aspx\'"
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w, "/helpdesk/HelpdeskActions.aspx", 152465, 21, true});
                    __w.Write(";\">\r\n                ");
                    
                    #line default
                    #line hidden
                    
                    #line 121 "\'/helpdesk/HelpdeskActions.aspx\'"
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    
                    #line default
                    #line hidden
                    
                    #line 121 "\'/helpdesk/HelpdeskActions.aspx\'"
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w, "/helpdesk/HelpdeskActions.aspx", 152486, 36, false});
                    
                    #line default
                    #line hidden
                    
                    #line 121 "\'/helpdesk/HelpdeskActions.aspx\'"
                    // The SLA name from the ticket row is written through the object overload of
                    // Write, so a DBNull value writes an empty string. The colon and the clock
                    // icon follow it.
                    __w.Write(chk.Rows[0]["slaname"]);
                    
                    #line default
                    #line hidden
                    
                    #line 121 "\'/helpdesk/HelpdeskActions.aspx\'"
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    
                    #line default
                    #line hidden
                    
                    #line 121 "\'/helpdesk/HelpdeskActions.aspx\'"
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w, "/helpdesk/HelpdeskActions.aspx", 152522, 90, true});
                    // Starts the clock icon. Its src is built from three writes in a row: the path
                    // prefix, the images/ folder and an image name chosen by slatype.
                    __w.Write(":&nbsp;<img style=\"margin-right: 5px;\" align=\"absbottom\"\r\n               " +
                            "     alt=\"\" src=\"");
                    
                    #line default
                    #line hidden
                    
                    #line 122 "\'/helpdesk/HelpdeskActions.aspx\'"
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    
                    #line default
                    #line hidden
                    
                    #line 122 "\'/helpdesk/HelpdeskActions.aspx\'"
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w, "/helpdesk/HelpdeskActions.aspx", 152612, 25, false});
                    
                    #line default
                    #line hidden
                    
                    #line 122 "\'/helpdesk/HelpdeskActions.aspx\'"
                    // The value returned by GARTATRO.General.PathPrefix() goes directly in front
                    // of images/, so that value has to end in a form that joins cleanly with the
                    // folder name.
                    __w.Write(GARTATRO.General.PathPrefix());
                    
                    #line default
                    #line hidden
                    
                    #line 122 "\'/helpdesk/HelpdeskActions.aspx\'"
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    
                    #line default
                    #line hidden
                    
                    #line 122 "\'/helpdesk/HelpdeskActions.aspx\'"
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w, "/helpdesk/HelpdeskActions.aspx", 152637, 7, true});
                    __w.Write("images/");
                    
                    #line default
                    #line hidden
                    
                    #line 122 "\'/helpdesk/HelpdeskActions.aspx\'"
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    
                    #line default
                    #line hidden
                    
                    #line 122 "\'/helpdesk/HelpdeskActions.aspx\'"
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w, "/helpdesk/HelpdeskActions.aspx", 152644, 108, false});
                    
                    #line default
                    #line hidden
                    
                    #line 122 "\'/helpdesk/HelpdeskActions.aspx\'"
                    // Uses the same slatype parse as the title. The initial-response deadline gets
                    // clock_green and the resolve deadline gets alarm-clock-select-remain, and the
                    // next literal appends .png.
                    __w.Write(!(bool.Parse(chk.Rows[0]["slatype"].ToString())) ? "clock_green" : "alarm-clock-select-remain");
                    
                    #line default
                    #line hidden
                    
                    #line 122 "\'/helpdesk/HelpdeskActions.aspx\'"
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    
                    #line default
                    #line hidden
                    
                    #line 122 "\'/helpdesk/HelpdeskActions.aspx\'"
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w, "/helpdesk/HelpdeskActions.aspx", 152752, 82, true});
                    // Finishes the image as a 16 by 16 icon and opens the bold element that holds
                    // the formatted remaining time.
                    __w.Write(".png\"\r\n                    width=\"16\" height=\"16\" /><b style=\"margin-righ" +
                            "t: 2px;\">");
                    
                    #line default
                    #line hidden
                    
                    #line 123 "\'/helpdesk/HelpdeskActions.aspx\'"
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    
                    #line default
                    #line hidden
                    
                    #line 123 "\'/helpdesk/HelpdeskActions.aspx\'"
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w, "/helpdesk/HelpdeskActions.aspx", 152834, 143, false});
                    
                    #line default
                    #line hidden
                    
                    #line 123 "\'/helpdesk/HelpdeskActions.aspx\'"
                    // Formats the remaining time as days, hours and minutes, with a leading minus
                    // for overdue tickets. Because each part is multiplied by switchi, an overdue
                    // -1.02:05:00 prints as - 1d 2h 5m and an on-time 0.04:30:00 prints as 0d 4h
                    // 30m. Seconds are dropped, and days have no upper limit, so a long span shows
                    // its full day count.
                    __w.Write(string.Format("{0}{1}d {2}h {3}m", (switchi < 0 ? "- " : ""), (difdate.Days * switchi), (difdate.Hours * switchi), (difdate.Minutes * switchi)));
                    
                    #line default
                    #line hidden
                    
                    #line 123 "\'/helpdesk/HelpdeskActions.aspx\'"
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    
                    #line default
                    #line hidden
                    
                    #line 124 "\'/helpdesk/HelpdeskActions.aspx\'"
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w, "/helpdesk/HelpdeskActions.aspx", 152977, 43, true});
                    // Closes the bold text, the span, the value cell and the current-SLA row.
                    __w.Write("</b></span>\r\n        </td>\r\n    </tr>\r\n    ");
                    
                    #line default
                    #line hidden
                    
                    #line 128 "\'/helpdesk/HelpdeskActions.aspx\'"
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    
                    #line default
                    #line hidden
                    
                    #line 128 "\'/helpdesk/HelpdeskActions.aspx\'"
                    // Begins a span that the End directly after this block closes.
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w, "/helpdesk/HelpdeskActions.aspx", 153020, 6, false});
                }
                
                #line default
                #line hidden
                
                #line 128 "\'/helpdesk/HelpdeskActions.aspx\'"
                 // Closes either the span begun at the end of the current-SLA block or, when one
                 // is not 1, the span begun just before the test on one.
                 __PageInspector_EndRenderTracing(new object[] {
                            __w});
                
                #line default
                #line hidden
                
                #line 129 "\'/helpdesk/HelpdeskActions.aspx\'"
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w, "/helpdesk/HelpdeskActions.aspx", 153026, 76, true});
                // Starts the new-time row. It is written on every path that did not print the
                // missing-SLA notice.
                __w.Write("\r\n    <tr>\r\n        <td valign=\"top\">\r\n            <label>\r\n                " +
                        "");
                
                #line default
                #line hidden
                
                #line 133 "\'/helpdesk/HelpdeskActions.aspx\'"
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                
                #line default
                #line hidden
                
                #line 133 "\'/helpdesk/HelpdeskActions.aspx\'"
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w, "/helpdesk/HelpdeskActions.aspx", 153102, 24, false});
                // The label is the result of GARTATRO.Tr.Do for the key New time, written the same
                // way as the other labels.
                __w.Write(GARTATRO.Tr.Do("New time"));
                
                #line default
                #line hidden
                
                #line 133 "\'/helpdesk/HelpdeskActions.aspx\'"
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                
                #line default
                #line hidden
                
                #line 133 "\'/helpdesk/HelpdeskActions.aspx\'"
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w, "/helpdesk/HelpdeskActions.aspx", 153126, 182, true});
                // Opens the slashuve container and the sladay select. The name attribute is the
                // key the form post carries, so code that reads the chosen day must look up
                // sladay.
                __w.Write(":</label>\r\n        </td>\r\n        <td>\r\n            <div class=\"slashuve\">\r\n  " +
                        "              <select name=\"sladay\" id=\"sladay\" class=\"selectp\" data-width=\"65px\"" +
                        ">\r\n                    ");
                
                #line default
                #line hidden
                
                #line 137 "\'/helpdesk/HelpdeskActions.aspx\'"
                 this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                
                #line default
                #line hidden
                
                #line 138 "\'/helpdesk/HelpdeskActions.aspx\'"
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w, "/helpdesk/HelpdeskActions.aspx", 153308, 69, false});
                
                #line default
                #line hidden
                
                #line 138 "\'/helpdesk/HelpdeskActions.aspx\'"
                // Day options run from 0 to 30, thirty-one in all, so a new time can span at most
                // 30 whole days.
                for (int i = 0; (i < 31); i = (i + 1)) {
                    
                    #line default
                    #line hidden
                    
                    #line 138 "\'/helpdesk/HelpdeskActions.aspx\'"
                     __PageInspector_EndRenderTracing(new object[] {
                                __w});
                    
                    #line default
                    #line hidden
                    
                    #line 139 "\'/helpdesk/HelpdeskActions.aspx\'"
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w, "/helpdesk/HelpdeskActions.aspx", 153377, 37, true});
                    __w.Write("\r\n                    <option value=\"");
                    
                    #line default
                    #line hidden
                    
                    #line 140 "\'/helpdesk/HelpdeskActions.aspx\'"
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    
                    #line default
                    #line hidden
                    
                    #line 140 "\'/helpdesk/HelpdeskActions.aspx\'"
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w, "/helpdesk/HelpdeskActions.aspx", 153414, 8, false});
                    
                    #line default
                    #line hidden
                    
                    #line 140 "\'/helpdesk/HelpdeskActions.aspx\'"
                    __w.Write(i);
                    
                    #line default
                    #line hidden
                    
                    #line 140 "\'/helpdesk/HelpdeskActions.aspx\'"
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    
                    #line default
                    #line hidden
                    
                    #line 140 "\'/helpdesk/HelpdeskActions.aspx\'"
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w, "/helpdesk/HelpdeskActions.aspx", 153422, 2, true});
                    __w.Write("\" ");
                    
                    #line default
                    #line hidden
                    
                    #line 140 "\'/helpdesk/HelpdeskActions.aspx\'"
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    
                    #line default
                    #line hidden
                    
                    #line 140 "\'/helpdesk/HelpdeskActions.aspx\'"
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w, "/helpdesk/HelpdeskActions.aspx", 153424, 16, false});
                    
                    #line default
                    #line hidden
                    
                    #line 140 "\'/helpdesk/HelpdeskActions.aspx\'"
                    // Only the 1-day option is preselected. An untouched form therefore submits 1
                    // day, 0 hours and 0 minutes, because the hour and minute selects mark no
                    // option and a browser submits their first option, 0.
                    if ((i == 1)) {
                        
                        #line default
                        #line hidden
                        
                        #line 140 "\'/helpdesk/HelpdeskActions.aspx\'"
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    __w});
                        
                        #line default
                        #line hidden
                        
                        #line 140 "\'/helpdesk/HelpdeskActions.aspx\'"
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    __w, "/helpdesk/HelpdeskActions.aspx", 153440, 20, true});
                        // The trailing space keeps the attribute apart from the closing bracket
                        // written after it.
                        __w.Write("selected=\"selected\" ");
                        
                        #line default
                        #line hidden
                        
                        #line 140 "\'/helpdesk/HelpdeskActions.aspx\'"
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    __w});
                        
                        #line default
                        #line hidden
                        
                        #line 140 "\'/helpdesk/HelpdeskActions.aspx\'"
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    __w, "/helpdesk/HelpdeskActions.aspx", 153460, 6, false});
                    }
                    
                    #line default
                    #line hidden
                    
                    #line 140 "\'/helpdesk/HelpdeskActions.aspx\'"
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    
                    #line default
                    #line hidden
                    
                    #line 140 "\'/helpdesk/HelpdeskActions.aspx\'"
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w, "/helpdesk/HelpdeskActions.aspx", 153466, 27, true});
                    // Closes the opening option tag; the visible text that follows is the same
                    // number as the option's value.
                    __w.Write(">\r\n                        ");
                    
                    #line default
                    #line hidden
                    
                    #line 141 "\'/helpdesk/HelpdeskActions.aspx\'"
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    
                    #line default
                    #line hidden
                    
                    #line 141 "\'/helpdesk/HelpdeskActions.aspx\'"
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w, "/helpdesk/HelpdeskActions.aspx", 153493, 7, false});
                    
                    #line default
                    #line hidden
                    
                    #line 141 "\'/helpdesk/HelpdeskActions.aspx\'"
                    __w.Write(i);
                    
                    #line default
                    #line hidden
                    
                    #line 141 "\'/helpdesk/HelpdeskActions.aspx\'"
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    
                    #line default
                    #line hidden
                    
                    #line 141 "\'/helpdesk/HelpdeskActions.aspx\'"
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w, "/helpdesk/HelpdeskActions.aspx", 153500, 31, true});
                    __w.Write("</option>\r\n                    ");
                    
                    #line default
                    #line hidden
                    
                    #line 142 "\'/helpdesk/HelpdeskActions.aspx\'"
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    
                    #line default
                    #line hidden
                    
                    #line 142 "\'/helpdesk/HelpdeskActions.aspx\'"
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w, "/helpdesk/HelpdeskActions.aspx", 153531, 7, false});
                }
                
                #line default
                #line hidden
                
                #line 143 "\'/helpdesk/HelpdeskActions.aspx\'"
                 __PageInspector_EndRenderTracing(new object[] {
                            __w});
                
                #line default
                #line hidden
                
                #line 144 "\'/helpdesk/HelpdeskActions.aspx\'"
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w, "/helpdesk/HelpdeskActions.aspx", 153538, 136, true});
                // Closes the day select and writes the unit label for it inside a padded span.
                __w.Write("\r\n                </select>\r\n                <span style=\"padding-top: 4px; ma" +
                        "rgin-left: 2px; margin-right: 5px;\">\r\n                    ");
                
                #line default
                #line hidden
                
                #line 146 "\'/helpdesk/HelpdeskActions.aspx\'"
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                
                #line default
                #line hidden
                
                #line 146 "\'/helpdesk/HelpdeskActions.aspx\'"
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w, "/helpdesk/HelpdeskActions.aspx", 153674, 20, false});
                __w.Write(GARTATRO.Tr.Do("days"));
                
                #line default
                #line hidden
                
                #line 146 "\'/helpdesk/HelpdeskActions.aspx\'"
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                
                #line default
                #line hidden
                
                #line 146 "\'/helpdesk/HelpdeskActions.aspx\'"
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w, "/helpdesk/HelpdeskActions.aspx", 153694, 135, true});
                // Opens the slahour select; slahour is the key under which the chosen hour is
                // posted.
                __w.Write("\r\n                </span>\r\n                <select name=\"slahour\" id=\"slaho" +
                        "ur\" class=\"selectp\" data-width=\"65px\">\r\n                    ");
                
                #line default
                #line hidden
                
                #line 149 "\'/helpdesk/HelpdeskActions.aspx\'"
                 this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                
                #line default
                #line hidden
                
                #line 150 "\'/helpdesk/HelpdeskActions.aspx\'"
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w, "/helpdesk/HelpdeskActions.aspx", 153829, 69, false});
                
                #line default
                #line hidden
                
                #line 150 "\'/helpdesk/HelpdeskActions.aspx\'"
                // Hour options cover 0 to 23, so whole days are chosen only in the day select and
                // never entered as 24 hours.
                for (int i = 0; (i < 24); i = (i + 1)) {
                    
                    #line default
                    #line hidden
                    
                    #line 150 "\'/helpdesk/HelpdeskActions.aspx\'"
                     __PageInspector_EndRenderTracing(new object[] {
                                __w});
                    
                    #line default
                    #line hidden
                    
                    #line 151 "\'/helpdesk/HelpdeskActions.aspx\'"
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w, "/helpdesk/HelpdeskActions.aspx", 153898, 37, true});
                    __w.Write("\r\n                    <option value=\"");
                    
                    #line default
                    #line hidden
                    
                    #line 152 "\'/helpdesk/HelpdeskActions.aspx\'"
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    
                    #line default
                    #line hidden
                    
                    #line 152 "\'/helpdesk/HelpdeskActions.aspx\'"
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w, "/helpdesk/HelpdeskActions.aspx", 153935, 8, false});
                    
                    #line default
                    #line hidden
                    
                    #line 152 "\'/helpdesk/HelpdeskActions.aspx\'"
                    __w.Write(i);
                    
                    #line default
                    #line hidden
                    
                    #line 152 "\'/helpdesk/HelpdeskActions.aspx\'"
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    
                    #line default
                    #line hidden
                    
                    #line 152 "\'/helpdesk/HelpdeskActions.aspx\'"
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w, "/helpdesk/HelpdeskActions.aspx", 153943, 28, true});
                    // Unlike the day loop, this loop marks no option as selected, so 0 is the
                    // default hour.
                    __w.Write("\">\r\n                        ");
                    
                    #line default
                    #line hidden
                    
                    #line 153 "\'/helpdesk/HelpdeskActions.aspx\'"
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    
                    #line default
                    #line hidden
                    
                    #line 153 "\'/helpdesk/HelpdeskActions.aspx\'"
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w, "/helpdesk/HelpdeskActions.aspx", 153971, 7, false});
                    
                    #line default
                    #line hidden
                    
                    #line 153 "\'/helpdesk/HelpdeskActions.aspx\'"
                    __w.Write(i);
                    
                    #line default
                    #line hidden
                    
                    #line 153 "\'/helpdesk/HelpdeskActions.aspx\'"
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    
                    #line default
                    #line hidden
                    
                    #line 153 "\'/helpdesk/HelpdeskActions.aspx\'"
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w, "/helpdesk/HelpdeskActions.aspx", 153978, 31, true});
                    __w.Write("</option>\r\n                    ");
                    
                    #line default
                    #line hidden
                    
                    #line 154 "\'/helpdesk/HelpdeskActions.aspx\'"
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    
                    #line default
                    #line hidden
                    
                    #line 154 "\'/helpdesk/HelpdeskActions.aspx\'"
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w, "/helpdesk/HelpdeskActions.aspx", 154009, 7, false});
                }
                
                #line default
                #line hidden
                
                #line 155 "\'/helpdesk/HelpdeskActions.aspx\'"
                 __PageInspector_EndRenderTracing(new object[] {
                            __w});
                
                #line default
                #line hidden
                
                #line 156 "\'/helpdesk/HelpdeskActions.aspx\'"
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w, "/helpdesk/HelpdeskActions.aspx", 154016, 136, true});
                __w.Write("\r\n                </select>\r\n                <span style=\"padding-top: 4px; ma" +
                        "rgin-left: 2px; margin-right: 5px;\">\r\n                    ");
                
                #line default
                #line hidden
                
                #line 158 "\'/helpdesk/HelpdeskActions.aspx\'"
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                
                #line default
                #line hidden
                
                #line 158 "\'/helpdesk/HelpdeskActions.aspx\'"
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w, "/helpdesk/HelpdeskActions.aspx", 154152, 21, false});
                __w.Write(GARTATRO.Tr.Do("hours"));
                
                #line default
                #line hidden
                
                #line 158 "\'/helpdesk/HelpdeskActions.aspx\'"
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                
                #line default
                #line hidden
                
                #line 158 "\'/helpdesk/HelpdeskActions.aspx\'"
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w, "/helpdesk/HelpdeskActions.aspx", 154173, 139, true});
                // Opens the slaminute select with the same class and width attributes as the day
                // and hour selects.
                __w.Write("\r\n                </span>\r\n                <select name=\"slaminute\" id=\"sla" +
                        "minute\" class=\"selectp\" data-width=\"65px\">\r\n                    ");
                
                #line default
                #line hidden
                
                #line 161 "\'/helpdesk/HelpdeskActions.aspx\'"
                 this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                
                #line default
                #line hidden
                
                #line 162 "\'/helpdesk/HelpdeskActions.aspx\'"
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w, "/helpdesk/HelpdeskActions.aspx", 154312, 69, false});
                
                #line default
                #line hidden
                
                #line 162 "\'/helpdesk/HelpdeskActions.aspx\'"
                // Minute options run from 0 to 59. Together the three selects can express any time
                // from 0d 0h 0m to 30d 23h 59m, in whole minutes.
                for (int i = 0; (i < 60); i = (i + 1)) {
                    
                    #line default
                    #line hidden
                    
                    #line 162 "\'/helpdesk/HelpdeskActions.aspx\'"
                     __PageInspector_EndRenderTracing(new object[] {
                                __w});
                    
                    #line default
                    #line hidden
                    
                    #line 163 "\'/helpdesk/HelpdeskActions.aspx\'"
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w, "/helpdesk/HelpdeskActions.aspx", 154381, 37, true});
                    __w.Write("\r\n                    <option value=\"");
                    
                    #line default
                    #line hidden
                    
                    #line 164 "\'/helpdesk/HelpdeskActions.aspx\'"
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    
                    #line default
                    #line hidden
                    
                    #line 164 "\'/helpdesk/HelpdeskActions.aspx\'"
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w, "/helpdesk/HelpdeskActions.aspx", 154418, 8, false});
                    
                    #line default
                    #line hidden
                    
                    #line 164 "\'/helpdesk/HelpdeskActions.aspx\'"
                    __w.Write(i);
                    
                    #line default
                    #line hidden
                    
                    #line 164 "\'/helpdesk/HelpdeskActions.aspx\'"
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    
                    #line default
                    #line hidden
                    
                    #line 164 "\'/helpdesk/HelpdeskActions.aspx\'"
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w, "/helpdesk/HelpdeskActions.aspx", 154426, 28, true});
                    __w.Write("\">\r\n                        ");
                    
                    #line default
                    #line hidden
                    
                    #line 165 "\'/helpdesk/HelpdeskActions.aspx\'"
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    
                    #line default
                    #line hidden
                    
                    #line 165 "\'/helpdesk/HelpdeskActions.aspx\'"
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w, "/helpdesk/HelpdeskActions.aspx", 154454, 7, false});
                    
                    #line default
                    #line hidden
                    
                    #line 165 "\'/helpdesk/HelpdeskActions.aspx\'"
                    __w.Write(i);
                    
                    #line default
                    #line hidden
                    
                    #line 165 "\'/helpdesk/HelpdeskActions.aspx\'"
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    
                    #line default
                    #line hidden
                    
                    #line 165 "\'/helpdesk/HelpdeskActions.aspx\'"
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w, "/helpdesk/HelpdeskActions.aspx", 154461, 31, true});
                    __w.Write("</option>\r\n                    ");
                    
                    #line default
                    #line hidden
                    
                    #line 166 "\'/helpdesk/HelpdeskActions.aspx\'"
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    
                    #line default
                    #line hidden
                    
                    #line 166 "\'/helpdesk/HelpdeskActions.aspx\'"
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w, "/helpdesk/HelpdeskActions.aspx", 154492, 7, false});
                }
                
                #line default
                #line hidden
                
                #line 167 "\'/helpdesk/HelpdeskActions.aspx\'"
                 __PageInspector_EndRenderTracing(new object[] {
                            __w});
                
                #line default
                #line hidden
                
                #line 168 "\'/helpdesk/HelpdeskActions.aspx\'"
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w, "/helpdesk/HelpdeskActions.aspx", 154499, 136, true});
                __w.Write("\r\n                </select>\r\n                <span style=\"padding-top: 4px; ma" +
                        "rgin-left: 2px; margin-right: 5px;\">\r\n                    ");
                
                #line default
                #line hidden
                
                #line 170 "\'/helpdesk/HelpdeskActions.aspx\'"
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                
                #line default
                #line hidden
                
                #line 170 "\'/helpdesk/HelpdeskActions.aspx\'"
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w, "/helpdesk/HelpdeskActions.aspx", 154635, 22, false});
                __w.Write(GARTATRO.Tr.Do("minutes"));
                
                #line default
                #line hidden
                
                #line 170 "\'/helpdesk/HelpdeskActions.aspx\'"
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                
                #line default
                #line hidden
                
                #line 170 "\'/helpdesk/HelpdeskActions.aspx\'"
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w, "/helpdesk/HelpdeskActions.aspx", 154657, 65, true});
                // Closes the minutes label, the container, the cell, the row and the table, which
                // ends the else branch's markup.
                __w.Write("</span>\r\n            </div>\r\n        </td>\r\n    </tr>\r\n</table>\r\n");
                
                #line default
                #line hidden
                
                #line 176 "\'/helpdesk/HelpdeskActions.aspx\'"
                 this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                
                #line default
                #line hidden
                
                #line 177 "\'/helpdesk/HelpdeskActions.aspx\'"
                // Begins the span that the shared End after the if/else closes.
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w, "/helpdesk/HelpdeskActions.aspx", 154722, 7, false});
            }
            
            #line default
            #line hidden
            
            #line 177 "\'/helpdesk/HelpdeskActions.aspx\'"
             // Each branch leaves one span open, and this End closes it where the branches meet,
             // so the trace count comes out the same whichever path ran.
             __PageInspector_EndRenderTracing(new object[] {
                        __w});
            
            #line default
            #line hidden
            
            #line 178 "\'/helpdesk/HelpdeskActions.aspx\'"
            // The method ends by beginning a span that it does not close. This mirrors its start,
            // where it closed a span it had not opened.
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w, "/helpdesk/HelpdeskActions.aspx", 154731, 7, false});
            
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Builds the custom-SLA popup form in the same order as the change-SLA form: create it,
        /// store it in customslafrm, set its ID, the post method, the frmConfigPopup class and
        /// multipart encoding, then attach __Rendercustomslafrm and register trace data. Only the
        /// ID, the field and the render method differ, so the two popups share the class.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm __BuildControlcustomslafrm() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            // A new form is created on each call and replaces the previous customslafrm once the
            // next step runs.
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            
            #line 219 ".\'/helpdesk/HelpdeskActions.aspx\'\customslafrm"
            // The field is assigned before any configuration, so customslafrm and the returned
            // control are the same instance.
            this.customslafrm = @__ctrl;
            
            #line default
            #line hidden
            
            #line 219 ".\'/helpdesk/HelpdeskActions.aspx\'\customslafrm"
            // The rendered id is based on customslafrm, which keeps this popup distinct from
            // changeslafrm on the same page.
            @__ctrl.ID = "customslafrm";
            
            #line default
            #line hidden
            
            #line 219 ".\'/helpdesk/HelpdeskActions.aspx\'\customslafrm"
            // Posts its fields in the request body, like the change-SLA form.
            @__ctrl.Method = "post";
            
            #line default
            #line hidden
            
            #line 219 ".\'/helpdesk/HelpdeskActions.aspx\'\customslafrm"
            // The shared frmConfigPopup class gives both popups the same styling hook.
            @__ctrl.Attributes["class"] = "frmConfigPopup";
            
            #line default
            #line hidden
            
            #line 219 ".\'/helpdesk/HelpdeskActions.aspx\'\customslafrm"
            // Uses the same multipart encoding as the change-SLA form, so both popups post in the
            // same format.
            @__ctrl.Enctype = "multipart/form-data";
            
            #line default
            #line hidden
            // This form's inner markup is written by __Rendercustomslafrm instead of by child
            // controls, so that method is the place to change it.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Rendercustomslafrm));
            
            #line 219 ".\'/helpdesk/HelpdeskActions.aspx\'"
            // Mirrors the trace registration in the change-SLA builder, passing this control and
            // its own pair of numbers through unchanged.
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl, null, 155569, 106, false});
            // Returns the form ready to render, with its delegate bound to this page instance.
            return @__ctrl;
        }
    }
}
#pragma warning restore 1591
