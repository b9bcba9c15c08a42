/*
 * Renders an HTML form for adding or editing one remote database entry: IP or DNS address, port,
 * password, description, schedule and an enabled flag. The constructor records the page's file
 * dependencies once per process, FrameworkInitialize builds the control tree, and Page_Load in the
 * base class fills the timeschedules and RemoteDatabase tables before rendering starts. At render
 * time __Render__control1 decides whether the form appears at all, and __RenderForm4 writes its
 * markup, prefilling fields from the first RemoteDatabase row when the action value is
 * editRemoteDatabase. Each chunk of output is bracketed by optional tracing calls that do nothing
 * when the tracing assembly cannot be loaded.
 */
#pragma warning disable 1591

namespace ASP {
    
    
    /// <summary>
    /// configuration_databasereplication_remotedatabaseactions_aspx
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class configuration_databasereplication_remotedatabaseactions_aspx : global::configuration_DatabaseReplication_RemoteDatabaseActions, global::System.Web.IHttpHandler {
        
        /// <summary>
        /// Set by the first constructed instance, so the dependency list is built once and then
        /// shared by every later instance of this page type.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Holds the wrapped list from GetWrappedFileDependencies; FrameworkInitialize adds it to
        /// each instance, so it must be filled before that runs, which the constructor guarantees.
        /// </summary>
        private static object @__fileDependencies;
        
        /// <summary>
        /// Initializes an instance of the <see cref="configuration_databasereplication_remotedatabaseactions_aspx"/> class.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public configuration_databasereplication_remotedatabaseactions_aspx() {
            // The page's own markup path; the same string is also the first entry in the
            // dependency list below.
            this.AppRelativeVirtualPath = "~/configuration/DatabaseReplication/RemoteDatabaseActions.aspx";
            if ((global::ASP.configuration_databasereplication_remotedatabaseactions_aspx.@__initialized == false)) {
                string[] dependencies;
                // Two entries, the markup file and its code-behind, so both files are passed to
                // GetWrappedFileDependencies.
                dependencies = new string[2];
                dependencies[0] = "~/configuration/DatabaseReplication/RemoteDatabaseActions.aspx";
                dependencies[1] = "~/configuration/DatabaseReplication/RemoteDatabaseActions.aspx.cs";
                global::ASP.configuration_databasereplication_remotedatabaseactions_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.configuration_databasereplication_remotedatabaseactions_aspx.@__initialized = true;
            }
            // Runs on every construction, unlike the one-time dependency setup above;
            // ScriptTimeout is measured in seconds.
            this.Server.ScriptTimeout = 30000000;
        }
        
        /// <summary>
        /// Creates the post form that wraps every field, stores it in the Form4 field declared by
        /// the base class, and hands its body rendering to __RenderForm4.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlForm @__BuildControlForm4() {
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlForm();
            // Assigned first, so Form4 refers to the same form object that is later added to the
            // page and rendered.
            this.Form4 = @__ctrl;
            @__ctrl.ID = "Form4";
            @__ctrl.Method = "post";
            // Multipart encoding is used for the post body; the fields written inside are ordinary
            // text, password, textarea, select and checkbox inputs.
            @__ctrl.Enctype = "multipart/form-data";
            // With a render delegate set, the form's body comes from __RenderForm4 instead of from
            // child controls, since the form is given none.
            @__ctrl.SetRenderMethodDelegate(new global::System.Web.UI.RenderMethod(this.@__RenderForm4));
            // Index 1 is left null; the form object and the three values at indexes 2 to 4 are
            // passed unchanged to the optional SetTraceData helper.
            object[] __parameters = new object[5];
            __parameters[0] = @__ctrl;
            __parameters[2] = 540;
            __parameters[3] = 76;
            __parameters[4] = false;
            __PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Writes the table of inputs. When the action value is editRemoteDatabase, each field is
        /// prefilled from the first row of RemoteDatabase, which must then hold at least one row or
        /// Rows[0] throws; for any other action the fields are left empty and only the enabled box
        /// starts checked.
        /// </summary>
        private void @__RenderForm4(global::System.Web.UI.HtmlTextWriter @__w, global::System.Web.UI.Control parameterContainer) {
            // Each literal or code section is bracketed by an End call that closes the previous
            // trace span and a Begin call that opens the next; the last Begin argument is true
            // before literal writes and false before code sections.
            object[] __parameters = new object[1];
            __parameters[0] = @__w;
            __PageInspector_EndRenderTracing(__parameters);
            __parameters = new object[5];
            __parameters[0] = @__w;
            __parameters[1] = "/configuration/DatabaseReplication/RemoteDatabaseActions.aspx";
            __parameters[2] = 616;
            __parameters[3] = 197;
            __parameters[4] = true;
            __PageInspector_BeginRenderTracing(__parameters);
            // The input tag is left open so the edit branch can insert a value attribute before it
            // is closed; the address is posted under the name IPDNS.
            @__w.Write("\n      \n    <table>\n        <tr>\n            <td><label for=\"ex" +
                    "clude\">IP or DNS address:</label></td>\n            <td><input ID=\"ipordns\" nam" +
                    "e=\"IPDNS\" class=\"required stylish\" style=\"width: 200px\" ");
            __parameters = new object[1];
            __parameters[0] = @__w;
            __PageInspector_EndRenderTracing(__parameters);
            __parameters = new object[5];
            __parameters[0] = @__w;
            __parameters[1] = "/configuration/DatabaseReplication/RemoteDatabaseActions.aspx";
            __parameters[2] = 813;
            __parameters[3] = 51;
            __parameters[4] = false;
            __PageInspector_BeginRenderTracing(__parameters);
            // Request["action"] searches the query string, form, cookies and server variables in
            // turn, and == is an ordinal, case-sensitive comparison, so any other casing of
            // editRemoteDatabase leaves the field empty.
            if ((this.Request["action"] == "editRemoteDatabase")) {
                __parameters = new object[1];
                __parameters[0] = @__w;
                __PageInspector_EndRenderTracing(__parameters);
                __parameters = new object[5];
                __parameters[0] = @__w;
                __parameters[1] = "/configuration/DatabaseReplication/RemoteDatabaseActions.aspx";
                __parameters[2] = 864;
                __parameters[3] = 8;
                __parameters[4] = true;
                __PageInspector_BeginRenderTracing(__parameters);
                @__w.Write(" value=\"");
                __parameters = new object[1];
                __parameters[0] = @__w;
                __PageInspector_EndRenderTracing(__parameters);
                __parameters = new object[5];
                __parameters[0] = @__w;
                __parameters[1] = "/configuration/DatabaseReplication/RemoteDatabaseActions.aspx";
                __parameters[2] = 872;
                __parameters[3] = 38;
                __parameters[4] = false;
                __PageInspector_BeginRenderTracing(__parameters);
                // HtmlEncode turns the cell into text and escapes quotes and angle brackets, so a
                // stored address cannot end the value attribute early; a DBNull cell yields an
                // empty value.
                @__w.Write(System.Web.HttpUtility.HtmlEncode(this.RemoteDatabase.Rows[0]["IP/DNS"]));
                __parameters = new object[1];
                __parameters[0] = @__w;
                __PageInspector_EndRenderTracing(__parameters);
                __parameters = new object[5];
                __parameters[0] = @__w;
                __parameters[1] = "/configuration/DatabaseReplication/RemoteDatabaseActions.aspx";
                __parameters[2] = 910;
                __parameters[3] = 2;
                __parameters[4] = true;
                __PageInspector_BeginRenderTracing(__parameters);
                @__w.Write("\" ");
                __parameters = new object[1];
                __parameters[0] = @__w;
                __PageInspector_EndRenderTracing(__parameters);
                __parameters = new object[5];
                __parameters[0] = @__w;
                __parameters[1] = "/configuration/DatabaseReplication/RemoteDatabaseActions.aspx";
                __parameters[2] = 912;
                __parameters[3] = 6;
                __parameters[4] = false;
                __PageInspector_BeginRenderTracing(__parameters);
            }
            __parameters = new object[1];
            __parameters[0] = @__w;
            __PageInspector_EndRenderTracing(__parameters);
            __parameters = new object[5];
            __parameters[0] = @__w;
            __parameters[1] = "/configuration/DatabaseReplication/RemoteDatabaseActions.aspx";
            __parameters[2] = 918;
            __parameters[3] = 195;
            __parameters[4] = true;
            __PageInspector_BeginRenderTracing(__parameters);
            // Closes the address input and opens the port input, again leaving its tag open for an
            // optional value attribute.
            @__w.Write("/></td>\n        </tr>\n        <tr>\n            <td><label for=\"port\">Port: </" +
                    "label></td>\n            <td><input type=\"text\" id=\"addport\" name=\"port\" class=" +
                    "\"stylish required\" style=\"width: 200px\" ");
            __parameters = new object[1];
            __parameters[0] = @__w;
            __PageInspector_EndRenderTracing(__parameters);
            __parameters = new object[5];
            __parameters[0] = @__w;
            __parameters[1] = "/configuration/DatabaseReplication/RemoteDatabaseActions.aspx";
            __parameters[2] = 1113;
            __parameters[3] = 51;
            __parameters[4] = false;
            __PageInspector_BeginRenderTracing(__parameters);
            if ((this.Request["action"] == "editRemoteDatabase")) {
                __parameters = new object[1];
                __parameters[0] = @__w;
                __PageInspector_EndRenderTracing(__parameters);
                __parameters = new object[5];
                __parameters[0] = @__w;
                __parameters[1] = "/configuration/DatabaseReplication/RemoteDatabaseActions.aspx";
                __parameters[2] = 1164;
                __parameters[3] = 8;
                __parameters[4] = true;
                __PageInspector_BeginRenderTracing(__parameters);
                @__w.Write(" value=\"");
                __parameters = new object[1];
                __parameters[0] = @__w;
                __PageInspector_EndRenderTracing(__parameters);
                __parameters = new object[5];
                __parameters[0] = @__w;
                __parameters[1] = "/configuration/DatabaseReplication/RemoteDatabaseActions.aspx";
                __parameters[2] = 1172;
                __parameters[3] = 36;
                __parameters[4] = false;
                __PageInspector_BeginRenderTracing(__parameters);
                // The port cell is converted to text by HtmlEncode, so a numeric cell holding 1433
                // renders as value="1433".
                @__w.Write(System.Web.HttpUtility.HtmlEncode(this.RemoteDatabase.Rows[0]["port"]));
                __parameters = new object[1];
                __parameters[0] = @__w;
                __PageInspector_EndRenderTracing(__parameters);
                __parameters = new object[5];
                __parameters[0] = @__w;
                __parameters[1] = "/configuration/DatabaseReplication/RemoteDatabaseActions.aspx";
                __parameters[2] = 1208;
                __parameters[3] = 2;
                __parameters[4] = true;
                __PageInspector_BeginRenderTracing(__parameters);
                @__w.Write("\" ");
                __parameters = new object[1];
                __parameters[0] = @__w;
                __PageInspector_EndRenderTracing(__parameters);
                __parameters = new object[5];
                __parameters[0] = @__w;
                __parameters[1] = "/configuration/DatabaseReplication/RemoteDatabaseActions.aspx";
                __parameters[2] = 1210;
                __parameters[3] = 6;
                __parameters[4] = false;
                __PageInspector_BeginRenderTracing(__parameters);
            }
            __parameters = new object[1];
            __parameters[0] = @__w;
            __PageInspector_EndRenderTracing(__parameters);
            __parameters = new object[5];
            __parameters[0] = @__w;
            __parameters[1] = "/configuration/DatabaseReplication/RemoteDatabaseActions.aspx";
            __parameters[2] = 1216;
            __parameters[3] = 228;
            __parameters[4] = true;
            __PageInspector_BeginRenderTracing(__parameters);
            // Opens the password input with autocomplete off; as with the other inputs, its tag
            // stays open for the edit-only attributes.
            @__w.Write(" /></td>\n        </tr>\n        <tr>\n            <td><label for=\"port\">Passwo" +
                    "rd: </label></td>\n            <td><input type=\"password\" id=\"password\" na" +
                    "me=\"password\" class=\"stylish required\" autocomplete=\"off\" style=\"width: 200" +
                    "px\" ");
            __parameters = new object[1];
            __parameters[0] = @__w;
            __PageInspector_EndRenderTracing(__parameters);
            __parameters = new object[5];
            __parameters[0] = @__w;
            __parameters[1] = "/configuration/DatabaseReplication/RemoteDatabaseActions.aspx";
            __parameters[2] = 1444;
            __parameters[3] = 51;
            __parameters[4] = false;
            __PageInspector_BeginRenderTracing(__parameters);
            // Adding shows an empty password field; only editing writes the attributes below.
            if ((this.Request["action"] == "editRemoteDatabase")) {
                __parameters = new object[1];
                __parameters[0] = @__w;
                __PageInspector_EndRenderTracing(__parameters);
                __parameters = new object[5];
                __parameters[0] = @__w;
                __parameters[1] = "/configuration/DatabaseReplication/RemoteDatabaseActions.aspx";
                __parameters[2] = 1495;
                __parameters[3] = 40;
                __parameters[4] = true;
                __PageInspector_BeginRenderTracing(__parameters);
                // The stored password is not written to the page: editing shows a fixed
                // five-asterisk mask, and onfocus clears it so the user types a new value; a field
                // never focused posts the mask text itself.
                @__w.Write(" onfocus=\"this.value=\'\';\" value=\"*****\" ");
                __parameters = new object[1];
                __parameters[0] = @__w;
                __PageInspector_EndRenderTracing(__parameters);
                __parameters = new object[5];
                __parameters[0] = @__w;
                __parameters[1] = "/configuration/DatabaseReplication/RemoteDatabaseActions.aspx";
                __parameters[2] = 1535;
                __parameters[3] = 6;
                __parameters[4] = false;
                __PageInspector_BeginRenderTracing(__parameters);
            }
            __parameters = new object[1];
            __parameters[0] = @__w;
            __PageInspector_EndRenderTracing(__parameters);
            __parameters = new object[5];
            __parameters[0] = @__w;
            __parameters[1] = "/configuration/DatabaseReplication/RemoteDatabaseActions.aspx";
            __parameters[2] = 1541;
            __parameters[3] = 208;
            __parameters[4] = true;
            __PageInspector_BeginRenderTracing(__parameters);
            // Opens the description textarea; unlike the inputs, its prefilled text goes between
            // the opening and closing tags, so the edit branch writes only the encoded content.
            @__w.Write("/></td>\n        </tr>\n        <tr>\n            <td><label for=\"description\"" +
                    ">Description: </label></td>\n            <td><textarea id=\"AddDescription\" " +
                    "name=\"description\" rows=\"3\" cols=\"17\" style=\"width: 200px\">");
            __parameters = new object[1];
            __parameters[0] = @__w;
            __PageInspector_EndRenderTracing(__parameters);
            __parameters = new object[5];
            __parameters[0] = @__w;
            __parameters[1] = "/configuration/DatabaseReplication/RemoteDatabaseActions.aspx";
            __parameters[2] = 1749;
            __parameters[3] = 51;
            __parameters[4] = false;
            __PageInspector_BeginRenderTracing(__parameters);
            if ((this.Request["action"] == "editRemoteDatabase")) {
                __parameters = new object[1];
                __parameters[0] = @__w;
                __PageInspector_EndRenderTracing(__parameters);
                __parameters = new object[5];
                __parameters[0] = @__w;
                __parameters[1] = "/configuration/DatabaseReplication/RemoteDatabaseActions.aspx";
                __parameters[2] = 1800;
                __parameters[3] = 43;
                __parameters[4] = false;
                __PageInspector_BeginRenderTracing(__parameters);
                // Encoding keeps a stored description that contains a closing textarea tag from
                // ending the element early.
                @__w.Write(System.Web.HttpUtility.HtmlEncode(this.RemoteDatabase.Rows[0]["Description"]));
                __parameters = new object[1];
                __parameters[0] = @__w;
                __PageInspector_EndRenderTracing(__parameters);
                __parameters = new object[5];
                __parameters[0] = @__w;
                __parameters[1] = "/configuration/DatabaseReplication/RemoteDatabaseActions.aspx";
                __parameters[2] = 1843;
                __parameters[3] = 5;
                __parameters[4] = false;
                __PageInspector_BeginRenderTracing(__parameters);
            }
            __parameters = new object[1];
            __parameters[0] = @__w;
            __PageInspector_EndRenderTracing(__parameters);
            __parameters = new object[5];
            __parameters[0] = @__w;
            __parameters[1] = "/configuration/DatabaseReplication/RemoteDatabaseActions.aspx";
            __parameters[2] = 1848;
            __parameters[3] = 180;
            __parameters[4] = true;
            __PageInspector_BeginRenderTracing(__parameters);
            // Starts the schedule select; its options come from timeschedules, which Page_Load
            // fills before rendering.
            @__w.Write("</textarea></td>\n        </tr>\n        <tr>\n            <td><label for=\"" +
                    "schedule\">Schedule: </label></td>\n            <td>    \n            <sel" +
                    "ect name=\"schedule\">\n                ");
            __parameters = new object[1];
            __parameters[0] = @__w;
            __PageInspector_EndRenderTracing(__parameters);
            __parameters = new object[5];
            __parameters[0] = @__w;
            __parameters[1] = "/configuration/DatabaseReplication/RemoteDatabaseActions.aspx";
            __parameters[2] = 2028;
            __parameters[3] = 242;
            __parameters[4] = false;
            __PageInspector_BeginRenderTracing(__parameters);
            // One option per schedule row, in table order; an empty timeschedules table gives a
            // select with no options, which submits no schedule value.
            foreach (System.Data.DataRow row in this.timeschedules.Rows) {
                // An option is selected only when editing and the IDs match as text, so a numeric
                // 3 in RemoteDatabase matches a schedule whose ScheduleID renders as 3. The &&
                // keeps Rows[0] from being read when adding, so an empty RemoteDatabase is fine
                // then; with no match the browser shows the first option.
                if (((this.Request["action"] == "editRemoteDatabase") 
                            && (this.RemoteDatabase.Rows[0]["ScheduleID"].ToString() == row["ScheduleID"].ToString()))) {
                    __parameters = new object[1];
                    __parameters[0] = @__w;
                    __PageInspector_EndRenderTracing(__parameters);
                    __parameters = new object[5];
                    __parameters[0] = @__w;
                    __parameters[1] = "/configuration/DatabaseReplication/RemoteDatabaseActions.aspx";
                    __parameters[2] = 2270;
                    __parameters[3] = 56;
                    __parameters[4] = true;
                    __PageInspector_BeginRenderTracing(__parameters);
                    @__w.Write("\n                    <option selected=\"selected\" value=\"");
                    __parameters = new object[1];
                    __parameters[0] = @__w;
                    __PageInspector_EndRenderTracing(__parameters);
                    __parameters = new object[5];
                    __parameters[0] = @__w;
                    __parameters[1] = "/configuration/DatabaseReplication/RemoteDatabaseActions.aspx";
                    __parameters[2] = 2326;
                    __parameters[3] = 33;
                    __parameters[4] = false;
                    __PageInspector_BeginRenderTracing(__parameters);
                    // The option value is the schedule ID, which the select posts under the name
                    // schedule; the visible text is ScheduleName.
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(row["ScheduleID"]));
                    __parameters = new object[1];
                    __parameters[0] = @__w;
                    __PageInspector_EndRenderTracing(__parameters);
                    __parameters = new object[5];
                    __parameters[0] = @__w;
                    __parameters[1] = "/configuration/DatabaseReplication/RemoteDatabaseActions.aspx";
                    __parameters[2] = 2359;
                    __parameters[3] = 2;
                    __parameters[4] = true;
                    __PageInspector_BeginRenderTracing(__parameters);
                    @__w.Write("\">");
                    __parameters = new object[1];
                    __parameters[0] = @__w;
                    __PageInspector_EndRenderTracing(__parameters);
                    __parameters = new object[5];
                    __parameters[0] = @__w;
                    __parameters[1] = "/configuration/DatabaseReplication/RemoteDatabaseActions.aspx";
                    __parameters[2] = 2361;
                    __parameters[3] = 34;
                    __parameters[4] = false;
                    __PageInspector_BeginRenderTracing(__parameters);
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(row["ScheduleName"]));
                    __parameters = new object[1];
                    __parameters[0] = @__w;
                    __PageInspector_EndRenderTracing(__parameters);
                    __parameters = new object[5];
                    __parameters[0] = @__w;
                    __parameters[1] = "/configuration/DatabaseReplication/RemoteDatabaseActions.aspx";
                    __parameters[2] = 2395;
                    __parameters[3] = 30;
                    __parameters[4] = true;
                    __PageInspector_BeginRenderTracing(__parameters);
                    @__w.Write("</option>\n                    ");
                    __parameters = new object[1];
                    __parameters[0] = @__w;
                    __PageInspector_EndRenderTracing(__parameters);
                    __parameters = new object[5];
                    __parameters[0] = @__w;
                    __parameters[1] = "/configuration/DatabaseReplication/RemoteDatabaseActions.aspx";
                    __parameters[2] = 2425;
                    __parameters[3] = 12;
                    __parameters[4] = false;
                    __PageInspector_BeginRenderTracing(__parameters);
                }
                else {
                    __parameters = new object[1];
                    __parameters[0] = @__w;
                    __PageInspector_EndRenderTracing(__parameters);
                    __parameters = new object[5];
                    __parameters[0] = @__w;
                    __parameters[1] = "/configuration/DatabaseReplication/RemoteDatabaseActions.aspx";
                    __parameters[2] = 2437;
                    __parameters[3] = 36;
                    __parameters[4] = true;
                    __PageInspector_BeginRenderTracing(__parameters);
                    // Same option markup as the branch above, without the selected attribute.
                    @__w.Write("\n                    <option value=\"");
                    __parameters = new object[1];
                    __parameters[0] = @__w;
                    __PageInspector_EndRenderTracing(__parameters);
                    __parameters = new object[5];
                    __parameters[0] = @__w;
                    __parameters[1] = "/configuration/DatabaseReplication/RemoteDatabaseActions.aspx";
                    __parameters[2] = 2473;
                    __parameters[3] = 33;
                    __parameters[4] = false;
                    __PageInspector_BeginRenderTracing(__parameters);
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(row["ScheduleID"]));
                    __parameters = new object[1];
                    __parameters[0] = @__w;
                    __PageInspector_EndRenderTracing(__parameters);
                    __parameters = new object[5];
                    __parameters[0] = @__w;
                    __parameters[1] = "/configuration/DatabaseReplication/RemoteDatabaseActions.aspx";
                    __parameters[2] = 2506;
                    __parameters[3] = 2;
                    __parameters[4] = true;
                    __PageInspector_BeginRenderTracing(__parameters);
                    @__w.Write("\">");
                    __parameters = new object[1];
                    __parameters[0] = @__w;
                    __PageInspector_EndRenderTracing(__parameters);
                    __parameters = new object[5];
                    __parameters[0] = @__w;
                    __parameters[1] = "/configuration/DatabaseReplication/RemoteDatabaseActions.aspx";
                    __parameters[2] = 2508;
                    __parameters[3] = 34;
                    __parameters[4] = false;
                    __PageInspector_BeginRenderTracing(__parameters);
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(row["ScheduleName"]));
                    __parameters = new object[1];
                    __parameters[0] = @__w;
                    __PageInspector_EndRenderTracing(__parameters);
                    __parameters = new object[5];
                    __parameters[0] = @__w;
                    __parameters[1] = "/configuration/DatabaseReplication/RemoteDatabaseActions.aspx";
                    __parameters[2] = 2542;
                    __parameters[3] = 30;
                    __parameters[4] = true;
                    __PageInspector_BeginRenderTracing(__parameters);
                    @__w.Write("</option>\n                    ");
                    __parameters = new object[1];
                    __parameters[0] = @__w;
                    __PageInspector_EndRenderTracing(__parameters);
                    __parameters = new object[5];
                    __parameters[0] = @__w;
                    __parameters[1] = "/configuration/DatabaseReplication/RemoteDatabaseActions.aspx";
                    __parameters[2] = 2572;
                    __parameters[3] = 29;
                    __parameters[4] = false;
                    __PageInspector_BeginRenderTracing(__parameters);
                }
            }
            __parameters = new object[1];
            __parameters[0] = @__w;
            __PageInspector_EndRenderTracing(__parameters);
            __parameters = new object[5];
            __parameters[0] = @__w;
            __parameters[1] = "/configuration/DatabaseReplication/RemoteDatabaseActions.aspx";
            __parameters[2] = 2601;
            __parameters[3] = 192;
            __parameters[4] = true;
            __PageInspector_BeginRenderTracing(__parameters);
            // Closes the select and opens the enabled checkbox; a checked box posts enabled=true
            // and an unchecked one posts no enabled value at all.
            @__w.Write("\n            </select>\n            </td>\n        </tr>\n        <tr>\n            <td>" +
                    "<label for=\"enabled\">Enable</label></td>\n            <td><input type=\"checkbo" +
                    "x\" name=\"enabled\" value=\"true\" ");
            __parameters = new object[1];
            __parameters[0] = @__w;
            __PageInspector_EndRenderTracing(__parameters);
            __parameters = new object[5];
            __parameters[0] = @__w;
            __parameters[1] = "/configuration/DatabaseReplication/RemoteDatabaseActions.aspx";
            __parameters[2] = 2793;
            __parameters[3] = 116;
            __parameters[4] = false;
            __PageInspector_BeginRenderTracing(__parameters);
            // Editing mirrors the stored flag; adding starts with the box checked, so a new entry
            // is enabled unless the user clears it.
            if ((this.Request["action"] == "editRemoteDatabase")) {
                // Compares against the text True, which is how Boolean.ToString renders true; a
                // DBNull or any non-Boolean cell, such as an integer 1, leaves the box unchecked.
                if ((this.RemoteDatabase.Rows[0]["enabled"].ToString() == "True")) {
                    __parameters = new object[1];
                    __parameters[0] = @__w;
                    __PageInspector_EndRenderTracing(__parameters);
                    __parameters = new object[5];
                    __parameters[0] = @__w;
                    __parameters[1] = "/configuration/DatabaseReplication/RemoteDatabaseActions.aspx";
                    __parameters[2] = 2909;
                    __parameters[3] = 18;
                    __parameters[4] = true;
                    __PageInspector_BeginRenderTracing(__parameters);
                    @__w.Write("checked=\"checked\" ");
                    __parameters = new object[1];
                    __parameters[0] = @__w;
                    __PageInspector_EndRenderTracing(__parameters);
                    __parameters = new object[5];
                    __parameters[0] = @__w;
                    __parameters[1] = "/configuration/DatabaseReplication/RemoteDatabaseActions.aspx";
                    __parameters[2] = 2927;
                    __parameters[3] = 19;
                    __parameters[4] = false;
                    __PageInspector_BeginRenderTracing(__parameters);
                }
            }
            else {
                __parameters = new object[1];
                __parameters[0] = @__w;
                __PageInspector_EndRenderTracing(__parameters);
                __parameters = new object[5];
                __parameters[0] = @__w;
                __parameters[1] = "/configuration/DatabaseReplication/RemoteDatabaseActions.aspx";
                __parameters[2] = 2946;
                __parameters[3] = 19;
                __parameters[4] = true;
                __PageInspector_BeginRenderTracing(__parameters);
                @__w.Write(" checked=\"checked\" ");
                __parameters = new object[1];
                __parameters[0] = @__w;
                __PageInspector_EndRenderTracing(__parameters);
                __parameters = new object[5];
                __parameters[0] = @__w;
                __parameters[1] = "/configuration/DatabaseReplication/RemoteDatabaseActions.aspx";
                __parameters[2] = 2965;
                __parameters[3] = 7;
                __parameters[4] = false;
                __PageInspector_BeginRenderTracing(__parameters);
            }
            __parameters = new object[1];
            __parameters[0] = @__w;
            __PageInspector_EndRenderTracing(__parameters);
            __parameters = new object[5];
            __parameters[0] = @__w;
            __parameters[1] = "/configuration/DatabaseReplication/RemoteDatabaseActions.aspx";
            __parameters[2] = 2972;
            __parameters[3] = 37;
            __parameters[4] = true;
            __PageInspector_BeginRenderTracing(__parameters);
            // Closes the checkbox and the table; HtmlForm writes its own opening and closing form
            // tags around this delegate's output.
            @__w.Write("></td>\n        </tr>\n    </table>\n\n  ");
            __parameters = new object[1];
            __parameters[0] = @__w;
            __PageInspector_EndRenderTracing(__parameters);
            __parameters = new object[5];
            __parameters[0] = @__w;
            __parameters[1] = "/configuration/DatabaseReplication/RemoteDatabaseActions.aspx";
            __parameters[2] = 3009;
            __parameters[3] = 7;
            __parameters[4] = false;
            __PageInspector_BeginRenderTracing(__parameters);
        }
        /// <summary>
        /// Finds a static tracing method by name through reflection; Type.GetType is called with
        /// throwOnError false, so a missing tracing assembly yields null instead of an exception,
        /// and GetMethod also yields null for an unknown name.
        /// </summary>
        private static global::System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
					var tracerType = global::System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", false, false);
					if(tracerType != null) {
					    return tracerType.GetMethod(helperName);
					}
					return null;
        }
        /// <summary>
        /// Invokes the cached helper as a static method (null target) with the given arguments;
        /// when the helper was not found the call is skipped and rendering continues without
        /// tracing.
        /// </summary>
        private void __PageInspector_SetTraceData(object[] parameters) {
					var method = __PageInspector_SetTraceDataMethod;
					if(method != null) {
					    method.Invoke(null, parameters);
					}
        }
        /// <summary>
        /// Same null-guarded pattern as __PageInspector_SetTraceData, called with five arguments to
        /// open a span before each output chunk.
        /// </summary>
        private void __PageInspector_BeginRenderTracing(object[] parameters) {
					var method = __PageInspector_BeginRenderTracingMethod;
					if(method != null) {
					    method.Invoke(null, parameters);
					}
        }
        /// <summary>
        /// Takes only the writer and closes the current span; it is called before each Begin so
        /// each span is closed before the next one opens.
        /// </summary>
        private void __PageInspector_EndRenderTracing(object[] parameters) {
					var method = __PageInspector_EndRenderTracingMethod;
					if(method != null) {
					    method.Invoke(null, parameters);
					}
        }
        
        /// <summary>
        /// Build a control tree for this page.
        /// </summary>
        /// <remarks>
        /// Auto-generated method.
        /// </remarks>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(configuration_databasereplication_remotedatabaseactions_aspx @__ctrl) {
            // Title is cleared and the response encoding set to UTF-8 before the form is built.
            @__ctrl.Title = "";
            @__ctrl.ResponseEncoding = "utf-8";
            // View state and event validation are both off; the form's fields are plain HTML
            // written by __RenderForm4, not server controls, so they hold no state of their own
            // across posts.
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            this.InitializeCulture();
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl1;
            // Builds the form, which also points Form4 at it.
            @__ctrl1 = this.@__BuildControlForm4();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // The form becomes the page's first and only parsed child, which is why
            // __Render__control1 can fetch it as Controls[0].
            @__parser.AddParsedSubObject(@__ctrl1);
            // Replaces the page's default child rendering with __Render__control1, which decides
            // whether the form is written at all.
            @__ctrl.SetRenderMethodDelegate(new global::System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        /// <summary>
        /// Renders the form only on a first request, not a postback, whose action is
        /// editRemoteDatabase or addRemoteDatabase; any other case, including a missing action,
        /// renders an empty body. For example, ?action=addRemoteDatabase gives empty fields,
        /// ?action=editRemoteDatabase gives fields filled from RemoteDatabase, and a post back to
        /// the page gives nothing.
        /// </summary>
        private void @__Render__control1(global::System.Web.UI.HtmlTextWriter @__w, global::System.Web.UI.Control parameterContainer) {
            object[] __parameters = new object[5];
            __parameters[0] = @__w;
            __parameters[1] = "/configuration/DatabaseReplication/RemoteDatabaseActions.aspx";
            __parameters[2] = 399;
            __parameters[3] = 133;
            __parameters[4] = false;
            __PageInspector_BeginRenderTracing(__parameters);
            if (!this.IsPostBack) {
                // The action is read through Request, so it may come from the query string or a
                // posted field; both comparisons are case-sensitive.
                if ((this.Request["action"] == "editRemoteDatabase")
                            || (this.Request["action"] == "addRemoteDatabase")) {
                    __parameters = new object[1];
                    __parameters[0] = @__w;
                    __PageInspector_EndRenderTracing(__parameters);
                    // Controls[0] is the form added in __BuildControlTree; rendering it runs
                    // __RenderForm4 through the form's render delegate.
                    parameterContainer.Controls[0].RenderControl(@__w);
                    __parameters = new object[5];
                    __parameters[0] = @__w;
                    __parameters[1] = "/configuration/DatabaseReplication/RemoteDatabaseActions.aspx";
                    __parameters[2] = 3016;
                    __parameters[3] = 25;
                    __parameters[4] = true;
                    __PageInspector_BeginRenderTracing(__parameters);
                    @__w.Write("\n    \n    \n    \n    \n    ");
                    __parameters = new object[1];
                    __parameters[0] = @__w;
                    __PageInspector_EndRenderTracing(__parameters);
                    __parameters = new object[5];
                    __parameters[0] = @__w;
                    __parameters[1] = "/configuration/DatabaseReplication/RemoteDatabaseActions.aspx";
                    __parameters[2] = 3041;
                    __parameters[3] = 22;
                    __parameters[4] = false;
                    __PageInspector_BeginRenderTracing(__parameters);
                }
            }
            __parameters = new object[1];
            __parameters[0] = @__w;
            __PageInspector_EndRenderTracing(__parameters);
        }
        
        /// <summary>
        /// FrameworkInitialize method.
        /// </summary>
        /// <remarks>
        /// Auto-generated method.
        /// </remarks>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            // Base setup runs first, then the control tree is built on this same instance, so
            // Form4 exists before Page_Load runs.
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            // Adds the dependency list cached by the first constructor call; all instances share
            // that one list.
            this.AddWrappedFileDependencies(@__fileDependencies);
            // Turns on request validation, so later reads of the Request collections, such as
            // Request["action"] during rendering, throw an exception when a value looks like
            // markup.
            this.Request.ValidateInput();
        }
        
        /// <summary>
        /// Gets a value that indicates the type of execution context needed by the page
        /// </summary>
        /// <remarks>
        /// Auto-generated property.
        /// </remarks>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            // Returns the same fixed value on every call, for every instance of this page type.
            return -203815538;
        }
        
        /// <summary>
        /// ProcessRequest method.
        /// </summary>
        /// <remarks>
        /// Auto-generated method.
        /// </remarks>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(global::System.Web.HttpContext context) {
            // Defers to the base page, which runs the initialize, load and render steps described
            // above.
            base.ProcessRequest(context);
        }
		/// <summary>
		/// Filled once, when the type is first used, by looking up each helper by name; each stays
		/// null when tracing is not installed, which turns the three wrapper methods into no-ops.
		/// </summary>
		private static global::System.Reflection.MethodInfo __PageInspector_SetTraceDataMethod = __PageInspector_LoadHelper("SetTraceData");
		private static global::System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");
		private static global::System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");
	}
}

#pragma warning restore 1591
