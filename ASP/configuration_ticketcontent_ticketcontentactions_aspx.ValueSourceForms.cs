/*
 * Builds and renders the popup forms of the ticket content actions page: a custom-field value
 * entry form, a form that picks a replacement ticket type, a name-only form for template
 * categories, and forms for adding and deleting ticket sources. The form builders create an
 * HtmlForm, store it in the page's matching field, and set its ID, post method, multipart encoding
 * and popup CSS class. Each builder then either installs a render delegate that writes markup
 * straight to the HtmlTextWriter or adds a fixed literal child. The delegates read the database,
 * the cache and the Request values id and sid while rendering. Each written segment is bracketed
 * by an End/Begin pair of Page Inspector tracing calls. Disabling warning 1591 silences the
 * compiler's missing-XML-comment warnings for the public members here.
 */
#pragma warning disable 1591

using System.Collections.Generic;
using System.Linq;

namespace ASP {
    
    
    /// <summary>
    ///configuration_ticketcontent_ticketcontentactions_aspx
    /// </summary>
    public partial class configuration_ticketcontent_ticketcontentactions_aspx : global::configuration_TicketContent_TicketContentActions, System.Web.IHttpHandler {
        /// <summary>
        /// Static, so one delegate instance is shared by every request and every instance of this
        /// page class. Its type converts a DataRow into a string-keyed dictionary of column values.
        /// </summary>
        private static System.Func<System.Data.DataRow, System.Collections.Generic.Dictionary<string, object>> dataRowToDictionary;

        /// <summary>
        /// Render delegate for the custom-field value form. It writes five blank value rows, an
        /// add-value button, a comma-delimited alternative input, and two hidden fields:
        /// nroffields, holding the starting row count, and fieldtype, holding the field's type read
        /// from the database. The parameterContainer argument is not read; everything goes to __w
        /// in the order written.
        /// </summary>
        private void @__Renderaddvaluefrm(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            // Each segment starts by closing the previous trace span and opening a new one. The
            // pair must stay together and in this order, or the trace spans stop lining up with
            // the written output.
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            // The trailing flag is true before segments that write fixed markup and false before
            // segments that run code or write an expression, as the rest of this method follows.
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/configuration/TicketContent/TicketContentActions.aspx",
                        70812,
                        11,
                        true});
            __w.Write(" \r\n        ");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/configuration/TicketContent/TicketContentActions.aspx",
                        70948,
                        165,
                        true});
            // Opens the manualfieldinput container and the valuestable table that the loop below
            // fills with rows.
            __w.Write(@"
        <p>Values:</p>
        <div id=""manualfieldinput"">
            <table id=""valuestable"" style=""width: 100%; margin: 0px; padding: 0px;"">
                ");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/configuration/TicketContent/TicketContentActions.aspx",
                        71113,
                        35,
                        false});
            
            #line 15 "configuration\TicketContent\TicketContentActions.aspx"
            // Runs for i = 1 to 5, so exactly five value rows are written. The hidden nroffields
            // value written further down is the literal 5 and must be changed together with this
            // bound.
            for (int i = 1; i < 6; i++)
            {

#line default
#line hidden
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/configuration/TicketContent/TicketContentActions.aspx",
                        71148,
                        244,
                        true});
            // Starts one row of class addcustomvalues. Its colour-select block is written with
            // display:none, so it is hidden when the page first loads.
            __w.Write("\r\n                    <tr class=\"addcustomvalues\">\r\n                        <td><div class=\"customfieldcolorselects\" style=\"margin-top: -6px; display:none;float:right;\">\r\n                            <input type=\"hidden\" class=\"colors\" id=\"color");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/configuration/TicketContent/TicketContentActions.aspx",
                        71392,
                        8,
                        false});
            // i is an int, so HtmlEncode only turns it into its decimal text. For i = 3 the id
            // becomes color3.
            __w.Write(
#line 17 "configuration\TicketContent\TicketContentActions.aspx"
System.Web.HttpUtility.HtmlEncode(i)

#line default
#line hidden
            );
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/configuration/TicketContent/TicketContentActions.aspx",
                        71400,
                        13,
                        true});
            // The same number is repeated in the name attribute, so the posted field for i = 3 is
            // named color3.
            __w.Write("\" name=\"color");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/configuration/TicketContent/TicketContentActions.aspx",
                        71413,
                        8,
                        false});
            // Writes the row number again for the name attribute of the first hidden colour input.
            __w.Write(
#line 17 "configuration\TicketContent\TicketContentActions.aspx"
      System.Web.HttpUtility.HtmlEncode(i)

#line default
#line hidden
            );
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/configuration/TicketContent/TicketContentActions.aspx",
                        71421,
                        50,
                        true});
            // The second colour input uses the prefix color2 followed by the row number, giving
            // color21 to color25 for the five rows. With i limited to 1 to 5, these names cannot
            // overlap color1 to color5. If the loop ever reached 21, color21 would be produced by
            // both prefixes.
            __w.Write("\"/><input type=\"hidden\" class=\"colors2\" id=\"color2");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/configuration/TicketContent/TicketContentActions.aspx",
                        71471,
                        8,
                        false});
            __w.Write(
#line 17 "configuration\TicketContent\TicketContentActions.aspx"
                                                                                                                        System.Web.HttpUtility.HtmlEncode(i)

#line default
#line hidden
            );
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/configuration/TicketContent/TicketContentActions.aspx",
                        71479,
                        14,
                        true});
            // Closes the id attribute and starts the name attribute, which carries the same color2
            // prefix as the id.
            __w.Write("\" name=\"color2");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/configuration/TicketContent/TicketContentActions.aspx",
                        71493,
                        8,
                        false});
            __w.Write(
#line 17 "configuration\TicketContent\TicketContentActions.aspx"
                                                                                                                                                              System.Web.HttpUtility.HtmlEncode(i)

#line default
#line hidden
            );
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/configuration/TicketContent/TicketContentActions.aspx",
                        71501,
                        50,
                        true});
            // Closes the second hidden input and begins the swatch image. Its src is completed by
            // the path prefix and a fixed image file name.
            __w.Write("\"/>\r\n                            <img alt=\"\" src=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/configuration/TicketContent/TicketContentActions.aspx",
                        71551,
                        27,
                        false});
            // PathPrefix is written without encoding and placed before the relative image path, so
            // the src resolves against whatever base the helper returns.
            __w.Write(
#line 18 "configuration\TicketContent\TicketContentActions.aspx"
                         GARTATRO.General.PathPrefix()

#line default
#line hidden
            );
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/configuration/TicketContent/TicketContentActions.aspx",
                        71578,
                        239,
                        true});
            // Finishes the swatch image at 16 by 16 pixels, then starts the text input whose name
            // is completed with the row number, giving val1 to val5.
            __w.Write(@"images/dynamic/FFFFFF.png"" width=""16"" height=""16""/>
                            </div>
                        </td>
                        <td>
                            <input style=""width: 160px;"" type=""text"" id=""Text1"" name=""val");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/configuration/TicketContent/TicketContentActions.aspx",
                        71817,
                        8,
                        false});
            // Completes the value input's name. For the first row the posted field is val1.
            __w.Write(
#line 21 "configuration\TicketContent\TicketContentActions.aspx"
                                               System.Web.HttpUtility.HtmlEncode(i)

#line default
#line hidden
            );
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/configuration/TicketContent/TicketContentActions.aspx",
                        71825,
                        80,
                        true});
            // Closes the row. The trace pair after it reopens on the loop's closing brace, so the
            // next iteration starts with a fresh segment.
            __w.Write("\"/>\r\n                        </td>\r\n                    </tr> \r\n                ");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/configuration/TicketContent/TicketContentActions.aspx",
                        71905,
                        7,
                        false});
            }

#line default
#line hidden
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/configuration/TicketContent/TicketContentActions.aspx",
                        71912,
                        139,
                        true});
            // After the five rows, closes the table and writes the add value field link, which has
            // href="#". Any action it performs is not set up in this markup.
            __w.Write("\r\n            </table>\r\n            <a style=\"margin-left: 3px;\" href=\"#\" id=\"addvaluefield\" class=\"btn\" title=\"add value field\"><img src=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/configuration/TicketContent/TicketContentActions.aspx",
                        72051,
                        25,
                        false});
            // Supplies the base path for the plus icon inside the add-value link.
            __w.Write(
#line 24 "configuration\TicketContent\TicketContentActions.aspx"
                         GARTATRO.General.PathPrefix()

#line default
#line hidden
            );
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/configuration/TicketContent/TicketContentActions.aspx",
                        72076,
                        335,
                        true});
            // Writes the comma-delimited checkbox and text input as an alternative to the per-row
            // inputs. It then writes nroffields with the value 5, matching the five rows from the
            // loop, and opens the value attribute of the hidden fieldtype input.
            __w.Write("images/plus.png\" width=\"10\" height=\"10\" style=\"padding-top:2px\"/>&nbsp;Add value</a>\r\n        </div>\r\n        <p><input type=\"checkbox\" id=\"commadelimited\" name=\"commadelimited\"/><label for=\"commadelimited\">Comma delimited values:</label>\r\n            <input type=\"text\" id=\"delimitedfieldinput\" name=\"delimitedfieldinput\" style=\"width: 300px;\"/></p>\r\n        <input type=\"hidden\" id=\"nroffields\" name=\"nroffields\" value=\"5\"/>\r\n        <input type=\"hidden\" id=\"fieldtype\" name=\"fieldtype\" value=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/configuration/TicketContent/TicketContentActions.aspx",
                        72411,
                        132,
                        false});
            // Looks up the type column of the custom field whose fieldid equals Request["id"],
            // passed as the bound parameter @p1. The scalar result is turned into a string and
            // HTML-encoded into the fieldtype value.
            __w.Write(System.Web.HttpUtility.HtmlEncode(((object)(GARTATRO.DB.ExecuteScalar("SELECT type FROM htblcustomfields WHERE fieldid = @p1", new System.Data.IDbDataParameter[] {
                                        GARTATRO.DB.NewDBParameter("@p1", Request["id"])}))).ToString()));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/configuration/TicketContent/TicketContentActions.aspx",
                        72543,
                        9,
                        true});
            // Closes the fieldtype input. The last Begin call below opens a trace span that the
            // caller's rendering closes after this method returns.
            __w.Write("\"/>\r\n    ");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/configuration/TicketContent/TicketContentActions.aspx",
                        72552,
                        7,
                        false});
        }

        /// <summary>
        /// Creates the delete-ticket-type form and assigns it to this.deltickettypefrm before
        /// configuring it, so the page field refers to the same instance that is returned and
        /// attached to the control tree.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControldeltickettypefrm() {
            System.Web.UI.HtmlControls.HtmlForm @deltickettypefrm;
            @deltickettypefrm = new System.Web.UI.HtmlControls.HtmlForm();
            this.deltickettypefrm = @deltickettypefrm;

#line 68 "configuration\TicketContent\TicketContentActions.aspx"
@deltickettypefrm.ID = "deltickettypefrm";

#line default
#line hidden

#line 68 "configuration\TicketContent\TicketContentActions.aspx"
// The form posts back with multipart encoding and the frmConfigPopup CSS class, the same settings
// used by every form builder in this class.
@deltickettypefrm.Method = "post";

#line default
#line hidden

#line 68 "configuration\TicketContent\TicketContentActions.aspx"
@deltickettypefrm.Enctype = "multipart/form-data";

#line default
#line hidden
((System.Web.UI.IAttributeAccessor)(@deltickettypefrm)).SetAttribute("class", "frmConfigPopup");

#line 71 "configuration\TicketContent\TicketContentActions.aspx"
// Registers __Renderdeltickettypefrm as the form's render method. When the form renders its
// contents, that delegate writes all the inner markup instead of any child controls.
@deltickettypefrm.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Renderdeltickettypefrm));

#line default
#line hidden
// Builds the five-slot trace record for this control. Slot 0 holds the form, slots 2 to 4 hold the
// numbers and flag copied in below, and slot 1 is left at its default null.
object[] __pageInspector_out = new object[5];
__pageInspector_out[0] = @deltickettypefrm;
__pageInspector_out[2] = 73739;
__pageInspector_out[3] = 110;
__pageInspector_out[4] = false;
__PageInspector_SetTraceData(__pageInspector_out);
            return @deltickettypefrm;
        }
        
        /// <summary>
        /// Render delegate for the form that picks the ticket type which replaces the one being
        /// deleted. It first warns when dispatching rules reference the type. It then lists every
        /// other enabled ticket type as a table row and ends with a hidden newid input.
        /// Request["id"] identifies the type being deleted throughout.
        /// </summary>
        private void @__Renderdeltickettypefrm(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/configuration/TicketContent/TicketContentActions.aspx",
                        73849,
                        10,
                        true});
            __w.Write("\r\n        ");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/configuration/TicketContent/TicketContentActions.aspx",
                        73859,
                        174,
                        false});
            
            #line 74 "configuration\TicketContent\TicketContentActions.aspx"
     // Queries htblspecialrulesactions for rows with type 1 whose typeid equals Request["id"]. The
     // warning table is written only when at least one row comes back. With zero rows the block is
     // skipped and rendering goes straight to the instruction text.
     if (GARTATRO.DB.ExecuteDataset("SELECT actionid FROM htblspecialrulesactions WHERE type = 1 AND typeid = @p1", new System.Data.IDbDataParameter[] {
        GARTATRO.DB.NewDBParameter("@p1", Request["id"])}).Rows.Count > 0)
    {

#line default
#line hidden
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/configuration/TicketContent/TicketContentActions.aspx",
                        74033,
                        222,
                        true});
            // Opens the yellow notice table that holds the warning icon and message.
            __w.Write(@"
            <table style=""background: #ffffd5; padding: 3px; color: #262626; line-height: 20px; border-radius: 3px; margin: 0px 0px 5px 0px;"">
                <tr>
                    <td valign=""top""><img alt="""" src=""");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/configuration/TicketContent/TicketContentActions.aspx",
                        74255,
                        25,
                        false});
            __w.Write(
#line 78 "configuration\TicketContent\TicketContentActions.aspx"
                                 GARTATRO.General.PathPrefix()

#line default
#line hidden
            );
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/configuration/TicketContent/TicketContentActions.aspx",
                        74280,
                        342,
                        true});
            // Warning text telling the user that dispatching rules set this ticket type and will
            // set the type chosen below, closing the notice table.
            __w.Write("images/warning.png\" width=\"16\" height=\"16\"/></td>\r\n                    <td>Dispatching rules set this ticket type: they will set the type chosen below.</td>\r\n                </tr>\r\n            </table>\r\n        ");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/configuration/TicketContent/TicketContentActions.aspx",
                        74622,
                        7,
                        false});
            }

#line default
#line hidden
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/configuration/TicketContent/TicketContentActions.aspx",
                        74629,
                        98,
                        true});
            // Written in every case, whether or not the warning appeared.
            __w.Write("\r\n        <p>All tickets with this type will change to the following type:</p>\r\n        \r\n        ");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/configuration/TicketContent/TicketContentActions.aspx",
                        74727,
                        203,
                        false});

#line 89 "configuration\TicketContent\TicketContentActions.aspx"
   // Loads the candidate replacement types: enabled types whose tickettypeid differs from
   // Request["id"], ordered by typename. The type being deleted is therefore never offered. If no
   // other type is enabled, the table below is written with no rows.
   System.Data.DataTable ticketTypes = GARTATRO.DB.ExecuteDataset("SELECT tickettypeid, typename, icon FROM htbltickettypes WHERE tickettypeid <> @p1 AND enabled = 1 ORDER BY typename", new System.Data.IDbDataParameter[] {
        GARTATRO.DB.NewDBParameter("@p1", Request["id"])});

#line default
#line hidden
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/configuration/TicketContent/TicketContentActions.aspx",
                        74930,
                        129,
                        true});
            // The list sits in a 350-pixel-high box that scrolls vertically when the rows overflow
            // it.
            __w.Write("\r\n        \r\n        <div style=\"height: 350px; overflow-y: auto;\">\r\n            <table style=\"color: #ffffff;\">\r\n                ");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/configuration/TicketContent/TicketContentActions.aspx",
                        75059,
                        58,
                        false});
            
            #line 95 "configuration\TicketContent\TicketContentActions.aspx"
                 // Writes one row per candidate type, in the typename order returned by the query.
                 foreach (System.Data.DataRow dr in ticketTypes.Rows)
                {

#line default
#line hidden
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/configuration/TicketContent/TicketContentActions.aspx",
                        75117,
                        35,
                        true});
            __w.Write("\r\n                    <tr data-id=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/configuration/TicketContent/TicketContentActions.aspx",
                        75152,
                        25,
                        false});
            // data-id carries the type's tickettypeid, HTML-encoded, so each row identifies the
            // type it stands for.
            __w.Write(
#line 97 "configuration\TicketContent\TicketContentActions.aspx"
System.Web.HttpUtility.HtmlEncode(dr["tickettypeid"])

#line default
#line hidden
            );
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/configuration/TicketContent/TicketContentActions.aspx",
                        75177,
                        14,
                        true});
            __w.Write("\" data-color=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/configuration/TicketContent/TicketContentActions.aspx",
                        75191,
                        120,
                        false});
            // Fetches the type's colour from the cache through CacheController, keyed by cache
            // item TicketType, attribute Color and the id as a string, and HTML-encodes it into
            // data-color.
            __w.Write(
#line 97 "configuration\TicketContent\TicketContentActions.aspx"
                                                                                                                    System.Web.HttpUtility.HtmlEncode(GARTATRO.Controllers.CacheController.GetItemFromCache(GARTATRO.Enums.CacheItem.TicketType, GARTATRO.Enums.TranslationAttribute.Color, dr["tickettypeid"].ToString(), null))

#line default
#line hidden
            );
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/configuration/TicketContent/TicketContentActions.aspx",
                        75311,
                        16,
                        true});
            __w.Write("\" style=\"color: ");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/configuration/TicketContent/TicketContentActions.aspx",
                        75327,
                        120,
                        false});
            // The same cache lookup is repeated to set the row's inline text colour, so data-color
            // and the visible colour always come from the same entry.
            __w.Write(
#line 97 "configuration\TicketContent\TicketContentActions.aspx"
                                                                                                                                                                                    System.Web.HttpUtility.HtmlEncode(GARTATRO.Controllers.CacheController.GetItemFromCache(GARTATRO.Enums.CacheItem.TicketType, GARTATRO.Enums.TranslationAttribute.Color, dr["tickettypeid"].ToString(), null))

#line default
#line hidden
            );
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/configuration/TicketContent/TicketContentActions.aspx",
                        75447,
                        50,
                        true});
            __w.Write(";\">\r\n                        <td><img alt=\"\" src=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/configuration/TicketContent/TicketContentActions.aspx",
                        75497,
                        25,
                        false});
            // Base path for the type's icon image.
            __w.Write(
#line 98 "configuration\TicketContent\TicketContentActions.aspx"
                                 GARTATRO.General.PathPrefix()

#line default
#line hidden
            );
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/configuration/TicketContent/TicketContentActions.aspx",
                        75522,
                        15,
                        true});
            __w.Write("helpdesk/icons/");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/configuration/TicketContent/TicketContentActions.aspx",
                        75537,
                        51,
                        false});
            // The icon file name from the icon column is URL-encoded, so characters such as spaces
            // become safe in the src path under helpdesk/icons/.
            __w.Write(
#line 98 "configuration\TicketContent\TicketContentActions.aspx"
                                            System.Web.HttpUtility.UrlEncode(dr["icon"].ToString())

#line default
#line hidden
            );
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/configuration/TicketContent/TicketContentActions.aspx",
                        75588,
                        80,
                        true});
            __w.Write("\" valign=\"absbottom\" width=\"16\" height=\"16\"/></td>\r\n                        <td>");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/configuration/TicketContent/TicketContentActions.aspx",
                        75668,
                        21,
                        false});
            // The type's display name, HTML-encoded as the cell text.
            __w.Write(
#line 99 "configuration\TicketContent\TicketContentActions.aspx"
                            System.Web.HttpUtility.HtmlEncode(dr["typename"])

#line default
#line hidden
            );
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/configuration/TicketContent/TicketContentActions.aspx",
                        75689,
                        50,
                        true});
            __w.Write("</td>\r\n                    </tr>\r\n                ");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/configuration/TicketContent/TicketContentActions.aspx",
                        75739,
                        7,
                        false});
            }

#line default
#line hidden
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/configuration/TicketContent/TicketContentActions.aspx",
                        75746,
                        100,
                        true});
            // Closes the list and writes the empty newid hidden input that is posted with the
            // form. Nothing in this method sets its value.
            __w.Write(@"
            </table>
        </div>
        <input type=""hidden"" id=""newid"" name=""newid""/>
    ");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/configuration/TicketContent/TicketContentActions.aspx",
                        75846,
                        7,
                        false});
        }

#line default
#line hidden
        
        /// <summary>
        /// Builds the fixed markup for the template category form: a one-row table with a required
        /// name text input. It returns it as a single LiteralControl rather than rendering it
        /// through a delegate.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control4() {
            System.Web.UI.LiteralControl @__ctrl;
            // The class attribute required on the name input is fixed markup. No check in this
            // method enforces it.
            @__ctrl = new System.Web.UI.LiteralControl(@"
        <table>
            <tr>
                <td><label for=""name"">Name:</label></td>
                <td><input type=""text"" id=""name"" name=""name"" style=""width: 250px;"" class=""required""/></td>
            </tr>
        </table>
    ");
// Trace record for the literal. The flag in slot 4 is true here, in line with its use elsewhere
// for fixed markup.
object[] __pageInspector_out = new object[5];
__pageInspector_out[0] = @__ctrl;
__pageInspector_out[2] = 76056;
__pageInspector_out[3] = 244;
__pageInspector_out[4] = true;
__PageInspector_SetTraceData(__pageInspector_out);
            return @__ctrl;
        }
        
        /// <summary>
        /// Creates the add-template-category form with the same ID, method, encoding and CSS
        /// settings as the other forms. This form gets its content from a child control instead of
        /// a render delegate.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControladdtemplatecategoryfrm() {
            System.Web.UI.HtmlControls.HtmlForm @addtemplatecategoryfrm;
            @addtemplatecategoryfrm = new System.Web.UI.HtmlControls.HtmlForm();
            // Stored in the page field before configuration so that code elsewhere in the page can
            // reach the same instance.
            this.addtemplatecategoryfrm = @addtemplatecategoryfrm;

#line 169 "configuration\TicketContent\TicketContentActions.aspx"
@addtemplatecategoryfrm.ID = "addtemplatecategoryfrm";

#line default
#line hidden

#line 169 "configuration\TicketContent\TicketContentActions.aspx"
@addtemplatecategoryfrm.Method = "post";

#line default
#line hidden

#line 169 "configuration\TicketContent\TicketContentActions.aspx"
@addtemplatecategoryfrm.Enctype = "multipart/form-data";

#line default
#line hidden
((System.Web.UI.IAttributeAccessor)(@addtemplatecategoryfrm)).SetAttribute("class", "frmConfigPopup");
            
            #line 175 "configuration\TicketContent\TicketContentActions.aspx"
System.Web.UI.LiteralControl @__ctrl;
// Obtains the name-input literal built by __BuildControl__control4, which is the form's only
// content.
@__ctrl = this.@__BuildControl__control4();

#line default
#line hidden
            // Casts the form to IParserAccessor so the literal can be added the same way markup
            // children are added.
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@addtemplatecategoryfrm));
            
            #line 175 "configuration\TicketContent\TicketContentActions.aspx"
// AddParsedSubObject appends the literal to the form's Controls collection. Because no render
// delegate is set, the form renders this child normally.
@__parser.AddParsedSubObject(@__ctrl);

#line default
#line hidden
object[] __pageInspector_out = new object[5];
__pageInspector_out[0] = @addtemplatecategoryfrm;
__pageInspector_out[2] = 75940;
__pageInspector_out[3] = 367;
__pageInspector_out[4] = false;
__PageInspector_SetTraceData(__pageInspector_out);
            return @addtemplatecategoryfrm;
        }
        
        /// <summary>
        /// Creates the add-source form and stores it in this.addsourcefrm. Like the delete forms,
        /// it renders its contents through a delegate.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControladdsourcefrm() {
            System.Web.UI.HtmlControls.HtmlForm @addsourcefrm;
            @addsourcefrm = new System.Web.UI.HtmlControls.HtmlForm();
            this.addsourcefrm = @addsourcefrm;

#line 180 "configuration\TicketContent\TicketContentActions.aspx"
@addsourcefrm.ID = "addsourcefrm";

#line default
#line hidden

#line 180 "configuration\TicketContent\TicketContentActions.aspx"
@addsourcefrm.Method = "post";

#line default
#line hidden

#line 180 "configuration\TicketContent\TicketContentActions.aspx"
@addsourcefrm.Enctype = "multipart/form-data";

#line default
#line hidden
((System.Web.UI.IAttributeAccessor)(@addsourcefrm)).SetAttribute("class", "frmConfigPopup");

#line 183 "configuration\TicketContent\TicketContentActions.aspx"
// Wires in __Renderaddsourcefrm, so the name, description and icon fields are written at render
// time rather than built as controls.
@addsourcefrm.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Renderaddsourcefrm));

#line default
#line hidden
// Trace record for the add-source form, with slot 1 left null as in the other builders.
object[] __pageInspector_out = new object[5];
__pageInspector_out[0] = @addsourcefrm;
__pageInspector_out[2] = 90520;
__pageInspector_out[3] = 106;
__pageInspector_out[4] = false;
__PageInspector_SetTraceData(__pageInspector_out);
            return @addsourcefrm;
        }
        
        /// <summary>
        /// Render delegate for the add-source form. It writes a required name input, a description
        /// input and an icon select that holds one option per entry in the icons collection. If
        /// icons is empty, the select is written with no options.
        /// </summary>
        private void @__Renderaddsourcefrm(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/configuration/TicketContent/TicketContentActions.aspx",
                        90626,
                        440,
                        true});
            // The name and description inputs share their markup with the template category form,
            // but only name carries the required class.
            __w.Write("\r\n        <table>\r\n            <tr>\r\n                <td><label for=\"name\">Name:</label></td>\r\n                <td><input type=\"text\" id=\"name\" name=\"name\" style=\"width: 250px;\" class=\"required\"/></td>\r\n            </tr>\r\n            <tr>\r\n                <td><label for=\"description\">Description:</label></td>\r\n                <td><input type=\"text\" id=\"description\" name=\"description\" style=\"width: 250px;\"/></td>\r\n            </tr>\r\n            <tr>\r\n                <td><label for=\"icon\">Icon:</label></td>\r\n                <td>\r\n                    <select id=\"icon\" name=\"icon\">\r\n                    ");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/configuration/TicketContent/TicketContentActions.aspx",
                        91066,
                        36,
                        false});
            
            #line 196 "configuration\TicketContent\TicketContentActions.aspx"
                    // Enumerates icons as strings and writes one option for each. The order of the
                    // options follows the collection's enumeration order.
                    foreach (string icon in icons)
                    {

#line default
#line hidden
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/configuration/TicketContent/TicketContentActions.aspx",
                        91102,
                        118,
                        true});
            // data-content holds an img tag as attribute text with single-quoted inner attributes,
            // so the whole tag fits inside the double-quoted data-content value.
            __w.Write("\r\n                        <option data-content=\"<img align=\'absbottom\' style=\'float:none\' width=\'16\' height=\'16\' src=\'");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/configuration/TicketContent/TicketContentActions.aspx",
                        91220,
                        25,
                        false});
            __w.Write(
#line 198 "configuration\TicketContent\TicketContentActions.aspx"
                                                                             GARTATRO.General.PathPrefix()

#line default
#line hidden
            );
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/configuration/TicketContent/TicketContentActions.aspx",
                        91245,
                        15,
                        true});
            __w.Write("helpdesk/icons/");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/configuration/TicketContent/TicketContentActions.aspx",
                        91260,
                        34,
                        false});
            // The icon name is URL-encoded for the image path under helpdesk/icons/, so a name
            // with a space produces a usable URL.
            __w.Write(
#line 198 "configuration\TicketContent\TicketContentActions.aspx"
                                                                                                       System.Web.HttpUtility.UrlEncode(icon)

#line default
#line hidden
            );
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/configuration/TicketContent/TicketContentActions.aspx",
                        91294,
                        7,
                        true});
            __w.Write("\'>&nbsp");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/configuration/TicketContent/TicketContentActions.aspx",
                        91301,
                        9,
                        false});
            // The same icon name is HTML-encoded as the caption text after the image in
            // data-content.
            __w.Write(
#line 198 "configuration\TicketContent\TicketContentActions.aspx"
                                                                                                                                             System.Web.HttpUtility.HtmlEncode(icon)

#line default
#line hidden
            );
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/configuration/TicketContent/TicketContentActions.aspx",
                        91310,
                        9,
                        true});
            __w.Write("\" value=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/configuration/TicketContent/TicketContentActions.aspx",
                        91319,
                        9,
                        false});
            // The option's posted value is the HTML-encoded icon name, so the form submits the
            // file name itself rather than an index.
            __w.Write(
#line 198 "configuration\TicketContent\TicketContentActions.aspx"
                                                                                                                                                                                                                             System.Web.HttpUtility.HtmlEncode(icon)

#line default
#line hidden
            );
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/configuration/TicketContent/TicketContentActions.aspx",
                        91328,
                        33,
                        true});
            __w.Write("\"></option>\r\n                    ");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/configuration/TicketContent/TicketContentActions.aspx",
                        91361,
                        6,
                        false});
            }

#line default
#line hidden
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/configuration/TicketContent/TicketContentActions.aspx",
                        91367,
                        278,
                        true});
            // Closes the select and the table. No option is marked as selected, so the browser's
            // default choice applies.
            __w.Write("\r\n                    </select>\r\n                </td>\r\n            </tr>\r\n        </table>\r\n    ");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/configuration/TicketContent/TicketContentActions.aspx",
                        91645,
                        7,
                        false});
        }

#line default
#line hidden
        
        /// <summary>
        /// Creates the delete-source form, stores it in this.delsourcefrm, applies the shared
        /// method, encoding and CSS settings, and hands rendering to __Renderdelsourcefrm.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControldelsourcefrm() {
            System.Web.UI.HtmlControls.HtmlForm @delsourcefrm;
            @delsourcefrm = new System.Web.UI.HtmlControls.HtmlForm();
            this.delsourcefrm = @delsourcefrm;

#line 222 "configuration\TicketContent\TicketContentActions.aspx"
@delsourcefrm.ID = "delsourcefrm";

#line default
#line hidden

#line 222 "configuration\TicketContent\TicketContentActions.aspx"
@delsourcefrm.Method = "post";

#line default
#line hidden

#line 222 "configuration\TicketContent\TicketContentActions.aspx"
@delsourcefrm.Enctype = "multipart/form-data";

#line default
#line hidden
((System.Web.UI.IAttributeAccessor)(@delsourcefrm)).SetAttribute("class", "frmConfigPopup");

#line 225 "configuration\TicketContent\TicketContentActions.aspx"
// Makes __Renderdelsourcefrm write the list of replacement sources when the form renders.
@delsourcefrm.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Renderdelsourcefrm));

#line default
#line hidden
object[] __pageInspector_out = new object[5];
__pageInspector_out[0] = @delsourcefrm;
__pageInspector_out[2] = 92693;
__pageInspector_out[3] = 106;
__pageInspector_out[4] = false;
__PageInspector_SetTraceData(__pageInspector_out);
            return @delsourcefrm;
        }
        
        /// <summary>
        /// Render delegate for choosing the source that tickets of a deleted source move to. It
        /// filters the cached sources, writes one table row per remaining source with its id, icon
        /// and name, and ends with a hidden repl input. Request["sid"] names the source being
        /// deleted.
        /// </summary>
        private void @__Renderdelsourcefrm(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/configuration/TicketContent/TicketContentActions.aspx",
                        92799,
                        7,
                        true});
            __w.Write(" \r\n    ");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/configuration/TicketContent/TicketContentActions.aspx",
                        92806,
                        302,
                        false});
            
            #line 228 "configuration\TicketContent\TicketContentActions.aspx"
// Takes the cloned cached sources and drops the reserved EMAIL and MANUALLY entries and the source
// whose SourceID equals Request["sid"]. It orders the rest by Name and copies them into a new
// dictionary. Because && short-circuits, int.Parse runs only for entries that pass both reserved
// checks, and it runs again for each one. A missing or non-numeric sid then throws. If no entry
// gets that far, sid is never parsed.
System.Collections.Generic.Dictionary<int, GARTATRO.Models.HDSource> sources = GARTATRO.Controllers.HDSourceController.GetClonedCachedSources().Where(x => x.Value.SourceID != (int)GARTATRO.Enums.HDSourceReserved.EMAIL
                                                                        && x.Value.SourceID != (int)GARTATRO.Enums.HDSourceReserved.MANUALLY
                                                                        && !(x.Value.SourceID == int.Parse(Request["sid"]))).OrderBy(x => x.Value.Name).ToDictionary(x => x.Key, x => x.Value);

#line default
#line hidden
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/configuration/TicketContent/TicketContentActions.aspx",
                        93108,
                        120,
                        true});
            // Instruction text, written whether or not any replacement sources remain.
            __w.Write("\r\n    <p>All tickets with the deleted source type will get the following source type instead:</p>\r\n    <table>\r\n        ");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/configuration/TicketContent/TicketContentActions.aspx",
                        93228,
                        69,
                        false});
            
            #line 233 "configuration\TicketContent\TicketContentActions.aspx"
         // Writes one row per filtered source, walking the dictionary built above. If every source
         // was filtered out, only the empty table is written.
         foreach (KeyValuePair<int, GARTATRO.Models.HDSource> kvp in sources)
        {

#line default
#line hidden
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/configuration/TicketContent/TicketContentActions.aspx",
                        93297,
                        28,
                        true});
            __w.Write("\r\n            <tr data-sid=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/configuration/TicketContent/TicketContentActions.aspx",
                        93325,
                        25,
                        false});
            // SourceID is written as an int with no encoding. data-sid therefore holds plain
            // digits identifying the source for that row.
            __w.Write(
#line 235 "configuration\TicketContent\TicketContentActions.aspx"
kvp.Value.SourceID

#line default
#line hidden
            );
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/configuration/TicketContent/TicketContentActions.aspx",
                        93350,
                        34,
                        true});
            __w.Write("\">\r\n                <td><img src=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/configuration/TicketContent/TicketContentActions.aspx",
                        93384,
                        27,
                        false});
            // Base path for the source's icon.
            __w.Write(
#line 236 "configuration\TicketContent\TicketContentActions.aspx"
                     GARTATRO.General.PathPrefix()

#line default
#line hidden
            );
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/configuration/TicketContent/TicketContentActions.aspx",
                        93411,
                        15,
                        true});
            __w.Write("helpdesk/icons/");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/configuration/TicketContent/TicketContentActions.aspx",
                        93426,
                        21,
                        false});
            // Appends the source's Icon to the helpdesk/icons/ path to complete the image src.
            __w.Write(
#line 236 "configuration\TicketContent\TicketContentActions.aspx"
                                           kvp.Value.Icon

#line default
#line hidden
            );
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/configuration/TicketContent/TicketContentActions.aspx",
                        93447,
                        53,
                        true});
            __w.Write("\" width=\"16\" height=\"16\"/></td>\r\n                <td>");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/configuration/TicketContent/TicketContentActions.aspx",
                        93500,
                        21,
                        false});
            // The source name is HTML-encoded as the visible cell text.
            __w.Write(
#line 237 "configuration\TicketContent\TicketContentActions.aspx"
                            System.Web.HttpUtility.HtmlEncode(kvp.Value.Name)

#line default
#line hidden
            );
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/configuration/TicketContent/TicketContentActions.aspx",
                        93521,
                        34,
                        true});
            __w.Write("</td>\r\n            </tr>\r\n        ");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/configuration/TicketContent/TicketContentActions.aspx",
                        93555,
                        7,
                        false});
            }

#line default
#line hidden
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/configuration/TicketContent/TicketContentActions.aspx",
                        93562,
                        66,
                        true});
            // Closes the table and writes the empty repl hidden input posted with the form.
            // Nothing in this method fills it.
            __w.Write("\r\n    </table>\r\n    <input type=\"hidden\" id=\"repl\" name=\"repl\"/>\r\n");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            // The final Begin call opens a trace span that the caller's rendering closes after
            // this delegate returns, as in the other render methods.
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/configuration/TicketContent/TicketContentActions.aspx",
                        93628,
                        7,
                        false});
        }
    }
}
