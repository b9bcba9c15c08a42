/*
 * Renders the editing fields for one license record and builds two server-side form controls for
 * the page. __Renderfrmos writes a table of inputs filled from the first row of Dtresults and
 * wraps every chunk of output in Page Inspector begin/end tracing calls. __BuildControlForm5
 * creates Form5, stores it in its field and gives it one static literal child, built by
 * __BuildControl__control4, that holds a group-name input. __BuildControlForm6 creates Form6 with
 * no children and routes its rendering to __RenderForm6 through a render delegate.
 */
namespace ASP {
    using System.ComponentModel;
    using System.Web;
    using System.Web.Caching;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    
    
    #line 1 ".\Software\licenses\licenseactions.aspx"
    public partial class software_licenses_licenseactions_aspx : global::configuration_LicenseTracking_LicenseActions, System.Web.IHttpHandler {
        
        #line hidden
        /// <summary>
        /// Writes the price, contact, owner and comments fields to the writer in markup order, so
        /// each input tag is split across several Write calls. A literal opens an attribute
        /// (value="), the next call writes the value, and the literal after that closes it, so
        /// reordering or dropping a write breaks the HTML. The signature matches RenderMethod
        /// (writer, container); parameterContainer is not read here.
        /// </summary>
        private void __Renderfrmos(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            
            #line 1 ".\Software\licenses\LicenseActions.aspx"
            // The method opens with an End call and finishes with a Begin that it leaves open, so
            // begin/end pairs run across its boundaries. Each Write inside sits between one Begin
            // and the following End, and any added Write should keep that alternation.
            __PageInspector_EndRenderTracing(new object[] { __w});
            
            #line 1 ".\Software\licenses\LicenseActions.aspx"
            // The array holds the writer, the page path, a start and a length, and a flag. Spans
            // are contiguous: 48430 + 435 = 48865, the start of the next span, and 48865 + 85 =
            // 48950 after that. In this method the flag is true before literal markup and false
            // before written expressions.
            __PageInspector_BeginRenderTracing(new object[] { __w, "/Software/licenses/LicenseActions.aspx", 48430, 435, true});
            __w.Write("\r\n<table>\r\n<tr>\r\n<td>Price per license: </td>\r\n<td><input type=\"text\" id=\"Priceperlicense\" class=\"required tempCurrency stylish\" name=\"Priceperlicense\" style=\"width:100px\" value=\"");
            
            #line default
            #line hidden
            
            #line 1 ".\Software\licenses\LicenseActions.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w});
            
            #line 1 ".\Software\licenses\LicenseActions.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/Software/licenses/LicenseActions.aspx", 48865, 85, false});
            
            #line default
            #line hidden
            
            #line 97 ".\Software\licenses\licenseactions.aspx"
// The price is read from the first row as a string, and Rows[0] throws if Dtresults has no rows. A
// DBNull cell turns into an empty string through ToString. That string and currentsymbol go to
// FormatCurrency, and the result lands inside the value attribute opened by the previous literal.
__w.Write(FormatCurrency(Dtresults.Rows[0]["Priceperlicense"].ToString(), currentsymbol));
            
            #line default
            #line hidden
            
            #line 1 ".\Software\licenses\LicenseActions.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w});
            
            #line 1 ".\Software\licenses\LicenseActions.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/Software/licenses/LicenseActions.aspx", 48950, 5, true});
            
            #line 97 ".\Software\licenses\licenseactions.aspx"
// Closes the price input's value attribute and tag; the trailing space separates the box from the
// currency symbol written next.
__w.Write("\" /> ");
            
            #line default
            #line hidden
            
            #line 1 ".\Software\licenses\LicenseActions.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w});
            
            #line 1 ".\Software\licenses\LicenseActions.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/Software/licenses/LicenseActions.aspx", 48955, 19, false});
            
            #line default
            #line hidden
            
            #line 97 ".\Software\licenses\licenseactions.aspx"
// The currency symbol appears as plain text after the box, HTML-encoded so characters such as & or
// < display literally.
__w.Write(System.Web.HttpUtility.HtmlEncode(currentsymbol));
            
            #line default
            #line hidden
            
            #line 1 ".\Software\licenses\LicenseActions.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w});
            
            #line 1 ".\Software\licenses\LicenseActions.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/Software/licenses/LicenseActions.aspx", 48974, 185, true});
            
            #line 97 ".\Software\licenses\licenseactions.aspx"
// Closes the price cell and row, then opens the contact input up to its value attribute. Unlike
// the price input, the name attribute comes after the value, in the next literal.
__w.Write("</td>\r\n             \r\n            </tr>\r\n            <tr>\r\n                <td>License contact: </td>\r\n                <td><input type=\"text\" class=\"stylish\" id=\"LicenseContact\" value=\"");
            
            #line default
            #line hidden
            
            #line 101 ".\Software\licenses\LicenseActions.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w});
            
            #line 101 ".\Software\licenses\LicenseActions.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/Software/licenses/LicenseActions.aspx", 49159, 41, false});
            
            #line default
            #line hidden
            
            #line 101 ".\Software\licenses\licenseactions.aspx"
// The contact is taken from the same first row and encoded, so quotes in the stored text cannot
// end the value attribute early.
__w.Write(System.Web.HttpUtility.HtmlEncode(Dtresults.Rows[0]["LicenseContact"]));
            
            #line default
            #line hidden
            
            #line 101 ".\Software\licenses\LicenseActions.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w});
            
            #line 101 ".\Software\licenses\LicenseActions.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/Software/licenses/LicenseActions.aspx", 49200, 220, true});
            
            #line 101 ".\Software\licenses\licenseactions.aspx"
// The owner row follows the same split pattern as the contact row: tag start, encoded value, then
// the name attribute.
__w.Write("\" name=\"LicenseContact\" /></td>\r\n               \r\n            </tr>           \r\n            <tr>\r\n                <td>License owner: </td>\r\n                <td><input type=\"text\" class=\"stylish\" id=\"LicenseOwner\" value=\"");
            
            #line default
            #line hidden
            
            #line 105 ".\Software\licenses\LicenseActions.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w});
            
            #line 105 ".\Software\licenses\LicenseActions.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/Software/licenses/LicenseActions.aspx", 49420, 39, false});
            
            #line default
            #line hidden
            
            #line 105 ".\Software\licenses\licenseactions.aspx"
__w.Write(System.Web.HttpUtility.HtmlEncode(Dtresults.Rows[0]["LicenseOwner"]));
            
            #line default
            #line hidden
            
            #line 105 ".\Software\licenses\LicenseActions.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w});
            
            #line 105 ".\Software\licenses\LicenseActions.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/Software/licenses/LicenseActions.aspx", 49459, 230, true});
            
            #line 105 ".\Software\licenses\licenseactions.aspx"
// Opens the comments textarea, whose stored text goes in the element body rather than a value
// attribute. The next write must therefore fall between the opening and closing tags.
__w.Write("\" name=\"LicenseOwner\" /></td>\r\n            \r\n            </tr>\r\n            <tr>\r\n              <td>Comments: </td>\r\n              <td><textarea name=\"Comments\" cols=\"30\" class=\"stylish\" rows=\"4\" id=\"Comments\" style=\"width:300px\">");
            
            #line default
            #line hidden
            
            #line 109 ".\Software\licenses\LicenseActions.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w});
            
            #line 109 ".\Software\licenses\LicenseActions.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/Software/licenses/LicenseActions.aspx", 49689, 35, false});
            
            #line default
            #line hidden
            
            #line 109 ".\Software\licenses\licenseactions.aspx"
// Encoding keeps stored text such as a closing textarea tag from ending the element early, so it
// shows as text.
__w.Write(System.Web.HttpUtility.HtmlEncode(Dtresults.Rows[0]["Comments"]));
            
            #line default
            #line hidden
            
            #line 109 ".\Software\licenses\LicenseActions.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w});
            
            #line 109 ".\Software\licenses\LicenseActions.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/Software/licenses/LicenseActions.aspx", 49724, 364, true});
            // Closes the textarea, its row and the table opened by the first literal.
            __w.Write("</textarea></td>\r\n</tr>\r\n</table>\r\n");
            
            #line default
            #line hidden
            
            #line 109 ".\Software\licenses\LicenseActions.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w});
            
            #line 109 ".\Software\licenses\LicenseActions.aspx"
            // This final Begin is not closed inside the method, matching the End call the method
            // opens with.
            __PageInspector_BeginRenderTracing(new object[] { __w, "/Software/licenses/LicenseActions.aspx", 50088, 7, false});
            
            #line default
            #line hidden
        }
        
        #line default
        #line hidden
        
        #line 77 ".\Software\licenses\licenseactions.aspx"
        /// <summary>
        /// Builds Form5's static markup as a single LiteralControl: a wrapper div with a one-row
        /// table holding a required "Group name" text input. The input's id is Text4 and its posted
        /// field name is "selected".
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control4() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n    <div id=\"tblsqlwrap\" style=\"height: 25px; width: 250px;\">\r\n        <table" +
                    " id=\"addsqllicensetable\" style=\"margin: 10px;\">\r\n            <tr>\r\n  " +
                    "              <td style=\"white-space: nowrap;\"><label>Group name: </label>" +
                    "</td>\r\n                <td> <input class=\"required\" type=\"text\" id=\"Text4" +
                    "\" name=\"selected\"/></td>\r\n            </tr>\r\n        </table> \r\n   " +
                    " </div>\r\n");

#line default
#line hidden
 // Tags the literal with its span, 60676 with length 371, ending at 61047. That lies inside
 // Form5's span of 60644 plus 410 (ending 61054) recorded in __BuildControlForm5, and the flag is
 // true for literal content.
 __PageInspector_SetTraceData(new object[] { @__ctrl, null, 60676, 371, true});
            return @__ctrl;
        }
        
        #line default
        #line hidden
        
        #line 75 ".\Software\licenses\licenseactions.aspx"
        /// <summary>
        /// Creates Form5, fills it with the literal from __BuildControl__control4 and returns it to
        /// the caller for placement in the control tree.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm __BuildControlForm5() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            System.Web.UI.IParserAccessor @__parser;

#line default
#line hidden

#line 75 ".\Software\licenses\licenseactions.aspx"
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();

#line default
#line hidden

#line 75 ".\Software\licenses\licenseactions.aspx"
            // The page field is set before children are added, so code reading Form5 sees the same
            // instance that receives the literal.
            this.Form5 = @__ctrl;

#line default
#line hidden

#line 75 ".\Software\licenses\licenseactions.aspx"
            @__ctrl.ID = "Form5";

#line default
#line hidden

#line 75 ".\Software\licenses\licenseactions.aspx"
            // The literal is built only after the form exists and is attached through
            // IParserAccessor, the interface a control uses to accept parsed content.
            System.Web.UI.LiteralControl __ctrl_control4 = this.__BuildControl__control4();

#line default
#line hidden

#line 75 ".\Software\licenses\licenseactions.aspx"
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));

#line default
#line hidden

#line 75 ".\Software\licenses\licenseactions.aspx"
            // On an HtmlForm, AddParsedSubObject adds the literal to the form's Controls
            // collection, so it renders inside the form tag.
            @__parser.AddParsedSubObject(__ctrl_control4);

#line default
#line hidden
 // Records Form5's span with flag false, unlike the literal child's true.
 __PageInspector_SetTraceData(new object[] { @__ctrl, null, 60644, 410, false});
            return @__ctrl;
        }
        
        #line default
        #line hidden
        
        #line 108 ".\Software\licenses\licenseactions.aspx"
        /// <summary>
        /// Creates Form6 with the "tabform" CSS class and no child controls; its content comes from
        /// a render delegate instead.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm __BuildControlForm6() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;

#line default
#line hidden

#line 108 ".\Software\licenses\licenseactions.aspx"
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();

#line default
#line hidden

#line 108 ".\Software\licenses\licenseactions.aspx"
            this.Form6 = @__ctrl;

#line default
#line hidden

#line 108 ".\Software\licenses\licenseactions.aspx"
            @__ctrl.ID = "Form6";

#line default
#line hidden

#line 108 ".\Software\licenses\licenseactions.aspx"
            @__ctrl.Attributes.Add("class", "tabform");

#line default
#line hidden
            // Once a render delegate is set, the form renders its children by calling
            // __RenderForm6 instead of walking its Controls collection. That is why no parsed
            // objects are added to this form.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__RenderForm6));
 // Form6's span is 66156 with length 48, flagged false like Form5's.
 __PageInspector_SetTraceData(new object[] { @__ctrl, null, 66156, 48, false});

#line default
#line hidden
            return @__ctrl;
        }
    }
}
#pragma warning restore 1591
