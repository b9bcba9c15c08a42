// ASP.deployment_deploymentactions_aspx, the generated class of ~/deployment/DeploymentActions.aspx: what none of its pieces
// holds (ASP/deployment_deploymentactions_aspx.cs: the constructor and the step form's builder; ASP/deployment_deploymentactions_aspx.PackageForm.cs: the
// package form and the control tree; ASP/deployment_deploymentactions_aspx.PageRender.cs: the page's render). Written from them:
// the step form's field and render, the page inspector's helpers, FrameworkInitialize and the session state the user needs.
namespace ASP {

    public partial class deployment_deploymentactions_aspx : System.Web.SessionState.IRequiresSessionState {

        protected System.Web.UI.HtmlControls.HtmlForm stepFrm;

        private static System.Reflection.MethodInfo __PageInspector_SetTraceDataMethod = __PageInspector_LoadHelper("SetTraceData");

        private static System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");

        private static System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");

        // the step form (addStep/editStep), lost with the string resource: written plainly with the fields GARTATRO.CF.DeploymentActions.AddStep
        // reads (stepName, type, success, fail, succesCodes and each type's own), filled from the step edited; the page's script shows the
        // section of the chosen type (setTypeForm) and builds its command
        private void __RenderstepFrm(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            System.Func<string, string> v = column => CurrentStep == null ? "" : System.Web.HttpUtility.HtmlAttributeEncode(CurrentStep[column].ToString());
            System.Func<string, bool, string> flag = (option, isNew) => (CurrentStep == null ? isNew : (CurrentStep["MSIParameters"] + " " + CurrentStep["Parameters"]).Contains(option)) ? " checked=\"checked\"" : "";
            System.Action<string> routes = column => {
                string current = CurrentStep == null ? "-1" : CurrentStep[column].ToString();
                __w.Write("<select name=\"" + (column == "OnSuccess" ? "success" : "fail") + "\">");
                foreach (var route in new[] { new[] { "-1", "Next" }, new[] { "-2", "Stop(Success)" }, new[] { "-3", "Stop(Failure)" } })
                    __w.Write("<option value=\"" + route[0] + "\"" + (current == route[0] ? " selected=\"selected\"" : "") + ">" + route[1] + "</option>");
                foreach (System.Data.DataRow step in steps.Rows)
                    __w.Write("<option value=\"" + step["StepNr"] + "\"" + (current == step["StepNr"].ToString() ? " selected=\"selected\"" : "") + ">Step " + step["StepNr"] + "</option>");
                __w.Write("</select>");
            };
            __w.Write("\r\n    <table>\r\n        <tr><td><label for=\"stepNameTxt\">Step Name</label></td><td><input type=\"text\" id=\"stepNameTxt\" name=\"stepName\" class=\"stylish required\" value=\"" + v("StepName") + "\"/></td></tr>\r\n        <tr><td><label for=\"typeSelect\">Type</label></td><td><select id=\"typeSelect\" name=\"type\">");
            foreach (System.Data.DataRow type in stepTypes.Rows)
                __w.Write("<option value=\"" + type["StepType"] + "\"" + (CurrentStep != null && CurrentStep["StepType"].ToString() == type["StepType"].ToString() ? " selected=\"selected\"" : "") + ">" + System.Web.HttpUtility.HtmlEncode(type["StepTypeName"]) + "</option>");
            __w.Write("</select></td></tr>\r\n        <tr><td><label>On Success</label></td><td>");
            routes("OnSuccess");
            __w.Write("</td></tr>\r\n        <tr><td><label>On Failure</label></td><td>");
            routes("OnFailure");
            __w.Write("</td></tr>\r\n        <tr><td><label for=\"succesCodesTxt\">Success Codes</label></td><td><input type=\"text\" id=\"succesCodesTxt\" name=\"succesCodes\" class=\"stylish\" value=\"" + (CurrentStep == null ? "0" : v("Exitcodes")) + "\"/></td></tr>\r\n    </table>\r\n" +
                "    <table class=\"typeSection\" id=\"installerSection\">\r\n        <tr><td><label for=\"pathTxt\">Path</label></td><td><input type=\"text\" id=\"pathTxt\" name=\"path\" class=\"stylish\" value=\"" + v("Path") + "\"/></td></tr>\r\n" +
                "        <tr><td><label for=\"installParamsTxt\">Parameters</label></td><td><input type=\"text\" id=\"installParamsTxt\" name=\"parameters\" class=\"stylish commandPart\" value=\"" + v("Parameters") + "\"/></td></tr>\r\n" +
                "        <tr id=\"msiRow\"><td><label for=\"msiOperationSel\">MSI</label></td><td><select id=\"msiOperationSel\" name=\"msiOperation\"><option value=\"/i\">Install</option><option value=\"/f\"" + (v("MSIParameters").StartsWith("/f") ? " selected=\"selected\"" : "") + ">Repair</option></select>" +
                " <input type=\"checkbox\" id=\"msiQuietChk\" name=\"msiQuiet\" value=\"/quiet\"" + flag("/quiet", true) + "/> <label for=\"msiQuietChk\">Quiet</label>" +
                " <input type=\"checkbox\" id=\"msiNoRestartChk\" name=\"msiNoRestart\" value=\"/norestart\"" + flag("/norestart", true) + "/> <label for=\"msiNoRestartChk\">No Restart</label></td></tr>\r\n" +
                "        <tr><td><label for=\"installCommandTxt\">Command</label></td><td><input type=\"text\" id=\"installCommandTxt\" name=\"command\" class=\"stylish\" readonly=\"readonly\"/> <input type=\"checkbox\" id=\"installCustomCheck\" name=\"editMode\" class=\"customCheck\"/> <label for=\"installCustomCheck\">Custom</label></td></tr>\r\n    </table>\r\n" +
                "    <table class=\"typeSection\" id=\"commandSection\">\r\n        <tr><td><label for=\"commandTxt\">Command</label></td><td><input type=\"text\" id=\"commandTxt\" name=\"command\" class=\"stylish\" value=\"" + v("Commandline") + "\"/></td></tr>\r\n    </table>\r\n" +
                "    <table class=\"typeSection\" id=\"killprocessSection\">\r\n        <tr><td><label for=\"processNameTxt\">Process Name</label></td><td><input type=\"text\" id=\"processNameTxt\" name=\"processName\" class=\"stylish commandPart\" value=\"" + v("Path") + "\"/></td></tr>\r\n" +
                "        <tr><td></td><td><input type=\"checkbox\" id=\"forceParamChk\" name=\"forceParam\" value=\"/F\"" + flag("/F", true) + "/> <label for=\"forceParamChk\">Force</label>" +
                " <input type=\"checkbox\" id=\"childKillParamChk\" name=\"childKillParam\" value=\"/T\"" + flag("/T", false) + "/> <label for=\"childKillParamChk\">Child Processes</label></td></tr>\r\n" +
                "        <tr><td><label for=\"killCommandTxt\">Command</label></td><td><input type=\"text\" id=\"killCommandTxt\" name=\"command\" class=\"stylish\" readonly=\"readonly\"/> <input type=\"checkbox\" id=\"killCustomCheck\" name=\"editMode\" class=\"customCheck\"/> <label for=\"killCustomCheck\">Custom</label></td></tr>\r\n    </table>\r\n" +
                "    <table class=\"typeSection\" id=\"scriptSection\">\r\n        <tr><td><label for=\"scriptPathTxt\">Path</label></td><td><input type=\"text\" id=\"scriptPathTxt\" name=\"path\" class=\"stylish\" value=\"" + v("Path") + "\"/></td></tr>\r\n" +
                "        <tr><td><label for=\"scriptParamsTxt\">Parameters</label></td><td><input type=\"text\" id=\"scriptParamsTxt\" name=\"parameters\" class=\"stylish commandPart\" value=\"" + v("Parameters") + "\"/></td></tr>\r\n" +
                "        <tr><td><label for=\"scriptCommandTxt\">Command</label></td><td><input type=\"text\" id=\"scriptCommandTxt\" name=\"command\" class=\"stylish\" readonly=\"readonly\"/> <input type=\"checkbox\" id=\"scriptCustomCheck\" name=\"editMode\" class=\"customCheck\"/> <label for=\"scriptCustomCheck\">Custom</label></td></tr>\r\n    </table>\r\n" +
                "    <table class=\"typeSection\" id=\"msiuninstallerSection\">\r\n        <tr><td><label for=\"msiNameTxt\">Software Name</label></td><td><input type=\"text\" id=\"msiNameTxt\" name=\"MSIName\" class=\"stylish\" value=\"" + v("MSIName") + "\"/></td></tr>\r\n" +
                "        <tr><td><label for=\"msiVersionTxt\">Version</label></td><td><input type=\"text\" id=\"msiVersionTxt\" name=\"MSIVersion\" class=\"stylish\" value=\"" + v("MSIVersion") + "\"/></td></tr>\r\n    </table>\r\n" +
                "    <div class=\"conditionTypeSection\" id=\"conditionSection\">\r\n        <table id=\"conditionTbl\">\r\n            <thead><tr><th>Condition</th><th>Specification</th><th>Value Name</th><th>Operator</th><th>Value</th><th></th></tr></thead>\r\n            <tbody>");
            // the step's conditions, and a hidden row that "Add Condition" copies
            System.Collections.Generic.List<System.Data.DataRow> conditions = new System.Collections.Generic.List<System.Data.DataRow>();
            if (StepConditions != null) foreach (System.Data.DataRow c in StepConditions.Rows) conditions.Add(c);
            conditions.Add(null);
            foreach (System.Data.DataRow c in conditions) {
                System.Func<string, string> cv = column => c == null ? "" : System.Web.HttpUtility.HtmlAttributeEncode(c[column].ToString());
                __w.Write("\r\n                <tr id=\"" + (c == null ? "conditionTemplate\" style=\"display: none" : cv("ConditionID")) + "\"><td><select class=\"cType\">");
                foreach (System.Data.DataRow type in ConditionTypes.Rows)
                    __w.Write("<option value=\"" + type["ConditionTypeID"] + "\"" + (cv("ConditionTypeID") == type["ConditionTypeID"].ToString() ? " selected=\"selected\"" : "") + ">" + System.Web.HttpUtility.HtmlEncode(type["TypeName"]) + "</option>");
                __w.Write("</select></td><td><input type=\"text\" class=\"cSpecOne\" value=\"" + cv("SpecificationOne") + "\"/></td><td><input type=\"text\" class=\"cSpecTwo\" value=\"" + cv("SpecificationTwo") + "\"/></td><td><select class=\"cName\"><option value=\"\"></option>");
                System.Collections.Generic.HashSet<string> names = new System.Collections.Generic.HashSet<string>();
                foreach (System.Data.DataTable typeNames in ConditionNames.Values)
                    foreach (System.Data.DataRow name in typeNames.Rows)
                        if (names.Add(name["ConditionNameID"].ToString()))
                            __w.Write("<option value=\"" + name["ConditionNameID"] + "\"" + (cv("ConditionNameID") == name["ConditionNameID"].ToString() ? " selected=\"selected\"" : "") + ">" + System.Web.HttpUtility.HtmlEncode(name["ConditionName"]) + "</option>");
                __w.Write("</select></td><td><input type=\"text\" class=\"cValue\" value=\"" + cv("Value") + "\"/></td><td><a href=\"#\" class=\"delCondition\">Delete</a></td></tr>");
            }
            __w.Write("\r\n            </tbody>\r\n        </table>\r\n        <a href=\"#\" id=\"addConditionBtn\">Add Condition</a>\r\n        <input type=\"hidden\" id=\"conditionsTxt\" name=\"conditions\" value=\"{}\"/>\r\n    </div>\r\n");
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.__BuildControlTree(this);
        }
    }
}
