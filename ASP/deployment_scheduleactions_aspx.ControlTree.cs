// ASP.deployment_scheduleactions_aspx, the generated class of ~/deployment/ScheduleActions.aspx: what none of its two pieces holds
// (ASP/deployment_scheduleactions_aspx.PageRender.cs: the page's render; ASP/deployment_scheduleactions_aspx.ConfigForm.cs: the
// deployment configuration form's render). Written from them: the constructor, the control tree of the three forms the render
// draws (the schedule dialog, whose fields are those DeploymentSchedules.SaveSchedule reads; the configuration dialog; the asset
// picker), the page inspector's helpers, FrameworkInitialize and the session state the user needs.
namespace ASP {
    using System;
    using System.Collections.Generic;
    using System.Web;

    public partial class deployment_scheduleactions_aspx : System.Web.SessionState.IRequiresSessionState {

        public deployment_scheduleactions_aspx() {
            this.AppRelativeVirtualPath = "~/deployment/ScheduleActions.aspx";
        }

        private void __PageInspector_BeginRenderTracing(object[] parameters) {
        }

        private void __PageInspector_EndRenderTracing(object[] parameters) {
        }

        private System.Web.UI.HtmlControls.HtmlForm __BuildForm(string id, System.Web.UI.RenderMethod render) {
            System.Web.UI.HtmlControls.HtmlForm form = new System.Web.UI.HtmlControls.HtmlForm();
            form.ID = id;
            form.Attributes["class"] = "frmConfigPopup";
            form.SetRenderMethodDelegate(render);
            return form;
        }

        // the schedule dialog (addSchedule, editSchedule&scheduleID=)
        private void __RenderscheduleForm(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            bool edit = Request["action"] == "editSchedule";
            string mode = edit ? CurrentSchedule["ExecutionMode"].ToString() : "Once";
            List<int> weekDays = edit ? bitIntToNumbers(int.Parse(CurrentSchedule["WeekDays"].ToString())) : new List<int>();
            // an Interval schedule's stored days, hours and minutes; for the other modes the edit's script checks the multi radio whose ref names the mode's hours
            TimeSpan every = edit && mode == "Interval" ? new TimeSpan(long.Parse(CurrentSchedule["Interval"].ToString())) : TimeSpan.Zero;
            __w.Write("\r\n    <label style=\"width: 100px;\">Name:</label><input type=\"text\" name=\"name\" class=\"required stylish\" style=\"width: 240px;\" value=\""
                + HttpUtility.HtmlAttributeEncode(edit ? CurrentSchedule["ScheduleName"].ToString() : "") + "\"/><br class=\"clear\"/>");
            __w.Write("\r\n    <label style=\"width: 100px;\">Start:</label><input type=\"text\" id=\"datepicker\" name=\"startTime\" class=\"required stylish\" style=\"width: 240px;\" value=\""
                + HttpUtility.HtmlAttributeEncode((edit ? (DateTime)CurrentSchedule["StartTime"] : DateTime.Now.AddDays(1)).ToString(GARTATRO.User.Current().DateTimeFormat)) + "\"/><br class=\"clear\"/>");
            __w.Write("\r\n    <label style=\"width: 100px;\">Mode:</label><select name=\"executionMode\" class=\"stylish\">");
            foreach (string m in new[] { "Once", "Daily", "Weekly", "Monthly", "Interval" })
                __w.Write("<option value=\"" + m + "\"" + (m == mode ? " selected" : "") + ">" + m + "</option>");
            __w.Write("</select><br class=\"clear\"/>\r\n    <label style=\"width: 100px;\">Week days (1 is Sunday):</label><input type=\"text\" id=\"weekDaysHdn\" name=\"repeatWeekDays\" class=\"stylish\" value=\""
                + string.Join(",", weekDays.ToArray()) + "\"/>");
            __w.Write("<br class=\"clear\"/>\r\n    <label style=\"width: 100px;\">Days:</label><input type=\"text\" id=\"" + (mode == "Interval" ? "intervalDays" : "daysHdn") + "\" name=\"repeatDays\" class=\"stylish\" value=\""
                + HttpUtility.HtmlAttributeEncode(mode == "Interval" ? every.Days.ToString() : edit ? string.Join(",", bitIntToNumbers(int.Parse(CurrentSchedule["MonthDays"].ToString())).ToArray()) : "") + "\"/><br class=\"clear\"/>");
            __w.Write("\r\n    <label style=\"width: 100px;\">Repeat every:</label><input type=\"text\" name=\"repeatHours\" class=\"numeric\" style=\"width: 40px;\" value=\"" + every.Hours + "\"/>h "
                + "<input type=\"text\" name=\"repeatMins\" class=\"numeric\" style=\"width: 40px;\" value=\"" + every.Minutes + "\"/>m<br class=\"clear\"/>");
            __w.Write("\r\n    <label style=\"width: 100px;\">Runs:</label><label><input type=\"radio\" class=\"onceRbtn dayInterval weekInterval monthInterval\" name=\"DayExecuteTimes\" value=\"once\" checked/>once a day</label> "
                + "<label><input type=\"radio\" class=\"multiRbtn\" ref=\"" + (mode == "Weekly" ? "Week" : mode == "Monthly" ? "Month" : "Day") + "Interval\" name=\"DayExecuteTimes\" value=\"multi\"/>every</label>");
            foreach (string interval in new[] { "DayInterval", "WeekInterval", "MonthInterval" })
            {
                __w.Write(" <select name=\"" + interval + "\">");
                foreach (int h in new[] { 1, 2, 3, 4, 6, 8, 12 })
                    __w.Write("<option value=\"" + h + "\">" + h + "</option>");
                __w.Write("</select>");
            }
            __w.Write(" hours\r\n");
        }

        // the asset picker of the configuration dialog (addAssets): the assets of ?action=getassetslist (a row: "asset_" + AssetID, a
        // check box, the name); the checked ones go to the configuration's form: its assets field (the AssetIDs that SaveConfig reads)
        // and the selected assets' table
        private void __RenderaddAssetsForm(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            __w.Write("\r\n    <input type=\"text\" id=\"assetSearch\" class=\"stylish\" placeholder=\"Search\"/>"
                + "\r\n    <table id=\"assetsTbl\" class=\"tablelayout\"><thead><tr><th></th><th>Asset</th></tr></thead><tbody></tbody></table>"
                + "\r\n    <input type=\"submit\" class=\"btn\" value=\"Add\"/>\r\n    <script type=\"text/javascript\">"
                + "\r\n        $(function () {"
                + "\r\n            var list = function () {"
                + "\r\n                $.getJSON(\"" + GARTATRO.General.PathPrefix() + "deployment/ScheduleActions.aspx\", { action: \"getassetslist\", sEcho: 1, iDisplayStart: 0, iDisplayLength: 1000, sSearch: $(\"#assetSearch\").val(), sSortDir_0: \"asc\" }, function (data) {"
                + "\r\n                    var body = $(\"#assetsTbl tbody\").empty();"
                + "\r\n                    $.each(data.aaData, function (i, a) { $(\"<tr/>\").attr(\"id\", a.DT_RowId).append($(\"<td/>\").html(a[0]), $(\"<td/>\").html(a[1])).appendTo(body); });"
                + "\r\n                });"
                + "\r\n            };"
                + "\r\n            list();"
                + "\r\n            $(\"#assetSearch\").on(\"keyup\", list);"
                + "\r\n            $(\"#addAssetsForm\").on(\"submit\", function () {"
                + "\r\n                var ids = $(\"#selectedAssetIds\").val() ? $(\"#selectedAssetIds\").val().split(\",\") : [];"
                + "\r\n                $(\"#assetsTbl input.chksoft:checked\").each(function () {"
                + "\r\n                    var tr = $(this).closest(\"tr\"), id = tr.attr(\"id\").substring(6);"
                + "\r\n                    if ($.inArray(id, ids) < 0) {"
                + "\r\n                        ids.push(id);"
                + "\r\n                        $(\"#selectedAssetsTbl\").append($(\"<tr class='selected'/>\").append($(\"<td style='display:none'/>\").text(id), $(\"<td/>\").text(tr.children().eq(1).text())));"
                + "\r\n                    }"
                + "\r\n                });"
                + "\r\n                $(\"#selectedAssetIds\").val(ids.join(\",\"));"
                + "\r\n                $(\"#selectedAssetsBox\").show();"
                + "\r\n                $(this).closest(\".ui-dialog-content\").dialog(\"close\");"
                + "\r\n                return false;"
                + "\r\n            });"
                + "\r\n        });"
                + "\r\n    </script>\r\n");
        }

        private void __BuildControlTree(deployment_scheduleactions_aspx __ctrl) {
            __ctrl.ResponseEncoding = "utf-8";
            __ctrl.EnableViewState = false;
            __ctrl.EnableEventValidation = false;
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            __parser.AddParsedSubObject(this.__BuildForm("scheduleForm", this.__RenderscheduleForm));
            __parser.AddParsedSubObject(this.__BuildForm("configForm", this.__Render__control2));
            __parser.AddParsedSubObject(this.__BuildForm("addAssetsForm", this.__RenderaddAssetsForm));
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Render__control1));
        }

        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.__BuildControlTree(this);
        }
    }
}
