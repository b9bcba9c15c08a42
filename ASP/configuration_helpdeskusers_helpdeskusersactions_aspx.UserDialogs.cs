/*
 * Builds and renders four post forms for a helpdesk-user page: a file upload dialog, a
 * multi-select list of users, a table of authorization entries with their members, and a form for
 * changing members. Each __BuildControl method creates its control, stores it in the page field of
 * the same name, sets attributes and passes a five-slot trace array to
 * __PageInspector_SetTraceData. Each form builder also installs a render delegate that writes the
 * form's HTML by hand. The upload form's delegate picks its children by index, so it relies on the
 * order in which its builder adds them. The user list and the authorization table both walk the
 * rows of the shared data field and HTML-encode each column value, so both show whatever table the
 * page holds when it renders.
 */
using System;
using System.Data;
using System.Web.UI;
namespace ASP
{
    public partial class configuration_helpdeskusers_helpdeskusersactions_aspx : global::configuration_HelpdeskUsers_HelpdeskUsersActions, System.Web.IHttpHandler
    {
        #region controlbuilder
        /// <summary>
        /// Creates the file input for the upload form and stores it in FileText, so page code can
        /// reach the posted file through that field. Only __BuildControlfrmUploadImg calls it,
        /// which makes it child 0 of that form, and __RenderfrmUploadImg depends on that position.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        private System.Web.UI.WebControls.FileUpload __BuildControlFileText() {
            System.Web.UI.WebControls.FileUpload @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.FileUpload();
            // The field is assigned straight after construction, so FileText and the returned
            // control are the same instance and later settings show through the field as well.
            this.FileText = @__ctrl;
            // The skin is applied before ID and attributes are set, so any value set later in this
            // method overrides what the page's style sheet theme supplied.
            @__ctrl.ApplyStyleSheetSkin(this);
            // The explicit "name" attribute below is written through IAttributeAccessor as a raw
            // HTML attribute, separately from the server-side ID set here.
            @__ctrl.ID = "FileText";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("size", "35");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("name", "FileText");
            // Slot 0 holds the control, slots 2 to 4 hold fixed values and slot 1 stays null. The
            // array is passed to __PageInspector_SetTraceData as built.
            object[] __tracingData = new object[5];
            __tracingData[0] = @__ctrl;
            __tracingData[2] = 126235;
            __tracingData[3] = 88;
            __tracingData[4] = false;
            this.__PageInspector_SetTraceData(__tracingData);
            // Returns the control without adding it to any parent; the caller decides where it
            // goes in the tree.
            return @__ctrl;
        }

        /// <summary>
        /// Creates the Upload submit button and stores it in btnOK2. __BuildControlfrmUploadImg
        /// adds it as the form's second child, and __RenderfrmUploadImg renders it as Controls[1]
        /// inside a div styled visibility:hidden, so the button takes up layout space but is not
        /// shown.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Button __BuildControlbtnOK2() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.btnOK2 = @__ctrl;
            // The skin is applied first, so the Text and class set below win over any themed
            // values.
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "btnOK2";
            // The caption is a fixed literal, unlike the dialog labels in __RenderfrmUploadImg,
            // which are produced by GARTATRO.Tr.Do.
            @__ctrl.Text = "Upload";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "btn");
            // Same five-slot trace layout as in __BuildControlFileText: the control in slot 0,
            // fixed values in slots 2 to 4, and slot 1 left null.
            object[] __tracingData = new object[5];
            __tracingData[0] = @__ctrl;
            __tracingData[2] = 126534;
            __tracingData[3] = 66;
            __tracingData[4] = false;
            this.__PageInspector_SetTraceData(__tracingData);
            return @__ctrl;
        }

        /// <summary>
        /// Builds the upload dialog form, adds FileText and btnOK2 as its children, and hands all
        /// markup output to __RenderfrmUploadImg.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlForm __BuildControlfrmUploadImg() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.frmUploadImg = @__ctrl;
            @__ctrl.ID = "frmUploadImg";
            // Posting is required for a file upload, since the file body travels in the request
            // content.
            @__ctrl.Method = "post";
            @__ctrl.Name = "frmUploadImg";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            // multipart/form-data is the encoding under which a browser sends the contents of a
            // file input. Under the default url-encoded form encoding, only the file name would
            // reach the server.
            @__ctrl.Enctype = "multipart/form-data";
            System.Web.UI.WebControls.FileUpload __ctrl1;
            // Order matters here. __RenderfrmUploadImg reads Controls[0] as the file input and
            // Controls[1] as the button. Adding another child before these two, or swapping them,
            // would render the wrong control in each place.
            __ctrl1 = this.__BuildControlFileText();
            // One IParserAccessor cast of the form serves both children, and AddParsedSubObject
            // appends each one to the form's Controls collection in call order.
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            __parser.AddParsedSubObject(__ctrl1);
            System.Web.UI.WebControls.Button __ctrl2;
            __ctrl2 = this.__BuildControlbtnOK2();
            __parser.AddParsedSubObject(__ctrl2);
            // Once a render delegate is set, the form does not render its children by itself.
            // __RenderfrmUploadImg must call RenderControl for each child, or that child produces
            // no output.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__RenderfrmUploadImg));
            object[] __tracingData = new object[5];
            __tracingData[0] = @__ctrl;
            __tracingData[2] = 125654;
            __tracingData[3] = 126;
            __tracingData[4] = false;
            this.__PageInspector_SetTraceData(__tracingData);
            return @__ctrl;
        }

        /// <summary>
        /// Writes the upload dialog: a line listing accepted extensions, a row with the "File
        /// location" label and the file input, a red span for an error message, the hidden Upload
        /// button, and a hidden loading indicator. Each Write sits between an end/begin tracing
        /// pair.
        /// </summary>
        private void __RenderfrmUploadImg(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            __PageInspector_EndRenderTracing(new object[] {
                                __w});
            __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx",
                                125780,
                                123,
                                true});
            // The label cell is opened here and closed in a later literal, so the Tr.Do text
            // written in between lands inside the td.
            __w.Write("\r\n        <table style=\"font-family:Arial, Helvetica, sans-serif;font-size: 12px;\">\r\n            <tr>\r\n                <td>");
            __PageInspector_EndRenderTracing(new object[] {
                                __w});
            __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx",
                                125903,
                                40,
                                false});
            // The text GARTATRO.Tr.Do returns is written as is, with no further encoding in this
            // method. Only the label is passed through that call.
            __w.Write(GARTATRO.Tr.Do("Accepted file extensions", GARTATRO.Tr.TranslationEncoding.Html, new object[0]));
            __PageInspector_EndRenderTracing(new object[] {
                                __w});
            __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx",
                                125943,
                                207,
                                true});
            // The extension list is fixed display text. Nothing in this method limits what the
            // FileText input will accept or post.
            __w.Write(": .jpg, .png, .gif and .bmp</td>\r\n            </tr>\r\n        </table>\r\n        <table width=\"100%\" style=\"font-family:Arial, Helvetica, sans-serif;font-size: 12px;\">\r\n             <tr>\r\n                 <td>");
            __PageInspector_EndRenderTracing(new object[] {
                                __w});
            __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx",
                                126150,
                                29,
                                false});
            __w.Write(GARTATRO.Tr.Do("File location", GARTATRO.Tr.TranslationEncoding.Html, new object[0]));
            __PageInspector_EndRenderTracing(new object[] {
                                __w});
            __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx",
                                126179,
                                56,
                                true});
            __w.Write(": </td>\r\n                 <td style=\"text-align: right\">");
            __PageInspector_EndRenderTracing(new object[] {
                                __w});
            // Controls[0] is FileText, because __BuildControlfrmUploadImg added it first. It is
            // rendered inside the right-aligned cell after the label.
            parameterContainer.Controls[0].RenderControl(__w);
            __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx",
                                126323,
                                102,
                                true});
            __w.Write("</td>\r\n           \r\n             </tr>\r\n        </table>\r\n        \r\n        <span style=\"color: red;\">");
            __PageInspector_EndRenderTracing(new object[] {
                                __w});
            __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx",
                                126425,
                                41,
                                false});
            // Request["error"] is looked up across the query string, form, cookies and server
            // variables, and the value is HTML-encoded before it is written. When no "error" value
            // is present, nothing is written and the red span stays empty.
            __w.Write(this.Server.HtmlEncode(this.Request["error"]));
            __PageInspector_EndRenderTracing(new object[] {
                                __w});
            __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx",
                                126466,
                                68,
                                true});
            __w.Write("</span>\r\n   \r\n        <div style=\"visibility: hidden\">\r\n            ");
            __PageInspector_EndRenderTracing(new object[] {
                                __w});
            // Controls[1] is btnOK2. It is rendered inside the div styled visibility:hidden, so it
            // exists in the form and can still submit the form, but it is not visible.
            parameterContainer.Controls[1].RenderControl(__w);
            __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx",
                                126600,
                                142,
                                true});
            // The loading block starts hidden and carries id="loading". Nothing in this method
            // changes its visibility, so anything that reveals it must find it by that id.
            __w.Write("\r\n        </div>\r\n\r\n        <div style=\"visibility:hidden; text-align: center; vertical-align: central\" id=\"loading\" >\r\n            <img src=\"");
            __PageInspector_EndRenderTracing(new object[] {
                                __w});
            __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx",
                                126742,
                                26,
                                false});
            // The image URL is the PathPrefix text followed directly by images/loading.gif, with
            // no separator added. For example, a prefix of "../../" gives
            // src="../../images/loading.gif".
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                                __w});
            __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx",
                                126768,
                                163,
                                true});
            __w.Write("images/loading.gif\" width=\"24\" height=\"24\"/>\r\n            <br class=\"clear\"/>\r\n            <span style=\"font-family:Arial, Helvetica, sans-serif;font-size: 12px;\">");
            __PageInspector_EndRenderTracing(new object[] {
                                __w});
            __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx",
                                126931,
                                31,
                                false});
            // "Processing File" goes through the same GARTATRO.Tr.Do call with the Html option as
            // the other labels. The trailing " ..." is a separate literal.
            __w.Write(GARTATRO.Tr.Do("Processing File", GARTATRO.Tr.TranslationEncoding.Html, new object[0]));
            __PageInspector_EndRenderTracing(new object[] {
                                __w});
            __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx",
                                126962,
                                33,
                                true});
            __w.Write(" ...</span>\r\n        </div>\r\n    ");
            __PageInspector_EndRenderTracing(new object[] {
                                __w});
            __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx",
                                126995,
                                7,
                                false});
        }

        /// <summary>
        /// Builds Form3 with no child controls. All of its content, the user count and the user
        /// select list, is written by __RenderForm3 from the data rows.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlForm __BuildControlForm3() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.Form3 = @__ctrl;
            @__ctrl.ID = "Form3";
            @__ctrl.Method = "post";
            // The form uses the same multipart post settings as the other forms built here.
            @__ctrl.Enctype = "multipart/form-data";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "position: relative;");
            // Because the form has no children, the delegate is its only source of output.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__RenderForm3));
            object[] __tracingData = new object[5];
            __tracingData[0] = @__ctrl;
            __tracingData[2] = 128224;
            __tracingData[3] = 127;
            __tracingData[4] = false;
            this.__PageInspector_SetTraceData(__tracingData);
            return @__ctrl;
        }

        /// <summary>
        /// Writes the "All Users (n)" heading and a multi-select list with one option per row of
        /// data. Each option's value joins Username and Userdomain, and its title and text are the
        /// Name column.
        /// </summary>
        private void __RenderForm3(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            __PageInspector_EndRenderTracing(new object[] {
                                __w});
            __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx",
                                128351,
                                173,
                                true});
            // "All Users" is fixed English text written directly, unlike the upload dialog labels.
            __w.Write("\r\n        <div style=\"width: 360px; float: left;\">\r\n            <div style=\"width: 210px; float: left;\">\r\n                All Users \r\n                <span id=\"totalusers\">(");
            __PageInspector_EndRenderTracing(new object[] {
                                __w});
            __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx",
                                128524,
                                21,
                                false});
            // The count is data.Rows.Count boxed to object for this HtmlEncode overload. For
            // example, 12 rows render as "(12)". An empty table renders "(0)" followed by a select
            // with no options.
            __w.Write(System.Web.HttpUtility.HtmlEncode((object)data.Rows.Count));
            __PageInspector_EndRenderTracing(new object[] {
                                __w});
            __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx",
                                128545,
                                294,
                                true});
            // The select is named userSelect and allows multiple choices, so a post carries one
            // userSelect value for each selected option, with size 15 visible rows.
            __w.Write(")</span>\r\n            </div>\r\n        </div>\r\n        <div style=\"clear: both;\">\r\n            <select multiple=\"multiple\" class=\"required\" name=\"userSelect\" id=\"userSelect\" size=\"15\" style=\"width: 360px;\">");
            __PageInspector_EndRenderTracing(new object[] {
                                __w});
            __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx",
                                128839,
                                40,
                                false});

            // Options follow the row order of data. The loop needs the columns Username,
            // Userdomain and Name, and indexing a DataRow by a column name the table lacks throws
            // ArgumentException.
            foreach (DataRow row in data.Rows)
            {
                __PageInspector_EndRenderTracing(new object[] {
                                __w});
                __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx",
                                128879,
                                41,
                                true});
                // The option's value attribute opens here and is filled by the next three writes
                // before the title attribute starts.
                __w.Write("\r\n                        <option value=\"");
                __PageInspector_EndRenderTracing(new object[] {
                                __w});
                __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx",
                                128920,
                                32,
                                false});
                // Each part is encoded on its own. The browser decodes entities in attribute
                // values, so the posted value is the raw text. For example, Username "user1" and
                // Userdomain "CORP" post as "user1|||CORP".
                __w.Write(System.Web.HttpUtility.HtmlEncode(row["Username"].ToString()));
                __PageInspector_EndRenderTracing(new object[] {
                                __w});
                __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx",
                                128952,
                                3,
                                true});
                // "|||" is the only separator between the two parts. A DBNull column gives an
                // empty string from ToString, so a null Username posts as "|||CORP".
                __w.Write("|||");
                __PageInspector_EndRenderTracing(new object[] {
                                __w});
                __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx",
                                128955,
                                34,
                                false});
                // Userdomain fills the rest of the value attribute after the separator.
                __w.Write(System.Web.HttpUtility.HtmlEncode(row["Userdomain"].ToString()));
                __PageInspector_EndRenderTracing(new object[] {
                                __w});
                __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx",
                                128989,
                                9,
                                true});
                __w.Write("\" title=\"");
                __PageInspector_EndRenderTracing(new object[] {
                                __w});
                __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx",
                                128998,
                                29,
                                false});
                // Name goes into the title attribute and, in a later write, into the visible
                // option text. Both writes encode it separately.
                __w.Write(System.Web.HttpUtility.HtmlEncode(row["Name"].ToString()));
                __PageInspector_EndRenderTracing(new object[] {
                                __w});
                __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx",
                                129027,
                                2,
                                true});
                __w.Write("\">");
                __PageInspector_EndRenderTracing(new object[] {
                                __w});
                __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx",
                                129029,
                                29,
                                false});
                // The visible option text is the same encoded Name as the title.
                __w.Write(System.Web.HttpUtility.HtmlEncode(row["Name"].ToString()));
                __PageInspector_EndRenderTracing(new object[] {
                                __w});
                __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx",
                                129058,
                                27,
                                true});
                __w.Write("</option>\r\n                ");
                __PageInspector_EndRenderTracing(new object[] {
                                __w});
                __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx",
                                129085,
                                6,
                                false});
            }
            // After the loop only the closing select and div markup is written, so zero rows leave
            // an empty but valid select.
            __PageInspector_EndRenderTracing(new object[] {
                                __w});
            __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx",
                                129091,
                                45,
                                true});
            __w.Write("\r\n            </select>\r\n        </div>\r\n    ");
            __PageInspector_EndRenderTracing(new object[] {
                                __w});
            __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx",
                                129136,
                                7,
                                false});
        }
        #endregion
        #region controlbuilder

        /// <summary>
        /// Builds oldwebrolesfrm with no child controls and the same class, style and multipart
        /// post settings as Form3. Its table content comes from __Renderoldwebrolesfrm.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlForm __BuildControloldwebrolesfrm() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.oldwebrolesfrm = @__ctrl;
            @__ctrl.ID = "oldwebrolesfrm";
            @__ctrl.Method = "post";
            @__ctrl.Enctype = "multipart/form-data";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "position: relative;");
            // The delegate writes all of this form's markup, because nothing is added to its
            // Controls collection.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Renderoldwebrolesfrm));
            object[] __tracingData = new object[5];
            __tracingData[0] = @__ctrl;
            __tracingData[2] = 129536;
            __tracingData[3] = 136;
            __tracingData[4] = false;
            this.__PageInspector_SetTraceData(__tracingData);
            return @__ctrl;
        }

        /// <summary>
        /// Writes a block of leading markup, then one table row per data row showing AuthID, a
        /// fixed icon, AuthDescription, AuthMembers (or a grey note when it is empty) and an info
        /// icon carrying the Info column. It ends by writing closing tbody and table tags.
        /// </summary>
        private void __Renderoldwebrolesfrm(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            __PageInspector_EndRenderTracing(new object[] {
                                __w});
            __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx",
                                129672,
                                385,
                                true});
            // The markup before the row loop comes from WriteUTF8ResourceString with a fixed
            // offset and length, not from a literal in this method, so it cannot be edited here.
            this.WriteUTF8ResourceString(__w, 41432, 385, true);
            __PageInspector_EndRenderTracing(new object[] {
                                __w});
            __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx",
                                130057,
                                41,
                                false});

            // This loop walks the same data rows as __RenderForm3 but needs the columns AuthID,
            // AuthDescription, AuthMembers and Info. If both forms render from one table, it must
            // carry all seven columns or the name lookups throw ArgumentException.
            foreach (DataRow row in data.Rows) {
                __PageInspector_EndRenderTracing(new object[] {
                                __w});
                __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx",
                                130098,
                                70,
                                true});
                // The axis attribute tags the cell with its column name, and the class "dummy" is
                // written on the AuthID cell only.
                __w.Write("\r\n              <tr>\r\n                <td axis=\"AuthID\" class=\"dummy\">");
                __PageInspector_EndRenderTracing(new object[] {
                                __w});
                __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx",
                                130168,
                                30,
                                false});
                __w.Write(System.Web.HttpUtility.HtmlEncode(row["AuthID"].ToString()));
                __PageInspector_EndRenderTracing(new object[] {
                                __w});
                __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx",
                                130198,
                                196,
                                true});
                // This icon path is a fixed relative "../../images/..." that resolves against the
                // page URL, unlike the PathPrefix-based image paths used elsewhere in this file.
                __w.Write("</td>\r\n                <td class=\"lock\" axis=\"AuthDescription\"><img src=\"../../images/page_white_world.png\" width=\"16\" height=\"16\" /></td>\r\n                <td class=\"lock\" axis=\"AuthDescription\">");
                __PageInspector_EndRenderTracing(new object[] {
                                __w});
                __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx",
                                130394,
                                38,
                                false});
                // AuthDescription is encoded the same way as AuthID and sits in a cell marked with
                // class "lock".
                __w.Write(System.Web.HttpUtility.HtmlEncode(row["AuthDescription"].ToString()));
                __PageInspector_EndRenderTracing(new object[] {
                                __w});
                __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx",
                                130432,
                                63,
                                true});
                __w.Write("</td>\r\n                <td style=\"width:400px;\" class=\"webrol\">");
                __PageInspector_EndRenderTracing(new object[] {
                                __w});
                __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx",
                                130495,
                                34,
                                false});
                // The members text is written first; the empty check that follows may add a note
                // after it in the same cell.
                __w.Write(System.Web.HttpUtility.HtmlEncode(row["AuthMembers"].ToString()));
                __PageInspector_EndRenderTracing(new object[] {
                                __w});
                __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx",
                                130529,
                                45,
                                false});
                // The test compares against the empty string. A DBNull value also matches, because
                // DBNull.ToString returns an empty string, but a value holding only spaces does
                // not match and shows neither members nor the note.
                if (row["AuthMembers"].ToString() == "") {
                    __PageInspector_EndRenderTracing(new object[] {
                                __w});
                    __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx",
                                130574,
                                51,
                                true});
                    // The note is fixed English markup written without Tr.Do and uses
                    // single-quoted style attributes.
                    __w.Write("<span style=\'color:grey;\'>Access to everyone</span>");
                    __PageInspector_EndRenderTracing(new object[] {
                                __w});
                    __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx",
                                130625,
                                7,
                                false});
                }
                __PageInspector_EndRenderTracing(new object[] {
                                __w});
                __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx",
                                130632,
                                115,
                                true});
                // The info icon's src is completed by the PathPrefix and file name writes that
                // follow.
                __w.Write("</td>\r\n                <td class=\"lock\"><img align=\"absmiddle\" class=\"infoImageBalloon\" style=\"cursor: help;\" src=\"");
                __PageInspector_EndRenderTracing(new object[] {
                                __w});
                __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx",
                                130747,
                                25,
                                false});
                // As with the loading image, the prefix is joined to "images/unknown16.png" with
                // no separator added.
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] {
                                __w});
                __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx",
                                130772,
                                51,
                                true});
                // The rel value starts with the literal "1" and the encoded Info text is appended
                // directly. For example, Info "Admin role" gives rel="1Admin role", and an empty
                // Info gives rel="1".
                __w.Write("images/unknown16.png\" width=\"16\" height=\"16\" rel=\"1");
                __PageInspector_EndRenderTracing(new object[] {
                                __w});
                __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx",
                                130823,
                                29,
                                false});
                __w.Write(System.Web.HttpUtility.HtmlEncode(row["Info"].ToString()));
                __PageInspector_EndRenderTracing(new object[] {
                                __w});
                __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx",
                                130852,
                                45,
                                true});
                // Closes the info cell and the row. Each data row thus produces exactly five td
                // cells.
                __w.Write("\"/></td>\r\n              </tr>\r\n              ");
                __PageInspector_EndRenderTracing(new object[] {
                                __w});
                __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx",
                                130897,
                                6,
                                false});
            }
            __PageInspector_EndRenderTracing(new object[] {
                                __w});
            __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx",
                                130903,
                                46,
                                true});
            // With zero rows, the output is only the leading resource markup followed by these
            // closing tags.
            __w.Write("\r\n            </tbody>\r\n        </table>\r\n    ");
            __PageInspector_EndRenderTracing(new object[] {
                                __w});
            __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx",
                                130949,
                                7,
                                false});
        }
        #endregion
        #region controlbuilder
        
        /// <summary>
        /// Builds changemembersfrm with no child controls and the same class, style and multipart
        /// post settings as Form3 and oldwebrolesfrm. Its markup is produced by
        /// __Renderchangemembersfrm through the delegate set below.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlForm __BuildControlchangemembersfrm() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.changemembersfrm = @__ctrl;
            @__ctrl.ID = "changemembersfrm";
            @__ctrl.Method = "post";
            @__ctrl.Enctype = "multipart/form-data";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "position: relative;");
            // As with the other childless forms, the delegate is the form's only source of output.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Renderchangemembersfrm));
            object[] __tracingData = new object[5];
            __tracingData[0] = @__ctrl;
            __tracingData[2] = 137307;
            __tracingData[3] = 138;
            __tracingData[4] = false;
            // Same trace layout as the other builders: the control in slot 0, fixed values in
            // slots 2 to 4, and slot 1 left null.
            this.__PageInspector_SetTraceData(__tracingData);
            return @__ctrl;
        }

        #endregion
    }
}
