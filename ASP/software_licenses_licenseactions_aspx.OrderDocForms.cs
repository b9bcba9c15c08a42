/*
 * Renders and builds parts of a license page. __RenderForm2 writes an order form whose count and
 * price labels depend on the request's "to" and "type" values and, for "to=sql", on a LicenseType
 * read for the request's "id". __BuildControlForm3 creates a multipart upload form and adds a file
 * picker, a document name box, a comment box and an Upload button, in that order. __RenderForm3
 * lays them out by reaching into that child list by position, so the builder's order and the
 * render method's indexes must stay in step. Two more builders create Form4, holding only a hidden
 * "selected" input, and the frmos form, which draws itself through __Renderfrmos.
 */
namespace ASP {
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Runtime.Versioning;
    using System.Web;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Xml.XPath;
    
    public partial class software_licenses_licenseactions_aspx : global::configuration_LicenseTracking_LicenseActions, System.Web.IHttpHandler {
        /// <summary>
        /// Writes the order form straight to the writer as HTML text, not as server controls, so
        /// its inputs (Nrlicenses, Priceperlicense, Orderdate, Ordernumber, Comments, Licensekey)
        /// are reached by their posted names. Markup writes alternate with code blocks, each
        /// wrapped in its own tracing segment.
        /// </summary>
        private void __RenderForm2(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            string str;
            // Each __PageInspector_BeginRenderTracing call is closed by the End call that comes
            // before the next Begin, so new output must go inside a Begin/End pair. The first
            // integer of each Begin equals the previous Begin's first plus second integer (29251 +
            // 16 = 29267), so edits that shift segments break this chain.
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Software/licenses/LicenseActions.aspx",
                        ((int)(29251)),
                        ((int)(16)),
                        true});
            // The flag is true on every segment that wraps a fixed markup write, and false on
            // every segment that wraps a code block.
            __w.Write("\r\n      \r\n      ");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Software/licenses/LicenseActions.aspx",
                        ((int)(29267)),
                        ((int)(276)),
                        false});
            // str starts empty and is only filled on the "sql" path; on every other path it is
            // never read.
            str = "";
            // Request["to"] is null when the parameter is absent, and null is not equal to "sql",
            // so a missing "to" takes the non-sql path here and in both later checks.
            if ((Request["to"] == "sql")) {
                // The SQL text selects LicenseType for one LicenseID, and Request["id"] goes in as
                // the @id parameter, not as part of the text. Rows[0][0] takes the first cell of
                // the first row, so an id with no matching row throws here and the form is not
                // drawn.
                str = GARTATRO.DB.ExecuteDataset("SELECT LicenseType FROM tblSqlLicenses WHERE LicenseID=@id", GARTATRO.DB.NewDBParameter("@id", Request["id"])).Rows[0][0].ToString();
            }
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Software/licenses/LicenseActions.aspx",
                        ((int)(29543)),
                        ((int)(106)),
                        true});
            // The row opens with a label that starts with "#" and is finished by one of the words
            // chosen below.
            __w.Write("\r\n      <table>\r\n          <tr>\r\n              <td>\r\n                  <label># \r\n                        ");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Software/licenses/LicenseActions.aspx",
                        ((int)(29649)),
                        ((int)(63)),
                        false});
            // Three cases decide the count label: any "to" other than "sql" gives "Licenses:",
            // "sql" with type "server" gives "Servers:", and "sql" otherwise depends on the
            // looked-up license type.
            if ((Request["to"] != "sql")) {
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/Software/licenses/LicenseActions.aspx",
                            ((int)(29712)),
                            ((int)(11)),
                            true});
                __w.Write(" Licenses: ");
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/Software/licenses/LicenseActions.aspx",
                            ((int)(29723)),
                            ((int)(99)),
                            false});
            }
            else {
                // The type check runs only on the "sql" path, so type=server has no effect on the
                // label when "to" is anything else.
                if ((Request["type"] == "server")) {
                    __PageInspector_EndRenderTracing(new object[] {
                                __w});
                    __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/Software/licenses/LicenseActions.aspx",
                                ((int)(29822)),
                                ((int)(10)),
                                true});
                    __w.Write(" Servers: ");
                    __PageInspector_EndRenderTracing(new object[] {
                                __w});
                    __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/Software/licenses/LicenseActions.aspx",
                                ((int)(29832)),
                                ((int)(231)),
                                false});
                }
                else {
                    // The looked-up type is compared as a string, so "2" matches but " 2" or "02"
                    // does not and falls through to "Months:".
                    string countLicenseType = str;
                    // Only "2", "3" and "4" get a unit of their own; the null check does not
                    // change the outcome, since null equals none of them.
                    if (((countLicenseType != null)
                                && (countLicenseType == "2" || countLicenseType == "3" || countLicenseType == "4"))) {
                        // Example: LicenseType "2" yields "# Processors:", "3" yields "# Cores:",
                        // and "4" reaches the inner else and yields "# CALs:".
                        if ((countLicenseType == "2")) {
                            __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                            __PageInspector_BeginRenderTracing(new object[] {
                                        __w,
                                        "/Software/licenses/LicenseActions.aspx",
                                        ((int)(30063)),
                                        ((int)(12)),
                                        true});
                            __w.Write(" Processors:");
                            __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                            __PageInspector_BeginRenderTracing(new object[] {
                                        __w,
                                        "/Software/licenses/LicenseActions.aspx",
                                        ((int)(30075)),
                                        ((int)(131)),
                                        false});
                        }
                        else {
                            if ((countLicenseType == "3")) {
                                __PageInspector_EndRenderTracing(new object[] {
                                            __w});
                                __PageInspector_BeginRenderTracing(new object[] {
                                            __w,
                                            "/Software/licenses/LicenseActions.aspx",
                                            ((int)(30206)),
                                            ((int)(7)),
                                            true});
                                __w.Write(" Cores:");
                                __PageInspector_EndRenderTracing(new object[] {
                                            __w});
                                __PageInspector_BeginRenderTracing(new object[] {
                                            __w,
                                            "/Software/licenses/LicenseActions.aspx",
                                            ((int)(30213)),
                                            ((int)(131)),
                                            false});
                            }
                            else {
                                __PageInspector_EndRenderTracing(new object[] {
                                            __w});
                                __PageInspector_BeginRenderTracing(new object[] {
                                            __w,
                                            "/Software/licenses/LicenseActions.aspx",
                                            ((int)(30344)),
                                            ((int)(6)),
                                            true});
                                __w.Write(" CALs:");
                                __PageInspector_EndRenderTracing(new object[] {
                                            __w});
                                __PageInspector_BeginRenderTracing(new object[] {
                                            __w,
                                            "/Software/licenses/LicenseActions.aspx",
                                            ((int)(30350)),
                                            ((int)(130)),
                                            false});
                            }
                        }
                    }
                    else {
                        // Any other value, including "5", an empty string or "1", yields "#
                        // Months:".
                        __PageInspector_EndRenderTracing(new object[] {
                                    __w});
                        __PageInspector_BeginRenderTracing(new object[] {
                                    __w,
                                    "/Software/licenses/LicenseActions.aspx",
                                    ((int)(30480)),
                                    ((int)(8)),
                                    true});
                        __w.Write(" Months:");
                        __PageInspector_EndRenderTracing(new object[] {
                                    __w});
                        __PageInspector_BeginRenderTracing(new object[] {
                                    __w,
                                    "/Software/licenses/LicenseActions.aspx",
                                    ((int)(30488)),
                                    ((int)(110)),
                                    false});
                    }
                }
            }
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Software/licenses/LicenseActions.aspx",
                        ((int)(30598)),
                        ((int)(275)),
                        true});
            // The count input carries the classes "required digits" and the price input "required
            // tempCurrency"; the page's markup defines no rules for them, so checks happen
            // wherever those classes are handled.
            __w.Write("</label></td>\r\n<td><input type=\"text\" id=\"Nrlicenses\" name=\"Nrlicenses\" class=\"required digits\" /></td>\r\n</tr>\r\n<tr>\r\n<td><label>");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Software/licenses/LicenseActions.aspx",
                        ((int)(30873)),
                        ((int)(63)),
                        false});
            // The price label branches on the same three cases as the count label, but its
            // license-type list adds "5", so the two labels do not always match.
            if ((Request["to"] != "sql")) {
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/Software/licenses/LicenseActions.aspx",
                            ((int)(30936)),
                            ((int)(15)),
                            true});
                __w.Write("License price: ");
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/Software/licenses/LicenseActions.aspx",
                            ((int)(30951)),
                            ((int)(99)),
                            false});
            }
            else {
                // A server entry on the sql path gets the fixed label "Price / Server: " and skips
                // the license-type lookup result.
                if ((Request["type"] == "server")) {
                    __PageInspector_EndRenderTracing(new object[] {
                                __w});
                    __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/Software/licenses/LicenseActions.aspx",
                                ((int)(31050)),
                                ((int)(16)),
                                true});
                    __w.Write("Price / Server: ");
                    __PageInspector_EndRenderTracing(new object[] {
                                __w});
                    __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/Software/licenses/LicenseActions.aspx",
                                ((int)(31066)),
                                ((int)(66)),
                                false});
                }
                else {
                    __PageInspector_EndRenderTracing(new object[] {
                                __w});
                    __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/Software/licenses/LicenseActions.aspx",
                                ((int)(31132)),
                                ((int)(34)),
                                true});
                    // "Price /" is written before the type check, so each unit below completes it,
                    // for example "Price / processor:".
                    __w.Write("Price /\r\n                         ");
                    __PageInspector_EndRenderTracing(new object[] {
                                __w});
                    __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/Software/licenses/LicenseActions.aspx",
                                ((int)(31166)),
                                ((int)(138)),
                                false});
                    // Mapping: "2" gives processor, "3" core, "4" CAL, "5" month, anything else
                    // developer. Example: "5" shows "# Months:" above but "Price / month:" here,
                    // while "1" shows "# Months:" above but "Price / developer:" here.
                    string priceLicenseType = str;
                    // As with the count label, the null test does not change the result; only
                    // exact string matches pick a unit.
                    if (((priceLicenseType != null)
                                && (priceLicenseType == "2" || priceLicenseType == "3" || priceLicenseType == "4" || priceLicenseType == "5"))) {
                        if ((priceLicenseType == "2")) {
                            __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                            __PageInspector_BeginRenderTracing(new object[] {
                                        __w,
                                        "/Software/licenses/LicenseActions.aspx",
                                        ((int)(31304)),
                                        ((int)(10)),
                                        true});
                            __w.Write("processor:");
                            __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                            __PageInspector_BeginRenderTracing(new object[] {
                                        __w,
                                        "/Software/licenses/LicenseActions.aspx",
                                        ((int)(31314)),
                                        ((int)(131)),
                                        false});
                        }
                        else {
                            if ((priceLicenseType == "3")) {
                                __PageInspector_EndRenderTracing(new object[] {
                                            __w});
                                __PageInspector_BeginRenderTracing(new object[] {
                                            __w,
                                            "/Software/licenses/LicenseActions.aspx",
                                            ((int)(31445)),
                                            ((int)(5)),
                                            true});
                                __w.Write("core:");
                                __PageInspector_EndRenderTracing(new object[] {
                                            __w});
                                __PageInspector_BeginRenderTracing(new object[] {
                                            __w,
                                            "/Software/licenses/LicenseActions.aspx",
                                            ((int)(31450)),
                                            ((int)(131)),
                                            false});
                            }
                            else {
                                // Reached only for "4" or "5", since "2" and "3" were taken by the
                                // branches above.
                                if ((priceLicenseType == "4")) {
                                    __PageInspector_EndRenderTracing(new object[] {
                                                __w});
                                    __PageInspector_BeginRenderTracing(new object[] {
                                                __w,
                                                "/Software/licenses/LicenseActions.aspx",
                                                ((int)(31581)),
                                                ((int)(4)),
                                                true});
                                    __w.Write("CAL:");
                                    __PageInspector_EndRenderTracing(new object[] {
                                                __w});
                                    __PageInspector_BeginRenderTracing(new object[] {
                                                __w,
                                                "/Software/licenses/LicenseActions.aspx",
                                                ((int)(31585)),
                                                ((int)(131)),
                                                false});
                                }
                                else {
                                    __PageInspector_EndRenderTracing(new object[] {
                                                __w});
                                    __PageInspector_BeginRenderTracing(new object[] {
                                                __w,
                                                "/Software/licenses/LicenseActions.aspx",
                                                ((int)(31716)),
                                                ((int)(6)),
                                                true});
                                    __w.Write("month:");
                                    __PageInspector_EndRenderTracing(new object[] {
                                                __w});
                                    __PageInspector_BeginRenderTracing(new object[] {
                                                __w,
                                                "/Software/licenses/LicenseActions.aspx",
                                                ((int)(31722)),
                                                ((int)(131)),
                                                false});
                                }
                            }
                        }
                    }
                    else {
                        // The fallback covers every value outside "2" to "5", including an empty
                        // string.
                        __PageInspector_EndRenderTracing(new object[] {
                                    __w});
                        __PageInspector_BeginRenderTracing(new object[] {
                                    __w,
                                    "/Software/licenses/LicenseActions.aspx",
                                    ((int)(31853)),
                                    ((int)(10)),
                                    true});
                        __w.Write("developer:");
                        __PageInspector_EndRenderTracing(new object[] {
                                    __w});
                        __PageInspector_BeginRenderTracing(new object[] {
                                    __w,
                                    "/Software/licenses/LicenseActions.aspx",
                                    ((int)(31863)),
                                    ((int)(110)),
                                    false});
                    }
                }
            }
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Software/licenses/LicenseActions.aspx",
                        ((int)(31973)),
                        ((int)(374)),
                        true});
            // The date input's value attribute is left open here and closed by the next fixed
            // write, so the value written in between lands inside the quotes.
            __w.Write("</label></td>\r\n<td><input type=\"text\" id=\"Priceperlicense\" name=\"Priceperlicense\" class=\"required tempCurrency\" /></td>\r\n</tr>\r\n<tr>\r\n<td><label>Order date: </label></td>\r\n<td><input type=\"text\" class=\"datepicker required\" id=\"Orderdate\" name=\"Orderdate\" value=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Software/licenses/LicenseActions.aspx",
                        ((int)(32347)),
                        ((int)(66)),
                        false});
            // DateTime.Now.ToString() gives the server's local time in the current culture's
            // format, and that string is what FormatDateTime receives.
            __w.Write(GARTATRO.CF.LicenseActions.FormatDateTime(System.DateTime.Now.ToString()));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Software/licenses/LicenseActions.aspx",
                        ((int)(32413)),
                        ((int)(409)),
                        true});
            // Order number and comments have no validation classes, unlike the count, price and
            // date inputs above.
            __w.Write("\" /></td>\r\n</tr>\r\n<tr>\r\n<td><label>Order number: </label></td>\r\n<td><input type=\"text\" id=\"Ordernumber\" name=\"Ordernumber\" /></td>\r\n</tr>\r\n<tr>\r\n<td><label>Comments: </label></td>\r\n<td><textarea id=\"Comments\" name=\"Comments\" rows=\"3\" cols=\"30\"></textarea></td>\r\n</tr>\r\n");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Software/licenses/LicenseActions.aspx",
                        ((int)(32822)),
                        ((int)(49)),
                        false});
            // The license key row is only added when "to" is not "sql", so sql posts never carry a
            // Licensekey field.
            if ((Request["to"] != "sql")) {
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/Software/licenses/LicenseActions.aspx",
                            ((int)(32871)),
                            ((int)(198)),
                            true});
                __w.Write("\r\n          <tr>\r\n              <td> <label>License key: </label></td>\r\n              <td>  <input type=\"text\" id=\"Licensekey\" name=\"Licensekey\" /></td>\r\n             \r\n          </tr>\r\n            ");
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/Software/licenses/LicenseActions.aspx",
                            ((int)(33069)),
                            ((int)(7)),
                            false});
            }
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Software/licenses/LicenseActions.aspx",
                        ((int)(33076)),
                        ((int)(22)),
                        true});
            // The table is closed on every path, because all branches above only write label text
            // or whole rows.
            __w.Write("\r\n      </table>\r\n\r\n  ");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Software/licenses/LicenseActions.aspx",
                        ((int)(33098)),
                        ((int)(7)),
                        false});
        }
        
        /// <summary>
        /// Creates the file picker, stores it in the page's fileupload field and sizes it to the
        /// full width of its cell.
        /// </summary>
        [DebuggerNonUserCode()]
        private FileUpload __BuildControlfileupload() {
            FileUpload @__ctrl = new FileUpload();
            // The field is assigned before anything else, so page code that reads fileupload sees
            // the same instance that is added to Form3.
            this.fileupload = @__ctrl;
            // The skin is applied first, so the width and ID set afterwards override anything the
            // style sheet theme sets for these properties.
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.Width = Unit.Percentage(100);
            @__ctrl.ID = "fileupload";
            // The name attribute is set through the attribute collection, which writes it out as
            // given next to the control's own attributes.
            @__ctrl.Attributes["name"] = "fileupload";
            __PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        ((int)(33422)),
                        ((int)(80)),
                        false});
            return @__ctrl;
        }
        
        /// <summary>
        /// Creates the document name box for Form3, full width, stored in docname; the skin runs
        /// before the width is set, as in the file picker builder.
        /// </summary>
        [DebuggerNonUserCode()]
        private TextBox __BuildControldocname() {
            TextBox @__ctrl = new TextBox();
            // Form3's render method reaches this box as child index 1, so it must stay the second
            // child added.
            this.docname = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.Width = Unit.Percentage(100);
            @__ctrl.ID = "docname";
            __PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        ((int)(33608)),
                        ((int)(68)),
                        false});
            return @__ctrl;
        }
        
        /// <summary>
        /// Creates the comment box for Form3, full width, stored in doccomment; it is child index 2
        /// when rendered.
        /// </summary>
        [DebuggerNonUserCode()]
        private TextBox __BuildControldoccomment() {
            TextBox @__ctrl = new TextBox();
            this.doccomment = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.Width = Unit.Percentage(100);
            @__ctrl.ID = "doccomment";
            __PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        ((int)(33764)),
                        ((int)(71)),
                        false});
            return @__ctrl;
        }
        
        /// <summary>
        /// Creates the Upload button, stored in btnOK; it is child index 3 and is drawn inside a
        /// hidden div.
        /// </summary>
        [DebuggerNonUserCode()]
        private Button __BuildControlbtnOK() {
            Button @__ctrl = new Button();
            this.btnOK = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "btnOK";
            // The text is set after the skin, so the skin cannot replace the "Upload" caption.
            @__ctrl.Text = "Upload";
            // The CSS class goes in as a plain attribute rather than through CssClass.
            @__ctrl.Attributes["class"] = "btn";
            __PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        ((int)(33998)),
                        ((int)(65)),
                        false});
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the upload form and fills it with its four children, whose order sets the indexes
        /// __RenderForm3 uses.
        /// </summary>
        [DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlForm __BuildControlForm3() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.Form3 = @__ctrl;
            @__ctrl.ID = "Form3";
            @__ctrl.Method = "post";
            // multipart/form-data with POST is needed for the browser to send the chosen file's
            // contents; with the default encoding only the file name would be posted.
            @__ctrl.Enctype = "multipart/form-data";
            @__ctrl.Attributes["class"] = "frmConfigPopup";
            // Children are added in the order file picker, name, comment, button, giving indexes 0
            // to 3. Adding, removing or reordering a child here without changing __RenderForm3
            // draws the wrong control or throws an index error.
            System.Web.UI.WebControls.FileUpload __ctrl1;
            __ctrl1 = this.__BuildControlfileupload();
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(__ctrl1);
            System.Web.UI.WebControls.TextBox __ctrl2;
            __ctrl2 = this.__BuildControldocname();
            @__parser.AddParsedSubObject(__ctrl2);
            System.Web.UI.WebControls.TextBox __ctrl3;
            __ctrl3 = this.__BuildControldoccomment();
            @__parser.AddParsedSubObject(__ctrl3);
            System.Web.UI.WebControls.Button __ctrl4;
            __ctrl4 = this.__BuildControlbtnOK();
            @__parser.AddParsedSubObject(__ctrl4);
            // With a render delegate set, the form's children are drawn by __RenderForm3 and not
            // one after another, so markup around them lives in that method.
            @__ctrl.SetRenderMethodDelegate(new RenderMethod(this.__RenderForm3));
            __PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        ((int)(33197)),
                        ((int)(99)),
                        false});
            return @__ctrl;
        }
        
        /// <summary>
        /// Writes the upload form's table and places each child by its index in
        /// parameterContainer.Controls, which is the Form3 instance built above.
        /// </summary>
        private void __RenderForm3(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Software/licenses/LicenseActions.aspx",
                        ((int)(33296)),
                        ((int)(126)),
                        true});
            // The file picker cell is right-aligned, while the name and comment cells use the
            // default alignment.
            __w.Write("\r\n     <table width=\"100%\">\r\n         <tr>\r\n             <td>File location: </td>\r\n             <td style=\"text-align: right\">");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            // The tracing segment is closed before a child control renders and a new one begins
            // after it, so child output sits outside any traced segment.
            parameterContainer.Controls[0].RenderControl(__w);
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Software/licenses/LicenseActions.aspx",
                        ((int)(33502)),
                        ((int)(106)),
                        true});
            __w.Write("</td>\r\n           \r\n         </tr>\r\n         <tr>\r\n             <td>Document name:</td>\r\n             <td>");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            // Index 1 is the document name box, added second by the builder.
            parameterContainer.Controls[1].RenderControl(__w);
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Software/licenses/LicenseActions.aspx",
                        ((int)(33676)),
                        ((int)(88)),
                        true});
            __w.Write("</td>\r\n         </tr>\r\n         <tr>\r\n             <td>Comment:</td>\r\n             <td> ");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            // Index 2 is the comment box, added third.
            parameterContainer.Controls[2].RenderControl(__w);
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Software/licenses/LicenseActions.aspx",
                        ((int)(33835)),
                        ((int)(86)),
                        true});
            __w.Write("</td>\r\n         </tr>\r\n     </table>\r\n       \r\n        \r\n   <span style=\"color: red;\">");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Software/licenses/LicenseActions.aspx",
                        ((int)(33921)),
                        ((int)(22)),
                        false});
            // The "error" value from the query or form is HTML-encoded before it is written into
            // the red span; without the parameter the span stays empty.
            __w.Write(HttpUtility.HtmlEncode(Request["error"]));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Software/licenses/LicenseActions.aspx",
                        ((int)(33943)),
                        ((int)(55)),
                        true});
            // The Upload button goes into a div with visibility:hidden, so it is in the markup and
            // takes up space but is not shown.
            __w.Write("</span>\r\n   \r\n   <div style=\"visibility: hidden\">\r\n    ");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            // Index 3 is the Upload button, the last child added by the builder.
            parameterContainer.Controls[3].RenderControl(__w);
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Software/licenses/LicenseActions.aspx",
                        ((int)(34063)),
                        ((int)(124)),
                        true});
            // The div with id "loading" starts hidden and holds a small spinner image and an
            // upload message.
            __w.Write("\r\n    </div>\r\n\r\n\r\n<div style=\"visibility:hidden; text-align: center; vertical-align: central\" id=\"loading\" >\r\n    <img src=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Software/licenses/LicenseActions.aspx",
                        ((int)(34187)),
                        ((int)(26)),
                        false});
            // PathPrefix's output is written right before "images/loading.gif", so it forms the
            // start of the image's src attribute.
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Software/licenses/LicenseActions.aspx",
                        ((int)(34213)),
                        ((int)(134)),
                        true});
            __w.Write("images/loading.gif\" width=\"16\" height=\"16\"/>\r\n    <br class=\"clear\"/>\r\n    <span>Uploading File to the webserver ...</span>\r\n</div>\r\n ");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/Software/licenses/LicenseActions.aspx",
                        ((int)(34347)),
                        ((int)(7)),
                        false});
        }
        
        /// <summary>
        /// Creates a fixed literal holding a hidden input named and identified as "selected"; it
        /// has no matching page field.
        /// </summary>
        [DebuggerNonUserCode()]
        private LiteralControl __BuildControl__control3() {
            // The flag passed to the trace call below is true here, matching the true flag used
            // for fixed markup segments elsewhere.
            LiteralControl @__ctrl = new LiteralControl("\r\n    <input type=\"hidden\" name=\"selected\" id=\"selected\" />\r\n");
            __PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        ((int)(42198)),
                        ((int)(61)),
                        true});
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds Form4, stored in the Form4 field, with the hidden "selected" input as its only
        /// child.
        /// </summary>
        [DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlForm __BuildControlForm4() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.Form4 = @__ctrl;
            @__ctrl.ID = "Form4";
            System.Web.UI.LiteralControl __ctrl1;
            __ctrl1 = this.__BuildControl__control3();
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // No render delegate is set, so the form draws its single literal child with default
            // rendering.
            @__parser.AddParsedSubObject(__ctrl1);
            __PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        ((int)(42166)),
                        ((int)(100)),
                        false});
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the frmos form, stored in frmos, with class "tabform" and no child controls added
        /// here.
        /// </summary>
        [DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlForm __BuildControlfrmos() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.frmos = @__ctrl;
            @__ctrl.ID = "frmos";
            @__ctrl.Attributes["class"] = "tabform";
            // All of frmos's inner markup comes from __Renderfrmos, since this builder adds no
            // children for default rendering to draw.
            @__ctrl.SetRenderMethodDelegate(new RenderMethod(this.__Renderfrmos));
            __PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        ((int)(48382)),
                        ((int)(48)),
                        false});
            return @__ctrl;
        }
    }
}
