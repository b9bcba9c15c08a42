using System.Web.UI;

namespace ASP
{
    // What none of the pieces of the generated class holds: the tracing helpers' methods, the page's own rendering
    // (the dialog of the asked action; nothing on a postback, where the action writes its JSON answer), the edit
    // dialog's rendering, and the framework's entry points.
    public partial class scanning_scanningmethods_scanningserveractions_aspx : System.Web.SessionState.IRequiresSessionState
    {
        private static System.Reflection.MethodInfo __PageInspector_SetTraceDataMethod = __PageInspector_LoadHelper("SetTraceData");
        private static System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");
        private static System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");

        private void @__Render__control1(HtmlTextWriter @__w, Control parameterContainer)
        {
            if (IsPostBack)
            {
                return;
            }
            switch (Action)
            {
                case "addscanningtext":
                    parameterContainer.Controls[0].RenderControl(@__w);
                    break;
                case "frmaddexclusion":
                    parameterContainer.Controls[1].RenderControl(@__w);
                    break;
                case "loadimportranges":
                    parameterContainer.Controls[2].RenderControl(@__w);
                    break;
                case "acteditexclusion":
                    parameterContainer.Controls[3].RenderControl(@__w);
                    break;
                case "actaddscanningtarget":
                    parameterContainer.Controls[4].RenderControl(@__w);
                    break;
                case "actEditScanTarget":
                    parameterContainer.Controls[5].RenderControl(@__w);
                    break;
                case "AddPreferredDomainController":
                case "EditPreferredDomainController":
                    parameterContainer.Controls[6].RenderControl(@__w);
                    break;
                case "changeExclusionServers":
                    parameterContainer.Controls[7].RenderControl(@__w);
                    break;
                case "delExclude":
                    parameterContainer.Controls[8].RenderControl(@__w);
                    break;
            }
        }

        // The edit dialog (its render is lost): the add dialog's rows for the target's type, filled from the target that actEditScanTarget's
        // GET loaded, its fields named as SaveScanningTarget's saves read them, with the type (the add's select, fixed) and the target's key
        // as they were (UniqueInformation: the domain's "Domainname(Netbiosname)", else UniqueInfo)
        private void @__RenderacteditscantargetFrm(HtmlTextWriter @__w, Control parameterContainer)
        {
            Fill(Target, "target", "Scantarget"); Fill(Adsi, null, "Scantarget"); Fill(DomDNS, null, "Domainname"); Fill(DomNetbios, "Netbiosdomain", "Netbiosdomain");
            Fill(DomNetbios, null, "Netbiosname"); Fill(WorkgroupTxt, "workgroup", "Workgroup"); Fill(txtIpStart, "Ipstart", "Ipstart"); Fill(txtIpend, "Ipend", "Ipend");
            Fill(txtPingTimeout, "PingTimeout", "PingTimeout"); Fill(chPing, null, "DontPing"); Fill(savePingedId, null, "SavePingedIP"); Fill(chWindows, null, "IPIgnoreWindows");
            Fill(chNewWindowsOnly, null, "IPIgnoreKnownWindows"); Fill(chNoSSH, null, "NoSSH"); Fill(SSHPort, null, "SSHport"); Fill(SIPPort, null, "SIPPort");
            System.Web.UI.WebControls.CheckBox[] days = { chMon, chTue, chWed, chThu, chFri, chSat, chSun };
            for (int d = 0; d < days.Length; d++) Fill(days[d], "chkDay" + (d + 1), "Day" + (d + 1));
            Fill(chRecur, "chRecurringip", "Recurring"); Fill(DNSCheck, "chDNSg", "DNS"); Fill(enabledcheck, "Enabled", "Enabled");
            txtRecurr.Value = Stored("Waittime", Stored("EveryXvalue", txtRecurr.Value));
            string unique = Request["type"] == "1" ? Stored("Domainname", "") + "(" + Stored("Netbiosname", "") + ")" : Request["UniqueInfo"];
            @__w.Write("\r\n        <input type=\"hidden\" name=\"ScanningTarget\" value=\"" + System.Web.HttpUtility.HtmlEncode(Request["type"]) + "\"/>");
            @__w.Write("\r\n        <input type=\"hidden\" name=\"UniqueInformation\" value=\"" + System.Web.HttpUtility.HtmlEncode(unique) + "\"/>");
            @__Renderaddscanningtargetfrm(@__w, addscanningtargetfrm);
        }

        // a field of the add dialog renamed (name: as the edit's save reads it) and given the target's column, where it has one
        private void Fill(System.Web.UI.WebControls.WebControl field, string name, string column)
        {
            string value = Stored(column, null);
            if (name != null) field.ID = name;
            if (value != null && field is System.Web.UI.WebControls.CheckBox) ((System.Web.UI.WebControls.CheckBox)field).Checked = value == "1" || value == "True";
            else if (value != null) ((System.Web.UI.WebControls.TextBox)field).Text = value;
        }

        // the edited target's column (CurrentInformation; a time as HH:mm), else otherwise: the add dialog's default
        private string Stored(string column, string otherwise)
        {
            object value = CurrentInformation != null && CurrentInformation.Table.Columns.Contains(column) ? CurrentInformation[column] : null;
            return value == null || value == System.DBNull.Value ? otherwise : value is System.DateTime ? ((System.DateTime)value).ToString("HH:mm") : value.ToString();
        }

        private string Selected(object value, string column)
        {
            return Stored(column, null) == value.ToString() ? " selected=\"selected\"" : "";
        }

        // an edited domain's OU or site filters, one a line
        private static string Lines(System.Data.DataTable filters, string column)
        {
            string lines = "";
            if (filters != null) foreach (System.Data.DataRow row in filters.Rows) lines += row[column] + "\n";
            return System.Web.HttpUtility.HtmlEncode(lines.TrimEnd('\n'));
        }

        protected override void FrameworkInitialize()
        {
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(@__fileDependencies);
            this.Request.ValidateInput();
        }

        public override int GetTypeHashCode()
        {
            return 1287640233;
        }

        public override void ProcessRequest(System.Web.HttpContext context)
        {
            base.ProcessRequest(context);
        }
    }
}
