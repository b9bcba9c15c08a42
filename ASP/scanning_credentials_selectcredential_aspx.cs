/*
 * Renders the body of a credential-selection dialog as hand-written HTML, script and CSS rather
 * than through server controls. FrameworkInitialize builds a one-control tree: a form whose render
 * delegate writes new-target inputs, plus a page render delegate that writes everything else and
 * renders that form as Controls[0]. Request values new, type, mtype, currentCred and id pick which
 * markup and script branches are written. The credential list comes from the Result table, and the
 * IP range options come from IPranges and ScanServers, all supplied by the base class. Nothing is
 * written on postback.
 */
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;

namespace ASP
{
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class scanning_credentials_selectcredential_aspx : global::Configuration_Credentials_SelectCredential, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler
    {
        private static bool initialized;

        /// <summary>
        /// Handed to SetStringResourcePointer with offset 0 in FrameworkInitialize.
        /// </summary>
        private static object stringResource;

        /// <summary>
        /// Sets the app-relative path that relative URLs on this page resolve against;
        /// ScriptTimeout is measured in seconds.
        /// </summary>
        public scanning_credentials_selectcredential_aspx()
        {
            base.AppRelativeVirtualPath = "~/Scanning/Credentials/SelectCredential.aspx";
            if (!initialized)
            {
                initialized = true;
            }
            this.Server.ScriptTimeout = 30000000;
        }

        private HtmlForm BuildControlForm1()
        {
            HtmlForm form = new HtmlForm();
            this.Form1 = form;
            form.ID = "Form1";
            // HtmlForm still writes its own form tags, but its inner content comes from
            // RenderForm1 instead of child controls.
            form.SetRenderMethodDelegate(new RenderMethod(this.RenderForm1));
            return form;
        }

        private void RenderForm1(HtmlTextWriter output, Control parameterContainer)
        {
            output.Write("\r\n        <input type=\"hidden\" name=\"selected\" id=\"selected\"/>\r\n        <table>\r\n        ");

            // Without new=1 the form keeps its tags but gets no inputs, and only the hidden
            // selected field is written.
            if (this.Request["new"] == "1")
            {
                // Only mapping requests get the mtype select; the change handler in RenderPage
                // uses it to swap the newID cell with the IP range cell.
                if (this.Request["type"] == "mapping")
                {
                    output.Write("\r\n          <tr>\r\n              <td><label class=\"lbln\" style=\"width: 140px;\">Mapping type:</label></td>\r\n              <td>\r\n                <select id=\"mtype\" name=\"mtype\">\r\n                    <option value=\"ipr\">IP Range</option>\r\n                    <option value=\"ip\">IP Address</option>\r\n                    <option value=\"dom\">Workgroup or Domain</option>\r\n                    <option value=\"windows\">Windows Computer</option>\r\n                </select>\r\n              </td>\r\n          </tr>");
                }

                output.Write("\r\n          \r\n          <tr>\r\n              <td>\r\n                  ");

                // The indexer searches query string, form, cookies and server variables, while the
                // uniquewin branch reads only the query string; the same three-way test repeats at
                // the class list below, so both must change together.
                if (this.Request["type"] == "Windows" || this.Request["type"] == "mapping")
                {
                    output.Write("\r\n                        <label class=\"lbln\" style=\"width: 140px;\">Domain or Workgroup:</label>\r\n                  ");
                }
                else if (this.Request.QueryString["type"] == "uniquewin")
                {
                    output.Write("\r\n                        <label class=\"lbln\" style=\"width: 140px;\">\"Domain\\Computername\":</label>\r\n                  ");
                }
                else
                {
                    output.Write("\r\n                        <label class=\"lbln\" style=\"width: 140px;\">IP Address:</label>\r\n                  ");
                }

                output.Write("\r\n              </td>\r\n              <td>\r\n                <input type=\"text\" id=\"newID\" class=\"required ");

                // These class names end up on the newID input; ipv4 also gets a 125px width from
                // the style block in RenderPage unless type is iprange.
                if (this.Request["type"] == "Windows" || this.Request["type"] == "mapping")
                {
                    output.Write("netbios");
                }
                else if (this.Request.QueryString["type"] == "uniquewin")
                {
                    output.Write(" uniquewindows netbios ");
                }
                else
                {
                    output.Write("ipv4");
                }

                output.Write("\" name=\"newID\"/>\r\n              </td>\r\n              <td class=\"hide\" id=\"iprangetd\">\r\n                <select id=\"iprangeselect\" name=\"iprangeselect\">\r\n                    ");

                foreach (DataRow dr in IPranges.Rows)
                {
                    output.Write("\r\n                        <option value=\"");
                    output.Write(HttpUtility.HtmlEncode(dr["IprangeID"]));
                    output.Write("\">");
                    output.Write(HttpUtility.HtmlEncode(dr["Ipstart"]));
                    output.Write(" - ");
                    output.Write(HttpUtility.HtmlEncode(dr["Ipend"]));
                    output.Write("&nbsp;");
                    // With one scan server or fewer the suffix is an empty string, so the option
                    // text ends at the non-breaking space.
                    output.Write(HttpUtility.HtmlEncode(ScanServers.Rows.Count > 1 ? "(" + dr["Servername"] + ")" : ""));
                    output.Write("</option>\r\n                    ");
                }

                output.Write("\r\n                </select>\r\n              </td>\r\n          </tr>\r\n      </table>\r\n      <input type=\"hidden\" id=\"iprangetext\" name=\"iprangetext\"/>\r\n        <br />\r\n      ");
            }
        }

        private void BuildControlTree(scanning_credentials_selectcredential_aspx page)
        {
            page.ResponseEncoding = "utf-8";
            page.EnableViewState = false;
            page.EnableEventValidation = false;
            this.InitializeCulture();
            HtmlForm form = this.BuildControlForm1();
            IParserAccessor parser = page;
            // The form becomes the page's first child, which RenderPage relies on when it renders
            // parameterContainer.Controls[0].
            parser.AddParsedSubObject(form);
            page.SetRenderMethodDelegate(new RenderMethod(this.RenderPage));
        }

        private void RenderPage(HtmlTextWriter output, Control parameterContainer)
        {
            // No-cache headers are set during rendering, so the dialog is fetched fresh each time
            // it opens.
            this.Response.CacheControl = "no-cache";
            this.Response.AddHeader("Pragma", "no-cache");
            this.Response.Expires = -1;

            // All output sits inside this check, so a postback gets an empty response.
            if (!this.IsPostBack)
            {
                // The first dialog button starts disabled; recountCredentials re-enables it once
                // at least one entry is selected.
                output.Write("\r\n <script type=\"text/javascript\">\r\n     $(\".ui-dialog-buttonset\").children().first().addClass(\"ui-state-disabled\");\r\n     $(\".ui-dialog-buttonset\").children().first(\"button\").prop(\"disabled\", true);\r\n\r\n    ");

                // A windows mapping gets a fixed "Change" label, while other requests get "Add",
                // which recountCredentials rewrites with a count, e.g. "Add (3)".
                if (this.Request["mtype"] == "windows")
                {
                    output.Write(" \r\n        $('#DialogLoader').parent().find(\".ui-dialog-buttonset\").children().first().find(\".ui-button-text\").html(\"Change\");\r\n    ");
                }
                else
                {
                    output.Write("\r\n        $('#DialogLoader').parent().find(\".ui-dialog-buttonset\").children().first().find(\".ui-button-text\").html(\"Add\");\r\n    ");
                }

                // The selected entries' element ids are stored as a JSON array in the hidden
                // selected field, e.g. ["5","9"], which SelectCredentialData then serializes with
                // the form.
                output.Write("\r\n    function recountCredentials() {\r\n        var selectedrows = $(\".popupselect li.selected\");\r\n        $(\"#selected\").val(JSON.stringify(selectedrows.map(function () { return this.id; }).get()));\r\n        ");

                if (this.Request["mtype"] != "windows")
                {
                    output.Write(" $('#DialogLoader').parent().find(\".ui-dialog-buttonset\").children().first().find(\".ui-button-text\").html(\"Add (\" + selectedrows.length + \")\"); ");
                }

                output.Write("\r\n        $(\".ui-dialog-buttonset\").children().first().toggleClass(\"ui-state-disabled\", selectedrows.length == 0).prop(\"disabled\", selectedrows.length == 0);\r\n    }\r\n    $(document).on(\"click\", \".popupselect li\", function () {\r\n        $(this).toggleClass(\"selected\");\r\n        recountCredentials();\r\n    });\r\n");

                // For these requests only entries with the Windows class stay visible.
                if (this.Request["new"] == "1" || this.Request["mtype"] == "windows" || this.Request["mtype"] == "dom")
                {
                    output.Write("\r\n        $(document).ready(function(e) {\r\n            $('.popupselect li').not('.Windows').hide();\r\n        });\r\n    ");
                }

                output.Write("\r\n\r\n    \r\n    $(document).ready(function() {\r\n        ");

                if (this.Request["new"] == "1")
                {
                    output.Write("\r\n        $(\"#mtype\").change(function () {\r\n            var ipr = $(this).val() == \"ipr\";\r\n            $(\"#iprangetd\").toggleClass(\"hide\", !ipr);\r\n            $(\"#newID\").closest(\"td\").toggleClass(\"hide\", ipr);\r\n        }).trigger(\"change\");\r\n        $(\"#iprangeselect\").change(function () { $(\"#iprangetext\").val($(\"option:selected\", this).text()); }).trigger(\"change\");\r\n");
                }

                output.Write("\r\n        recountCredentials();\r\n\r\n        ");

                // Clicking the current credential toggles it to selected and recounts;
                // JavaScriptStringEncode escapes the value for the quoted selector string.
                if (this.Request["mtype"] == "windows" && !string.IsNullOrEmpty(this.Request["currentCred"]))
                {
                    output.Write("\r\n            $(\".popupselect li[id='");
                    output.Write(HttpUtility.JavaScriptStringEncode(this.Request["currentCred"]));
                    output.Write("']\").trigger('click');\r\n        ");
                }

                // new=1 takes precedence over mtype=windows when both are present, since only one
                // suffix is appended.
                output.Write("\r\n    });\r\n    function SelectCredentialData() {\r\n        var data = $(\"#Form1\").serialize();\r\n");

                if (this.Request["new"] == "1")
                {
                    output.Write("        data += \"&new=1\";\r\n");
                }
                else if (this.Request["mtype"] == "windows")
                {
                    output.Write("        data += \"&mtype=windows\";\r\n");
                }

                output.Write("        return data;\r\n    }\r\n</script>\r\n<style type=\"text/css\">\r\n      .popupselect { list-style: none; padding: 0; margin: 0; }\r\n      .popupselect li { padding-left: 20px; cursor: pointer; }\r\n      .hide { display: none; }\r\n      li.Windows {   background: url(\"");

                // Each credential type class gets an icon and a highlighted variant for selected
                // entries; these class names must match what GetType returns at the list below.
                output.Write(GARTATRO.General.PathPrefix());
                output.Write("images/Windows16.png\") no-repeat;   }\r\n      .selected.Windows {\r\n          color: HighlightText;         \r\n          background: url(\"");
                output.Write(GARTATRO.General.PathPrefix());
                output.Write("images/Windows16.png\") no-repeat Highlight;\r\n      }\r\n      li.SNMP {   background: url(\"");
                output.Write(GARTATRO.General.PathPrefix());
                output.Write("images/SNMP16.png\") no-repeat;   }\r\n      .selected.SNMP {\r\n          color: HighlightText;         \r\n          background: url(\"");
                output.Write(GARTATRO.General.PathPrefix());
                output.Write("images/SNMP16.png\") no-repeat Highlight;\r\n      }\r\n      li.VMware {   background: url(\"");
                output.Write(GARTATRO.General.PathPrefix());
                output.Write("images/VMware16.png\") no-repeat;   }\r\n      .selected.VMware {\r\n          color: HighlightText;         \r\n          background: url(\"");
                output.Write(GARTATRO.General.PathPrefix());
                output.Write("images/VMware16.png\") no-repeat Highlight;\r\n      }\r\n      li.SSH {   background: url(\"");
                output.Write(GARTATRO.General.PathPrefix());
                output.Write("images/SSH16.png\") no-repeat;   }\r\n      .selected.SSH {\r\n          color: HighlightText;         \r\n          background: url(\"");
                output.Write(GARTATRO.General.PathPrefix());
                output.Write("images/SSH16.png\") no-repeat Highlight;\r\n      }\r\n");

                // Preset width of the new credential field unless it is the IP range popup
                if (this.Request["type"] != "iprange")
                {
                    output.Write(" \r\n          .ipv4 \r\n          {\r\n            width: 125px;   \r\n          }\r\n    ");
                }

                output.Write("\r\n</style>\r\n  <div id=\"loader\" style=\"margin:4px\">\r\n  ");

                // Writes the form built in BuildControlTree, including the RenderForm1 inputs when
                // new=1, inside the loader div.
                parameterContainer.Controls[0].RenderControl(output);

                output.Write("\r\n  \r\n<div style=\"margin-top:4px;margin-bottom:4px;border-top:1px solid #999;width:100%;\"></div>\r\n      <div id=\"popupcont\" >\r\n          <ul class=\"popupselect\">\r\n          ");

                // One list item per Result row; its id is the CredID that recountCredentials
                // collects and that currentCred is matched against.
                foreach (DataRow dr in Result.Rows)
                {
                    output.Write("\r\n               <li id=\"");
                    output.Write(dr["CredID"]);
                    output.Write("\" class=\"");
                    output.Write(GetType(dr["Credtype"]));
                    output.Write("\" style=\"padding-bottom:2px;padding-top:2px; height: 100%;\" ><span>");
                    output.Write(HttpUtility.HtmlEncode(dr["Credname"]));
                    output.Write("</span></li>\r\n          ");
                }

                output.Write("\r\n          </ul>\r\n        <div id=\"nocredentialsyet\" ");

                // The empty-state block is always written and only hidden when Result has rows.
                if (Result.Rows.Count != 0)
                {
                    output.Write("style=\"display: none;\"");
                }

                // The add link carries the request's type as to and id as toid, both HTML-encoded.
                output.Write(">\r\n            <p>No Credentials available. Please add a new credential.</p>\r\n            <a href=\"");
                output.Write(GARTATRO.General.PathPrefix());
                output.Write("Scanning/Credentials/credentialsactions.aspx?action=addcred&to=");
                output.Write(HttpUtility.HtmlEncode(this.Request["type"]));
                output.Write("&toid=");
                output.Write(HttpUtility.HtmlEncode(this.Request["id"]));
                output.Write("\" class=\"btn loadnewcred\"><img src=\"");
                output.Write(GARTATRO.General.PathPrefix());
                output.Write("images/plus.png\" width=\"10\" height=\"10\" style=\"padding-top:2px\"/>&nbsp;Add new credential</a>\r\n        </div>\r\n      </div>\r\n  </div>\r\n");
            }
        }

        /// <summary>
        /// Order matters: base setup, then the string resource pointer, then the control tree, and
        /// last ValidateInput, which marks the request collections for validation when they are
        /// read later during rendering.
        /// </summary>
        protected override void FrameworkInitialize()
        {
            base.FrameworkInitialize();
            base.SetStringResourcePointer(stringResource, 0);
            this.BuildControlTree(this);
            this.Request.ValidateInput();
        }
    }
}
