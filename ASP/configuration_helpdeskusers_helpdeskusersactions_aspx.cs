/*
 * Builds the server-side forms for the helpdesk user and team dialogs on this configuration page
 * and writes their HTML. Each builder creates an HtmlForm, stores it in the matching base-class
 * field, and sets it to post multipart data with the frmConfigPopup class. The team form gets its
 * fixed markup as a parsed child. The other forms write their content at render time through a
 * render delegate. The user-selection form lists users from the inherited data table, capped at
 * 250 rows, and user domains from the inherited userdoms table.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;

namespace ASP
{
    [System.Runtime.CompilerServices.CompilerGlobalScope]
    public partial class configuration_helpdeskusers_helpdeskusersactions_aspx : global::configuration_HelpdeskUsers_HelpdeskUsersActions, System.Web.IHttpHandler
    {
        /// <summary>
        /// Static, so the file-dependency setup in the constructor runs only while the flag is
        /// still unset, and later instances reuse the stored result.
        /// </summary>
        private static bool __initialized;
        private static object __stringResource;
        /// <summary>
        /// Holds the wrapped dependencies for the page markup and its code file, built from the two
        /// paths in the constructor.
        /// </summary>
        private static object __fileDependencies;

        public configuration_helpdeskusers_helpdeskusersactions_aspx()
        {
            // Set on every instance before the one-time setup, so each request's page knows its
            // own virtual path.
            base.AppRelativeVirtualPath = "~/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx";
            if (!__initialized)
            {
                string[] dependencies = new string[]
                {
                    "~/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx",
                    "~/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx.cs"
                };
                __fileDependencies = base.GetWrappedFileDependencies(dependencies);
                __initialized = true;
            }
            // Runs in every constructor, so each request to this page gets the raised script
            // timeout, not only the first one.
            base.Server.ScriptTimeout = 30000000;
        }

        private LiteralControl __BuildControl__control2()
        {
            // The hidden color field starts at #000000 to match the black swatch in colorSelect1,
            // so the form posts black if no color is picked. The typeids field is posted empty
            // unless the page fills it in.
            LiteralControl content = new LiteralControl(" \r\n    <table cellpadding=\"2\" style=\"font-family:Arial, Helvetica, sans-serif;font-size:12px\">\r\n        <tr>\r\n            <td>Name:</td>\r\n            <td><input type=\"text\" id=\"teamname\" name=\"teamname\" class=\"required\"/></td>\r\n        </tr>\r\n        <tr>\r\n            <td>Color:</td>\r\n            <td><input type=\"text\" id=\"colorSelect1\" class=\"colorSelect\" style=\"background-color: #000000; color: #000000; width: 23px; cursor: pointer;\"/></td>\r\n        </tr>\r\n    </table>\r\n    <input type=\"hidden\" id=\"typeids\" name=\"typeids\"/>\r\n    <input type=\"hidden\" id=\"color\" name=\"color\" value=\"#000000\"/>\r\n");
            return content;
        }

        private HtmlForm __BuildControlfrmaddteam()
        {
            HtmlForm form = new HtmlForm();
            // Storing the form in the inherited field lets the base page reach it by name.
            frmaddteam = form;
            form.ID = "frmaddteam";
            form.Method = "post";
            form.Enctype = "multipart/form-data";
            ((IAttributeAccessor)form).SetAttribute("class", "frmConfigPopup");
            LiteralControl content = __BuildControl__control2();
            IParserAccessor parser = form;
            // Unlike the other forms, this one gets its content as a fixed parsed child rather
            // than a render delegate, so the markup never changes between requests.
            parser.AddParsedSubObject(content);
            return form;
        }

        private HtmlForm __BuildControladdclientfrm()
        {
            HtmlForm form = new HtmlForm();
            addclientfrm = form;
            form.ID = "addclientfrm";
            form.Method = "post";
            form.Enctype = "multipart/form-data";
            ((IAttributeAccessor)form).SetAttribute("class", "frmConfigPopup");
            // The form's content, including the picture cleanup, is produced by
            // __Renderaddclientfrm, so that work happens when the form renders, not when it is
            // built.
            form.SetRenderMethodDelegate(new RenderMethod(__Renderaddclientfrm));
            return form;
        }

        private void __Renderaddclientfrm(HtmlTextWriter __w, Control parameterContainer)
        {
            // a picture chosen before (a cancelled or refused Add User) is not the new user's: removed as the dialog opens, as the Edit dialog does
            string imagepath = Server.MapPath("~/helpdesk/pictures/" + GARTATRO.User.Current().UserID + "(temp).jpg");
            // The temp picture is keyed by the current user's ID, so each user has at most one
            // pending picture and opening the dialog removes only that user's own file.
            if (System.IO.File.Exists(imagepath))
            {
                System.IO.File.Delete(imagepath);
            }
            // Name and email carry the required class and are the two field IDs passed to
            // ChecksumScript, whose output is appended after the table.
            __w.Write("\r\n        <table style=\"float: left;\">\r\n            <tr>\r\n                <td valign=\"top\">Name:</td>\r\n                <td><input type=\"text\" class=\"required nospecialsigns\" id=\"name\" name=\"name\"/></td>\r\n            </tr>\r\n            <tr>\r\n                <td valign=\"top\">E-mail:</td>\r\n                <td><input type=\"text\" class=\"required email nospecialsigns\" id=\"email\" name=\"email\"/></td>\r\n            </tr>\r\n            <tr>\r\n                <td valign=\"top\">Picture:</td>\r\n                <td>\r\n                    <img id=\"picture\" width=\"100\" height=\"100\" alt=\"\" src=\"");
            // The same PathPrefix is put in front of the default picture, the upload link and its
            // icon. The upload link points back to this page with action=uploadhduserimage.
            __w.Write(GARTATRO.General.PathPrefix());
            __w.Write("images/user.png\"/>\r\n                    <a class=\"btn\" id=\"uploadpicture\" href=\"");
            __w.Write(GARTATRO.General.PathPrefix());
            __w.Write("configuration/HelpdeskUsers/HelpdeskUsersActions.aspx?action=uploadhduserimage\"><img width=\"16\" height=\"16\" src=\"");
            __w.Write(GARTATRO.General.PathPrefix());
            __w.Write("images/photo_add.png\" alt=\"\"/>&nbsp;Select a new image</a>\r\n                </td>\r\n            </tr>\r\n            <tr>\r\n                <td valign=\"top\">Description:</td>\r\n                <td><textarea rows=\"3\" cols=\"40\" id=\"description\" name=\"description\" class=\"nospecialsigns\"></textarea></td>\r\n            </tr>\r\n            <tr>\r\n                <td valign=\"top\">Address:</td>\r\n                <td><textarea rows=\"3\" cols=\"40\" id=\"address\" name=\"address\" class=\"nospecialsigns\"></textarea></td>\r\n            </tr>\r\n            <tr>\r\n                <td valign=\"top\">Telephone:</td>\r\n                <td><input type=\"text\" id=\"telephone\" name=\"telephone\" class=\"nospecialsigns\"/></td>\r\n            </tr>\r\n            <tr>\r\n                <td valign=\"top\">Mobile:</td>\r\n                <td><input type=\"text\" id=\"mobile\" name=\"mobile\" class=\"nospecialsigns\"/></td>\r\n            </tr>\r\n            <tr>\r\n                <td valign=\"top\">Fax:</td>\r\n                <td><input type=\"text\" id=\"fax\" name=\"fax\" class=\"nospecialsigns\"/></td>\r\n            </tr>\r\n            <tr>\r\n                <td valign=\"top\">Company:</td>\r\n                <td><input type=\"text\" id=\"company\" name=\"company\" class=\"nospecialsigns\"/></td>\r\n            </tr>\r\n            <tr>\r\n                <td valign=\"top\">Department:</td>\r\n                <td><textarea rows=\"2\" cols=\"40\" id=\"department\" name=\"department\" class=\"nospecialsigns\"></textarea></td>\r\n            </tr>\r\n            <tr>\r\n                <td valign=\"top\">Additional info:</td>\r\n                <td><textarea rows=\"2\" cols=\"40\" id=\"info\" name=\"info\" class=\"nospecialsigns\"></textarea></td>\r\n            </tr>\r\n        </table>\r\n    " + ChecksumScript("addclientfrm", "name", "email"));
        }

        private HtmlForm __BuildControlselectuserfrm()
        {
            HtmlForm form = new HtmlForm();
            selectuserfrm = form;
            form.ID = "selectuserfrm";
            form.Method = "post";
            form.Enctype = "multipart/form-data";
            ((IAttributeAccessor)form).SetAttribute("class", "frmConfigPopup");
            ((IAttributeAccessor)form).SetAttribute("style", "position: relative;");
            form.SetRenderMethodDelegate(new RenderMethod(__Renderselectuserfrm));
            return form;
        }

        private void __Renderselectuserfrm(HtmlTextWriter __w, Control parameterContainer)
        {
            __w.Write("\r\n        <div style=\"width: 360px; float: left;\">\r\n            <div style=\"width: 210px; float: left;\">\r\n                All Users \r\n                <span id=\"totalusers\">(1-");
            // The upper bound shown is the smaller of the row count and 250, matching the loop cap
            // below. For 600 rows the header reads (1-250/600), and for 100 rows it reads
            // (1-100/100).
            if (data.Rows.Count < 250)
            {
                __w.Write(HttpUtility.HtmlEncode((object)data.Rows.Count));
            }
            else
            {
                __w.Write("250");
            }
            __w.Write("/");
            __w.Write(HttpUtility.HtmlEncode((object)data.Rows.Count));
            __w.Write(")</span>\r\n            </div>\r\n            <div style=\"float: right;\">");

            // Dividing by 250d forces floating-point division. Integer division would give 600/250
            // = 2, where Ceiling of 2.4 gives the 3 pages needed. With no rows the result is 0.
            double pageCount = Math.Ceiling(data.Rows.Count / 250d);
            __w.Write("\r\n                previous - <b>1/");
            __w.Write(pageCount);
            __w.Write("</b> - ");
            // The next link appears only when there is more than one page, and its href carries
            // the page number 2. With 600 rows this writes 1/3 and the link. With 100 rows it
            // writes 1/1 and plain text.
            __w.Write(pageCount > 1d ? "<a class='changeuserpage' href='2'>next page</a>" : "next page");
            __w.Write("\r\n            </div>\r\n            <div style=\"margin-left: 35px;\">\r\n                <label for=\"domselect\">User domain: </label>\r\n                <select id=\"domselect\" style=\"margin-left: 5px; width: 220px;\">\r\n                    ");

            // Each domain row becomes one option, with the encoded Userdomain value used as both
            // the option value and its visible text.
            foreach (DataRow domainRow in userdoms.Rows)
            {
                __w.Write("\r\n                            <option value=\"");
                __w.Write(HttpUtility.HtmlEncode(domainRow["Userdomain"]));
                __w.Write("\">");
                __w.Write(HttpUtility.HtmlEncode(domainRow["Userdomain"]));
                __w.Write("</option>\r\n                    ");
            }
            __w.Write("\r\n                </select>\r\n            </div>\r\n            <select multiple=\"multiple\" class=\"required\" name=\"userSelect\" id=\"userSelect\" size=\"15\" style=\"width: 360px; margin-top: 5px;\">");

            int count = 0;
            foreach (DataRow userRow in data.Rows)
            {
                // The check comes before writing, so exactly the first 250 rows are listed and the
                // rest are reached through the page links.
                if (count == 250)
                {
                    break;
                }
                // Each value is HTML-encoded once here, then reused in both the value and title
                // attributes and in the option text.
                string userName = HttpUtility.HtmlEncode(userRow["Username"].ToString());
                string userDomain = HttpUtility.HtmlEncode(userRow["Userdomain"].ToString());
                string displayName = HttpUtility.HtmlEncode(userRow["Displayname"].ToString());

                __w.Write("\r\n                        <option value=\"");
                __w.Write(userName);
                // The ||| separator packs username and domain into one posted value. For user jdoe
                // in domain CORP the value is jdoe|||CORP and the text is Display Name
                // (CORP\jdoe).
                __w.Write("|||");
                __w.Write(userDomain);
                __w.Write("\" title=\"");
                __w.Write(displayName);
                __w.Write(" (");
                __w.Write(userDomain);
                __w.Write("\\");
                __w.Write(userName);
                __w.Write(")\">");
                __w.Write(displayName);
                __w.Write(" (");
                __w.Write(userDomain);
                __w.Write("\\");
                __w.Write(userName);
                __w.Write(")</option>\r\n                    ");
                // The counter only rises after an option is written, so it equals the number of
                // options listed so far.
                count++;
            }
            __w.Write("\r\n            </select>\r\n        </div>\r\n    ");
        }

        private HtmlForm __BuildControlfrmchangeteams()
        {
            HtmlForm form = new HtmlForm();
            frmchangeteams = form;
            form.ID = "frmchangeteams";
            form.Method = "post";
            // Of the forms built here, only this one also sets Name to match its ID. Its content
            // is written by __Renderfrmchangeteams when it renders.
            form.Name = "frmchangeteams";
            ((IAttributeAccessor)form).SetAttribute("class", "frmConfigPopup");
            form.Enctype = "multipart/form-data";
            form.SetRenderMethodDelegate(new RenderMethod(__Renderfrmchangeteams));
            return form;
        }
    }
}
