/*
 * Builds the page's pop-up dialog forms and sends back the markup of only the one that the query's
 * action names. FrameworkInitialize creates fourteen HtmlForms and adds them to the page in a
 * fixed order, and RenderPage then renders one of them by its position in that order, so the two
 * must be kept in step. Most forms write their inner HTML through a render delegate, which can
 * also query the database, read Request values or use the members comment and CustomFieldValues at
 * render time. Several RenderPage branches also write jQuery scripts that run the dialog on the
 * client.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.IO;
using System.Globalization;

public partial class AssetActions
{

    /// <summary>
    /// These fields hold the forms and their child controls, which FrameworkInitialize creates.
    /// Their Controls.Add order gives each form's index in the page's control collection, from
    /// frmAddComment at 0 to masseditinfoform at 13.
    /// </summary>
    protected HtmlForm frmAddComment;
    protected FileUpload fileup;
    protected TextBox txtdocname;
    protected Button btnOK;
    protected HtmlForm adddocfrm;
    protected HtmlForm addtogroupfrm;
    protected HtmlForm Form1;
    protected HtmlForm getqrcodes;
    protected HtmlForm Form2;
    protected HtmlForm getqrcodessingle;
    protected HtmlForm frmAssetfieldschange;
    protected HtmlForm Form3;
    /// <summary>
    /// This hidden input sits inside Form3. The asset picker's script (the selectasset branch)
    /// writes into it the comma-joined ids of the checked rows, for example "12,40,41".
    /// </summary>
    protected HtmlInputHidden addingassets;
    protected HtmlForm selectuserfrm;
    protected HtmlForm frmAddRelation;
    protected FileUpload FileText;
    protected Button btnOKimg;
    protected HtmlForm frmUploadImg;
    protected HtmlForm frmaddtolocation;
    protected HtmlForm masseditinfoform;

    /// <summary>
    /// Builds the whole control tree before any other page event. Each form goes into the page's
    /// Controls with Controls.Add, and RenderPage picks out the forms by position alone, so adding,
    /// removing or reordering a Controls.Add call shifts every index after it. The last step sets
    /// the page's own render delegate, so the page shows only what RenderPage writes.
    /// </summary>
    protected override void FrameworkInitialize()
    {
        base.FrameworkInitialize();

        // The page sends UTF-8 and keeps no view state, so no control here keeps a value across a
        // postback. InitializeCulture is called here by hand, which sets the culture before the
        // date and currency formats are read during rendering.
        ResponseEncoding = "utf-8";
        EnableViewState = false;
        EnableEventValidation = false;
        InitializeCulture();

        // This form is index 0, and the addcomment branch renders it. It has no render delegate,
        // so the literal textarea added below is its only content. The class "required" is for
        // client-side checks only.
        frmAddComment = new HtmlForm();
        frmAddComment.ID = "frmAddComment";
        frmAddComment.Attributes.Add("class", "frmConfigPopup");

        LiteralControl myLiteral = new LiteralControl();
        myLiteral.Text = "\r\n      <label>Comment:&nbsp;</label>\r\n      <textarea name=\"txtcomment\" cols=\"60\" rows=\"6\" id=\"txtComment\" class=\"required\"></textarea>\r\n  ";
        frmAddComment.Controls.Add(myLiteral);

        Controls.Add(frmAddComment);

        // The upload control, the name box and the button become children 0, 1 and 2 of adddocfrm,
        // in the order of the Controls.Add calls below. The render delegate reaches them by those
        // same indices.
        fileup = new FileUpload();
        fileup.ApplyStyleSheetSkin(this);
        fileup.ID = "fileup";
        fileup.Attributes.Add("style", "width:250px;");

        txtdocname = new TextBox();
        txtdocname.ApplyStyleSheetSkin(this);
        txtdocname.ID = "txtdocname";
        txtdocname.CssClass = "filename";
        txtdocname.Attributes.Add("style", "width:250px;");

        btnOK = new Button();
        btnOK.ApplyStyleSheetSkin(this);
        btnOK.ID = "btnOK";
        btnOK.Text = "Upload";

        // The document upload form is index 1. It posts as multipart/form-data, which a FileUpload
        // needs in order to send the file's bytes.
        adddocfrm = new HtmlForm();
        adddocfrm.ID = "adddocfrm";
        adddocfrm.Method = "post";
        adddocfrm.Enctype = "multipart/form-data";
        adddocfrm.Attributes.Add("class", "frmConfigPopup");

        adddocfrm.Controls.Add(fileup);
        adddocfrm.Controls.Add(txtdocname);
        adddocfrm.Controls.Add(btnOK);

        // A render delegate replaces the rendering of the form's children. HtmlForm still writes
        // its own form tag, and the children appear only where the delegate calls RenderControl on
        // them, in this case inside the table cells.
        adddocfrm.SetRenderMethodDelegate(delegate(HtmlTextWriter w, Control parameterContainer)
        {
            w.Write(" \r\n    <table cellpadding=\"2\" style=\"font-family:Arial, Helvetica, sans-serif;font-size:12px\">\r\n        <tr>\r\n            <td>File location:</td>\r\n            <td>");
            parameterContainer.Controls[0].RenderControl(w);
            w.Write("</td>\r\n        </tr>\r\n        <tr>\r\n            <td><label>Display name:</label></td>\r\n            <td>");
            parameterContainer.Controls[1].RenderControl(w);
            w.Write("</td>\r\n        </tr>\r\n        <tr class=\"ui-state-error\">      \r\n            <td colspan=\"2\">\r\n               ");
            // The error text from the query string is HTML-encoded before it goes into the span.
            if (Request["error"] != "") { w.Write(" <span class=\"ui-state-error-text\" style=\"color: red;\">" + HttpUtility.HtmlEncode(Request["error"]) + "</span>  "); }
            // The Upload button is written inside a div with visibility hidden. It stays part of
            // the form but takes up no visible space.
            w.Write("  \r\n            </td>\r\n        </tr>\r\n    </table>\r\n    <div style=\"visibility: hidden\">\r\n    ");
            parameterContainer.Controls[2].RenderControl(w);
            w.Write("\r\n    </div>\r\n");
        });

        Controls.Add(adddocfrm);

        // This form is index 2, the addtogroup form. The group list is read from the database each
        // time the form renders, so a newly created group appears without any caching step.
        addtogroupfrm = new HtmlForm();
        addtogroupfrm.ID = "addtogroupfrm";
        addtogroupfrm.Method = "post";
        addtogroupfrm.Enctype = "multipart/form-data";
        addtogroupfrm.Attributes.Add("class", "frmConfigPopup");
        addtogroupfrm.Attributes.Add("style", "max-width: 570px;");

        addtogroupfrm.SetRenderMethodDelegate(delegate(HtmlTextWriter w, Control parameterContainer)
        {
            w.Write("\r\n        ");

            // Do not show dynamic built in assetgroups. These groups are built by the system.
            DataTable dtb1 = GARTATRO.DB.ExecuteDataset(@"SELECT AssetGroupID, AssetGroup FROM tblAssetGroups WHERE Builtin=0 AND Dynamic = 0 OR Dynamic IS NULL ORDER BY AssetGroup");

            // The list allows several groups at once, so a posted AddToGroupSelect can carry more
            // than one AssetGroupID.
            w.Write("\r\n        <label>Add the selected assets to:</label>\r\n        <select class=\"required\" name=\"AddToGroupSelect\" id=\"AddToGroupSelect\" multiple=\"multiple\" size=\"10\" style=\"float: left; width: 250px; margin-left: 10px;\">\r\n            ");

            foreach (DataRow dtrow in dtb1.Rows)
            {
                w.Write("\r\n                <option value=\"" + dtrow["AssetGroupID"] + "\" title=\"" + Server.HtmlEncode(dtrow["AssetGroup"].ToString()) + "\">" + Server.HtmlEncode(dtrow["AssetGroup"].ToString()) + "</option>\r\n            ");
            }
            // The "Add new group" link opens the asset groups' add dialog. The script in the
            // addtogroup branch catches the click and appends the new group to AddToGroupSelect as
            // a selected option.
            w.Write("\r\n        </select>\r\n        <input id=\"ToAppend\" type=\"hidden\"/>\r\n        <br class=\"clear\"/>\r\n        <a class=\"btn addnewgroup\" id=\"addAssetGroup\" href=\"" + GARTATRO.General.PathPrefix() + "configuration/Assetgroups/AssetgroupsActions.aspx?action=frmAddGroup\" style=\"float:left; margin-left: 10px; margin-top: 10px; margin-bottom: 10px;\">\r\n            <img width=\"10\" height=\"10\" style=\"padding-top:2px\" src=\"" + GARTATRO.General.PathPrefix() + "images/plus.png\">\r\n             Add new group\r\n        </a>\r\n    ");
        });

        Controls.Add(addtogroupfrm);

        // This form is index 3, and the editcomment branch renders it. Its textarea starts filled
        // with the member comment, and the form keeps the same field name txtcomment as the add
        // form.
        Form1 = new HtmlForm();
        Form1.ID = "Form1";
        Form1.Attributes.Add("class", "frmConfigPopup");

        Form1.SetRenderMethodDelegate(delegate(HtmlTextWriter w, Control parameterContainer)
        {
            w.Write("\r\n      <label>Comment:&nbsp;</label>\r\n      <textarea name=\"txtcomment\" cols=\"60\" rows=\"6\" id=\"txtcomment\">" + comment + "</textarea>\r\n  ");
        });

        Controls.Add(Form1);

        getqrcodes = new HtmlForm();
        getqrcodes.ID = "getqrcodes";
        getqrcodes.Method = "post";
        getqrcodes.Enctype = "multipart/form-data";
        getqrcodes.Attributes.Add("class", "frmConfigPopup");
        getqrcodes.Attributes.Add("style", "max-width: 280px;");

        getqrcodes.SetRenderMethodDelegate(delegate(HtmlTextWriter w, Control parameterContainer)
        {
            w.Write("\r\n        <table cellpadding=\"2\" style=\"font-family:Arial, Helvetica, sans-serif;font-size:12px\">\r\n            <tr>\r\n                <td><label>Hostname:</label></td>\r\n                <td>\r\n                    ");
            string baseurl = System.Web.HttpContext.Current.Request.Url.Scheme + System.Uri.SchemeDelimiter + System.Web.HttpContext.Current.Request.Url.Host + ":" + System.Web.HttpContext.Current.Request.Url.Port + ResolveUrl("~/");
            string hostname = GARTATRO.DB.ExecuteScalar(@"SELECT Qrcodehostname FROM TsysConfig WHERE Config='LSW' ").ToString();
            // A non-empty Qrcodehostname stored in the LSW row of TsysConfig replaces the URL
            // built from the request.
            if (hostname != "") { baseurl = hostname; }

            w.Write("\r\n                    <input class=\"required\" id=\"hostname\" name=\"hostname\" type=\"text\" value=\"" + HttpUtility.HtmlEncode(baseurl));
            // The field defaults are colour 000000 and labels 3x8. The labels value has the
            // single-digit NxM shape that the labeldocs branch parses from its current parameter.
            w.Write("\"/>\r\n                </td>\r\n            </tr>\r\n            <tr>\r\n                <td><label>QR code:</label></td>\r\n                <td>\r\n                    <select id=\"typeselect\" name=\"typeselect\">\r\n                        <option value=\"1\">Asset page</option>\r\n                        <option value=\"2\">Asset name</option>\r\n                        <option value=\"3\">Serial number</option>\r\n                    </select>\r\n                </td>\r\n            </tr>\r\n            <tr>\r\n                <td><label>Text:</label></td>\r\n                <td><input id=\"ToAppend\" name=\"ToAppend\" type=\"text\" value=\"\"/></td>\r\n            </tr>\r\n            <tr>\r\n                <td><label>Color:</label></td>\r\n                <td><input id=\"color\" name=\"color\" type=\"text\" value=\"000000\"/></td>\r\n            </tr>\r\n            <tr>\r\n                <td><label>Orientation:</label></td>\r\n                <td>\r\n                    <select id=\"orientation\" name=\"orientation\">\r\n                        <option value=\"0\">Portrait</option>\r\n                        <option value=\"1\">Landscape</option>\r\n                    </select>\r\n                </td>\r\n            </tr>\r\n            <tr>\r\n                <td><label>Labels:</label></td>\r\n                <td><input id=\"papertype\" name=\"papertype\" type=\"text\" value=\"3x8\"/></td>\r\n            </tr>\r\n        </table>\r\n    ");
        });

        Controls.Add(getqrcodes);

        // This form is index 5, and the labeldocs branch renders it. It lists every row of
        // tsysLabelDocs as a single-choice option.
        Form2 = new HtmlForm();
        Form2.ID = "Form2";
        Form2.Method = "post";
        Form2.Enctype = "multipart/form-data";
        Form2.Attributes.Add("class", "frmConfigPopup");
        Form2.Attributes.Add("style", "max-width: 280px;");

        Form2.SetRenderMethodDelegate(delegate(HtmlTextWriter w, Control parameterContainer)
        {
            w.Write("\r\n            ");
            DataTable labeldocs = GARTATRO.DB.ExecuteDataset("SELECT type FROM tsysLabelDocs");
            w.Write("\r\n            <select class=\"required\" name=\"LabelDocSelect\" id=\"LabelDocSelect\" size=\"10\" style=\"float: left; margin-right: 20px; max-height: 160px; margin-left: 10px;\">\r\n                ");
            foreach (DataRow dtrow in labeldocs.Rows)
            {
                // The option value is the type with its spaces removed. The labeldocs script
                // compares the current parameter with this value and builds the example image's
                // file name from it.
                w.Write("\r\n                <option value=\"" + dtrow["type"].ToString().Replace(" ", "") + "\">" + dtrow["type"].ToString() + "</option>\r\n                ");
            }
            w.Write("\r\n            </select>\r\n        ");
        });

        Controls.Add(Form2);

        // The single-asset QR form is index 6. It has the same hostname and code-type fields as
        // getqrcodes, without the text and label-sheet fields, and adds a size list and a
        // show-name checkbox.
        getqrcodessingle = new HtmlForm();
        getqrcodessingle.ID = "getqrcodessingle";
        getqrcodessingle.Method = "post";
        getqrcodessingle.Enctype = "multipart/form-data";
        getqrcodessingle.Attributes.Add("class", "frmConfigPopup");
        getqrcodessingle.Attributes.Add("style", "max-width: 280px;");

        getqrcodessingle.SetRenderMethodDelegate(delegate(HtmlTextWriter w, Control parameterContainer)
        {
            w.Write("\r\n        <table cellpadding=\"2\" style=\"font-family:Arial, Helvetica, sans-serif;font-size:12px\">\r\n            <tr>\r\n                <td><label>Hostname:</label></td>\r\n                <td>\r\n                    ");
            string baseurl = System.Web.HttpContext.Current.Request.Url.Scheme + System.Uri.SchemeDelimiter + System.Web.HttpContext.Current.Request.Url.Host + ":" + System.Web.HttpContext.Current.Request.Url.Port + ResolveUrl("~/");
            string hostname = GARTATRO.DB.ExecuteScalar(@"SELECT Qrcodehostname FROM TsysConfig WHERE Config='LSW' ").ToString();
            if (hostname != "") { baseurl = hostname; }

            w.Write("\r\n                    <input class=\"required\" id=\"hostname\" name=\"hostname\" type=\"text\" value=\"" + HttpUtility.HtmlEncode(baseurl));
            w.Write("\"/>\r\n                </td>\r\n            </tr>\r\n            <tr>\r\n                <td><label>QR code:</label></td>\r\n                <td>\r\n                    <select id=\"typeselect\" name=\"typeselect\">\r\n                        <option value=\"1\">Asset page</option>\r\n                        <option value=\"2\">Asset name</option>\r\n                        <option value=\"3\">Serial number</option>\r\n                    </select>\r\n                </td>\r\n            </tr>\r\n            <tr>\r\n                <td><label>Color:</label></td>\r\n                <td><input id=\"color\" name=\"color\" type=\"text\" value=\"000000\"/></td>\r\n            </tr>\r\n            <tr>\r\n                <td><label>Size:</label></td>\r\n                <td>\r\n                        <select id=\"sizeselect\" name=\"sizeselect\">");

            // Writes 22 size options, one for each i from 1 to 22. The value is i + 2 and the
            // shown text is i * 37 + 75, so i = 1 gives value 3 shown as 112, and i = 22 gives
            // value 24 shown as 889.
            for (int i = 1; i < 23; i++)
            {
                w.Write("\r\n                            <option value=\"" + HttpUtility.HtmlEncode(i + 2) + "\">" + HttpUtility.HtmlEncode((i * 37) + 75) + "</option>\r\n                        ");
            }
            w.Write("\r\n                        </select>\r\n                </td>\r\n            </tr>\r\n            <tr>\r\n                <td><label>Show name:</label></td>\r\n                <td><input id=\"showname\" name=\"showname\" type=\"checkbox\"/></td>\r\n            </tr>\r\n        </table>\r\n    ");
        });

        Controls.Add(getqrcodessingle);

        // Change multiple assets
        frmAssetfieldschange = new HtmlForm();
        // This form is index 7, the mass field change form. It renders a single row: a field list
        // and a value cell. The assetfieldschange script clones that row to add more fields.
        frmAssetfieldschange.ID = "frmAssetfieldschange";
        frmAssetfieldschange.Method = "post";
        frmAssetfieldschange.Enctype = "multipart/form-data";
        frmAssetfieldschange.Attributes.Add("class", "frmConfigPopup");
        frmAssetfieldschange.Attributes.Add("style", "width: 420px;");

        frmAssetfieldschange.SetRenderMethodDelegate(delegate(HtmlTextWriter w, Control parameterContainer)
        {
            w.Write("\r\n        <table id=\"fieldstable\" width=\"100%\">\r\n            <tr>\r\n                <td>\r\n                    <select name=\"fieldselect\" class=\"fieldselect\">\r\n                        ");
            // Each row of CustomFieldValues becomes an option. Its Customname is the value, and
            // its Type and Info go into data-type and data-info attributes, which the client's
            // setType reads to choose the kind of input.
            foreach (DataRow dtrow in CustomFieldValues.Rows)
            {
                w.Write("\r\n                            <option data-custom=\"1\" data-type=\"" + HttpUtility.HtmlEncode(dtrow["Type"]) + "\" data-info=\"" + HttpUtility.HtmlEncode(dtrow["Info"]) + "\" value=\"" + HttpUtility.HtmlEncode(dtrow["Customname"]) + "\">" + HttpUtility.HtmlEncode(dtrow["Displayname"]) + "</option>\r\n                        ");
            }
            // The cell starts with a plain text box named xxAssetName. Once the script has run,
            // setType replaces it with an input named "xx" plus the selected field's value.
            w.Write("\r\n                    </select>\r\n                </td>\r\n                <td class=\"fieldvalue\"><input type=\"text\" name=\"xxAssetName\"/></td>\r\n                <td>\r\n                    <a href=\"#\" class=\"removefield btn\" title=\"remove field\"><img src=\"");
            w.Write(GARTATRO.General.PathPrefix() + "images/minus.png\" alt=\"remove field\"/></a>\r\n                </td>\r\n            </tr>\r\n        </table>\r\n    ");
        });

        Controls.Add(frmAssetfieldschange);

        // Form3 is index 8. It holds only the hidden addingassets input between two whitespace
        // literals, and the selectasset branch renders it above the asset table.
        Form3 = new HtmlForm();
        Form3.ID = "Form3";

        addingassets = new HtmlInputHidden();
        addingassets.Attributes.Add("type", "hidden");
        addingassets.ID = "addingassets";
        addingassets.Name = "addingassets";

        Form3.Controls.Add(new LiteralControl("\r\n        "));
        Form3.Controls.Add(addingassets);
        Form3.Controls.Add(new LiteralControl("\r\n    "));

        Controls.Add(Form3);

        // select user
        selectuserfrm = new HtmlForm();
        // The user picker form is index 9. The client fills its userSelect list page by page from
        // the showusers action.
        selectuserfrm.ID = "selectuserfrm";
        selectuserfrm.Method = "post";
        selectuserfrm.Enctype = "multipart/form-data";
        selectuserfrm.Attributes.Add("class", "frmConfigPopup");
        selectuserfrm.Attributes.Add("style", "max-width: 350px; position: relative;");

        selectuserfrm.SetRenderMethodDelegate(delegate(HtmlTextWriter w, Control parameterContainer)
        {
            w.Write("\r\n        <table width=\"100%\">\r\n            <tr>\r\n                <td><label>Search:</label></td>\r\n                <td><input id=\"usertxt\" type=\"text\" class=\"stylish\" style=\"margin-left: 5px; width: 240px;\"/></td>\r\n            </tr>\r\n            <tr>\r\n                <td><label>Show:</label></td>\r\n                <td>\r\n                    <select id=\"displayUsersSelect\" class=\"stylish\" style=\"margin-left: 5px;\">\r\n                        <option value=\"10\">10</option>\r\n                        <option value=\"25\" selected=\"selected\">25</option>\r\n                        <option value=\"50\">50</option>\r\n                        <option value=\"100\">100</option>\r\n                    </select>\r\n                </td>\r\n            </tr>\r\n        </table>\r\n        <label>Domain:</label>\r\n        ");
            // The distinct Userdomain values of tblADusers fill the domain filter. The first
            // option is selected by default, so the first search is limited to that domain.
            DataTable domains = GARTATRO.DB.ExecuteDataset("SELECT DISTINCT Userdomain FROM tblADusers");
            w.Write("\r\n            <select id=\"domselect\" class=\"stylish\" style=\"margin-left: 5px;width: 245px;float:none\">\r\n                ");
            foreach (DataRow dtrow in domains.Rows)
            {
                w.Write("\r\n                       <option value=\"" + HttpUtility.HtmlEncode(dtrow["Userdomain"]) + "\">" + HttpUtility.HtmlEncode(dtrow["Userdomain"]) + "</option>\r\n                ");
            }
            w.Write("\r\n            </select>\r\n        <div id=\"userpaging\" style=\"margin: 5px;\"></div>\r\n        <select name=\"userSelect\" id=\"userSelect\" class=\"required\" size=\"10\" style=\"width: 100%;\" ");
            // When multiple=1, userSelect gets the multiple attribute, so several users can be
            // chosen and posted. Otherwise only one can be chosen.
            if (Request["multiple"] == "1") { w.Write("multiple = \"multiple\""); }
            w.Write(">\r\n        </select>\r\n        <br/>\r\n        ");
        });

        Controls.Add(selectuserfrm);

        // add asset relation
        frmAddRelation = new HtmlForm();
        // The add relation form is index 10. The user picks the target with one of three buttons,
        // and the choice is held in the hidden inputs assetOrUser and assetOrUserData.
        frmAddRelation.ID = "frmAddRelation";
        frmAddRelation.Method = "post";
        frmAddRelation.Enctype = "multipart/form-data";
        frmAddRelation.Attributes.Add("class", "frmConfigPopup");
        frmAddRelation.Attributes.Add("style", "max-width: 350px; position: relative;");

        frmAddRelation.SetRenderMethodDelegate(delegate(HtmlTextWriter w, Control parameterContainer)
        {
            w.Write("\r\n        <table width=\"100%\">\r\n            <tr>\r\n                <td><label>Relation:</label></td>\r\n                <td>\r\n");
            // Relation type 14 is left out of this list. It is the same type that the
            // addtolocation branch checks for.
            DataTable relationtypes = GARTATRO.DB.ExecuteDataset("SELECT RelationtypeID, Name FROM tsysAssetRelationTypes WHERE RelationtypeID <> 14 ORDER BY Name ASC");
            w.Write("\r\n                        <select id=\"typeSelect\" name=\"typeSelect\">\r\n                        ");
            foreach (DataRow dtrow in relationtypes.Rows)
            {
                w.Write("\r\n                            <option value=\"" + HttpUtility.HtmlEncode(dtrow["RelationTypeID"]) + "\">" + HttpUtility.HtmlEncode(dtrow["Name"]) + "</option>  \r\n                        ");
            }
            w.Write("\r\n                        </select>\r\n                </td>\r\n            </tr>\r\n            <tr>\r\n                <td><label>Start date:</label></td>\r\n                <td><input type=\"text\" class=\"datepicker\" name=\"startdate\" id=\"startdate\" value=\"");
            // The start date defaults to the server's current time, formatted with the current
            // user's DateFormat. The datepicker set up in the addrelation branch uses the user's
            // JDateFormat.
            w.Write(HttpUtility.HtmlEncode(DateTime.Now.ToString(GARTATRO.User.Current().DateFormat)));
            w.Write("\"/></td>\r\n            </tr>\r\n            <tr>\r\n                <td><label>Comments:</label></td>\r\n                <td><textarea name=\"comments\" id=\"comments\" rows=\"3\" cols=\"30\"></textarea></td>\r\n            </tr>\r\n            <tr>\r\n                <td><label>To:</label></td>\r\n                <td>\r\n                        <span id=\"selectedForRelation\"></span><br/>\r\n                        <a href=\"#\" id=\"selectAssetForRelation\" class=\"btn\"><img width=\"10\" height=\"10\" src=\"");
            w.Write(GARTATRO.General.PathPrefix() + "images/block.png\" alt=\"\"/>&nbsp;Select Asset</a>\r\n                        &nbsp;\r\n                        <a href=\"#\" id=\"selectUserForRelation\" class=\"btn\"><img width=\"10\" height=\"10\"src=\"" + GARTATRO.General.PathPrefix());
            w.Write("images/users.png\" alt=\"\"/>&nbsp;Select User</a>\r\n                        &nbsp;\r\n                        <a href=\"#\" id=\"lastUserForRelation\" class=\"btn\"><img width=\"10\" height=\"10\" src=\"");
            w.Write(GARTATRO.General.PathPrefix());
            // The inline script sets assetOrUser to -1 for the last logged-on user choice.
            // Clicking any of the three target buttons enables the dialog's first button, which
            // the addrelation branch disabled on load.
            w.Write("images/users.png\" alt=\"\"/>&nbsp;Last logged on user</a>\r\n                        <input type=\"hidden\" name=\"assetOrUser\" id=\"assetOrUser\" value=\"\"/>\r\n                        <input type=\"hidden\" name=\"assetOrUserData\" id=\"assetOrUserData\" value=\"\"/>\r\n                </td>\r\n            </tr>\r\n        </table>\r\n        <script type=\"text/javascript\">\r\n            $('#lastUserForRelation').click(function (e) {\r\n                e.preventDefault();\r\n                $('#assetOrUser').val('-1');\r\n                $('#selectedForRelation').text('The last logged on user of each asset');\r\n            });\r\n            $('#selectAssetForRelation, #selectUserForRelation, #lastUserForRelation').click(function () {\r\n                $('#frmAddRelation').parent().parent().find('.ui-dialog-buttonset button:first-child').button('enable');\r\n            });\r\n        </script>\r\n    ");
        });

        Controls.Add(frmAddRelation);

        // The image upload form is index 11. It posts as multipart/form-data so the file content
        // is sent.
        frmUploadImg = new HtmlForm();
        frmUploadImg.ID = "frmUploadImg";
        frmUploadImg.Method = "post";
        frmUploadImg.Name = "frmUploadImg";
        frmUploadImg.Attributes.Add("class", "frmConfigPopup");
        frmUploadImg.Enctype = "multipart/form-data";
        frmUploadImg.Attributes.Add("style", "height: 100px;");

        // The accept attribute only narrows what the browser's file dialog offers by default. The
        // posted file can still have any type.
        FileText = new FileUpload();
        FileText.ApplyStyleSheetSkin(this);
        FileText.ID = "FileText";
        FileText.Attributes.Add("size", "35");
        FileText.Attributes.Add("accept", ".jpg, .gif, .bmp, .png");

        btnOKimg = new Button();
        btnOKimg.ApplyStyleSheetSkin(this);
        btnOKimg.ID = "btnOKimg";
        btnOKimg.Text = "Upload";
        btnOKimg.Attributes.Add("class", "btn");

        // FileText and btnOKimg become children 0 and 1, and the delegate below renders them by
        // those indices.
        frmUploadImg.Controls.Add(FileText);
        frmUploadImg.Controls.Add(btnOKimg);

        frmUploadImg.SetRenderMethodDelegate(delegate(HtmlTextWriter w, Control parameterContainer)
        {
            w.Write("\r\n        <table>\r\n             <tr>\r\n                <td><label>Image:</label></td>\r\n                <td>");
            parameterContainer.Controls[0].RenderControl(w);
            // The error span is always written, holding whatever HTML-encoded error value the
            // query string carries. The hidden div that follows keeps the button in the form
            // without showing it.
            w.Write("</td>\r\n           \r\n             </tr>\r\n        </table>\r\n        \r\n        <span style=\"color: red;\">" + Server.HtmlEncode(Request["error"]) + "</span>\r\n   \r\n        <div style=\"visibility: hidden\">\r\n            ");
            parameterContainer.Controls[1].RenderControl(w);
            w.Write("\r\n        </div>\r\n\r\n        <div style=\"visibility:hidden; text-align: center; vertical-align: central\" id=\"loading\" >\r\n            <img src=\"" + GARTATRO.General.PathPrefix() + "images/loading.gif\" />\r\n            <br class=\"clear\"/>\r\n            <span style=\"font-family:Arial, Helvetica, sans-serif;font-size: 12px;\">Processing File ...</span>\r\n        </div>\r\n    ");
        });

        Controls.Add(frmUploadImg);

        // The add-to-location form is index 12. Its list is built per request from the assetid
        // parameter.
        frmaddtolocation = new HtmlForm();
        frmaddtolocation.ID = "frmaddtolocation";
        frmaddtolocation.Method = "post";
        frmaddtolocation.Name = "frmaddtolocation";
        frmaddtolocation.Attributes.Add("class", "frmConfigPopup");
        frmaddtolocation.Enctype = "multipart/form-data";

        frmaddtolocation.SetRenderMethodDelegate(delegate(HtmlTextWriter w, Control parameterContainer)
        {
            w.Write("\r\n        <table width=\"100%\" id=\"selectmap\">\r\n            <tr>\r\n                <td>\r\n                    <select id=\"locationSelect\" name=\"locationSelect\">\r\n                        ");

            // Lists the assets of type 66, leaving out the asset given by assetid. The id is sent
            // as a database parameter and is not put into the SQL text.
            DataTable dt2 = GARTATRO.DB.ExecuteDataset(@"SELECT AssetID, Assetname FROM tblAssets WHERE Assettype=66 AND AssetID <> @thisid ORDER BY Assetname ASC", GARTATRO.DB.NewDBParameter("@thisid", Request["assetid"]));
            foreach (DataRow dt2row in dt2.Rows)
            {
                w.Write("\r\n                                    <option value=\"" + HttpUtility.HtmlEncode(dt2row["AssetID"]) + "\">" + HttpUtility.HtmlEncode(dt2row["Assetname"]) + "</option>\r\n                            ");
            }

            // The "Add to a new location" link opens Map.aspx with new=1 and the current asset's
            // id as aid.
            w.Write("\r\n                    </select>\r\n                    &nbsp;\r\n                    <a id=\"newloc\" href=\"" + GARTATRO.General.PathPrefix() + "Map.aspx?new=1&aid=" + HttpUtility.HtmlEncode(Request["assetid"]) + "\" class=\"btn\" style=\"margin-top: -2px;\"><img alt=\"\" src=\"" + GARTATRO.General.PathPrefix() + "images/addloc.png\" align=\"absbottom\"/>&nbsp;Add to a new location</a>\r\n                </td>\r\n            </tr>\r\n        </table>\r\n    ");
        });

        Controls.Add(frmaddtolocation);

        // The mass-edit help form is index 13. It shows three screenshots and a "seenit" checkbox,
        // which posts as seenit when checked.
        masseditinfoform = new HtmlForm();
        masseditinfoform.ID = "masseditinfoform";
        masseditinfoform.Method = "post";
        masseditinfoform.Name = "frmaddtolocation";
        masseditinfoform.Attributes.Add("class", "frmConfigPopup");
        masseditinfoform.Enctype = "multipart/form-data";

        masseditinfoform.SetRenderMethodDelegate(delegate(HtmlTextWriter w, Control parameterContainer)
        {
            // Every image path is built from GARTATRO.General.PathPrefix(), so the page works the
            // same from any folder depth.
            w.Write("\r\n        <p>\r\n            This page can be used to edit the data of all your assets quickly and easily, just like an excel document.\r\n        </p>\r\n        <p style=\"margin-bottom: 5px;\"><img width=\"298\" height=\"165\" alt=\"\" src=\"" + GARTATRO.General.PathPrefix());
            w.Write("images/masseditinfo1.png\"/></p>\r\n        <p>Click a cell to edit its value.</p>\r\n        <p style=\"margin-bottom: 5px;\"><img width=\"298\" height=\"165\" alt=\"\" src=\"");
            w.Write(GARTATRO.General.PathPrefix());
            w.Write("images/masseditinfo2.png\"/></p>\r\n        <p>The new value is saved as soon as you leave the cell.</p>\r\n        <p style=\"margin-bottom: 5px;\"><img width=\"298\" height=\"165\" alt=\"\" src=\"");
            w.Write(GARTATRO.General.PathPrefix() + "images/masseditinfo3.png\"/></p>\r\n        <br class=\"clear\"/>\r\n        <label style=\"margin-bottom: 5px;\"><input type=\"checkbox\" id=\"seenit\" name=\"seenit\"/>&nbsp;Do not show this in the future.</label>\r\n    ");
        });

        Controls.Add(masseditinfoform);

        // From now on the page's own rendering goes through RenderPage. None of the fourteen forms
        // is output unless RenderPage renders it by index.
        SetRenderMethodDelegate(RenderPage);
    }

    /// <summary>
    /// Renders at most one dialog, chosen by the action query value and only on a first request,
    /// not a postback. The index passed to parameterContainer.Controls must match the order of the
    /// Controls.Add calls in FrameworkInitialize. For example, action=imgupload renders index 11,
    /// frmUploadImg. An unknown or missing action writes nothing.
    /// </summary>
    private void RenderPage(HtmlTextWriter w, Control parameterContainer)
    {
        // Runs before any markup is written, on every request that renders the page. This includes
        // postbacks and unknown actions, which then write nothing more.
        GARTATRO.General.CheckWebsiteAccess();

        // Each branch tests !IsPostBack, so a postback, such as the upload forms posting back,
        // gets no dialog markup from this method.
        if (!IsPostBack && Request["action"] == "addcomment")
        {
            parameterContainer.Controls[0].RenderControl(w);
            w.Write("\r\n");
        }
        else if (!IsPostBack && Request["action"] == "addDoc")
        {
            // The hidden "loading" div follows the upload form. Client script can make it visible
            // while the file is sent.
            parameterContainer.Controls[1].RenderControl(w);
            w.Write("\r\n\r\n<div style=\"visibility:hidden; text-align: center; vertical-align: central\" id=\"loading\" >\r\n    <img src=\"" + GARTATRO.General.PathPrefix() + "images/loading.gif\" />\r\n    <br class=\"clear\"/>\r\n    <span>Uploading File to the webserver ...</span>\r\n</div>\r\n");
        }
        else if (!IsPostBack && Request["action"] == "addtogroup")
        {
            // The script sends the add-group link to the standard dialog. On success,
            // AddedRows[0][3] becomes the new option's value and AddedRows[0][1] its text, and the
            // option is appended already selected. On failure, Emsg is shown as a warning.
            w.Write("\r\n<script type=\"text/javascript\">\r\n    // a new static group, added through the asset groups' dialog, is listed and chosen\r\n    $(function () {\r\n        $('#addAssetGroup').click(function (e) {\r\n            e.preventDefault();\r\n            StandardDialog($(this).attr('href'), 'Add new group', function (data) {\r\n                var answer = JSON.parse(data);\r\n                if (answer.Error) CustomAlert(answer.Emsg, 'Add new group', 'warning');\r\n                else $('<option selected=\"selected\"/>').val(answer.AddedRows[0][3]).text(answer.AddedRows[0][1]).appendTo('#AddToGroupSelect');\r\n            });\r\n        });\r\n    });\r\n</script>\r\n");
            parameterContainer.Controls[2].RenderControl(w);
            w.Write("\r\n");
        }
        else if (!IsPostBack && Request["action"] == "editcomment")
        {
            // Index 3 is Form1, the comment form prefilled with the member comment.
            parameterContainer.Controls[3].RenderControl(w);
            w.Write("\r\n");
        }
        else if (!IsPostBack && Request["action"] == "qrcodes")
        {
            // Loads the colour picker's stylesheet and script. It also sets qrPreview to the
            // images folder and moves focus to the code type list once the DOM is ready.
            w.Write("\r\n   \r\n   <link rel=\"stylesheet\" media=\"screen\" type=\"text/css\" href=\"" + GARTATRO.General.PathPrefix() + "css/colorpicker/colorpicker.css\" />\r\n   <script type=\"text/javascript\" src=\"" + GARTATRO.General.PathPrefix());
            w.Write("js/colorpicker/colorpicker.js\"></script>\r\n   <script type=\"text/javascript\">\r\n       var qrPreview = '");
            w.Write(GARTATRO.General.PathPrefix());
            w.Write("images/';\r\n       $(function () { $('#typeselect').focus(); });\r\n   </script>\r\n\r\n    ");
            // Index 4 is getqrcodes. The preview label image below it is placed with absolute
            // positioning over the dialog.
            parameterContainer.Controls[4].RenderControl(w);
            w.Write("\r\n    \r\n    <div id=\"previewLabel\" class=\"lblSideways\" style=\"border: solid 1px grey; position: absolute; bottom: 50px; left: 180px;\">\r\n        <img id=\"miniCode\" src=\"" + GARTATRO.General.PathPrefix());
            w.Write("images/qrcode.png\" alt=\"\"/>\r\n    </div>\r\n");
        }
        else if (!IsPostBack && Request["action"] == "labeldocs")
        {
            w.Write("\r\n      \r\n      <style type=\"text/css\">\r\n          ");
            // Orientation 1 is the Landscape choice in the QR form, and it turns the example image
            // by 90 degrees with CSS.
            if (Request["orientation"] == "1")
            {
                w.Write("\r\n          #exampleIMG { transform: rotate(90deg); }\r\n");
            }
            // The option whose value equals current is selected, and the example image path
            // becomes images/labeldocs/<value>.png. The encoded current value is inserted both
            // inside an attribute selector and inside a JavaScript string.
            w.Write("\r\n             </style>\r\n      \r\n      <script type=\"text/javascript\">\r\n          $(document).ready(function () {\r\n              $('#LabelDocSelect').find('option[value=\"" + HttpUtility.HtmlEncode(Request["current"]) + "\"]').attr('selected', 'selected');\r\n              $('#exampleIMG').attr('src', '" + GARTATRO.General.PathPrefix() + "' + 'images\\/labeldocs\\/' + $('#LabelDocSelect').find('option[value=\"" + HttpUtility.HtmlEncode(Request["current"]) + "\"]').val() + '.png');\r\n              $('#assetsPerSheet').html(");
            // Labels per sheet are worked out from current's first and third characters. For
            // example, "3x8" gives 3 * 8 = 24. current must have at least three characters, with
            // digits at positions 0 and 2, or Substring or int.Parse throws during rendering.
            w.Write(HttpUtility.HtmlEncode(int.Parse(Request["current"].ToString().Substring(0, 1)) * int.Parse(Request["current"].ToString().Substring(2, 1))));
            // On each change of the list, the image path and the labels count are recalculated on
            // the client by the same first-character times third-character rule, so "4x10" would
            // give 4 * 1 = 4.
            w.Write(");\r\n              $('#LabelDocSelect').focus();\r\n              $(document).on('change', '#LabelDocSelect', function () {\r\n                  $('#exampleIMG').attr('src', '" + HttpUtility.HtmlEncode(ResolveUrl("~/")));
            w.Write("images/labeldocs/' + $(this).val() + '.png');\r\n                  $('#assetsPerSheet').html($(this).val().substring(0, 1) * $(this).val().substring(2, 3));\r\n              });\r\n          });\r\n      </script>\r\n\r\n      ");
            parameterContainer.Controls[5].RenderControl(w);
            w.Write("\r\n\r\n        <img id=\"exampleIMG\" alt=\"exampleIMG\" style=\"margin-left: 30px; margin-top: 15px; *position: absolute; *top: 0px; *left: 190px;\"/>\r\n        <p id=\"assetsPerSheet\" style=\"font-size: 24px; position: absolute; top: 110px; left: 335px;\"></p>\r\n");
        }
        else if (!IsPostBack && Request["action"] == "qrcodesingle")
        {
            // The colour picker gets z-index 10005, which puts it above the elements behind it
            // whose z-index is lower, and the colour swatch shows a pointer cursor.
            w.Write("\r\n\r\n<style type=\"text/css\">\r\n    .colorpicker {\r\n        z-index: 10005;\r\n    }\r\n    #colorSelect:hover {\r\n        cursor: pointer;\r\n    }\r\n</style>\r\n\r\n<link rel=\"stylesheet\" media=\"screen\" type=\"text/css\" href=\"" + GARTATRO.General.PathPrefix() + "css/colorpicker/colorpicker.css\" />\r\n<script type=\"text/javascript\" src=\"" + GARTATRO.General.PathPrefix());
            w.Write("js/colorpicker/colorpicker.js\"></script>\r\n");
            // Index 6 is getqrcodessingle, rendered after the colour picker's stylesheet and
            // script.
            parameterContainer.Controls[6].RenderControl(w);
            w.Write("\r\n");
        }
        else if (!IsPostBack && Request["action"] == "assetfieldschange")
        {
            // The script lets the user add rows of field and value. nrfields counts the rows, and
            // the remove handler never lets it fall below 1.
            w.Write("\r\n<script type=\"text/javascript\">\r\n    $(function () {\r\n        var removeImg = '");
            w.Write(GARTATRO.General.PathPrefix());
            w.Write("images/minus.png';\r\n        var nrfields = 1;\r\n        var fieldValues = {};\r\n        ");
            foreach (DataRow dtrow in CustomFieldValues.Rows)
            {
                // For each custom field, its comma-separated Values string is stored under its
                // Customname. setType later splits it on commas to build a drop-down list.
                w.Write("\r\n        fieldValues['" + HttpUtility.HtmlEncode(dtrow["Customname"]) + "'] = '" + HttpUtility.HtmlEncode(dtrow["Values"]) + "' ;\r\n        ");
            }
            // New rows are allowed while nrfields is below the custom field count plus 12. The "*
            // 1" turns the quoted count into a number, so with 5 custom fields at most 17 rows can
            // exist.
            w.Write("\r\n\r\n        $('#addCustomField').click(function (e) {\r\n            e.preventDefault();\r\n            if(nrfields < '" + HttpUtility.HtmlEncode(CustomFieldValues.Rows.Count));
            w.Write("' * 1 + 12) {\r\n                nrfields++;\r\n                var row = $('#fieldstable tr:first').clone();\r\n                $('#fieldstable').append(row);\r\n                setType(row.find('select')[0]);\r\n            }\r\n        });\r\n        $('#fieldstable').on('click', '.removefield', function (e) {\r\n            e.preventDefault();\r\n            if (nrfields > 1) { nrfields--; $(this).closest('tr').remove(); }\r\n        });\r\n        $('#fieldstable').on('change', 'select.fieldselect', function () { setType(this); });\r\n        setType($('#fieldstable select.fieldselect')[0]);\r\n\r\n        // the value's field of a row: xx<field>, as its type asks (1 a text, 2 a date, 3 a check, 4 a list, state the states)\r\n        function setType(sel) {\r\n            if (sel) {\r\n                var field = $(sel).val(), type = $(sel).find('option:selected').attr('data-type'), cell = $(sel).closest('tr').find('.fieldvalue');\r\n                var typeHtml = '<input type=\"text\" name=\"xx' + field + '\"/>';\r\n                if (type == '1') typeHtml = '<textarea name=\"xx' + field + '\" rows=\"3\" cols=\"30\"></textarea>';\r\n                if (type == '3') typeHtml = '<input type=\"checkbox\" name=\"xx' + field + '\"/>';\r\n                if (type == '4' || fieldValues[field]) {\r\n                    typeHtml = '<select name=\"xx' + field + '\">';\r\n                    $.each(fieldValues[field].split(','), function (n, v) { typeHtml += '<option value=\"' + v + '\">' + v + '</option>'; });\r\n                    typeHtml += '</select>';\r\n                }\r\n                var currency = '");
            w.Write(HttpUtility.HtmlEncode(HttpContext.Current.Server.HtmlEncode(CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol)));
            w.Write("';\r\n                if (type == 'state') {\r\n                    typeHtml = '<select name=\"xxState\">';\r\n                    ");

            // The state options are written into the script as string concatenations, so a field
            // whose type is "state" becomes a select named xxState listing every row of tblState
            // by name.
            DataTable states = GARTATRO.DB.ExecuteDataset("SELECT State, Statename FROM tblState ORDER BY Statename ASC");
            foreach (DataRow staterow in states.Rows)
            {
                w.Write("\r\n                        typeHtml += '<option value=\"" + HttpUtility.HtmlEncode(staterow["State"]) + "\">" + HttpUtility.HtmlEncode(staterow["Statename"]) + "</option>';\r\n                        ");
            }
            w.Write("\r\n                    typeHtml += '</select>';\r\n                }\r\n                cell.html(typeHtml);\r\n                if (type == '2') {\r\n                    cell.find('input').datepicker({ dateFormat: '");
            // The current user's JDateFormat and Firstdayofweek set up the datepicker for
            // date-type fields, the same way the addrelation branch does.
            w.Write(GARTATRO.User.Current().JDateFormat);
            w.Write("', firstDay: '");
            w.Write(GARTATRO.User.Current().Firstdayofweek);
            w.Write("' });\r\n                }\r\n            }\r\n        };\r\n    });\r\n</script>\r\n\r\n    ");
            // Index 7 is frmAssetfieldschange, the table whose first row the script clones. The
            // add-field button follows it.
            parameterContainer.Controls[7].RenderControl(w);
            w.Write("\r\n\r\n    <div style=\"margin-top: 10px; margin-bottom: 5px;\">\r\n        <a style=\"margin-left: 3px; margin-top: -4px;\" href=\"#\" id=\"addCustomField\" class=\"btn\" title=\"add field\"><img src=\"" + GARTATRO.General.PathPrefix() + "images/plus.png\" alt=\"add field\"/></a>\r\n    </div>\r\n");
        }
        else if (!IsPostBack && Request["action"] == "selectasset")
        {
            w.Write("\r\n<script type=\"text/javascript\">\r\n    // the asset picker: the assets of getassets (the first 5000), filtered by the head's boxes .filtercol (s0-s8); the ids of\r\n    // the checked rows go to the form's addingassets, which the dialog's button posts\r\n    var assetsTimer;\r\n    function getAssets() {\r\n        var url = '");
            w.Write(GARTATRO.General.PathPrefix() + "AssetActions.aspx?action=getassets&type=" + HttpUtility.HtmlEncode(Request["type"]));
            // There are nine filter elements, read in order as s0 to s8: name, domain, type, state
            // and five text boxes. Typing waits 300 ms after the last key before sending a new
            // request, and each request asks for at most 5000 assets, sorted by column 2
            // ascending.
            w.Write("&top=5000&page=1&orderby=2&dir=asc';\r\n        $('#selectassethead .filtercol').each(function (i) { url += '&s' + i + '=' + encodeURIComponent($(this).val()); });\r\n        $.getJSON(url, function (data) {\r\n            if (data.Error) { CustomAlert(data.Emsg, 'Select asset', 'warning'); return; }\r\n            var rows = '';\r\n            $.each(data.AddedRows, function (n, val) {\r\n                rows += '<tr><td><input type=\"checkbox\" class=\"chkadd\" value=\"' + val[0] + '\"/></td><td><img width=\"16\" height=\"16\" alt=\"\" src=\"");
            w.Write(GARTATRO.General.PathPrefix());
            // Each result row becomes a checkbox carrying val[0], an icon from val[1] next to the
            // name val[2], and one cell each for val[3] to val[10], which gives the ten header
            // columns.
            w.Write("images/' + val[1] + '\"/> ' + val[2] + '</td>';\r\n                for (var k = 3; k < 11; k++) rows += '<td>' + val[k] + '</td>';\r\n                rows += '</tr>';\r\n            });\r\n            $('#selectassetbody').html(rows);\r\n            $('#selectassettotal').text(data.Emsg + ' assets');\r\n            setAddingAssets();\r\n        });\r\n    }\r\n    function setAddingAssets() {\r\n        $('#addingassets').val($('.chkadd:checked').map(function () { return this.value; }).get().join(','));\r\n    }\r\n    $(function () {\r\n        getAssets();\r\n        $('#selectassethead .filtercol').on('keyup change', function () {\r\n            clearTimeout(assetsTimer);\r\n            assetsTimer = setTimeout(getAssets, 300);\r\n        });\r\n        $('#selectAllInGroup').click(function () {\r\n            $('.chkadd').prop('checked', this.checked).parent().parent().toggleClass('selectedrow', this.checked);\r\n            setAddingAssets();\r\n        });\r\n        $('#selectassetbody').on('click', '.chkadd', function () {\r\n            if (this.checked) {\r\n                ");
            // Without multiple=1, checking a row first unchecks all the others, so addingassets
            // holds a single id at most.
            if (Request["multiple"] != "1")
            {
                w.Write("\r\n                $('.chkadd').prop('checked', false);\r\n                $('.chkadd').parent().parent().removeClass('selectedrow');\r\n                ");
            }
            w.Write("$(this).prop('checked', true).parent().parent().addClass('selectedrow');\r\n            }\r\n            else $(this).parent().parent().removeClass('selectedrow');\r\n            setAddingAssets();\r\n        });\r\n    });\r\n</script>\r\n<style type=\"text/css\">\r\n    #selectassettable th {\r\n        background: url(\"");
            w.Write(GARTATRO.General.PathPrefix() + "images/table_header_gradient_1.png\") repeat scroll 0 0 transparent;\r\n        \r\n    }\r\n    \r\n    #assetsnotingrouptitle {\r\n         background-image: url(\"" + GARTATRO.General.PathPrefix());
            w.Write("images/table_header_gradient_1.png\");\r\n    }\r\n    #selectassettable tr.selectedrow td {\r\n        background-color: #d9e8fb;\r\n    }\r\n    #selectassethead .filtercol {\r\n        width: 90%;\r\n    }\r\n    .sorting {\r\n        background: url(\"");
            w.Write(GARTATRO.General.PathPrefix() + "images/sort_desc.png\") no-repeat scroll right center transparent;\r\n    }\r\n    .sorting_desc {\r\n        background: url(\"" + GARTATRO.General.PathPrefix());
            w.Write("images/sort_desc.png\") no-repeat scroll right center transparent;\r\n    }\r\n</style>\r\n");
            // Index 8 is Form3, which carries the hidden addingassets input that the script fills.
            parameterContainer.Controls[8].RenderControl(w);
            w.Write("\r\n<div style=\"max-height: 350px; overflow: auto;\">\r\n    <table id=\"selectassettable\" class=\"tablelayout\" width=\"100%\">\r\n        <thead id=\"selectassethead\">\r\n            <tr><th></th><th>Name</th><th>Domain</th><th>Type</th><th>State</th><th>OU</th><th>IP address</th><th>Model</th><th>Manufacturer</th><th>OS</th></tr>\r\n            <tr>\r\n                ");

            // With multiple=1, the first header cell gets a select-all checkbox that checks every
            // listed row and refreshes addingassets.
            if (Request["multiple"] == "1") { w.Write("<th><input type=\"checkbox\" class=\"headerCheckbox\" id=\"selectAllInGroup\"></th> "); }
            else { w.Write("<th>&nbsp;</th>"); }

            w.Write("\r\n                        <th><input type=\"text\" class=\"filtercol\"/></th>\r\n                        <th><input type=\"text\" class=\"filtercol\"/></th>\r\n                        <th><select class=\"filtercol\">\r\n                                <option value=\"\">All</option>\r\n                            ");

            // The type filter lists every asset type name, plus an "All" option with an empty
            // value that sends an empty filter.
            DataTable dt = GARTATRO.DB.ExecuteDataset("SELECT AssetTypename FROM tsysAssetTypes ORDER BY AssetTypename ASC");

            foreach (DataRow dtrow in dt.Rows)
            {
                w.Write("\r\n                                <option value=\"" + HttpUtility.HtmlEncode(dtrow["AssetTypename"]) + "\">" + HttpUtility.HtmlEncode(dtrow["AssetTypename"]) + "</option>\r\n                            ");
            }
            w.Write("\r\n                            </select>\r\n                        </th>\r\n                        <th><select class=\"filtercol\">\r\n                            ");

            DataTable dt2 = GARTATRO.DB.ExecuteDataset("SELECT State, Statename FROM tblstate ORDER BY Statename ASC");

            w.Write("\r\n                            <option value=\"\" >All</option>\r\n                            ");

            foreach (DataRow dt2row in dt2.Rows)
            {
                // The state whose key is "1" is selected by default, so the first list is filtered
                // to that state until the user changes it.
                w.Write("\r\n                                <option value=\"" + HttpUtility.HtmlEncode(dt2row["State"]) + "\" " + ((dt2row["State"].ToString() == "1") ? "selected=\"selected\"" : "") + ">" + HttpUtility.HtmlEncode(dt2row["Statename"]) + "</option>\r\n                            ");
            }
            w.Write("\r\n                            </select>\r\n                        </th>\r\n                        <th><input type=\"text\" class=\"filtercol\"/></th>\r\n                        <th><input type=\"text\" class=\"filtercol\"/></th>\r\n                        <th><input type=\"text\" class=\"filtercol\"/></th>\r\n                        <th><input type=\"text\" class=\"filtercol\"/></th>\r\n                        <th><input type=\"text\" class=\"filtercol\"/></th>\r\n            </tr>\r\n        </thead>\r\n        <tbody id=\"selectassetbody\"></tbody>\r\n    </table>\r\n</div>\r\n<span id=\"selectassettotal\"></span>\r\n");
        }
        else if (!IsPostBack && Request["action"] == "selectuser")
        {
            // Only one showusers request runs at a time. A call made while busy sets again, and
            // enableAll starts one more request once the running one ends. Typing or changing a
            // list resets page to 1, and the paging links stop at 1 and at pages.
            w.Write("\r\n        <script type=\"text/javascript\">\r\n            // the user picker: the users of showusers whose name holds #usertxt, in the domain of #domselect, #displayUsersSelect a\r\n            // page; the chosen ones are the options of userSelect (username|||domain|||||), which the dialog's button posts\r\n            var page = 1, pages = 1, busy = false, again = false;\r\n            $(function () {\r\n                getUsers();\r\n                $('#usertxt').on('keyup', function () { page = 1; getUsers(); });\r\n                $('#displayUsersSelect, #domselect').on('change', function () { page = 1; getUsers(); });\r\n                $('#userpaging').on('click', 'a', function (e) {\r\n                    e.preventDefault();\r\n                    var next = $(this).hasClass('nextpage');\r\n                    if (next ? page < pages : page > 1) { page += next ? 1 : -1; getUsers(); }\r\n                });\r\n            });\r\n            function disableAll() { $('#displayUsersSelect, #domselect, #userSelect').prop('disabled', true); }\r\n            function enableAll() {\r\n                $('#displayUsersSelect, #domselect, #userSelect').prop('disabled', false);\r\n                if (again) { again = false; setTimeout(getUsers, 0); }\r\n            }\r\n            function getUsers() {\r\n                if (busy) again = true;\r\n                else {\r\n                    busy = true;\r\n                    disableAll();\r\n                    $.getJSON('");
            w.Write(GARTATRO.General.PathPrefix() + "AssetActions.aspx?action=showusers&username=' + $(\"#usertxt\").val().toLowerCase() + '&page=' + page + '&display=' + $('#displayUsersSelect').val() + '&dom=' + $('#domselect').val() + '&type=" + HttpUtility.HtmlEncode(Request["type"]));
            // data[0] is the total count, and the user rows follow it. With 60 users at 25 per
            // page, pages is ceil(60 / 25) = 3, and an empty result still counts as 1 page. Rows
            // are listed from the last to data[1], each with the value username|||domain|||||.
            w.Write("', function (data) {\r\n                        pages = Math.max(1, Math.ceil(data[0] / $('#displayUsersSelect').val()));\r\n                        var options = '';\r\n                        for (var i = data.length - 1; i > 0; i--)\r\n                            options += '<option value=\"' + data[i][0] + '|||' + data[i][2] + '|||||\">' + (data[i][3] || data[i][1]) + ' (' + data[i][2] + '\\\\' + data[i][0] + ')</option>';\r\n                        $('#userSelect').html(options);\r\n                        $('#userpaging').empty().append($('<a href=\"#\" class=\"prevpage\" title=\"Previous page\">&lt; <img src=\"");
            w.Write(GARTATRO.General.PathPrefix());
            w.Write("css/images/back_enabled.png\"></a>')).append(' ' + page + ' / ' + pages + ' ').append($('<a href=\"#\" class=\"nextpage\" title=\"Next page\">&gt; <img src=\"");
            w.Write(GARTATRO.General.PathPrefix() + "css/images/forward_enabled.png\"></a>'));\r\n\r\n                        enableAll();\r\n                        busy = false;\r\n                    });\r\n                }\r\n            }\r\n\r\n        </script>\r\n\r\n       ");
            parameterContainer.Controls[9].RenderControl(w);
            w.Write("\r\n  ");
        }
        else if (!IsPostBack && Request["action"] == "addrelation")
        {
            // The dialog's first button starts disabled. The frmAddRelation script enables it once
            // a target button is clicked.
            w.Write("\r\n\r\n<script type=\"text/javascript\">\r\n    $(document).ready(function () {\r\n        $('#frmAddRelation').parent().parent().find('.ui-dialog-buttonset button:first-child').button('disable');\r\n    });\r\n\r\n    $(\".datepicker\").datepicker({ dateFormat: '");
            w.Write(GARTATRO.User.Current().JDateFormat);
            w.Write("', firstDay: '");
            w.Write(GARTATRO.User.Current().Firstdayofweek);
            // The datepicker is created, disabled, and enabled again after 100 ms, so it stays
            // inactive during that first moment.
            w.Write("' });\r\n    $(\".datepicker\").datepicker('disable');\r\n    setTimeout(function() { $(\".datepicker\").datepicker('enable'); }, 100);\r\n</script>\r\n\r\n        ");
            parameterContainer.Controls[10].RenderControl(w);
            w.Write("\r\n");
        }
        else if (!IsPostBack && Request["action"] == "imgupload")
        {
            parameterContainer.Controls[11].RenderControl(w);
            w.Write("\r\n");
        }
        else if (!IsPostBack && Request["action"] == "addtolocation")
        {
            w.Write("\r\n    <script type=\"text/javascript\">\r\n        ");
            // If the asset from assetid is already the child in a type 14 relation, a message is
            // shown above the list and the dialog's first button is disabled.
            if (GARTATRO.DB.ExecuteDataset(@"SELECT RelationID FROM tblAssetRelations WHERE ChildAssetID = @p1 AND Type = 14", GARTATRO.DB.NewDBParameter("@p1", Request["assetid"])).Rows.Count > 0)
            {
                w.Write("\r\n        $(function () {\r\n            $('#selectmap').before('<p>This asset already has a location: remove it from there first.</p>');\r\n            $('#frmaddtolocation').parent().parent().find('.ui-dialog-buttonset button:first-child').button('disable');\r\n        });\r\n        ");
            }
            w.Write("\r\n    </script>\r\n    ");
            // Index 12 is frmaddtolocation, whose list was filled with the type 66 assets other
            // than this one.
            parameterContainer.Controls[12].RenderControl(w);
            w.Write("\r\n");
        }
        else if (!IsPostBack && Request["action"] == "masseditinfo")
        {
            // Index 13 is masseditinfoform, the help text that ends with the "Do not show this in
            // the future" checkbox.
            parameterContainer.Controls[13].RenderControl(w);
            w.Write("\r\n");
        }
    }
}
