/*
 * Writes the HTML for a field chooser and builds one HtmlForm control for a partial page class.
 * The renderer reads a pipe-separated string from the "current" request value. Each token in it is
 * a kind digit followed by a number: '1' marks a FilterType enum value and '2' marks a custom
 * field from HDCustomFieldController. From that one list it fills three multi-select boxes: two
 * hold candidates not yet chosen, and one holds the chosen fields in token order. It also copies
 * the raw string into a hidden input. The builder creates the form, stores it in the page field
 * frmchangetemplatetext and hands its rendering to __Renderfrmchangetemplatetext.
 */
namespace ASP {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Web;
    using System.Web.Caching;
    using System.Web.DynamicData;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using GARTATRO;
    using GARTATRO.Controllers;
    using GARTATRO.Enums;
    using GARTATRO.Models;
    
    
    public partial class helpdesk_helpdeskactions_aspx : global::helpdesk_HelpdeskActions, System.Web.IHttpHandler {
        
        /// <summary>
        /// Renders the chooser body into __w in a fixed order: ticket-field candidates,
        /// custom-field candidates, the shown list, then the hidden input. Tokens are matched as
        /// whole strings, so FilterType 3 is left out of the candidates only if the exact token
        /// "13" is present. The element ids written here (availableticketfields,
        /// availablecustomfields, shownfields, selectedcustomfields and the four button ids) are
        /// the handles by which anything on the page can select these parts. Renaming one changes
        /// what an id lookup finds.
        /// </summary>
        private void __Renderselectcustomfieldsfrm(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            // The method opens with an end call and finishes with a begin call, so its tracing
            // spans interleave with those around it. Every begin in between is closed by the next
            // end. Keep that pairing when inserting or removing a write. The flag passed to each
            // begin is true before fixed markup and false before computed output.
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        355729,
                        10,
                        true});
            __w.Write("\r\n        ");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        355739,
                        230,
                        false});
            
            #line 253 "C:\Users\installer\Documents\Ralvorix\Site\helpdesk\HelpdeskActions.aspx"
         // Splitting on '|' with RemoveEmptyEntries turns "13||25|" into ["13","25"]. No token is
         // ever empty, which the s[0] checks further down rely on. The list keeps the request's
         // order, and that order becomes the order of the shown list.
         var current = Request["current"].Split(new char[] {'|'}, StringSplitOptions.RemoveEmptyEntries).ToList(); 

            #line default
            #line hidden
            
            #line 254 "C:\Users\installer\Documents\Ralvorix\Site\helpdesk\HelpdeskActions.aspx"
     // Fetches the custom field dictionary once. The same instance serves both the custom-field
     // candidate list and the shown list, so both are built from one set during this render.
     var customfields = HDCustomFieldController.GetClonedCachedCustomFields();

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        355969,
                        301,
                        true});
            // Opens the outer one-row table. Its four cells hold the two candidate lists, the
            // add/remove buttons, the shown list, and the up/down buttons.
            __w.Write("\r\n<table>\r\n    <tr>\r\n        <td valign=\"top\">\r\n            <table>\r\n                <tr>\r\n                    <td>\r\n                        <strong><img src=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        356270,
                        25,
                        false});
            
            #line 268 "C:\Users\installer\Documents\Ralvorix\Site\helpdesk\HelpdeskActions.aspx"
// PathPrefix is concatenated directly in front of "images/layout.png" inside the src attribute. A
// prefix of "/app/" therefore yields "/app/images/layout.png". The prefix is written without HTML
// encoding.
__w.Write(General.PathPrefix());

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        356295,
                        74,
                        true});
            __w.Write("images/layout.png\" width=\"16\" height=\"16\" hspace=\"1\" align=\"absbottom\" /> ");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        356369,
                        38,
                        false});
            
            #line 268 "C:\Users\installer\Documents\Ralvorix\Site\helpdesk\HelpdeskActions.aspx"
                                                                                                              // Heading text goes through Tr.Do and is written as
                                                                                                              // is, without the HtmlEncode applied to custom field
                                                                                                              // names further down.
                                                                                                              __w.Write(Tr.Do("Available ticket fields"));

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        356407,
                        295,
                        true});
            // The candidate ticket fields get their own multi-select box, ten rows tall, with id
            // availableticketfields.
            __w.Write("</strong>\r\n                    </td>\r\n                </tr>\r\n                <tr>\r\n                    <td>\r\n                        <select id=\"availableticketfields\" multiple=\"multiple\" size=\"10\" style=\"width: 250px;\">");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        356702,
                        368,
                        false});
            
            #line 271 "C:\Users\installer\Documents\Ralvorix\Site\helpdesk\HelpdeskActions.aspx"
                                 // Lists every FilterType value sorted by its translated
                                 // description, not by numeric value, so the order follows the
                                 // current translation. The sort key is the same
                                 // Tr.Do(GetDescription()) text that is shown, apart from the
                                 // UCaseFirst applied on output.
                                 foreach (FilterType filtertype in Enum.GetValues(typeof (FilterType)).Cast<FilterType>().OrderBy(x => Tr.Do(x.GetDescription())).ToList()) 
                        {
                            // Skips a value that is already chosen. For FilterType 3 the token
                            // looked for is "1" + 3, which is "13". A token written as "103" does
                            // not match.
                            if (!current.Contains("1" + (int)filtertype)) 
                            { 

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        357070,
                        65,
                        true});
            // The rel attribute carries the kind digit '1' apart from the value, so an option
            // holds both parts needed to rebuild its token "1" + value.
            __w.Write("\r\n                                        <option rel=\"1\" value=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        357135,
                        14,
                        false});
            
            #line 279 "C:\Users\installer\Documents\Ralvorix\Site\helpdesk\HelpdeskActions.aspx"
// Writes the enum's integer value, not its name, so FilterType 3 becomes value="3".
__w.Write((int)filtertype);

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        357149,
                        2,
                        true});
            __w.Write("\">");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        357151,
                        52,
                        false});
            
            #line 279 "C:\Users\installer\Documents\Ralvorix\Site\helpdesk\HelpdeskActions.aspx"
                                          // Visible text is the translated description passed
                                          // through Strings.UCaseFirst. The shown list uses the
                                          // same form, so a field keeps its label in either list.
                                          __w.Write(Strings.UCaseFirst(Tr.Do(filtertype.GetDescription())));

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        357203,
                        47,
                        true});
            __w.Write("</option>\r\n                                    ");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        357250,
                        7,
                        false});
            
            #line 281 "C:\Users\installer\Documents\Ralvorix\Site\helpdesk\HelpdeskActions.aspx"
                            }
                        }

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        357257,
                        250,
                        true});
            // Closes the ticket-field box and starts the heading for the custom-field box below it
            // in the same left-hand cell.
            __w.Write("\r\n                                </select>\r\n                            </td>\r\n                        </tr>\r\n                        <tr>\r\n                            <td>\r\n                                <strong style=\"margin-top: 5px;\"><img src=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        357507,
                        25,
                        false});
            
            #line 289 "C:\Users\installer\Documents\Ralvorix\Site\helpdesk\HelpdeskActions.aspx"
__w.Write(General.PathPrefix());

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        357532,
                        80,
                        true});
            __w.Write("images/customfields.png\" width=\"16\" height=\"16\" hspace=\"1\" align=\"absbottom\" /> ");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        357612,
                        38,
                        false});
            
            #line 289 "C:\Users\installer\Documents\Ralvorix\Site\helpdesk\HelpdeskActions.aspx"
                                                                                                                    __w.Write(Tr.Do("Available custom fields"));

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        357650,
                        295,
                        true});
            // Second candidate box, also ten rows tall, with id availablecustomfields.
            __w.Write("</strong>\r\n                    </td>\r\n                </tr>\r\n                <tr>\r\n                    <td>\r\n                        <select id=\"availablecustomfields\" multiple=\"multiple\" size=\"10\" style=\"width: 250px;\">");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        357945,
                        229,
                        false});
            
            #line 292 "C:\Users\installer\Documents\Ralvorix\Site\helpdesk\HelpdeskActions.aspx"
                                 // Iterates the dictionary in its own enumeration order with no
                                 // sorting, unlike the ticket-field list above.
                                 foreach (KeyValuePair<int, HDCustomField> customfield in customfields) 
                        {
                            // Compares the token against HDCustomFieldID, not against the
                            // dictionary key. For a field with ID 5 the token looked for is "25".
                            if (!current.Contains("2" + customfield.Value.HDCustomFieldID.ToString())) 
                            { 

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        358174,
                        65,
                        true});
            // The rel attribute is '2' here, so this option rebuilds as "2" + value.
            __w.Write("\r\n                                        <option rel=\"2\" value=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        358239,
                        30,
                        false});
            
            #line 294 "C:\Users\installer\Documents\Ralvorix\Site\helpdesk\HelpdeskActions.aspx"
// HtmlEncode of the integer ID writes its digits, for example 5 becomes "5".
__w.Write(HttpUtility.HtmlEncode(customfield.Value.HDCustomFieldID));

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        358269,
                        9,
                        true});
            __w.Write("\" title=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        358278,
                        57,
                        false});
            
            #line 294 "C:\Users\installer\Documents\Ralvorix\Site\helpdesk\HelpdeskActions.aspx"
                                                                                 // Both the title attribute and the visible text use
                                                                                 // the name translated into the current user's
                                                                                 // language, and both are HTML-encoded. Names may
                                                                                 // contain markup characters, which the encoding
                                                                                 // neutralises.
                                                                                 __w.Write(HttpUtility.HtmlEncode(customfield.Value.GetNameTranslation(GARTATRO.User.Current().Lang)));

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        358335,
                        2,
                        true});
            __w.Write("\">");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        358337,
                        57,
                        false});
            
            #line 294 "C:\Users\installer\Documents\Ralvorix\Site\helpdesk\HelpdeskActions.aspx"
                                                                                                                                                                         __w.Write(HttpUtility.HtmlEncode(customfield.Value.GetNameTranslation(GARTATRO.User.Current().Lang)));

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        358394,
                        47,
                        true});
            __w.Write("</option>\r\n                                    ");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        358441,
                        7,
                        false});
            
            #line 296 "C:\Users\installer\Documents\Ralvorix\Site\helpdesk\HelpdeskActions.aspx"
                            }
                        }

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        358448,
                        721,
                        true});
            // Closes the candidate cell and writes the middle cell with the addshownfield and
            // removeshownfield links. Both links have href "#", so they do not navigate anywhere
            // by themselves. The markup then opens the shown-list cell.
            __w.Write("\r\n                        </select>\r\n                    </td>\r\n                </tr>\r\n            </table>\r\n        </td>\r\n        <td valign=\"middle\">\r\n            <a href=\"#\" class=\"btn\" id=\"addshownfield\">&gt;</a><br />\r\n            <a href=\"#\" class=\"btn\" id=\"removeshownfield\">&lt;</a>\r\n        </td>\r\n        <td valign=\"top\">\r\n            <table>\r\n                <tr>\r\n                    <td>\r\n                        <strong><img src=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        359169,
                        25,
                        false});
            
            #line 308 "C:\Users\installer\Documents\Ralvorix\Site\helpdesk\HelpdeskActions.aspx"
__w.Write(General.PathPrefix());

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        359194,
                        82,
                        true});
            // Two 8-pixel-wide icons, layout and customfields, are written side by side. Each
            // receives the same PathPrefix in front of its image path.
            __w.Write("images/layout.png\" width=\"8\" height=\"16\" hspace=\"1\" align=\"absbottom\" /><img src=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        359276,
                        25,
                        false});
            
            #line 308 "C:\Users\installer\Documents\Ralvorix\Site\helpdesk\HelpdeskActions.aspx"
                                                                                                                     __w.Write(General.PathPrefix());

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        359301,
                        79,
                        true});
            __w.Write("images/customfields.png\" width=\"8\" height=\"16\" hspace=\"1\" align=\"absbottom\" /> ");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        359380,
                        27,
                        false});
            
            #line 308 "C:\Users\installer\Documents\Ralvorix\Site\helpdesk\HelpdeskActions.aspx"
                                                                                                                                                                __w.Write(Tr.Do("Shown fields"));

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        359407,
                        297,
                        true});
            // The shown list is 22 rows tall, against 10 for each candidate box.
            __w.Write("</strong>\r\n                    </td>\r\n                </tr>\r\n                <tr>\r\n                    <td>\r\n                        <select id=\"shownfields\" multiple=\"multiple\" size=\"22\" style=\"width: 250px;\">");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        359704,
                        238,
                        false});
            
            #line 311 "C:\Users\installer\Documents\Ralvorix\Site\helpdesk\HelpdeskActions.aspx"
                                 // Walks the tokens in request order, so the shown list keeps the
                                 // saved ordering. A token repeated in the request produces a
                                 // repeated option.
                                 foreach (string s in current) 
                        {
                            // A '2' token is shown only if its number is a key in the dictionary.
                            // For "29" with no key 9, this test fails and the '1' test below fails
                            // too, so nothing is written. A token whose first character is neither
                            // '1' nor '2' is dropped the same way. The text after the first
                            // character is read with int.Parse.
                            if (s[0] == '2' && customfields.ContainsKey(int.Parse(s.Substring(1))))
                            { 

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        359942,
                        69,
                        true});
            __w.Write("\r\n                                            <option rel=\"2\" value=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        360011,
                        65,
                        false});
            
            #line 313 "C:\Users\installer\Documents\Ralvorix\Site\helpdesk\HelpdeskActions.aspx"
// Looks the field up by the parsed key and writes its HDCustomFieldID. The option value therefore
// comes from the field object, not from the token text.
__w.Write(HttpUtility.HtmlEncode(customfields[int.Parse(s.Substring(1))].HDCustomFieldID));

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        360076,
                        9,
                        true});
            __w.Write("\" title=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        360085,
                        92,
                        false});
            
            #line 313 "C:\Users\installer\Documents\Ralvorix\Site\helpdesk\HelpdeskActions.aspx"
                                                                                                                                     // The title attribute uses the name in the current
                                                                                                                                     // user's language.
                                                                                                                                     __w.Write(HttpUtility.HtmlEncode(customfields[int.Parse(s.Substring(1))].GetNameTranslation(GARTATRO.User.Current().Lang)));

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        360177,
                        2,
                        true});
            __w.Write("\">");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        360179,
                        70,
                        false});
            
            #line 313 "C:\Users\installer\Documents\Ralvorix\Site\helpdesk\HelpdeskActions.aspx"
                                                                                                                                                                                                 // The visible text passes null as the language to
                                                                                                                                                                                                 // GetNameTranslation.
                                                                                                                                                                                                 __w.Write(HttpUtility.HtmlEncode(customfields[int.Parse(s.Substring(1))].GetNameTranslation(null)));

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        360249,
                        51,
                        true});
            __w.Write("</option>\r\n                                        ");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        360300,
                        74,
                        false});
            
            #line 315 "C:\Users\installer\Documents\Ralvorix\Site\helpdesk\HelpdeskActions.aspx"
                            }
                            else if (s[0] == '1')
                            { 

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        360374,
                        69,
                        true});
            // Any token starting with '1' reaches this branch, with no lookup in a collection
            // before writing.
            __w.Write("\r\n                                            <option rel=\"1\" value=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        360443,
                        32,
                        false});
            
            #line 317 "C:\Users\installer\Documents\Ralvorix\Site\helpdesk\HelpdeskActions.aspx"
// The number is parsed and written back, so leading zeros disappear. The token "103" produces
// value="3".
__w.Write(HttpUtility.HtmlEncode(int.Parse(s.Substring(1))));

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        360475,
                        2,
                        true});
            __w.Write("\">");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        360477,
                        119,
                        false});
            
            #line 317 "C:\Users\installer\Documents\Ralvorix\Site\helpdesk\HelpdeskActions.aspx"
                                          // Casts the parsed number to FilterType and shows its
                                          // translated, UCaseFirst description. This matches the
                                          // text the candidate list uses for the same value.
                                          __w.Write(Strings.UCaseFirst(Tr.Do(((FilterType)int.Parse(s.Substring(1))).GetDescription())));

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        360596,
                        51,
                        true});
            __w.Write("</option>\r\n                                        ");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        360647,
                        46,
                        false});
            
            #line 319 "C:\Users\installer\Documents\Ralvorix\Site\helpdesk\HelpdeskActions.aspx"
                            }
                        }

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        360693,
                        620,
                        true});
            // Closes the shown list, writes the up/down links shownfieldup and shownfielddown,
            // closes the table, and starts the hidden input named selectedcustomfields.
            __w.Write("\r\n                        </select>\r\n                    </td>\r\n                </tr>\r\n            </table>\r\n        </td>\r\n        <td valign=\"middle\">\r\n            <a href=\"#\" class=\"btn\" id=\"shownfieldup\">&uarr;</a><br />\r\n            <a href=\"#\" class=\"btn\" id=\"shownfielddown\">&darr;</a>\r\n        </td>\r\n    </tr>\r\n</table>\r\n<input type=\"hidden\" id=\"selectedcustomfields\" name=\"selectedcustomfields\" value=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        361313,
                        25,
                        false});
            
            #line 332 "C:\Users\installer\Documents\Ralvorix\Site\helpdesk\HelpdeskActions.aspx"
// The hidden input gets the raw request string, HTML-encoded for the attribute, not the parsed
// token list. Tokens dropped above, such as an unknown custom field, therefore remain in its
// value. A form post carries the string unchanged unless something on the page rewrites it.
__w.Write(HttpUtility.HtmlEncode(Request["current"]));

            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        361338,
                        9,
                        true});
            __w.Write("\"/>\r\n    ");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            // This begin is the last statement, so its span stays open when the method returns.
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        361347,
                        7,
                        false});
        }
        
        /// <summary>
        /// Creates the frmchangetemplatetext form as a posting, multipart HtmlForm with class
        /// frmConfigPopup, and returns it. Its contents are written by a render delegate rather
        /// than by child controls added here.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm __BuildControlfrmchangetemplatetext() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            // The page field is assigned before any property is set. The field and the returned
            // value are the same instance, so later settings show through the field as well.
            this.frmchangetemplatetext = @__ctrl;
            
            #line default
            #line hidden
            
            #line 346 "C:\Users\installer\Documents\Ralvorix\Site\helpdesk\HelpdeskActions.aspx"
            @__ctrl.ID = "frmchangetemplatetext";
            
            #line default
            #line hidden
            
            #line 346 "C:\Users\installer\Documents\Ralvorix\Site\helpdesk\HelpdeskActions.aspx"
            // The method is post, so submitted values arrive in the request body rather than the
            // query string.
            @__ctrl.Method = "post";
            
            #line default
            #line hidden
            
            #line 346 "C:\Users\installer\Documents\Ralvorix\Site\helpdesk\HelpdeskActions.aspx"
            // multipart/form-data lets file inputs inside the form send their contents along with
            // other fields.
            @__ctrl.Enctype = "multipart/form-data";
            
            #line default
            #line hidden
            System.Web.UI.IAttributeAccessor @__attrAccessor;
            // HtmlForm is reached through IAttributeAccessor to set class. SetAttribute stores it
            // as a plain attribute that is written on the form tag.
            @__attrAccessor = ((System.Web.UI.IAttributeAccessor)(@__ctrl));
            
            #line 347 "C:\Users\installer\Documents\Ralvorix\Site\helpdesk\HelpdeskActions.aspx"
            @__attrAccessor.SetAttribute("class", "frmConfigPopup");
            
            #line default
            #line hidden
            // The form's inner markup comes from __Renderfrmchangetemplatetext each time the form
            // renders. Changing that method changes the form body without touching this builder.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Renderfrmchangetemplatetext));
            // Attaches trace data to the control. The null and the numbers are passed through
            // unchanged.
            __PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        363812,
                        115,
                        false});
            return @__ctrl;
        }
    }
}
