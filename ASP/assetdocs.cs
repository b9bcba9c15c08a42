/*
 * Renders the document list for one asset inside the master page's "assetdetail" content area.
 * Framework initialization picks the master page and registers a template whose render delegate
 * writes all markup by hand, with no child controls. At render time the user's asset-management
 * role is checked, the tblAssetDocs rows for the AssetID query value are loaded sorted by name,
 * and a client script plus a table of those rows are emitted. Upload and delete controls appear
 * only for users holding AddDocs.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace ASP
{
    /// <summary>
    /// IReadOnlySessionState gives the page session access for reading only.
    /// </summary>
    public class assetdocs : System.Web.UI.Page, IReadOnlySessionState
    {
        public assetdocs()
        {
            AppRelativeVirtualPath = "~/AssetDocs.aspx";
        }

        /// <summary>
        /// Base initialization runs first; the master page file is set here because ASP.NET accepts
        /// it only up to PreInit.
        /// </summary>
        protected override void FrameworkInitialize()
        {
            base.FrameworkInitialize();
            MasterPageFile = "~/asset.master";
            ResponseEncoding = "utf-8";
            EnableViewState = false;
            EnableEventValidation = false;
            // The "assetdetail" ID must match a ContentPlaceHolder in asset.master, or the content
            // is not placed.
            AddContentTemplate("assetdetail", new CompiledTemplateBuilder(BuildDocsContent));
            // ValidateInput makes later reads of request collections, such as Request["AssetID"],
            // pass request validation.
            Request.ValidateInput();
        }

        private void BuildDocsContent(Control container)
        {
            // Output comes only from RenderDocsContent, which writes the markup straight to the
            // writer.
            container.SetRenderMethodDelegate(RenderDocsContent);
        }

        private void RenderDocsContent(HtmlTextWriter writer, Control container)
        {
            writer.Write("\r\n");
            // The role check comes before any database work or output of asset data.
            GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.AccessAssetManagement);
            // The raw AssetID string is bound as a parameter, so the query runs before the value
            // is known to be numeric.
            DataTable docs = GARTATRO.DB.ExecuteDataset("select * from tblAssetDocs where assetid=@assetid order by docname asc", true,
                new IDbDataParameter[] { GARTATRO.DB.NewDBParameter("@assetid", Request["AssetID"]) });
            // A missing or non-numeric AssetID makes int.Parse throw here. The parsed number then
            // feeds the script variable and every link below.
            int assetId = int.Parse(Request["AssetID"]);

            writer.Write("\r\n    <script type=\"text/javascript\">\r\n        var docCount; \r\n        $(document).ready(function () {\r\n            docCount = ");
            // docCount receives the number of loaded rows, for example 0 when the asset has no
            // documents.
            writer.Write(docs.Rows.Count);
            writer.Write(";\r\n            ");
            // Only the exact query value "true" adds the not-found alert to the ready handler.
            if (Request["error"] == "true")
            {
                writer.Write("\r\n            CustomAlert(\"The requested file was not found on the server.\",\"Error\", \"error\");\r\n\r\n            ");
            }
            writer.Write("\r\n        });\r\n        var assetId = ");
            writer.Write(HttpUtility.HtmlEncode(assetId));
            // The handlers are bound on document, so they reach the #addDoc and .deldoc links
            // rendered later in the page.
            writer.Write(";\r\n        // the upload form (AssetActions.aspx?action=addDoc) opens in the frame, shown as a dialog whose Upload presses the form's hidden\r\n        // button; the saved upload calls closeIframe; delete asks first; the list then reloads\r\n        $(document).on('click', '#addDoc', function (e) {\r\n            e.preventDefault();\r\n            var frame = $('#frfileupload').dialog({ modal: true, title: this.title, width: 460, buttons: { Upload: function () {\r\n                frame.find('iframe')[0].contentDocument.getElementById('btnOK').click();\r\n            } } });\r\n            frame.find('iframe').css({ width: '100%', height: '120px' }).attr('src', this.href);\r\n        });\r\n        function closeIframe(values) { location.reload(); }\r\n        $(document).on('click', '.deldoc', function (e) {\r\n            e.preventDefault();\r\n            if (confirm('Delete this document?')) $.post(this.href, function () { location.reload(); });\r\n        });\r\n    </script>\r\n");

            // The hidden #frfileupload frame is emitted only with the button, so the dialog script
            // has a target only for AddDocs users.
            if (GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.AddDocs))
            {
                writer.Write("\r\n    <div style=\"margin:6px;\">\r\n        <a id=\"addDoc\" class=\"btn\" title=\"Add document\" href=\"AssetActions.aspx?action=addDoc&assetId=");
                writer.Write(HttpUtility.HtmlEncode(assetId));
                writer.Write("\"><img src=\"");
                writer.Write(GARTATRO.General.PathPrefix());
                writer.Write("images/page.png\" width=\"16\" height=\"16\" align=\"absbottom\" /> Add document</a>\r\n    </div>\r\n    <div id=\"frfileupload\" style=\"display: none\"><iframe name=\"frmact\" src=\"#\" frameborder=\"0\" scrolling=\"no\" ></iframe></div>\r\n");
            }

            writer.Write("\r\n<table id=\"assetdocs\" width=\"100%\" border=\"0\" cellpadding=\"2\" cellspacing=\"0\">\r\n  <tr>\r\n    <td class=\"tblcell\" style=\"white-space: nowrap\">&nbsp;</td>\r\n    <td class=\"tblcell\" style=\"white-space: nowrap\">Date</td>\r\n    <td class=\"tblcell\" style=\"white-space: nowrap\">Document</td>\r\n    <td class=\"tblcell\" style=\"white-space: nowrap\">Added by</td>\r\n");

            // This header cell matches the delete cell added per row under the same check; the two
            // checks must stay in step or columns shift.
            if (GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.AddDocs))
            {
                writer.Write("\r\n    <td valign=\"middle\" class=\"tblcell\" style=\"white-space: nowrap\">&nbsp;</td>\r\n");
            }

            writer.Write(" \r\n   <td align=\"right\" valign=\"middle\" class=\"tblcell\">&nbsp;</td>\r\n  </tr>\r\n  ");

            // Counting from 1 marks even rows with class "ne": of three rows, only the second is
            // striped.
            int rowNumber = 1;
            foreach (DataRow row in docs.Rows)
            {
                writer.Write("\r\n  <tr ");
                if (rowNumber % 2 == 0)
                {
                    writer.Write("class=\"ne\"");
                }
                writer.Write(">\r\n    <td width=\"10\" align=\"center\" valign=\"middle\" class=\"stippel\"><img src=\"");
                writer.Write(GARTATRO.General.PathPrefix());
                writer.Write("images/page.png\" width=\"16\" height=\"16\" /></td>\r\n    <td class=\"lef\" style=\"white-space: nowrap\">");
                // The cast assumes Added holds a DateTime; a null value would throw. The text
                // follows the user's own date format.
                writer.Write(((DateTime)row["Added"]).ToString(GARTATRO.User.Current().DateTimeFormat));
                writer.Write("</td>\r\n    <td class=\"lef\" style=\"white-space: nowrap\"><a class=\"getdoc\" href=\"AssetActions.aspx?action=getDoc&assetId=");
                writer.Write(HttpUtility.HtmlEncode(assetId));
                writer.Write("&docId=");
                // Docguid identifies the document in both the get and delete links.
                writer.Write(HttpUtility.HtmlEncode(row["Docguid"]));
                writer.Write("\">");
                writer.Write(HttpUtility.HtmlEncode(row["Docname"]));
                writer.Write("</a></td>\r\n    <td class=\"lef\" style=\"white-space: nowrap\">");
                writer.Write(HttpUtility.HtmlEncode(row["AddedBy"]));
                writer.Write("</td>\r\n  ");
                if (GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.AddDocs))
                {
                    writer.Write("  <td class=\"lef\" style=\"white-space: nowrap\"><a class=\"deldoc\" href=\"AssetActions.aspx?action=delDoc&assetId=");
                    writer.Write(HttpUtility.HtmlEncode(assetId));
                    writer.Write("&docId=");
                    writer.Write(HttpUtility.HtmlEncode(row["Docguid"]));
                    writer.Write("\"><img src=\"");
                    writer.Write(GARTATRO.General.PathPrefix());
                    writer.Write("images/page_delete.png\" width=\"16\" height=\"16\" title=\"Delete document\" /></a></td>\r\n   ");
                }
                // The trailing 100%-wide cell absorbs spare width, so the nowrap columns stay at
                // their content width.
                writer.Write(" <td class=\"lef\" width=\"100%\">&nbsp;</td>\r\n  </tr>\r\n  ");
                rowNumber++;
            }

            writer.Write("\r\n</table>\r\n");
        }
    }
}
