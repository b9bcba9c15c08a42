/*
 * Builds the controls of the add-scanning-target form and attaches them to it: text boxes for
 * directory, NetBIOS, workgroup, IP range, ping timeout and ports, option and weekday checkboxes,
 * and a recurrence number input. Two shared helpers give every text box and checkbox the same
 * setup: page skin first, then ID, class and style or text. Each builder stores its control in the
 * matching page field before returning it, so page code can read the values after the form is
 * built. The form builder calls the builders in a fixed order and hands rendering to a separate
 * render method.
 */
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace ASP
{
    public partial class scanning_scanningmethods_scanningserveractions_aspx
    {
        /// <summary>
        /// Applies the page's stylesheet skin before setting ID, class and style, so the values set
        /// afterwards win over any skin value for those properties.
        /// </summary>
        private TextBox BuildTextBox(string id, string cssClass, string style)
        {
            TextBox box = new TextBox();
            box.ApplyStyleSheetSkin(this);
            box.ID = id;
            // The class strings such as "required ipv4 startip" are the only input rules set on
            // these boxes; no server-side validator is attached here.
            box.CssClass = cssClass;
            // Width goes in as a raw style attribute rather than through the Width property, so it
            // renders exactly as written.
            box.Attributes["style"] = style;
            return box;
        }

        /// <summary>
        /// isChecked is only the initial state; on postback the posted value replaces it.
        /// </summary>
        private CheckBox BuildCheckBox(string id, string text, bool isChecked)
        {
            CheckBox box = new CheckBox();
            box.ApplyStyleSheetSkin(this);
            box.ID = id;
            box.Text = text;
            box.Checked = isChecked;
            return box;
        }

        private TextBox __BuildControlAdsi()
        {
            Adsi = BuildTextBox("Adsi", "required adsi", "width: 230px;");
            return Adsi;
        }

        private TextBox __BuildControlDomNetbios()
        {
            DomNetbios = BuildTextBox("DomNetbios", "required netbios", "width: 230px;");
            return DomNetbios;
        }

        private TextBox __BuildControlWorkgroupTxt()
        {
            WorkgroupTxt = BuildTextBox("WorkgroupTxt", "required", "width: 230px;");
            return WorkgroupTxt;
        }

        private TextBox __BuildControltxtIpStart()
        {
            txtIpStart = BuildTextBox("txtIpStart", "required ipv4 startip", "width: 230px;");
            return txtIpStart;
        }

        private TextBox __BuildControltxtIpend()
        {
            txtIpend = BuildTextBox("txtIpend", "required ipv4 endip", "width: 230px;");
            return txtIpend;
        }

        private TextBox __BuildControltxtPingTimeout()
        {
            txtPingTimeout = BuildTextBox("txtPingTimeout", "required digits", "width:36px;");
            // The default is 2, and MaxLength 2 caps typed input at two characters, so "99" fits
            // but "100" cannot be entered.
            txtPingTimeout.Text = "2";
            txtPingTimeout.MaxLength = 2;
            return txtPingTimeout;
        }

        private CheckBox __BuildControlchPing()
        {
            chPing = BuildCheckBox("chPing", "Don't ping", false);
            return chPing;
        }

        private CheckBox __BuildControlsavePingedId()
        {
            savePingedId = BuildCheckBox("savePingedId", "Save pinged IP", true);
            return savePingedId;
        }

        private CheckBox __BuildControlchWindows()
        {
            chWindows = BuildCheckBox("chWindows", "Ignore Windows", false);
            return chWindows;
        }

        private CheckBox __BuildControlchNewWindowsOnly()
        {
            chNewWindowsOnly = BuildCheckBox("chNewWindowsOnly", "Scan New Windows Only", false);
            return chNewWindowsOnly;
        }

        private CheckBox __BuildControlchNoSSH()
        {
            chNoSSH = BuildCheckBox("chNoSSH", "No SSH", false);
            return chNoSSH;
        }

        private TextBox __BuildControlSSHPort()
        {
            SSHPort = BuildTextBox("SSHPort", "required digits", "width:30px;");
            // Defaults to 22, but unlike the ping timeout there is no MaxLength, so the port
            // length is limited only by the "digits" class rule.
            SSHPort.Text = "22";
            return SSHPort;
        }

        private TextBox __BuildControlSIPPort()
        {
            SIPPort = BuildTextBox("SIPPort", "required digits", "width:60px;");
            // Defaults to 5060, in a wider 60px box than the SSH port.
            SIPPort.Text = "5060";
            return SIPPort;
        }

        private CheckBox __BuildControlchMon()
        {
            // All seven weekday boxes start checked, so a new target defaults to every day.
            chMon = BuildCheckBox("chMon", "Monday", true);
            return chMon;
        }

        private CheckBox __BuildControlchTue()
        {
            chTue = BuildCheckBox("chTue", "Tuesday", true);
            return chTue;
        }

        private CheckBox __BuildControlchWed()
        {
            chWed = BuildCheckBox("chWed", "Wednesday", true);
            return chWed;
        }

        private CheckBox __BuildControlchThu()
        {
            chThu = BuildCheckBox("chThu", "Thursday", true);
            return chThu;
        }

        private CheckBox __BuildControlchFri()
        {
            chFri = BuildCheckBox("chFri", "Friday", true);
            return chFri;
        }

        private CheckBox __BuildControlchSat()
        {
            chSat = BuildCheckBox("chSat", "Saturday", true);
            return chSat;
        }

        private CheckBox __BuildControlchSun()
        {
            chSun = BuildCheckBox("chSun", "Sunday", true);
            return chSun;
        }

        private CheckBox __BuildControlchRecur()
        {
            // The label text ends with a space, which is kept in the rendered text.
            chRecur = BuildCheckBox("chRecur", "Recurring every ", false);
            return chRecur;
        }

        private HtmlInputText __BuildControltxtRecurr()
        {
            // Uses a plain HTML input rather than a TextBox, so no skin is applied and the class,
            // style and value are written as attributes directly.
            HtmlInputText input = new HtmlInputText();
            txtRecurr = input;
            input.ID = "txtRecurr";
            // Name is set explicitly alongside ID, so the posted field key is "txtRecurr".
            input.Name = "txtRecurr";
            input.Attributes["class"] = "number";
            input.Value = "1";
            input.Attributes["style"] = "margin-left: 10px; width: 35px;";
            // Turning autocomplete off stops the browser from offering earlier entries for the
            // recurrence count, which defaults to 1.
            input.Attributes["autocomplete"] = "off";
            return input;
        }

        private CheckBox __BuildControlDNSCheck()
        {
            DNSCheck = BuildCheckBox("DNSCheck", "Use DNS name", false);
            // Adds a "name" attribute that differs from the control's ID "DNSCheck"; the ID and
            // Text set by the helper are left unchanged.
            DNSCheck.Attributes["name"] = "chDNSg";
            return DNSCheck;
        }

        private CheckBox __BuildControlenabledcheck()
        {
            enabledcheck = BuildCheckBox("enabledcheck", "Enable", true);
            return enabledcheck;
        }

        private HtmlForm __BuildControladdscanningtargetfrm()
        {
            HtmlForm form = new HtmlForm();
            addscanningtargetfrm = form;
            form.Attributes["class"] = "frmConfigPopup";
            form.ID = "addscanningtargetfrm";
            form.Attributes["style"] = "max-height: 550px;";

            // Children are added through IParserAccessor, the same path markup parsing uses, and
            // each call appends, so this call order fixes the child order in the form's Controls
            // collection.
            IParserAccessor parser = form;
            // Target and DomDNS come from builders defined elsewhere in this class and are placed
            // ahead of the directory fields.
            parser.AddParsedSubObject(__BuildControlTarget());
            parser.AddParsedSubObject(__BuildControlDomDNS());
            parser.AddParsedSubObject(__BuildControlAdsi());
            parser.AddParsedSubObject(__BuildControlDomNetbios());
            parser.AddParsedSubObject(__BuildControlWorkgroupTxt());
            parser.AddParsedSubObject(__BuildControltxtIpStart());
            parser.AddParsedSubObject(__BuildControltxtIpend());
            parser.AddParsedSubObject(__BuildControltxtPingTimeout());
            parser.AddParsedSubObject(__BuildControlchPing());
            parser.AddParsedSubObject(__BuildControlsavePingedId());
            parser.AddParsedSubObject(__BuildControlchWindows());
            parser.AddParsedSubObject(__BuildControlchNewWindowsOnly());
            parser.AddParsedSubObject(__BuildControlchNoSSH());
            parser.AddParsedSubObject(__BuildControlSSHPort());
            parser.AddParsedSubObject(__BuildControlSIPPort());
            parser.AddParsedSubObject(__BuildControlchMon());
            parser.AddParsedSubObject(__BuildControlchTue());
            parser.AddParsedSubObject(__BuildControlchWed());
            parser.AddParsedSubObject(__BuildControlchThu());
            parser.AddParsedSubObject(__BuildControlchFri());
            parser.AddParsedSubObject(__BuildControlchSat());
            parser.AddParsedSubObject(__BuildControlchSun());
            parser.AddParsedSubObject(__BuildControlchRecur());
            parser.AddParsedSubObject(__BuildControltxtRecurr());
            parser.AddParsedSubObject(__BuildControlDNSCheck());
            parser.AddParsedSubObject(__BuildControlenabledcheck());

            // With a render delegate set, the form no longer renders its children one by one on
            // its own; __Renderaddscanningtargetfrm decides the output, so a control added above
            // but not written there is left out of the page.
            form.SetRenderMethodDelegate(new RenderMethod(__Renderaddscanningtargetfrm));
            return form;
        }
    }
}
