/*
 * Renders parts of the helpdesk actions page and builds two popup forms. __Renderselecttemplatefrm
 * writes a template picker: a category select preselected from the session, a search box, a list
 * of hidden template items with manage links for users who pass an EditTemplates check, an add
 * button, and hidden template and client fields. __BuildControlchangefooterfrm creates a multipart
 * post form whose body comes from __Renderchangefooterfrm, which loads the current agent's footer
 * and rewrites each inline src="cid:..." image into a URL for the page's getfooterattachement
 * action. __BuildControlfrmAddSubscription creates the subscription form and hands its body to
 * __RenderfrmAddSubscription. Each build method must run before its form renders, because the
 * delegate it sets is what writes the form body.
 */
namespace ASP {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Linq;
    using System.Web;
    using System.Web.Caching;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    
    
    public partial class helpdesk_helpdeskactions_aspx : global::helpdesk_HelpdeskActions, System.Web.IHttpHandler {
        
        /// <summary>
        /// Writes the markup of the template picker straight to the writer instead of using child
        /// controls. Every chunk of output sits between an end-trace call and a begin-trace call.
        /// Each begin call passes the page path, a position, a length and a flag. The flag is true
        /// before literal markup and false before code. The ordering of the category select and the
        /// list, and the checked-in state, are all worked out per request from cached data, the
        /// session, the request and the current user.
        /// </summary>
        private void __Renderselecttemplatefrm(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            // The first end-trace call closes whatever trace was open when this delegate was
            // invoked, so the method's own chunks start from a clean state.
            object[] __pageInspectorRenderTraceState = new object[] { __w };
            __PageInspector_EndRenderTracing(__pageInspectorRenderTraceState);
            // Each position equals the previous position plus its length. For example, 270190 plus
            // the 13 characters of "\r\n<div>\r\n    " gives 270203, which is the next begin
            // call's position.
            __PageInspector_BeginRenderTracing(new object[] { 
                        __w, 
                        "/helpdesk/HelpdeskActions.aspx", 
                        270190, 
                        13, 
                        true});

            __w.Write("\r\n<div>\r\n    ");
            __PageInspector_EndRenderTracing(new object[] { 
                        __w});
            __PageInspector_BeginRenderTracing(new object[] { 
                        __w, 
                        "/helpdesk/HelpdeskActions.aspx", 
                        270203, 
                        413, 
                        false});

            // Takes a cloned copy of the cached categories, sorts it by Name and rebuilds it as a
            // dictionary keyed by category ID. The select loop below walks this dictionary.
            System.Collections.Generic.Dictionary<int, GARTATRO.Models.TemplateCategory> categories = GARTATRO.Controllers.TemplateCategoryController.GetClonedCachedTemplateCategories().OrderBy(key => key.Value.Name).ToDictionary(key => key.Key, key => key.Value);
            
            // Copies the cached templates into a new dictionary before sorting it by translated
            // name, so the ordering work never touches the cached instance. The loop further down
            // sorts this again using the user's language.
            System.Collections.Generic.Dictionary<int, GARTATRO.Models.Template> templates = new System.Collections.Generic.Dictionary<int, GARTATRO.Models.Template>(GARTATRO.Controllers.TemplateController.GetCachedTemplates()).OrderBy(key => key.Value.GetNameTranslation()).ToDictionary(key => key.Key, key => key.Value);

            __PageInspector_EndRenderTracing(new object[] { 
                        __w});
            __PageInspector_BeginRenderTracing(new object[] { 
                        __w, 
                        "/helpdesk/HelpdeskActions.aspx", 
                        270616, 
                        185, 
                        true});

            // Opens the layout table and the label for the category select. The label's for
            // attribute has to match the select id written next.
            __w.Write("\r\n    <table style=\"width: 98%; border-bottom: 1px solid #ccc;\">\r\n        <tr" +
                    ">\r\n            <td valign=\"top\">\r\n                <label for=\"templatecategory" +
                    "select\">\r\n                    ");
            __PageInspector_EndRenderTracing(new object[] { 
                        __w});
            __PageInspector_BeginRenderTracing(new object[] { 
                        __w, 
                        "/helpdesk/HelpdeskActions.aspx", 
                        270801, 
                        24, 
                        false});
            // Tr.Do is asked for HTML encoding, so the translated label text is written without
            // any further encoding here.
            __w.Write(GARTATRO.Tr.Do("Category", GARTATRO.Tr.TranslationEncoding.Html));
            __PageInspector_EndRenderTracing(new object[] { 
                        __w});
            __PageInspector_BeginRenderTracing(new object[] { 
                        __w, 
                        "/helpdesk/HelpdeskActions.aspx", 
                        270825, 
                        135, 
                        true});

            __w.Write(":</label>\r\n            </td>\r\n            <td valign=\"top\">\r\n                <" +
                    "select id=\"templatecategoryselect\">\r\n                    ");
            __PageInspector_EndRenderTracing(new object[] { 
                        __w});
            __PageInspector_BeginRenderTracing(new object[] { 
                        __w, 
                        "/helpdesk/HelpdeskActions.aspx", 
                        270960, 
                        223, 
                        false});

            // Reads the selected category from the session and falls back to "0" when the key is
            // absent. The comparison below is on strings, so an absent key preselects only a
            // category whose ID renders as "0".
            string ccategory = this.Session["hdtemplatescategory"] == null ? "0" : this.Session["hdtemplatescategory"].ToString();
                    // Writes one option per category in dictionary order. Each option carries an
                    // icon-and-name data-content attribute and the category ID as its value.
                    foreach (KeyValuePair<int, GARTATRO.Models.TemplateCategory> category in categories)
                    {
                    
            __PageInspector_EndRenderTracing(new object[] { 
                        __w});
            __PageInspector_BeginRenderTracing(new object[] { 
                        __w, 
                        "/helpdesk/HelpdeskActions.aspx", 
                        271183, 
                        67, 
                        true});

            // The data-content attribute holds a fragment of markup (a span with an image and the
            // name) inside double quotes. That is why the image attributes in it use single
            // quotes.
            __w.Write("\r\n                    <option data-content=\"<span><img alt=\'\' src=\'");
            __PageInspector_EndRenderTracing(new object[] { 
                        __w});
            __PageInspector_BeginRenderTracing(new object[] { 
                        __w, 
                        "/helpdesk/HelpdeskActions.aspx", 
                        271250, 
                        25, 
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] { 
                        __w});
            __PageInspector_BeginRenderTracing(new object[] { 
                        __w, 
                        "/helpdesk/HelpdeskActions.aspx", 
                        271275, 
                        49, 
                        true});

            __w.Write("images/card-export.png\' align=\'absbottom\'/>&nbsp;");
            __PageInspector_EndRenderTracing(new object[] { 
                        __w});
            __PageInspector_BeginRenderTracing(new object[] { 
                        __w, 
                        "/helpdesk/HelpdeskActions.aspx", 
                        271324, 
                        21, 
                        false});
            // The name is encoded twice here. The inner pass escapes it as markup text inside the
            // span. The outer pass escapes that markup again so it survives inside the quoted
            // data-content attribute. For example, "A&B" becomes "A&amp;amp;B" in the attribute,
            // which reads back as the span text "A&B".
            __w.Write(HttpUtility.HtmlEncode(HttpUtility.HtmlEncode(category.Value.Name)));
            __PageInspector_EndRenderTracing(new object[] { 
                        __w});
            __PageInspector_BeginRenderTracing(new object[] { 
                        __w, 
                        "/helpdesk/HelpdeskActions.aspx", 
                        271345, 
                        41, 
                        true});

            __w.Write("</span>\"\r\n                        value=\"");
            __PageInspector_EndRenderTracing(new object[] { 
                        __w});
            __PageInspector_BeginRenderTracing(new object[] { 
                        __w, 
                        "/helpdesk/HelpdeskActions.aspx", 
                        271386, 
                        36, 
                        false});
            // The option value is the category ID. The selection check below compares this same
            // ID, as a string, with the session value.
            __w.Write(category.Value.TemplateCatergoryID);
            __PageInspector_EndRenderTracing(new object[] { 
                        __w});
            __PageInspector_BeginRenderTracing(new object[] { 
                        __w, 
                        "/helpdesk/HelpdeskActions.aspx", 
                        271422, 
                        2, 
                        true});

            __w.Write("\" ");
            __PageInspector_EndRenderTracing(new object[] { 
                        __w});
            __PageInspector_BeginRenderTracing(new object[] { 
                        __w, 
                        "/helpdesk/HelpdeskActions.aspx", 
                        271424, 
                        65, 
                        false});
// Adds selected="selected" only when the category's ID text equals the session value. When the
// stored ID matches no category, no option gets the attribute.
if (category.Value.TemplateCatergoryID.ToString() == ccategory) {
            
            __PageInspector_EndRenderTracing(new object[] { 
                        __w});
            __PageInspector_BeginRenderTracing(new object[] { 
                        __w, 
                        "/helpdesk/HelpdeskActions.aspx", 
                        271489, 
                        19, 
                        true});
            __w.Write("selected=\"selected\"");
            __PageInspector_EndRenderTracing(new object[] { 
                        __w});
            __PageInspector_BeginRenderTracing(new object[] { 
                        __w, 
                        "/helpdesk/HelpdeskActions.aspx", 
                        271508, 
                        6, 
                        false});
}
            __PageInspector_EndRenderTracing(new object[] { 
                        __w});
            __PageInspector_BeginRenderTracing(new object[] { 
                        __w, 
                        "/helpdesk/HelpdeskActions.aspx", 
                        271514, 
                        27, 
                        true});

            __w.Write(">\r\n                        ");
            __PageInspector_EndRenderTracing(new object[] { 
                        __w});
            __PageInspector_BeginRenderTracing(new object[] { 
                        __w, 
                        "/helpdesk/HelpdeskActions.aspx", 
                        271541, 
                        21, 
                        false});
            // The visible option text is encoded only once, because it is plain element content
            // rather than markup nested inside an attribute.
            __w.Write(HttpUtility.HtmlEncode(category.Value.Name));
            __PageInspector_EndRenderTracing(new object[] { 
                        __w});
            __PageInspector_BeginRenderTracing(new object[] { 
                        __w, 
                        "/helpdesk/HelpdeskActions.aspx", 
                        271562, 
                        31, 
                        true});

            __w.Write("</option>\r\n                    ");
            __PageInspector_EndRenderTracing(new object[] { 
                        __w});
            __PageInspector_BeginRenderTracing(new object[] { 
                        __w, 
                        "/helpdesk/HelpdeskActions.aspx", 
                        271593, 
                        7, 
                        false});

                    }
                    
            __PageInspector_EndRenderTracing(new object[] { 
                        __w});
            __PageInspector_BeginRenderTracing(new object[] { 
                        __w, 
                        "/helpdesk/HelpdeskActions.aspx", 
                        271600, 
                        174, 
                        true});

            // Closes the select and starts the search row. Its label points at the templatefilter
            // input written in the next literal.
            __w.Write("\r\n                </select>\r\n            </td>\r\n        </tr>\r\n        <tr" +
                    ">\r\n            <td valign=\"top\">\r\n                <label for=\"templatefilter\">" +
                    "\r\n                    ");
            __PageInspector_EndRenderTracing(new object[] { 
                        __w});
            __PageInspector_BeginRenderTracing(new object[] { 
                        __w, 
                        "/helpdesk/HelpdeskActions.aspx", 
                        271774, 
                        21, 
                        false});
            __w.Write(GARTATRO.Tr.Do("Search", GARTATRO.Tr.TranslationEncoding.Html));
            __PageInspector_EndRenderTracing(new object[] { 
                        __w});
            __PageInspector_BeginRenderTracing(new object[] { 
                        __w, 
                        "/helpdesk/HelpdeskActions.aspx", 
                        271795, 
                        428, 
                        true});
// Ends the table and opens the templatelist element. The list items written below are the entries
// that the category select and the search box act on.
__w.Write(":</label>\r\n            </td>\r\n            <td valign=\"top\">\r\n                <input type=\"text\" id=\"templatefilter\" />\r\n            </td>\r\n        </tr>\r\n    </table>\r\n</div>\r\n<ul id=\"templatelist\">");
            __PageInspector_EndRenderTracing(new object[] { 
                        __w});
            __PageInspector_BeginRenderTracing(new object[] { 
                        __w, 
                        "/helpdesk/HelpdeskActions.aspx", 
                        272223, 
                        203, 
                        false});
// Sorts the templates by their translation for the current user's language when NameTranslations
// has that key, otherwise by Name. For example, with language "de", a template with a "de" entry
// sorts by that text, and one without it sorts by its base name.
foreach (KeyValuePair<int, GARTATRO.Models.Template> template in templates.OrderBy(x => x.Value.NameTranslations.ContainsKey(GARTATRO.User.Current().Lang) ? x.Value.NameTranslations[GARTATRO.User.Current().Lang] : x.Value.Name)) {
            
            __PageInspector_EndRenderTracing(new object[] { 
                        __w});
            __PageInspector_BeginRenderTracing(new object[] { 
                        __w, 
                        "/helpdesk/HelpdeskActions.aspx", 
                        272426, 
                        50, 
                        true});

            // Each item starts with display set to none. The item is tagged with its template ID
            // in data-templateid, and its category is encoded in the class name.
            __w.Write("\r\n    <li style=\"display: none;\" data-templateid=\"");
            __PageInspector_EndRenderTracing(new object[] { 
                        __w});
            __PageInspector_BeginRenderTracing(new object[] { 
                        __w, 
                        "/helpdesk/HelpdeskActions.aspx", 
                        272476, 
                        27, 
                        false});
            __w.Write(template.Value.TemplateID);
            __PageInspector_EndRenderTracing(new object[] { 
                        __w});
            __PageInspector_BeginRenderTracing(new object[] { 
                        __w, 
                        "/helpdesk/HelpdeskActions.aspx", 
                        272503, 
                        24, 
                        true});
            __w.Write("\" class=\"selectatemplate");
            __PageInspector_EndRenderTracing(new object[] { 
                        __w});
            __PageInspector_BeginRenderTracing(new object[] { 
                        __w, 
                        "/helpdesk/HelpdeskActions.aspx", 
                        272527, 
                        45, 
                        false});
            // The category ID is appended directly to "selectatemplate" with no separator. A
            // template in category 7 therefore gets the class "selectatemplate7", which ties the
            // item to the option with value 7.
            __w.Write(template.Value.Category.TemplateCatergoryID);
            __PageInspector_EndRenderTracing(new object[] { 
                        __w});
            __PageInspector_BeginRenderTracing(new object[] { 
                        __w, 
                        "/helpdesk/HelpdeskActions.aspx", 
                        272572, 
                        25, 
                        true});

            __w.Write("\">\r\n        <span title=\"");
            __PageInspector_EndRenderTracing(new object[] { 
                        __w});
            __PageInspector_BeginRenderTracing(new object[] { 
                        __w, 
                        "/helpdesk/HelpdeskActions.aspx", 
                        272597, 
                        59, 
                        false});
            // Both the title attribute and the visible text use the HTML-encoded translated name
            // for the current user's language. Hovering therefore shows the same text that the
            // item displays.
            __w.Write(HttpUtility.HtmlEncode(template.Value.GetNameTranslation(GARTATRO.User.Current().Lang)));
            __PageInspector_EndRenderTracing(new object[] { 
                        __w});
            __PageInspector_BeginRenderTracing(new object[] { 
                        __w, 
                        "/helpdesk/HelpdeskActions.aspx", 
                        272656, 
                        2, 
                        true});
            __w.Write("\">");
            __PageInspector_EndRenderTracing(new object[] { 
                        __w});
            __PageInspector_BeginRenderTracing(new object[] { 
                        __w, 
                        "/helpdesk/HelpdeskActions.aspx", 
                        272658, 
                        59, 
                        false});
            __w.Write(HttpUtility.HtmlEncode(template.Value.GetNameTranslation(GARTATRO.User.Current().Lang)));
            __PageInspector_EndRenderTracing(new object[] { 
                        __w});
            __PageInspector_BeginRenderTracing(new object[] { 
                        __w, 
                        "/helpdesk/HelpdeskActions.aspx", 
                        272717, 
                        17, 
                        true});

            __w.Write("</span>\r\n        ");
            __PageInspector_EndRenderTracing(new object[] { 
                        __w});
            __PageInspector_BeginRenderTracing(new object[] { 
                        __w, 
                        "/helpdesk/HelpdeskActions.aspx", 
                        272734, 
                        166, 
                        false});
// The delete, translate and edit links are written only when the current user passes this
// EditTemplates check. Otherwise the item contains just its name span.
if ((GARTATRO.User.Current().IsAgent() && GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.EditTemplates) || GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.EditTemplates))) {
            
            __PageInspector_EndRenderTracing(new object[] { 
                        __w});
            __PageInspector_BeginRenderTracing(new object[] { 
                        __w, 
                        "/helpdesk/HelpdeskActions.aspx", 
                        272900, 
                        49, 
                        true});
            // The delete link carries the template ID in data-id, and its href is "#", so the ID
            // is the only thing identifying which template to delete.
            __w.Write("\r\n            <a class=\"deletetemplate\" data-id=\"");
            __PageInspector_EndRenderTracing(new object[] { 
                        __w});
            __PageInspector_BeginRenderTracing(new object[] { 
                        __w, 
                        "/helpdesk/HelpdeskActions.aspx", 
                        272949, 
                        27, 
                        false});
            __w.Write(template.Value.TemplateID);
            __PageInspector_EndRenderTracing(new object[] { 
                        __w});
            __PageInspector_BeginRenderTracing(new object[] { 
                        __w, 
                        "/helpdesk/HelpdeskActions.aspx", 
                        272976, 
                        62, 
                        true});

            __w.Write("\" href=\"#\">\r\n                <img width=\"16\" height=\"16\" src=\"");
            __PageInspector_EndRenderTracing(new object[] { 
                        __w});
            __PageInspector_BeginRenderTracing(new object[] { 
                        __w, 
                        "/helpdesk/HelpdeskActions.aspx", 
                        273038, 
                        25, 
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] { 
                        __w});
            __PageInspector_BeginRenderTracing(new object[] { 
                        __w, 
                        "/helpdesk/HelpdeskActions.aspx", 
                        273063, 
                        119, 
                        true});

            // The translate link is marked data-type="template" alongside the template ID in
            // data-id. The image paths are built from PathPrefix plus a fixed relative path under
            // images.
            __w.Write("images/delete16.png\">\r\n            </a>\r\n            <a style=\"margin-right: 5px" +
                    ";\" class=\"altertextlanguages\" data-id=\"");
            __PageInspector_EndRenderTracing(new object[] { 
                        __w});
            __PageInspector_BeginRenderTracing(new object[] { 
                        __w, 
                        "/helpdesk/HelpdeskActions.aspx", 
                        273182, 
                        27, 
                        false});
            __w.Write(template.Value.TemplateID);
            __PageInspector_EndRenderTracing(new object[] { 
                        __w});
            __PageInspector_BeginRenderTracing(new object[] { 
                        __w, 
                        "/helpdesk/HelpdeskActions.aspx", 
                        273209, 
                        83, 
                        true});

            __w.Write("\" data-type=\"template\" href=\"#\">\r\n                <img width=\"16\" height=\"16\"" +
                    " src=\"");
            __PageInspector_EndRenderTracing(new object[] { 
                        __w});
            __PageInspector_BeginRenderTracing(new object[] { 
                        __w, 
                        "/helpdesk/HelpdeskActions.aspx", 
                        273292, 
                        25, 
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] { 
                        __w});
            __PageInspector_BeginRenderTracing(new object[] { 
                        __w, 
                        "/helpdesk/HelpdeskActions.aspx", 
                        273317, 
                        125, 
                        true});

            // The edit link uses the same data-id pattern as the delete and translate links. All
            // three read the same template.Value.TemplateID.
            __w.Write("images/translate.png\" alt=\"lang\">\r\n            </a>\r\n            <a style=\"mar" +
                    "gin-right: 5px;\" class=\"edittemplate\" data-id=\"");
            __PageInspector_EndRenderTracing(new object[] { 
                        __w});
            __PageInspector_BeginRenderTracing(new object[] { 
                        __w, 
                        "/helpdesk/HelpdeskActions.aspx", 
                        273442, 
                        27, 
                        false});
            __w.Write(template.Value.TemplateID);
            __PageInspector_EndRenderTracing(new object[] { 
                        __w});
            __PageInspector_BeginRenderTracing(new object[] { 
                        __w, 
                        "/helpdesk/HelpdeskActions.aspx", 
                        273469, 
                        78, 
                        true});

            __w.Write("\">\r\n                <img alt=\"\" width=\"16\" height=\"16\" align=\"absbottom\" src=" +
                    "\"");
            __PageInspector_EndRenderTracing(new object[] { 
                        __w});
            __PageInspector_BeginRenderTracing(new object[] { 
                        __w, 
                        "/helpdesk/HelpdeskActions.aspx", 
                        273547, 
                        25, 
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] { 
                        __w});
            __PageInspector_BeginRenderTracing(new object[] { 
                        __w, 
                        "/helpdesk/HelpdeskActions.aspx", 
                        273572, 
                        47, 
                        true});

            __w.Write("images/edit.png\" />\r\n            </a>\r\n        ");
            __PageInspector_EndRenderTracing(new object[] { 
                        __w});
            __PageInspector_BeginRenderTracing(new object[] { 
                        __w, 
                        "/helpdesk/HelpdeskActions.aspx", 
                        273619, 
                        7, 
                        false});
}
            __PageInspector_EndRenderTracing(new object[] { 
                        __w});
            __PageInspector_BeginRenderTracing(new object[] { 
                        __w, 
                        "/helpdesk/HelpdeskActions.aspx", 
                        273626, 
                        17, 
                        true});

            __w.Write("\r\n    </li>\r\n    ");
            __PageInspector_EndRenderTracing(new object[] { 
                        __w});
            __PageInspector_BeginRenderTracing(new object[] { 
                        __w, 
                        "/helpdesk/HelpdeskActions.aspx", 
                        273643, 
                        7, 
                        false});

            }
            __PageInspector_EndRenderTracing(new object[] { 
                        __w});
            __PageInspector_BeginRenderTracing(new object[] { 
                        __w, 
                        "/helpdesk/HelpdeskActions.aspx", 
                        273650, 
                        9, 
                        true});

            // Closes the template list after the last item. When there are no templates, the list
            // is written empty.
            __w.Write("\r\n</ul>\r\n");
            __PageInspector_EndRenderTracing(new object[] { 
                        __w});
            __PageInspector_BeginRenderTracing(new object[] { 
                        __w, 
                        "/helpdesk/HelpdeskActions.aspx", 
                        273659, 
                        158, 
                        false});
// The same EditTemplates check as for the per-item links controls the "Add new" button, so users
// who cannot manage templates see neither.
if ((GARTATRO.User.Current().IsAgent() && GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.EditTemplates) || GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.EditTemplates))) {
            
            __PageInspector_EndRenderTracing(new object[] { 
                        __w});
            __PageInspector_BeginRenderTracing(new object[] { 
                        __w, 
                        "/helpdesk/HelpdeskActions.aspx", 
                        273817, 
                        148, 
                        true});

            // The add button is a link with the id newticktemplate and href "#". Its plus icon
            // comes from PathPrefix plus images/plus.png.
            __w.Write("\r\n    <div style=\"margin-left: 20px; margin-top: 10px; float: left;\">\r\n        <" +
                    "a href=\"#\" class=\"btn\" id=\"newticktemplate\">\r\n            <img src=\"");
            __PageInspector_EndRenderTracing(new object[] { 
                        __w});
            __PageInspector_BeginRenderTracing(new object[] { 
                        __w, 
                        "/helpdesk/HelpdeskActions.aspx", 
                        273965, 
                        25, 
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] { 
                        __w});
            __PageInspector_BeginRenderTracing(new object[] { 
                        __w, 
                        "/helpdesk/HelpdeskActions.aspx", 
                        273990, 
                        73, 
                        true});

            __w.Write("images/plus.png\" width=\"10\" height=\"10\" style=\"padding-top: 2px\" />&nbsp;");
            __PageInspector_EndRenderTracing(new object[] { 
                        __w});
            __PageInspector_BeginRenderTracing(new object[] { 
                        __w, 
                        "/helpdesk/HelpdeskActions.aspx", 
                        274063, 
                        22, 
                        false});
            // The button caption goes through Tr.Do with HTML encoding, the same as the Category
            // and Search labels.
            __w.Write(GARTATRO.Tr.Do("Add new", GARTATRO.Tr.TranslationEncoding.Html));
            __PageInspector_EndRenderTracing(new object[] { 
                        __w});
            __PageInspector_BeginRenderTracing(new object[] { 
                        __w, 
                        "/helpdesk/HelpdeskActions.aspx", 
                        274085, 
                        18, 
                        true});

            __w.Write("</a>\r\n    </div>\r\n");
            __PageInspector_EndRenderTracing(new object[] { 
                        __w});
            __PageInspector_BeginRenderTracing(new object[] { 
                        __w, 
                        "/helpdesk/HelpdeskActions.aspx", 
                        274103, 
                        7, 
                        false});
}
            __PageInspector_EndRenderTracing(new object[] { 
                        __w});
            __PageInspector_BeginRenderTracing(new object[] { 
                        __w, 
                        "/helpdesk/HelpdeskActions.aspx", 
                        274110, 
                        98, 
                        true});

            // The templateid hidden field starts empty. Nothing in this method fills it, so any
            // value it posts is set after the markup is written.
            __w.Write("\r\n<input type=\"hidden\" name=\"templateid\" id=\"templateid\" value=\"\" />\r\n<inpu" +
                    "t type=\"hidden\" value=\"");
            __PageInspector_EndRenderTracing(new object[] { 
                        __w});
            __PageInspector_BeginRenderTracing(new object[] { 
                        __w, 
                        "/helpdesk/HelpdeskActions.aspx", 
                        274208, 
                        32, 
                        false});
            // Echoes the request's clientid back into a hidden field, HTML-encoded for the
            // attribute. When clientid is absent, the ?? falls back to an empty string so the
            // value is blank.
            __w.Write(HttpUtility.HtmlEncode(Request["clientid"] ?? ""));
            __PageInspector_EndRenderTracing(new object[] { 
                        __w});
            __PageInspector_BeginRenderTracing(new object[] { 
                        __w, 
                        "/helpdesk/HelpdeskActions.aspx", 
                        274240, 
                        21, 
                        true});
            __w.Write("\" name=\"clientid\"/>\r\n");
            __PageInspector_EndRenderTracing(new object[] { 
                        __w});
            __PageInspector_BeginRenderTracing(new object[] { 
                        __w, 
                        "/helpdesk/HelpdeskActions.aspx", 
                        274261, 
                        7, 
                        false});
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlForm __BuildControlchangefooterfrm() {
            // Creates the footer form. It keeps a reference in the changefooterfrm field and sets
            // its ID, post method, popup class and multipart encoding, then returns it.
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlForm();
            // Storing the control in the page field makes the same instance reachable from
            // elsewhere in the page class after it is built.
            this.changefooterfrm = @__ctrl;
            @__ctrl.ID = "changefooterfrm";
            @__ctrl.Method = "post";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            // Multipart encoding lets the form post files as well as fields, together with the
            // footertext textarea that the render method writes.
            @__ctrl.Enctype = "multipart/form-data";
            // Hands the form's inner rendering to __Renderchangefooterfrm. The form's body output
            // comes from that method rather than from child controls.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Renderchangefooterfrm));
            // The trace data pairs the new control with a position and a length, followed by a
            // null and a false flag, and is recorded before the control is returned.
            object[] __pageInspectorBuildTraceState = new object[] {
                @__ctrl,
                null,
                274981,
                109,
                false,
            };
            __PageInspector_SetTraceData(__pageInspectorBuildTraceState);
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the footer editor's content. It loads the agent's footer, rewrites inline image
        /// references into attachment URLs, and writes the result into the footertext textarea. The
        /// rewrite walks the footer left to right, copying text up to each match and appending a
        /// replacement URL in its place.
        /// </summary>
        private void __Renderchangefooterfrm(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            object[] __pageInspectorRenderTraceState = new object[] { __w };
            __PageInspector_EndRenderTracing(__pageInspectorRenderTraceState);
            __PageInspector_BeginRenderTracing(new object[] { 
                        __w, 
                        "/helpdesk/HelpdeskActions.aspx", 
                        275090, 
                        2, 
                        true});

            __w.Write("\r\n");
            __PageInspector_EndRenderTracing(new object[] { 
                        __w});
            __PageInspector_BeginRenderTracing(new object[] { 
                        __w, 
                        "/helpdesk/HelpdeskActions.aspx", 
                        275092, 
                        1582, 
                        false});


// Loads the footer column for the current agent's AgentID through a parameterized query, and turns
// the scalar result into a string with ToString.
string footer = GARTATRO.DB.ExecuteScalar("SELECT footer FROM htblagents WHERE agentid = @p1", new IDbDataParameter[] { GARTATRO.DB.NewDBParameter("@p1", GARTATRO.User.Current().AgentID) }).ToString();
        // newfooter accumulates the rewritten footer, and fileid holds the uid found for the
        // current cid reference.
        string newfooter = "";
        string fileid = "";
// start marks where the next search begins. It is also the first character not yet copied into
// newfooter.
int start = 0;
// Looks for the literal src="cid: (nine characters) at or after start. The loop ends once no
// reference remains in the unscanned tail.
while (footer.Substring(start, (footer.Length - start)).IndexOf("src=\"cid:") > -1)
{
    // The index is found in the tail substring, so adding start turns it back into a position in
    // the whole footer.
    int i = footer.Substring(start, (footer.Length - start)).IndexOf("src=\"cid:");
    i = i + start;
    // fileidend is the position of the closing quote after the content ID. For example, in A<img
    // src="cid:x1">B, src starts at 6, the ID starts at 15, and fileidend is 17.
    int fileidend = footer.Substring(i + 9).IndexOf("\"") + i + 9;
    int imgend = footer.Substring(i + 9).IndexOf(">") + i + 9;
    int indexofalt = footer.Substring(0, imgend).LastIndexOf("alt=\"");
    string altvalue = (indexofalt == -1) ? "" : footer.Substring(indexofalt + 5, footer.Substring(indexofalt + 5).IndexOf("\""));
    if (altvalue == "") { altvalue = footer.Substring(i + 9, (fileidend - i - 9)); }
    // fileid is reset on each pass, so a failed lookup cannot carry over the uid from an earlier
    // image.
    fileid = "";
    // Finds the stored file uid for this content ID and the current UserID by joining the footer
    // attachments to the files. If the lookup throws for any reason, the empty catch leaves fileid
    // empty, and the URL is written with an empty fileuid.
    try { fileid = GARTATRO.DB.ExecuteDataset("select uid from htblfiles inner join htblfooterattachements on htblfooterattachements.fileid = htblfiles.fileid where htblfooterattachements.contentid = @p1 AND htblfooterattachements.userid = @p2", new IDbDataParameter[] { GARTATRO.DB.NewDBParameter("@p1", footer.Substring(i + 9, (fileidend - i - 9))), GARTATRO.DB.NewDBParameter("@p2", GARTATRO.User.Current().UserID) }).Rows[0][0].ToString(); } catch { }

    // Copies everything from start up to and including src=" (i + 5 - start characters), then
    // appends the attachment URL, the uid and a closing quote. In the earlier example this copies
    // A<img src=" and replaces cid:x1" with the URL.
    newfooter = newfooter +
        footer.Substring(start, i + 5 - start) +
            GARTATRO.General.PathPrefix() + "helpdesk/HelpdeskActions.aspx?action=getfooterattachement&fileuid=" + fileid + "\"";
    // Resuming after the closing quote skips the original cid value and its quote, so they are not
    // copied. In the example, start becomes 18, which points at the >.
    start = fileidend + 1;
}
// Appends the text after the last replaced reference. A footer with no cid references is therefore
// copied unchanged.
newfooter = newfooter +
        footer.Substring(start, (footer.Length - start));
        
            __PageInspector_EndRenderTracing(new object[] { 
                        __w});
            __PageInspector_BeginRenderTracing(new object[] { 
                        __w, 
                        "/helpdesk/HelpdeskActions.aspx", 
                        276674, 
                        67, 
                        true});

            // The textarea's id and name are both footertext, and the rewritten footer becomes its
            // initial content.
            __w.Write("\r\n<textarea id=\"footertext\" name=\"footertext\" cols=\"110\" rows=\"10\">");
            __PageInspector_EndRenderTracing(new object[] { 
                        __w});
            __PageInspector_BeginRenderTracing(new object[] { 
                        __w, 
                        "/helpdesk/HelpdeskActions.aspx", 
                        276741, 
                        15, 
                        false});
            // newfooter is written to the output without any encoding call, so its markup goes
            // into the textarea exactly as it was stored and rewritten.
            __w.Write(newfooter);
            __PageInspector_EndRenderTracing(new object[] { 
                        __w});
            __PageInspector_BeginRenderTracing(new object[] { 
                        __w, 
                        "/helpdesk/HelpdeskActions.aspx", 
                        276756, 
                        13, 
                        true});

            __w.Write("</textarea>\r\n");
            __PageInspector_EndRenderTracing(new object[] { 
                        __w});
            __PageInspector_BeginRenderTracing(new object[] { 
                        __w, 
                        "/helpdesk/HelpdeskActions.aspx", 
                        276769, 
                        7, 
                        false});
}

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlForm __BuildControlfrmAddSubscription() {
            // Creates the subscription form. It stores the form in the frmAddSubscription field
            // and sets its ID and popup class. Unlike the footer form, it sets no method or
            // encoding here.
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlForm();
            this.frmAddSubscription = @__ctrl;
            @__ctrl.ID = "frmAddSubscription";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            // Hands the form's body to __RenderfrmAddSubscription, so the build has to run before
            // the form renders.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__RenderfrmAddSubscription));
            // Records trace data for the form, as the footer form does: the control, a null, a
            // position, a length and a false flag.
            object[] __pageInspectorBuildTraceState = new object[] {
                @__ctrl,
                null,
                309022,
                68,
                false,
            };
            __PageInspector_SetTraceData(__pageInspectorBuildTraceState);
            return @__ctrl;
        }
    }
}
