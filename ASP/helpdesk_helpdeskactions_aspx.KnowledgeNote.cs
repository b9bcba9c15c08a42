/*
 * Builds three popup forms for a helpdesk actions page and writes their HTML: a knowledge article
 * picker, a note text editor, and a ticket client form. Each __BuildControl method creates an
 * HtmlForm, stores it in a page field, sets it to post as multipart/form-data, and registers a
 * render delegate. At render time that delegate writes the form's contents straight to the
 * HtmlTextWriter. The picker filters cached knowledge categories and articles, writing a category
 * select and one article list per kept category. The note editor pre-fills a textarea from strdata
 * and echoes the request id into a hidden field.
 */
namespace ASP {
    
    
    #line 76 "F:\Source\Ralvorix3\Helpdesk\HelpdeskActions.aspx"
    using System.Data.SqlClient;
    
    #line default
    #line hidden
    
    #line 156 "F:\Source\Ralvorix3\Helpdesk\HelpdeskActions.aspx"
    
    #line default
    #line hidden
    
    #line 155 "F:\Source\Ralvorix3\Helpdesk\HelpdeskActions.aspx"
    
    #line default
    #line hidden
    
    #line 156 "F:\Source\Ralvorix3\Helpdesk\HelpdeskActions.aspx"
    using GARTATRO.Controllers;
    
    #line default
    #line hidden
    
    #line 156 "F:\Source\Ralvorix3\Helpdesk\HelpdeskActions.aspx"
    
    #line default
    #line hidden
    
    #line 156 "F:\Source\Ralvorix3\Helpdesk\HelpdeskActions.aspx"
    using GARTATRO.Models;
    
    #line default
    #line hidden
    
    #line 157 "F:\Source\Ralvorix3\Helpdesk\HelpdeskActions.aspx"
    
    #line default
    #line hidden
    
    #line 155 "F:\Source\Ralvorix3\Helpdesk\HelpdeskActions.aspx"
    
    #line default
    #line hidden
    
    #line 94 "F:\Source\Ralvorix3\Helpdesk\HelpdeskActions.aspx"
    
    #line default
    #line hidden
    
    #line 157 "F:\Source\Ralvorix3\Helpdesk\HelpdeskActions.aspx"
    using GARTATRO;
    
    #line default
    #line hidden
    
    #line 87 "F:\Source\Ralvorix3\Helpdesk\HelpdeskActions.aspx"
    using System.Collections.Generic;

    #line default
    #line hidden
    
    using System.Linq;
    
    
    #line 153 "F:\Source\Ralvorix3\Helpdesk\HelpdeskActions.aspx"
    public partial class helpdesk_helpdeskactions_aspx : global::helpdesk_HelpdeskActions, System.Web.IHttpHandler {
        
        #line 148 "F:\Source\Ralvorix3\Helpdesk\HelpdeskActions.aspx"
        
        #line default
        #line hidden
        
        #line 149 "F:\Source\Ralvorix3\Helpdesk\HelpdeskActions.aspx"
        
        #line default
        #line hidden
        
        #line 24 "F:\Source\Ralvorix3\Helpdesk\HelpdeskActions.aspx"
        
        #line default
        #line hidden

        #line 117300 "F:\Source\Ralvorix3\Helpdesk\HelpdeskActions.aspx"
        /// <summary>
        /// Creates the knowledge article picker form, keeps it in selectknowledgefrm, and hands
        /// back the configured instance. Its content comes entirely from __Renderselectknowledgefrm
        /// via the render delegate set below.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm __BuildControlselectknowledgefrm() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            
            #line 160 "F:\Source\Ralvorix3\Helpdesk\HelpdeskActions.aspx"
            // The form is stored in the page field before any attributes are set, so the field and
            // the returned value are the same object.
            this.selectknowledgefrm = @__ctrl;
            
            #line default
            #line hidden
            
            #line 160 "F:\Source\Ralvorix3\Helpdesk\HelpdeskActions.aspx"
            @__ctrl.ID = "selectknowledgefrm";
            
            #line default
            #line hidden
            
            #line 160 "F:\Source\Ralvorix3\Helpdesk\HelpdeskActions.aspx"
            // A post form with ID selectknowledgefrm; class, width style and multipart encoding
            // are written as plain attributes on the form tag.
            @__ctrl.Method = "post";
            
            #line default
            #line hidden
            
            #line 160 "F:\Source\Ralvorix3\Helpdesk\HelpdeskActions.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            
            #line default
            #line hidden
            
            #line 160 "F:\Source\Ralvorix3\Helpdesk\HelpdeskActions.aspx"
            @__ctrl.Enctype = "multipart/form-data";
            
            #line default
            #line hidden
            
            #line 160 "F:\Source\Ralvorix3\Helpdesk\HelpdeskActions.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width: 550px;");
            
            #line default
            #line hidden
            
            #line 160 "F:\Source\Ralvorix3\Helpdesk\HelpdeskActions.aspx"
            // With a render delegate set, the form's inner markup comes from calling
            // __Renderselectknowledgefrm with the writer.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Renderselectknowledgefrm));

            #line default
            #line hidden
#line 160 "F:\Source\Ralvorix3\Helpdesk\HelpdeskActions.aspx"
// The new form and fixed values are passed to __PageInspector_SetTraceData before the form is
// returned.
__PageInspector_SetTraceData(new object[] {@__ctrl, null, 117300, 134, false});

#line default
#line hidden
            return @__ctrl;
        }
        
        #line 160 "F:\Source\Ralvorix3\Helpdesk\HelpdeskActions.aspx"
        /// <summary>
        /// Writes the picker's inner HTML: a category select, a search text box, a scrolling div of
        /// article lists and a hidden kbid field. The category loop fills CatIDs, and the later
        /// article loop reads it, so the two loops must run in this order.
        /// </summary>
        private void __Renderselectknowledgefrm(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            
            #line 163 "F:\Source\Ralvorix3\Helpdesk\HelpdeskActions.aspx"
            __w.Write("\r\n");

#line default
#line hidden
#line 164 "F:\Source\Ralvorix3\Helpdesk\HelpdeskActions.aspx"


#line default
#line hidden
            
            #line 164 "F:\Source\Ralvorix3\Helpdesk\HelpdeskActions.aspx"
            __w.Write("<table>\r\n    ");

#line default
#line hidden
#line 166 "F:\Source\Ralvorix3\Helpdesk\HelpdeskActions.aspx"
// Collects the ids of categories that get an option in the select. The same ids then drive the
// article lists, so options and lists match one for one and in the same order.
List<int> CatIDs = new List<int>();

#line default
#line hidden
            
            #line 166 "F:\Source\Ralvorix3\Helpdesk\HelpdeskActions.aspx"
            __w.Write("\r\n    <tr>\r\n        <td><label>");

#line default
#line hidden
            
            #line 168 "F:\Source\Ralvorix3\Helpdesk\HelpdeskActions.aspx"
            // The label text comes from Tr.Do with the Html encoding option, and ":</label>"
            // follows it.
            __w.Write(GARTATRO.Tr.Do("Category", GARTATRO.Tr.TranslationEncoding.Html));

#line default
#line hidden
            
            #line 168 "F:\Source\Ralvorix3\Helpdesk\HelpdeskActions.aspx"
            __w.Write(":</label></td>\r\n        <td>\r\n            <select id=\"selectkbcat\">\r\n       " +
                    "         ");

#line default
#line hidden
#line 171 "F:\Source\Ralvorix3\Helpdesk\HelpdeskActions.aspx"
// The keys of this dictionary are treated as category ids. They become option values and are
// matched against each article's Category.KBCatergoryID further down.
Dictionary<int,KBCategory> catarticles = KBCategoryController.GetClonedCachedKbCategories();

                foreach(var row in catarticles)
                {
                    // A category is kept only when UserAccess is true and ArticleCount is above
                    // zero. For example, a category with ArticleCount 0 gets neither an option nor
                    // a list. If no category passes, the select is empty and no lists are written,
                    // but the hidden kbid field is still emitted.
                    if (row.Value.UserAccess && row.Value.ArticleCount > 0){
                        CatIDs.Add(row.Key); 
                
                
#line default
#line hidden
            
            #line 176 "F:\Source\Ralvorix3\Helpdesk\HelpdeskActions.aspx"
            __w.Write("\r\n                    <option value=\"");

#line default
#line hidden
            
            #line 177 "F:\Source\Ralvorix3\Helpdesk\HelpdeskActions.aspx"
            // The option value is the category key and the option text is the category Name. Both
            // are HTML-encoded, so a name containing quotes or angle brackets cannot break the
            // markup.
            __w.Write(System.Web.HttpUtility.HtmlEncode(row.Key));

#line default
#line hidden
            
            #line 177 "F:\Source\Ralvorix3\Helpdesk\HelpdeskActions.aspx"
            __w.Write("\">");

#line default
#line hidden
            
            #line 177 "F:\Source\Ralvorix3\Helpdesk\HelpdeskActions.aspx"
            __w.Write(System.Web.HttpUtility.HtmlEncode(row.Value.Name));

#line default
#line hidden
            
            #line 177 "F:\Source\Ralvorix3\Helpdesk\HelpdeskActions.aspx"
            __w.Write("</option>\r\n                ");

#line default
#line hidden
#line 178 "F:\Source\Ralvorix3\Helpdesk\HelpdeskActions.aspx"
                    }
                }

#line default
#line hidden
            
            #line 179 "F:\Source\Ralvorix3\Helpdesk\HelpdeskActions.aspx"
            // Closes the select. The select and the kbfilter input carry an id but no name
            // attribute, so a browser does not submit them as form fields.
            __w.Write("\r\n\r\n            </select>\r\n        </td>\r\n    </tr>\r\n    <tr>\r\n        <td>" +
                    "<label>");

#line default
#line hidden
           
            #line 185 "F:\Source\Ralvorix3\Helpdesk\HelpdeskActions.aspx"
             __w.Write(GARTATRO.Tr.Do("Search", GARTATRO.Tr.TranslationEncoding.Html)); 

#line default
#line hidden
            
            #line 185 "F:\Source\Ralvorix3\Helpdesk\HelpdeskActions.aspx"
            __w.Write(":</label></td>\r\n        <td><input id=\"kbfilter\" type=\"text\" style=\"width: 252px;" +
                    " margin-bottom: 7px; float: left;\" /></td>\r\n    </tr>\r\n</table>\r\n<br />\r\n<di" +
                    "v style=\"max-height: 350px; overflow-x: hidden; overflow-y: auto;\" id=\"allcatslist" +
                    "\">\r\n    ");

#line default
#line hidden
#line 190 "F:\Source\Ralvorix3\Helpdesk\HelpdeskActions.aspx"
// The full article dictionary is fetched once and then scanned separately for each kept category.
Dictionary<int,KBArticle> articles = KBArticleController.GetClonedCachedArticles();     

#line default
#line hidden
            
            #line 190 "F:\Source\Ralvorix3\Helpdesk\HelpdeskActions.aspx"
            
			
			#line default
			#line hidden
	        
	        #line 191 "F:\Source\Ralvorix3\Helpdesk\HelpdeskActions.aspx"
	        // Emits one ul per kept category, in CatIDs order. Each ul carries data-catlistid set
	        // to the category id, which ties it to the select option with the same value.
	        foreach(var catid in CatIDs)
            {
                // Picks the articles whose Category.KBCatergoryID equals this category id and
                // keeps their original keys. Each pass scans every article, so 3 kept categories
                // and 40 articles make 120 predicate checks. A category with no matching articles
                // still gets an empty ul.
                var articleid = articles.AsEnumerable().Where(row => row.Value.Category.KBCatergoryID == catid).ToDictionary(row => row.Key, row => row.Value);
                
			
			#line default
			#line hidden
	        
	        #line 195 "F:\Source\Ralvorix3\Helpdesk\HelpdeskActions.aspx"
	         __w.Write("\r\n        <ul style=\"float: left; width: 90%; max-width: 500px; *width: 500px; ");

#line default
#line hidden
	        
	        #line 196 "F:\Source\Ralvorix3\Helpdesk\HelpdeskActions.aspx"
	        // Only the list for the first id in CatIDs is written without display:none. That is
	        // the category of the first option in the select, so the visible list matches the
	        // option shown by default.
	        if (catid != CatIDs[0]) {

#line default
#line hidden
	        
	        #line 196 "F:\Source\Ralvorix3\Helpdesk\HelpdeskActions.aspx"
	         __w.Write("display: none;"); 

#line default
#line hidden
	        
	        #line 196 "F:\Source\Ralvorix3\Helpdesk\HelpdeskActions.aspx"
	                                        } 

#line default
#line hidden
	        
	        #line 196 "F:\Source\Ralvorix3\Helpdesk\HelpdeskActions.aspx"
	        __w.Write("\" data-catlistid=\"");

#line default
#line hidden
	        
	        #line 196 "F:\Source\Ralvorix3\Helpdesk\HelpdeskActions.aspx"
	        // catid is an int, so it is written as its decimal text with no encoding step.
	        __w.Write(catid);

#line default
#line hidden
	        
	        #line 196 "F:\Source\Ralvorix3\Helpdesk\HelpdeskActions.aspx"
	        __w.Write("\">\r\n            ");

#line default
#line hidden
	        
	        #line 197 "F:\Source\Ralvorix3\Helpdesk\HelpdeskActions.aspx"
	        // Each matching article becomes an li whose data-kbid holds the article key and whose
	        // text is the article Name.
	        foreach(var row in articleid)
            {
                
			
			#line default
			#line hidden
	        
	        #line 200 "F:\Source\Ralvorix3\Helpdesk\HelpdeskActions.aspx"
	         __w.Write("\r\n                <li data-kbid=\"");

#line default
#line hidden
	        
	        #line 201 "F:\Source\Ralvorix3\Helpdesk\HelpdeskActions.aspx"
	         // The key and the Name are both HTML-encoded before they go into the attribute and
	         // the element text.
	         __w.Write(System.Web.HttpUtility.HtmlEncode(row.Key));

#line default
#line hidden
	        
	        #line 201 "F:\Source\Ralvorix3\Helpdesk\HelpdeskActions.aspx"
	         __w.Write("\">");

#line default
#line hidden
	        
	        #line 201 "F:\Source\Ralvorix3\Helpdesk\HelpdeskActions.aspx"
	         __w.Write(System.Web.HttpUtility.HtmlEncode(row.Value.Name));

#line default
#line hidden
	        
	        #line 201 "F:\Source\Ralvorix3\Helpdesk\HelpdeskActions.aspx"
	         __w.Write("</li>\r\n            ");

#line default
#line hidden
	        
	        #line 202 "F:\Source\Ralvorix3\Helpdesk\HelpdeskActions.aspx"
	        
            }
            
			
			#line default
			#line hidden
	        
	        #line 204 "F:\Source\Ralvorix3\Helpdesk\HelpdeskActions.aspx"
	         __w.Write("\r\n        </ul>\r\n    ");

#line default
#line hidden
	        
	        #line 206 "F:\Source\Ralvorix3\Helpdesk\HelpdeskActions.aspx"
	        
        }
             
			
			#line default
			#line hidden
            
            #line 208 "F:\Source\Ralvorix3\Helpdesk\HelpdeskActions.aspx"
            // kbid is the only named field in this form, so it is the value submitted when the
            // form posts. It starts at 0 when written.
            __w.Write("\r\n</div>\r\n\r\n<input type=\"hidden\" name=\"kbid\" id=\"kbid\" value=\"0\" />\r\n");

#line default
#line hidden
#line 212 "F:\Source\Ralvorix3\Helpdesk\HelpdeskActions.aspx"


#line default
#line hidden
        }

        #line 214 "F:\Source\Ralvorix3\Helpdesk\HelpdeskActions.aspx"
        /// <summary>
        /// Creates the note editing form and keeps it in editnotefrm. It is configured like the
        /// picker but without a width style, and its content comes from __Rendereditnotefrm.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm __BuildControleditnotefrm() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            
            #line 214 "F:\Source\Ralvorix3\Helpdesk\HelpdeskActions.aspx"
            // Stored in the page field first, as with the picker form.
            this.editnotefrm = @__ctrl;
            
            #line default
            #line hidden
            
            #line 214 "F:\Source\Ralvorix3\Helpdesk\HelpdeskActions.aspx"
            @__ctrl.ID = "editnotefrm";
            
            #line default
            #line hidden
            
            #line 214 "F:\Source\Ralvorix3\Helpdesk\HelpdeskActions.aspx"
            @__ctrl.Method = "post";
            
            #line default
            #line hidden
            
            #line 214 "F:\Source\Ralvorix3\Helpdesk\HelpdeskActions.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            
            #line default
            #line hidden
            
            #line 214 "F:\Source\Ralvorix3\Helpdesk\HelpdeskActions.aspx"
            @__ctrl.Enctype = "multipart/form-data";
            
            #line default
            #line hidden
            
            #line 214 "F:\Source\Ralvorix3\Helpdesk\HelpdeskActions.aspx"
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Rendereditnotefrm));

            #line default
            #line hidden
#line 214 "F:\Source\Ralvorix3\Helpdesk\HelpdeskActions.aspx"
// The same trace call as for the picker, here with its own fixed values.
__PageInspector_SetTraceData(new object[] {@__ctrl, null, 119846, 105, false});

#line default
#line hidden
            return @__ctrl;
        }
        
        #line 214 "F:\Source\Ralvorix3\Helpdesk\HelpdeskActions.aspx"
        /// <summary>
        /// Writes a labelled textarea named text, pre-filled from strdata, followed by a hidden
        /// field named id. Both are named fields, so both are submitted when the form posts.
        /// </summary>
        private void __Rendereditnotefrm(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            
            #line 215 "F:\Source\Ralvorix3\Helpdesk\HelpdeskActions.aspx"
            __w.Write("\r\n<table>\r\n    <tr>\r\n        <td valign=\"top\">\r\n            <label for=" +
                    "\"text\">\r\n                ");

#line default
#line hidden
           
            #line 221 "F:\Source\Ralvorix3\Helpdesk\HelpdeskActions.aspx"
             __w.Write(GARTATRO.Tr.Do("Text", GARTATRO.Tr.TranslationEncoding.Html)); 

#line default
#line hidden
            
            #line 221 "F:\Source\Ralvorix3\Helpdesk\HelpdeskActions.aspx"
            __w.Write(":</label>\r\n        </td>\r\n        <td>\r\n            <textarea id=\"text\" name=" +
                    "\"text\" cols=\"110\" rows=\"10\">");

#line default
#line hidden
           
            #line 223 "F:\Source\Ralvorix3\Helpdesk\HelpdeskActions.aspx"
             // strdata is a member of this page class and must hold the note text before
             // rendering. HTML-encoding it keeps text such as "</textarea>" from ending the
             // element early.
             __w.Write(System.Web.HttpUtility.HtmlEncode(strdata)); 

#line default
#line hidden
            
            #line 223 "F:\Source\Ralvorix3\Helpdesk\HelpdeskActions.aspx"
            __w.Write("</textarea>\r\n        </td>\r\n    </tr>\r\n</table>\r\n<input type=\"hidden\" id=" +
                    "\"id\" name=\"id\" value=\"");

#line default
#line hidden
            
            #line 227 "F:\Source\Ralvorix3\Helpdesk\HelpdeskActions.aspx"
            // Request["id"] looks through the query string, form, cookies and server variables in
            // turn. The encoded value is written back so the posted form carries the same id it
            // was opened with.
            __w.Write(System.Web.HttpUtility.HtmlEncode(Request["id"]));

#line default
#line hidden
            
            #line 227 "F:\Source\Ralvorix3\Helpdesk\HelpdeskActions.aspx"
            __w.Write("\" />\r\n");

#line default
#line hidden
#line 228 "F:\Source\Ralvorix3\Helpdesk\HelpdeskActions.aspx"


#line default
#line hidden
        }

        #line 230 "F:\Source\Ralvorix3\Helpdesk\HelpdeskActions.aspx"
        /// <summary>
        /// Creates the ticket client form and keeps it in frmedittickclient. It uses the same post,
        /// multipart and frmConfigPopup settings as the other forms, and its content comes from
        /// __Renderfrmedittickclient.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm __BuildControlfrmedittickclient() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            
            #line 230 "F:\Source\Ralvorix3\Helpdesk\HelpdeskActions.aspx"
            // Assigned to the page field before configuration, matching the other two builders.
            this.frmedittickclient = @__ctrl;
            
            #line default
            #line hidden
            
            #line 230 "F:\Source\Ralvorix3\Helpdesk\HelpdeskActions.aspx"
            @__ctrl.ID = "frmedittickclient";
            
            #line default
            #line hidden
            
            #line 230 "F:\Source\Ralvorix3\Helpdesk\HelpdeskActions.aspx"
            @__ctrl.Method = "post";
            
            #line default
            #line hidden
            
            #line 230 "F:\Source\Ralvorix3\Helpdesk\HelpdeskActions.aspx"
            @__ctrl.Enctype = "multipart/form-data";
            
            #line default
            #line hidden
            
            #line 230 "F:\Source\Ralvorix3\Helpdesk\HelpdeskActions.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            
            #line default
            #line hidden
            
            #line 230 "F:\Source\Ralvorix3\Helpdesk\HelpdeskActions.aspx"
            // The render delegate makes __Renderfrmedittickclient produce this form's inner markup
            // at render time.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Renderfrmedittickclient));

            #line default
            #line hidden
#line 230 "F:\Source\Ralvorix3\Helpdesk\HelpdeskActions.aspx"
__PageInspector_SetTraceData(new object[] {@__ctrl, null, 121939, 111, false});

#line default
#line hidden
            // The returned form has already been stored in frmedittickclient and traced.
            return @__ctrl;
        }
    }
}
