/*
 * Serves the knowledge base's action requests. For a request that is not a postback, it uses the
 * action value to choose one HTML fragment: an add-article form, an edit-article form, a
 * per-language text editor, an add-from-ticket form, or the knowledge base menu.
 * __BuildControlTree creates the four forms in a fixed order and adds them as the page's children.
 * __Render__control1 renders them by position, Controls[0] to Controls[3], so that order must stay
 * in step. Each form's render method reads request values, the session's category rights, cached
 * categories, languages and articles, and database rows. Trace calls go to helper methods found by
 * reflection and do nothing when those are absent.
 */
namespace ASP {
    using ASP;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    
    /// <summary>
    /// The page class for KnowledgebasePageActions.aspx. It derives from
    /// Knowledgebase_KnowledgebasePageActions, which declares the addkbfrm, addkbfrm2,
    /// altertextlanguagesfrm and addkbtickfrm fields filled in below. It also implements
    /// IHttpHandler, so ASP.NET can hand a request straight to ProcessRequest. All output is
    /// written by render delegates rather than by child controls declared in markup, so every
    /// visible change means editing those delegate methods.
    /// </summary>
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class knowledgebase_knowledgebasepageactions_aspx : global::Knowledgebase_KnowledgebasePageActions, System.Web.IHttpHandler {
        
        /// <summary>
        /// Static, so one flag is shared by every instance in the application domain. Once the
        /// first constructor call has filled __fileDependencies, later instances skip that work. It
        /// is set without a lock, so two first requests may both build the list, but each build
        /// yields the same two paths.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Passed to SetStringResourcePointer in FrameworkInitialize with offset 0. It is private
        /// and nothing in this class assigns it, so it keeps its default null value.
        /// </summary>
        private static object @__stringResource;
        
        /// <summary>
        /// Holds the wrapped list of the markup path and the code-behind path. It is built once in
        /// the constructor and handed to AddWrappedFileDependencies on every FrameworkInitialize,
        /// so the page stays tied to changes in either file.
        /// </summary>
        private static object @__fileDependencies;

        /// <summary>
        /// Runs for each request instance. It sets the page's virtual path, fills the shared
        /// dependency list on first use, and raises the script timeout. FrameworkInitialize later
        /// relies on __fileDependencies being filled here, so this constructor must run before it,
        /// as object construction ensures.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public knowledgebase_knowledgebasepageactions_aspx() {
            // Ties this instance to its markup path, which the page framework uses when it
            // resolves app-relative paths for the page.
            this.AppRelativeVirtualPath = "~/Knowledgebase/KnowledgebasePageActions.aspx";
            // The check and the assignment to __initialized form a run-once guard. Only the first
            // constructed instance pays for GetWrappedFileDependencies.
            if ((global::ASP.knowledgebase_knowledgebasepageactions_aspx.@__initialized == false)) {
                                // Both the .aspx and the .aspx.cs paths are listed, so a change to
                                // either one is tracked as a dependency of this page class.
                                global::ASP.knowledgebase_knowledgebasepageactions_aspx.@__fileDependencies = this.GetWrappedFileDependencies(new string[] {
                        "~/Knowledgebase/KnowledgebasePageActions.aspx",
                        "~/Knowledgebase/KnowledgebasePageActions.aspx.cs"});
                // Set only after the list is stored. A second instance that sees true therefore
                // also sees a filled __fileDependencies.
                global::ASP.knowledgebase_knowledgebasepageactions_aspx.@__initialized = true;
            }
            // ScriptTimeout is measured in seconds. 30,000,000 seconds divided by 86,400 seconds
            // per day is about 347 days, so in practice a long render of this page is not cut off
            // by the timeout.
            this.Server.ScriptTimeout = 30000000;
        }

        /// <summary>
        /// Builds the add-article form. It creates an HtmlForm, stores it in the inherited addkbfrm
        /// field, sets its id, post method, CSS class and multipart encoding, and routes its
        /// rendering to __Renderaddkbfrm. __BuildControlTree adds it first, so it becomes
        /// Controls[0], which is the index the addknowledge branch renders.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlForm @__BuildControladdkbfrm() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            
            #line 72 "KnowledgebasePageActions.aspx"
            // Publishes the form through the base-class field, so code in the parent class can
            // reach the same HtmlForm instance that is rendered.
            this.addkbfrm = @__ctrl;
            
            #line default
            #line hidden
            // Becomes the form element's id in the HTML, which client script and CSS can target.
            @__ctrl.ID = "addkbfrm";
            @__ctrl.Method = "post";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            @__ctrl.Enctype = "multipart/form-data";
            // With a render delegate attached, the form writes its body by calling
            // __Renderaddkbfrm. The form has no child controls of its own, so all of its inner
            // markup comes from that method.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Renderaddkbfrm));
            // Records the control with the offset 3087 and length 102 of its tag in the markup
            // file. The call does nothing when the SetTraceData helper was not found.
            __PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        3087,
                        102,
                        false});
            // The caller, __BuildControlTree, adds the returned form to the page's control
            // collection.
            return @__ctrl;
        }

        /// <summary>
        /// Writes the add-article form body. It builds a category select limited to categories the
        /// session allows, preselects the one named by catid, and adds a title input, an empty text
        /// area, a multi-file input and a hidden inlineattachments flag set to 0.
        /// parameterContainer is not used here; all data comes from Request, Session and the
        /// category cache.
        /// </summary>
        private void @__Renderaddkbfrm(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {


            #line 81 "KnowledgebasePageActions.aspx"
            // Each EndRenderTracing and BeginRenderTracing pair closes the previous traced chunk
            // and opens the next one. The new chunk is given by its offset and length in the
            // markup file plus a flag. Throughout the class that flag is true before a literal
            // markup write and false before a code block or expression.
            __PageInspector_EndRenderTracing( new object[] { __w } );
            // This chunk opens the addarticletbl table and the label for the category select. Its
            // offset 3189 and length 98 point at that literal text in the markup.
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 3189, 98, true } );
            __w.Write("\r\n        <table id=\"addarticletbl\">\r\n            <tr>\r\n                <td><label" +
                    " for=\"category\">");
            #line default
            #line hidden
            
            #line 107 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 3287, 23, false } );
            // Label texts go through Tr.Do with TranslationEncoding.None and are written as
            // returned, without the HtmlEncode call that is applied to data values such as
            // category names.
            __w.Write(GARTATRO.Tr.Do("Category", GARTATRO.Tr.TranslationEncoding.None));
            
            #line default
            #line hidden
            
            #line 109 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 3310, 122, true } );
            __w.Write(":</label></td>\r\n                <td>\r\n                    <select id=\"category\" name=\"" +
                    "category\">\r\n                        ");
            #line default
            #line hidden
            
            #line 148 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 3432, 423, false } );
            
            #line default
            #line hidden
            
            #line 148 "KnowledgebasePageActions.aspx"
            // Locks the object that the cache returns for KBCategory while the options are
            // written. Any other code that locks the same object waits until this loop ends. If
            // GetFromCache yields null, the lock statement throws ArgumentNullException.
            lock (GARTATRO.Controllers.CacheController.GetFromCache(GARTATRO.Enums.CacheItem.KBCategory)) {
                // Iterates over the Values of a cloned category collection, so the loop does not
                // walk the cached collection itself.
                foreach (var cat in GARTATRO.Controllers.KBCategoryController.GetClonedCachedKbCategories().Values) {
                    // Session["kbcategories"] is read as a Dictionary<int, bool> from category id
                    // to access. An option is written only when the id is a key and its value is
                    // true. For example, with {3: true, 5: false} only category 3 appears. If the
                    // session entry is missing, the cast yields null and ContainsKey throws
                    // NullReferenceException.
                    if (((Dictionary<int, bool>)(this.Session["kbcategories"])).ContainsKey(cat.KBCatergoryID) && ((Dictionary<int, bool>)(this.Session["kbcategories"]))[cat.KBCatergoryID]) {
                        
                        #line default
                        #line hidden
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 3855, 46, true } );
            __w.Write("\r\n                                    <option ");
            #line default
            #line hidden
            
            #line 152 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 3901, 92, false } );
            
            #line default
            #line hidden
            
            #line 152 "KnowledgebasePageActions.aspx"
                        // Preselects the option whose id, as a string, equals the catid request
                        // value. For example, catid=3 selects value 3, while "03" selects nothing
                        // because this is a string comparison. Request[...] looks the name up
                        // across the query string, form fields, cookies and server variables.
                        if (Request["catid"] != null && Request["catid"] == cat.KBCatergoryID.ToString())
                        {
                            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 3993, 19, true } );
            // Written between "<option " and " value=", so a matching option renders as <option
            // selected="selected" value="3">.
            __w.Write("selected=\"selected\"");
            #line default
            #line hidden
            
            #line 152 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 4012, 6, false } );
            
            #line default
            #line hidden
            
            #line 152 "KnowledgebasePageActions.aspx"
                        }
                        
            #line default
            #line hidden
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 4018, 8, true } );
            __w.Write(" value=\"");
            #line default
            #line hidden
            
            #line 152 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 4026, 29, false } );
            // The integer id is HTML-encoded through HtmlEncode(object), which encodes its string
            // form. For an int this leaves the digits unchanged.
            __w.Write(HttpUtility.HtmlEncode(cat.KBCatergoryID));
            #line default
            #line hidden
            
            #line 152 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 4055, 2, true } );
            __w.Write("\">");
            #line default
            #line hidden
            
            #line 152 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 4057, 34, false } );
            // The translated category name is HTML-encoded, so characters such as < or & in a name
            // appear as text and cannot break the option element.
            __w.Write(HttpUtility.HtmlEncode(cat.GetNameTranslation()));
            #line default
            #line hidden
            
            #line 152 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 4091, 39, true } );
            __w.Write("</option>\r\n                            ");
            #line default
            #line hidden
            
            #line 153 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 4130, 37, false } );
            
            #line default
            #line hidden
            
            #line 153 "KnowledgebasePageActions.aspx"
                    }
                }
            }
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 4167, 156, true } );
            // Closes the select and starts the title row. The title input that follows carries
            // class "required" and name "title", which is the field name the add form posts.
            __w.Write("                        \r\n                    </select>\r\n                </td>\r\n       " +
                    "     </tr>\r\n            <tr>\r\n                <td><label for=\"title\">");
            #line default
            #line hidden
            
            #line 160 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 4323, 20, false } );
            __w.Write(GARTATRO.Tr.Do("Title", GARTATRO.Tr.TranslationEncoding.None));
            
            #line default
            #line hidden
            
            #line 160 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 4343, 214, true } );
            // A verbatim string with doubled quotes. The title input is named "title" here, while
            // the edit form names its title input "name".
            __w.Write(@":</label></td>
                <td><input name=""title"" id=""title"" type=""text"" class=""required"" style=""width: 892px;""/></td>
            </tr>
            <tr>
                <td valign=""top""><label for=""text"">");
            #line default
            #line hidden
            
            #line 163 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 4557, 19, false } );
            __w.Write(GARTATRO.Tr.Do("Text", GARTATRO.Tr.TranslationEncoding.None));
            
            #line default
            #line hidden
            
            #line 163 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 4576, 287, true } );
            // The text area starts empty for a new article. The label that follows, "attachments",
            // points at the file input written later.
            __w.Write(":</label></td>\r\n                <td><textarea id=\"text\" name=\"text\" cols=\"110\" rows=\"10\"></textarea></td>\r\n            </tr>\r\n            <tr>\r\n                <td valign=\"top\"><label for=\"attachments\">");
            #line default
            #line hidden
            
            #line 177 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 4863, 20, false } );
            __w.Write(GARTATRO.Tr.Do("Files", GARTATRO.Tr.TranslationEncoding.None));
            
            #line default
            #line hidden
            
            #line 177 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 4883, 164, true } );
            __w.Write(":</label></td>\r\n                    <td>\r\n                        <div style=\"p" +
                    "osition: relative;\">\r\n                            <a id=\"ButtonBrowseOverlap\" " +
                    "title=\"");
            #line default
            #line hidden
            
            #line 178 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 5047, 96, false } );
            // The tooltip text is translated and then closed with a literal period and quote in
            // the next write, so the translation must not itself end with a period if a single one
            // is wanted.
            __w.Write(GARTATRO.Tr.Do("Drag & drop documents on the text area above to add multiple attachments" +
                            " at once", GARTATRO.Tr.TranslationEncoding.None));
            
            #line default
            #line hidden
            
            #line 178 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 5143, 104, true } );
            __w.Write(".\" class=\"btn infoIcon\" style=\"position: absolute; top: -2px; left: -6px; z-ind" +
                    "ex: 2;\"><img alt=\"\" src=\"");
            #line default
            #line hidden
            
            #line 178 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 5247, 25, false } );
            // PathPrefix() is placed before images/icon-paperclip.png, so the icon path resolves
            // from the prefix returned for the current request.
            __w.Write(GARTATRO.General.PathPrefix());
            #line default
            #line hidden
            
            #line 178 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 5272, 75, true } );
            __w.Write("images/icon-paperclip.png\" align=\"absbottom\" width=\"16\" height=\"16\"/>&nbsp;");
            #line default
            #line hidden
            
            #line 178 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 5347, 30, false } );
            __w.Write(GARTATRO.Tr.Do("Add attachment", GARTATRO.Tr.TranslationEncoding.None));
            
            #line default
            #line hidden
            
            #line 178 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 5377, 359, true } );
            // The file input is named attachments[] with class MultiFile. The hidden
            // inlineattachments field always starts at "0" when the form is first rendered, and
            // client script may change it before posting.
            __w.Write("</a>\r\n                            <input type=\"file\" id=\"attachments\" name=\"attachments[]\" class=\"MultiFile\"/>\r\n                        </div>\r\n                    </td>\r\n                </tr>\r\n        </table>\r\n        <input type=\"hidden\" id=\"inlineattachments\" name=\"inlineattachments\" value=\"0\"/>\r\n    ");
            #line default
            #line hidden
            
            #line 192 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            // Opens a final traced chunk of length 7 for the closing code region. The next
            // EndRenderTracing call, made in __Render__control1 or later, closes it.
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 5736, 7, false } );
            #line default
            #line hidden
        }

        /// <summary>
        /// Resolved once when the type is initialized, through __PageInspector_LoadHelper. It is
        /// null when the helper type cannot be found, and in that case every SetTraceData call is
        /// skipped.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_SetTraceDataMethod = __PageInspector_LoadHelper("SetTraceData");

        /// <summary>
        /// Resolved once in the same way; it backs every BeginRenderTracing call in the render
        /// methods.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");

        /// <summary>
        /// Resolved once; it backs every EndRenderTracing call, including those that close a chunk
        /// opened in another render method.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");

        /// <summary>
        /// Finds a public static helper method by name on a tracing type loaded by its
        /// assembly-qualified name. It returns null when the type is not found. Type.GetMethod also
        /// returns null when no method has that name.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            // throwOnError is false, so a missing type or assembly gives null instead of an
            // exception. ignoreCase is false, so the type name must match exactly.
            Type traceHelpersType = Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", false, false);
            // Only a loaded type is asked for the method. Without this check, GetMethod would be
            // called on null.
            if ((traceHelpersType != null)) {
                return traceHelpersType.GetMethod(helperName);
            }
            // A null result turns every matching tracing wrapper below into a no-op.
            return null;
        }

        /// <summary>
        /// Forwards a parameter array to the static SetTraceData helper. The null target in Invoke
        /// is correct because the helper is static. Any exception the helper throws surfaces
        /// wrapped in TargetInvocationException.
        /// </summary>
        private void __PageInspector_SetTraceData(object[] parameters) {
            if ((__PageInspector_SetTraceDataMethod != null)) {
                __PageInspector_SetTraceDataMethod.Invoke(null, parameters);
            }
        }

        /// <summary>
        /// Forwards a trace start to the static BeginRenderTracing helper. When the helper is
        /// absent, only the argument array is allocated, and nothing else happens.
        /// </summary>
        private void __PageInspector_BeginRenderTracing(object[] parameters) {
            if ((__PageInspector_BeginRenderTracingMethod != null)) {
                __PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }

        /// <summary>
        /// Forwards a trace end to the static EndRenderTracing helper. It takes only the writer, so
        /// it closes whatever chunk the last Begin call opened.
        /// </summary>
        private void __PageInspector_EndRenderTracing(object[] parameters) {
            if ((__PageInspector_EndRenderTracingMethod != null)) {
                __PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }

        /// <summary>
        /// Builds the edit-article form in the same way as the add form, but bound to the addkbfrm2
        /// field and the __Renderaddkbfrm2 delegate. It is added second, so it is Controls[1], the
        /// index the editkbarticle branch renders.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlForm @__BuildControladdkbfrm2() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            
            #line 284 "KnowledgebasePageActions.aspx"
            // Stores the form in the inherited addkbfrm2 field, so code in the base class can
            // reach it.
            this.addkbfrm2 = @__ctrl;
            
            #line default
            #line hidden
            // The id addkbfrm2 keeps this form distinct from addkbfrm, which the same page class
            // also holds.
            @__ctrl.ID = "addkbfrm2";
            @__ctrl.Method = "post";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            @__ctrl.Enctype = "multipart/form-data";
            // Rendering of the form's body is delegated to __Renderaddkbfrm2.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Renderaddkbfrm2));
            // Records offset 9284 and length 103 of this form's tag in the markup.
            __PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        9284,
                        103,
                        false});
            // Returned to __BuildControlTree, which adds it after the add form.
            return @__ctrl;
        }

        /// <summary>
        /// Writes the edit form for the article named by the kbid request value. It shows the
        /// user's language, a title input named "name", creator and last-change rows, the text, a
        /// category select with the article's category preselected, and a file input. It then lists
        /// earlier attachments that are not referenced inline in any text, followed by hidden
        /// catid, filestodelete and inlineattachments fields.
        /// </summary>
        private void @__Renderaddkbfrm2(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {


            #line 293 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 9387, 50, true } );
            __w.Write("\r\n        <table id=\"addarticletbl\">\r\n            ");
            #line default
            #line hidden
            
            #line 294 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 9437, 92, false } );
            
            #line default
            #line hidden
            
            #line 294 "KnowledgebasePageActions.aspx"
            // int.Parse throws ArgumentNullException when kbid is absent and FormatException when
            // it is not an integer, so nothing after this point renders. The rest of the method
            // reads article members directly, so it relies on the lookup yielding an article.
            var article = GARTATRO.Controllers.KBArticleController.GetCachedArticle(int.Parse(Request["kbid"]));
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 9529, 55, true } );
            // Begins the language row. It is only a display; there is no input for language in
            // this form.
            __w.Write("\r\n                <tr>\r\n                    <td><label>");
            #line default
            #line hidden
            
            #line 298 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 9584, 44, false } );
            // UCaseFirst is applied to the translated word, so a translation returned in lower
            // case still starts with a capital letter.
            __w.Write(GARTATRO.Strings.UCaseFirst(GARTATRO.Tr.Do("Language", GARTATRO.Tr.TranslationEncoding.None)));
            
            #line default
            #line hidden
            
            #line 298 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 9628, 40, true } );
            __w.Write(":</label></td>\r\n                    <td>");
            #line default
            #line hidden
            
            #line 298 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 9668, 123, false } );
            // Casts the cached Languages item to a dictionary keyed by int and indexes it with the
            // current user's Lang enum value converted to int. A language id that is not a key
            // throws KeyNotFoundException. The name is written without HtmlEncode.
            __w.Write(((Dictionary<int, GARTATRO.Models.LanguageModel>)GARTATRO.Controllers.CacheController.GetFromCache(GARTATRO.Enums.CacheItem.Languages))[(int)GARTATRO.User.Current().Lang].Name);
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 9791, 95, true } );
            __w.Write("</td>\r\n                </tr>\r\n                <tr>\r\n                    <td><label" +
                    " for=\"title\">");
            #line default
            #line hidden
            
            #line 300 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 9886, 20, false } );
            __w.Write(GARTATRO.Tr.Do("Title", GARTATRO.Tr.TranslationEncoding.None));
            
            #line default
            #line hidden
            
            #line 300 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 9906, 105, true } );
            // The title input here is named "name", not "title" as in the add forms, so code
            // reading this post must use that field name.
            __w.Write(":</label></td>\r\n                    <td><input name=\"name\" id=\"name\" type=\"text\"" +
                    " class=\"required\" value=\"");
            #line default
            #line hidden
            
            #line 300 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 10011, 35, false } );
            // GetNameTranslation is called without a language argument, and the result is
            // HTML-encoded into the value attribute, so quotes in the title cannot end the
            // attribute.
            __w.Write(HttpUtility.HtmlEncode(article.GetNameTranslation()));
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 10046, 71, true } );
            __w.Write("\" style=\"width: 892px;\"/></td>\r\n                </tr>\r\n                ");
            #line default
            #line hidden
            
            #line 304 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 10117, 136, false } );
            
            #line default
            #line hidden
            
            #line 304 "KnowledgebasePageActions.aspx"
                // Looks up the article's creator by CreatedBy. The Created row is written only
                // when the lookup returns an object.
                var creator = GARTATRO.Controllers.ClientController.GetCachedClient(article.CreatedBy);
                // When no creator is found, the whole Created row, including the date, is left
                // out.
                if (creator != null)
                {
                
            #line default
            #line hidden
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 10253, 63, true } );
            __w.Write("\r\n                    <tr>\r\n                        <td><label>");
            #line default
            #line hidden
            
            #line 306 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 10316, 23, false } );
            __w.Write(GARTATRO.Tr.Do("Created", GARTATRO.Tr.TranslationEncoding.None));
            
            #line default
            #line hidden
            
            #line 306 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 10339, 74, true } );
            __w.Write(":</label></td>\r\n                        <td>\r\n                            ");
            #line default
            #line hidden
            
            #line 309 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 10413, 43, false } );
            // Writes the creator's name without HtmlEncode.
            __w.Write(creator.Name == "" ? "" : creator.Name);
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 10456, 7, true } );
            __w.Write("&nbsp;(");
            #line default
            #line hidden
            
            #line 309 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 10463, 63, false } );
            // The creation time is formatted with the current user's DateTimeFormat string, so
            // each user sees their own date layout.
            __w.Write(article.Added.ToString(GARTATRO.User.Current().DateTimeFormat));
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 10526, 77, true } );
            __w.Write(")\r\n                        </td>\r\n                    </tr>\r\n                ");
            #line default
            #line hidden
            
            #line 311 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 10603, 318, false } );
            
            #line default
            #line hidden
            
            #line 311 "KnowledgebasePageActions.aspx"
                }
                
            #line default
            #line hidden
            
            #line 311 "KnowledgebasePageActions.aspx"
                // The Last changed row appears only when Altered differs from Added (CompareTo is
                // not zero) and Altered also differs from the value FixDbNull<DateTime>(null)
                // returns. An article never changed after creation, with Altered equal to Added,
                // shows no such row.
                if (article.Added.CompareTo(article.Altered) != 0 && article.Altered != GARTATRO.Utils.FixDbNull<DateTime>(null))
                {
                    // Looks up the editor by AlteredBy. Like the creator row, this row is skipped
                    // when the lookup returns null.
                    var cl = GARTATRO.Controllers.ClientController.GetCachedClient(article.AlteredBy);
                    // Only this null check guards the cl.Name access below.
                    if (cl != null)
                    {
                        
            #line default
            #line hidden
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 10921, 71, true } );
            __w.Write("\r\n                        <tr>\r\n                            <td><label>");
            #line default
            #line hidden
            
            #line 316 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 10992, 47, false } );
            // UCaseFirst is used on the translation, as in the Language label.
            __w.Write(GARTATRO.Strings.UCaseFirst(GARTATRO.Tr.Do("Last changed", GARTATRO.Tr.TranslationEncoding.None)));
            
            #line default
            #line hidden
            
            #line 316 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 11039, 82, true } );
            __w.Write(":</label></td>\r\n                            <td>\r\n                                ");
            #line default
            #line hidden
            
            #line 319 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 11121, 45, false } );
            // Writes the editor's name without HtmlEncode, like the creator's name above.
            __w.Write(cl.Name == "" ? "" : cl.Name);
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 11166, 7, true } );
            __w.Write("&nbsp;(");
            #line default
            #line hidden
            
            #line 319 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 11173, 65, false } );
            // Altered is formatted with the same per-user DateTimeFormat as Added, so the two
            // timestamps are comparable on screen.
            __w.Write(article.Altered.ToString(GARTATRO.User.Current().DateTimeFormat));
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 11238, 91, true } );
            __w.Write(")\r\n                            </td>\r\n                        </tr>  \r\n        " +
                    "            ");
            #line default
            #line hidden
            
            #line 322 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 11329, 32, false } );
            
            #line default
            #line hidden
            
            #line 322 "KnowledgebasePageActions.aspx"
                    }
                }
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 11361, 79, true } );
            __w.Write("\r\n                <tr>\r\n                    <td valign=\"top\"><label for=\"text\">");
            #line default
            #line hidden
            
            #line 327 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 11440, 19, false } );
            __w.Write(GARTATRO.Tr.Do("Text", GARTATRO.Tr.TranslationEncoding.None));
            
            #line default
            #line hidden
            
            #line 327 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 11459, 93, true } );
            __w.Write(":</label></td>\r\n                    <td><textarea id=\"text\" name=\"text\" cols=" +
                    "\"110\" rows=\"10\">");
            #line default
            #line hidden
            
            #line 328 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 11552, 38, false } );
            // The message is HTML-encoded inside the textarea, so markup stored in the article
            // shows as editable text and a literal </textarea> in it cannot close the element
            // early.
            __w.Write(HttpUtility.HtmlEncode(article.GetMessageTranslation()));
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 11590, 109, true } );
            __w.Write("</textarea></td>\r\n                </tr>\r\n                <tr>\r\n                    <" +
                    "td><label for=\"category\">");
            #line default
            #line hidden
            
            #line 331 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 11699, 23, false } );
            __w.Write(GARTATRO.Tr.Do("Category", GARTATRO.Tr.TranslationEncoding.None));
            
            #line default
            #line hidden
            
            #line 331 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 11722, 134, true } );
            __w.Write(":</label></td>\r\n                    <td>\r\n                        <select id=\"cate" +
                    "gory\" name=\"category\">\r\n                            ");
            #line default
            #line hidden
            
            #line 368 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 11856, 472, false } );
            
            #line default
            #line hidden
            
            #line 368 "KnowledgebasePageActions.aspx"
            // Holds the same KBCategory cache lock as the add form while this form's options are
            // written.
            lock (GARTATRO.Controllers.CacheController.GetFromCache(GARTATRO.Enums.CacheItem.KBCategory)) {
                foreach (var cat in GARTATRO.Controllers.KBCategoryController.GetClonedCachedKbCategories().Values) {
                    // Applies the same session filter as the add form: only ids present in
                    // kbcategories with value true become options. If the article's own category
                    // is filtered out, no option is selected and the browser shows the first one
                    // listed.
                    if (((Dictionary<int, bool>)(this.Session["kbcategories"])).ContainsKey(cat.KBCatergoryID) && ((Dictionary<int, bool>)(this.Session["kbcategories"]))[cat.KBCatergoryID]) {
                        
                        #line default
                        #line hidden
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 12328, 57, true } );
            __w.Write("\r\n                                        <option value=\"");
            #line default
            #line hidden
            
            #line 372 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 12385, 29, false } );
            __w.Write(HttpUtility.HtmlEncode(cat.KBCatergoryID));
            #line default
            #line hidden
            
            #line 372 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 12414, 2, true } );
            __w.Write("\" ");
            #line default
            #line hidden
            
            #line 372 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 12416, 68, false } );
            
            #line default
            #line hidden
            
            #line 372 "KnowledgebasePageActions.aspx"
                                   // Preselects by comparing ids with article.Category, so
                                   // Category must be set on every article that reaches this form.
                                   if (cat.KBCatergoryID == article.Category.KBCatergoryID){
                                
            #line default
            #line hidden
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 12484, 19, true } );
            __w.Write("selected=\"selected\"");
            #line default
            #line hidden
            
            #line 372 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 12503, 7, false } );
            
            #line default
            #line hidden
            
            #line 372 "KnowledgebasePageActions.aspx"
                                   }
                                
            #line default
            #line hidden
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 12510, 1, true } );
            __w.Write(">");
            #line default
            #line hidden
            
            #line 372 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 12511, 35, false } );
            __w.Write(HttpUtility.HtmlEncode(cat.GetNameTranslation()));
            #line default
            #line hidden
            
            #line 372 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 12546, 43, true } );
            __w.Write("</option>\r\n                                ");
            #line default
            #line hidden
            
            #line 373 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 12589, 40, false } );
            
            #line default
            #line hidden
            
            #line 373 "KnowledgebasePageActions.aspx"
                    }
                }
            }
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 12629, 250, true } );
            // Closes the first table and opens a second one for files, with a 5px top margin so
            // the two blocks are separated.
            __w.Write("\r\n                        </select>\r\n                    </td>\r\n                <" +
                    "/tr>\r\n        </table>\r\n\r\n        <table style=\"margin-top: 5px;\">\r\n            <tb" +
                    "ody>\r\n                <tr>\r\n                    <td valign=\"top\"><label for=\"kb" +
                    "files\">");
            #line default
            #line hidden
            
            #line 385 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 12879, 20, false } );
            __w.Write(GARTATRO.Tr.Do("Files", GARTATRO.Tr.TranslationEncoding.None));
            
            #line default
            #line hidden
            
            #line 385 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 12899, 164, true } );
            __w.Write(":</label></td>\r\n                    <td>\r\n                        <div style=\"p" +
                    "osition: relative;\">\r\n                            <a id=\"ButtonBrowseOverlap\" " +
                    "title=\"");
            #line default
            #line hidden
            
            #line 386 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 13063, 96, false } );
            __w.Write(GARTATRO.Tr.Do("Drag & drop documents on the text area above to add multiple attachments" +
                            " at once", GARTATRO.Tr.TranslationEncoding.None));
            
            #line default
            #line hidden
            
            #line 386 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 13159, 103, true } );
            // The overlap button uses left: 0px here, while the other two forms use -6px. This is
            // the only difference in the file-input markup among the three forms.
            __w.Write(".\" class=\"btn infoIcon\" style=\"position: absolute; top: -2px; left: 0px; z-index" +
                    ": 2;\"><img alt=\"\" src=\"");
            #line default
            #line hidden
            
            #line 386 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 13262, 25, false } );
            __w.Write(GARTATRO.General.PathPrefix());
            #line default
            #line hidden
            
            #line 386 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 13287, 75, true } );
            __w.Write("images/icon-paperclip.png\" align=\"absbottom\" width=\"16\" height=\"16\"/>&nbsp;");
            #line default
            #line hidden
            
            #line 386 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 13362, 30, false } );
            __w.Write(GARTATRO.Tr.Do("Add attachment", GARTATRO.Tr.TranslationEncoding.None));
            
            #line default
            #line hidden
            
            #line 386 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 13392, 322, true } );
            // The file input is again named attachments[], so new uploads post under the same
            // field as in the add form.
            __w.Write("</a>\r\n                            <input type=\"file\" id=\"attachments\" name=\"attachments[]\" class=\"MultiFile\"/>\r\n                        </div>\r\n                    </td>\r\n                </tr>\r\n                <tr>\r\n                    <td valign=\"top\"><label>");
            #line default
            #line hidden
            
            #line 387 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 13714, 34, false } );
            __w.Write(GARTATRO.Tr.Do("Previously uploaded", GARTATRO.Tr.TranslationEncoding.None));
            
            #line default
            #line hidden
            
            #line 387 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 13748, 197, true } );
            // The alreadyUploaded cell is written holding only &nbsp;. Its content is left to
            // client-side code.
            __w.Write(":</label></td>\r\n                    <td valign=\"top\" id=\"alreadyUploaded\">&nbs" +
                    "p;</td>\r\n                    <td>&nbsp;</td>\r\n                </tr>\r\n           " +
                    " </tbody>\r\n        </table>\r\n\r\n        ");
            #line default
            #line hidden
            
            #line 395 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 13945, 1274, false } );
            
            #line default
            #line hidden
            
            #line 395 "KnowledgebasePageActions.aspx"
            
                // Selects the file name, content id and file uid for every attachment of the
                // article, joined with htblfiles. kbid is passed as a parameter after another
                // int.Parse, which fails the same way as the one at the top of the method.
                var attachments = GARTATRO.DB.ExecuteDataset(@"SELECT htblknowledgebaseattachments.filename, htblknowledgebaseattachments.contentid, htblfiles.uid FROM htblknowledgebaseattachments INNER JOIN htblfiles ON htblknowledgebaseattachments.fileid = htblfiles.fileid WHERE htblknowledgebaseattachments.kbid = @kbid", GARTATRO.DB.NewDBParameter("@kbid", int.Parse(Request["kbid"])));
                // Adds a string column "show". New cells start as DBNull, whose ToString() is "",
                // so a row counts as shown unless the loop below sets it to "0".
                attachments.Columns.Add("show", typeof(string));   
                // Marks attachments that are embedded inline in the article text so they are left
                // out of the visible file list.
                foreach (DataRow dr in attachments.Rows)
                {
                    // Rows with an empty contentid are never embedded inline, so they keep their
                    // default and stay listed.
                    if (dr["contentid"].ToString() != "")
                    {
                        // Checks the base message first. For example, a row with contentid "img01"
                        // whose id appears in Message gets show = "0".
                        if (article.Message.Contains(dr["contentid"].ToString()))
                        {
                            // Setting "0" here skips the per-translation search below for this
                            // row.
                            dr["show"] = "0";
                        }
                        else
                        {
                            // Only when the base message lacks the content id are the translated
                            // messages searched, in whatever order their dictionary returns them.
                            foreach (string msgTr in article.MessageTranslations.Values)
                            {
                                // Contains is a plain, case-sensitive substring test, so any
                                // occurrence of the id counts, not only one inside an image tag.
                                if (msgTr.Contains(dr["contentid"].ToString()))
                                {
                                    dr["show"] = "0";
                                    // The first translation that matches settles the row, so the
                                    // remaining translations are not searched.
                                    break;
                                }
                            }
                            
                        }
                    }
                }
                // The list is written only when at least one row is still shown. With three
                // attachments all marked "0", no <ul> is written at all.
                if(attachments.AsEnumerable().Where(x => x["show"].ToString() != "0").ToList().Count > 0)
                {
                
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 15219, 77, true } );
            // The list starts hidden with display: none, so existing files appear only after
            // client script changes that style.
            __w.Write("\r\n            <ul id=\"currentfiles\" style=\"display: none;\">\r\n                ");
            #line default
            #line hidden
            
            #line 419 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 15296, 124, false } );
            
            #line default
            #line hidden
            
            #line 419 "KnowledgebasePageActions.aspx"
                    // Goes through the rows again, this time writing an item for each shown row in
                    // the order the query returned them.
                    foreach (DataRow file in attachments.Rows)
                    {
                        // Applies the same "0" test as the Count check above, so the item count
                        // matches that check.
                        if (file["show"].ToString() != "0")
                        {
                        
            #line default
            #line hidden
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 15420, 110, true } );
            __w.Write("\r\n                    <li>\r\n                        <div class=\"MultiFile-lab" +
                    "el ExistingFile\" data-contentid=\"");
            #line default
            #line hidden
            
            #line 422 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 15530, 22, false } );
            // Writes the content id into data-contentid. Files without one get an empty attribute,
            // because HtmlEncode of a DBNull value writes an empty string.
            __w.Write(HttpUtility.HtmlEncode(file["contentid"]));
            #line default
            #line hidden
            
            #line 422 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 15552, 131, true } );
            __w.Write("\">\r\n                            <a href=\"#\">x</a>\r\n                   " +
                    "         <span class=\"MultiFile-title\" title=\"File selected: ");
            #line default
            #line hidden
            
            #line 424 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 15683, 21, false } );
            // The file name appears twice, in the title tooltip and in bold text, and is
            // HTML-encoded both times.
            __w.Write(HttpUtility.HtmlEncode(file["filename"]));
            #line default
            #line hidden
            
            #line 424 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 15704, 59, true } );
            __w.Write("\">&nbsp;<img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            #line default
            #line hidden
            
            #line 424 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 15763, 25, false } );
            __w.Write(GARTATRO.General.PathPrefix());
            #line default
            #line hidden
            
            #line 424 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 15788, 7, true } );
            __w.Write("images/");
            #line default
            #line hidden
            
            #line 424 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 15795, 49, false } );
            // GetIcon picks an image file name from the attachment's file name, and that name is
            // appended after the images/ folder.
            __w.Write(GARTATRO.General.GetIcon(file["filename"].ToString()));
            #line default
            #line hidden
            
            #line 424 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 15844, 13, true } );
            __w.Write("\" alt=\"\"/><b>");
            #line default
            #line hidden
            
            #line 424 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 15857, 21, false } );
            __w.Write(HttpUtility.HtmlEncode(file["filename"]));
            #line default
            #line hidden
            
            #line 424 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 15878, 90, true } );
            __w.Write("</b></span>\r\n                        </div>\r\n                    </li>  \r\n           " +
                    "     ");
            #line default
            #line hidden
            
            #line 428 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 15968, 7, false } );
            
            #line default
            #line hidden
            
            #line 428 "KnowledgebasePageActions.aspx"
                        }
                    }
                
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 15975, 29, true } );
            __w.Write("\r\n            </ul>\r\n        ");
            #line default
            #line hidden
            
            #line 429 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 16004, 7, false } );
            
            #line default
            #line hidden
            
            #line 429 "KnowledgebasePageActions.aspx"
                }
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 16011, 62, true } );
            // The hidden field is named catid but takes the kbid request value, HTML-encoded. Code
            // reading the posted form finds the article id under catid.
            __w.Write("\r\n        <input type=\"hidden\" id=\"catid\" name=\"catid\" value=\"");
            #line default
            #line hidden
            
            #line 430 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 16073, 22, false } );
            // HtmlEncode keeps a quote in the request value from ending the value attribute.
            __w.Write(HttpUtility.HtmlEncode(Request["kbid"]));
            #line default
            #line hidden
            
            #line 430 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 16095, 180, true } );
            // filestodelete starts empty and inlineattachments starts at "0". Both are form fields
            // that client script can fill before posting.
            __w.Write("\"/>\r\n        <input type=\"hidden\" id=\"filestodelete\" name=\"filestodelete\" valu" +
                    "e=\"\"/>\r\n        <input type=\"hidden\" id=\"inlineattachments\" name=\"inlineatta" +
                    "chments\" value=\"0\"/>\r\n    ");
            #line default
            #line hidden
            
            #line 432 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 16275, 7, false } );
            #line default
            #line hidden
        }

        /// <summary>
        /// Builds the per-language editing form, bound to altertextlanguagesfrm and rendered by
        /// __Renderaltertextlanguagesfrm. It is added third, making it Controls[2] for the
        /// editkblang branch.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlForm @__BuildControlaltertextlanguagesfrm() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            
            #line 644 "KnowledgebasePageActions.aspx"
            // Stores the form in the inherited altertextlanguagesfrm field.
            this.altertextlanguagesfrm = @__ctrl;
            
            #line default
            #line hidden
            @__ctrl.ID = "altertextlanguagesfrm";
            @__ctrl.Method = "post";
            // Multipart encoding is set here before the class attribute, the reverse of the other
            // builders. The order has no effect on the result.
            @__ctrl.Enctype = "multipart/form-data";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            // Rendering of the form's body is delegated to __Renderaltertextlanguagesfrm.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Renderaltertextlanguagesfrm));
            __PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        20652,
                        115,
                        false});
            return @__ctrl;
        }

        /// <summary>
        /// Writes a language picker and, for each enabled language, a hidden table with a title
        /// input and a textarea filled from the article's translation in that language. Hidden id
        /// and type fields echo the request. The script written by the editkblang branch relies on
        /// the item{key} table ids and the difflangtables class set here.
        /// </summary>
        private void @__Renderaltertextlanguagesfrm(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {


            #line 647 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 20767, 10, true } );
            __w.Write("\r\n        ");
            #line default
            #line hidden
            
            #line 648 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 20777, 89, false } );
            
            #line default
            #line hidden
            
            #line 648 "KnowledgebasePageActions.aspx"
            // Reads the article id from the id request value, not kbid as the edit form does. A
            // missing or non-numeric id throws in int.Parse before any table is written.
            var article = GARTATRO.Controllers.KBArticleController.GetCachedArticle(int.Parse(Request["id"]));
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 20866, 124, true } );
            // Opens a table with a bottom border that separates the language picker from the
            // per-language tables.
            __w.Write(" \r\n        <table style=\"margin-bottom: 7px; border-bottom: solid 2px #ccc;\">" +
                    "\r\n            <tr>\r\n                <td><label>");
            #line default
            #line hidden
            
            #line 651 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 20990, 24, false } );
            __w.Write(GARTATRO.Tr.Do("Language", GARTATRO.Tr.TranslationEncoding.None));
            
            #line default
            #line hidden
            
            #line 651 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 21014, 108, true } );
            __w.Write(":</label></td>\r\n                <td>\r\n                     <select id=\"langua" +
                    "ges\">\r\n                        ");
            #line default
            #line hidden
            
            #line 654 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 21122, 166, false } );
            
            #line default
            #line hidden
            
            #line 654 "KnowledgebasePageActions.aspx"
            // Lists only languages whose Enabled flag is true. The option value is the dictionary
            // key, which the script uses to build #item{key}.
            foreach (var l in ((Dictionary<int, GARTATRO.Models.LanguageModel>)GARTATRO.Controllers.CacheController.GetFromCache(GARTATRO.Enums.CacheItem.Languages)).Where(x=>x.Value.Enabled)) {
                
            #line default
            #line hidden
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 21288, 45, true } );
            __w.Write("\r\n                            <option value=\"");
            #line default
            #line hidden
            
            #line 656 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 21333, 15, false } );
            // The select has an id but no name, so its choice is not posted with the form; it only
            // drives the client-side table switching.
            __w.Write(HttpUtility.HtmlEncode(l.Key));
            #line default
            #line hidden
            
            #line 656 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 21348, 2, true } );
            __w.Write("\">");
            #line default
            #line hidden
            
            #line 656 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 21350, 21, false } );
            __w.Write(HttpUtility.HtmlEncode(l.Value.Name));
            #line default
            #line hidden
            
            #line 656 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 21371, 35, true } );
            __w.Write("</option>\r\n                        ");
            #line default
            #line hidden
            
            #line 657 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 21406, 7, false } );
            
            #line default
            #line hidden
            
            #line 657 "KnowledgebasePageActions.aspx"
            }
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 21413, 101, true } );
            __w.Write("\r\n                    </select>\r\n                </td>\r\n            </tr>" +
                    "\r\n        </table>\r\n        ");
            #line default
            #line hidden
            
            #line 664 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 21514, 595, false } );
            
            #line default
            #line hidden
            
            #line 664 "KnowledgebasePageActions.aspx"
            // Combines the base row, given language 1 by the query, with rows from
            // htblknowledgebaseLang, and maps each language to its name and message. ToDictionary
            // throws ArgumentException on a repeated key; for example, a Lang row with language 1
            // would clash with the base row. Field<int> also throws if [language] is not an int.
            var langs = GARTATRO.DB.ExecuteDataset("SELECT 1 AS [language], name, message FROM htblknowledgebase WHERE kbid = @p1 UNION ALL SELECT [language], name, message FROM htblknowledgebaseLang WHERE kbid = @p1 ORDER BY [language] ASC", GARTATRO.DB.NewDBParameter("@p1", Request["id"])).AsEnumerable().ToDictionary(row => row.Field<int>(0), row => new string[] { row.Field<string>(1), row.Field<string>(2) });
                // Makes a second pass over the same enabled languages, in the same order as the
                // picker, so every option has a matching table.
                foreach (var l in ((Dictionary<int, GARTATRO.Models.LanguageModel>)GARTATRO.Controllers.CacheController.GetFromCache(GARTATRO.Enums.CacheItem.Languages)).Where(x=>x.Value.Enabled)) {                
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 22109, 61, true } );
            // Each table gets the id item{key}, where key is the language id. For example,
            // language 2 yields item2, which is what the picker's change handler shows.
            __w.Write("\r\n            <table cellpadding=\"1\" cellspacing=\"1\" id=\"item");
            #line default
            #line hidden
            
            #line 666 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 22170, 15, false } );
            // Writes the key without HtmlEncode. It is an int, so only digits can appear.
            __w.Write(l.Key);
            #line default
            #line hidden
            
            #line 666 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 22185, 125, true } );
            // display: none plus the shared class difflangtables lets the script hide all tables
            // at once and then show just one.
            __w.Write("\" style=\"display: none;\" class=\"difflangtables\">\r\n                <tr>\r\n       " +
                    "             <td valign=\"top\"><label for=\"lang");
            #line default
            #line hidden
            
            #line 668 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 22310, 15, false } );
            __w.Write(HttpUtility.HtmlEncode(l.Key));
            #line default
            #line hidden
            
            #line 668 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 22325, 2, true } );
            __w.Write("\">");
            #line default
            #line hidden
            
            #line 668 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 22327, 21, false } );
            __w.Write(GARTATRO.Tr.Do("Title", GARTATRO.Tr.TranslationEncoding.None));
            
            #line default
            #line hidden
            
            #line 668 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 22348, 115, true } );
            // The title input has id Text{key}, while its name on the next writes is lang{key}.
            // Language 2 therefore posts its title as lang2.
            __w.Write(":</label></td>\r\n                    <td>\r\n                        <input style=" +
                    "\"width: 892px;\" type=\"text\" id=\"Text");
            #line default
            #line hidden
            
            #line 669 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 22463, 15, false } );
            __w.Write(HttpUtility.HtmlEncode(l.Key));
            #line default
            #line hidden
            
            #line 669 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 22478, 12, true } );
            __w.Write("\" name=\"lang");
            #line default
            #line hidden
            
            #line 669 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 22490, 15, false } );
            __w.Write(HttpUtility.HtmlEncode(l.Key));
            #line default
            #line hidden
            
            #line 669 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 22505, 9, true } );
            __w.Write("\" value=\"");
            #line default
            #line hidden
            
            #line 669 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 22514, 53, false } );
            // Casts the int key to the Language enum to ask the article for that language's title.
            // The result is HTML-encoded into the value attribute.
            __w.Write(HttpUtility.HtmlEncode(article.GetNameTranslation((GARTATRO.Enums.Language)l.Key)));
            #line default
            #line hidden
            
            #line 669 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 22567, 121, true } );
            __w.Write("\"/>\r\n                    </td>\r\n                </tr>\r\n                <tr>\r" +
                    "\n                    <td valign=\"top\"><label>");
            #line default
            #line hidden
            
            #line 672 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 22688, 20, false } );
            __w.Write(GARTATRO.Tr.Do("Text", GARTATRO.Tr.TranslationEncoding.None));
            
            #line default
            #line hidden
            
            #line 672 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 22708, 140, true } );
            // The textarea's id and name are both lang{key} followed by a literal x, so language 2
            // posts its text as lang2x, next to the title under lang2.
            __w.Write(":</label></td>\r\n                    <td>\r\n                        <textarea ro" +
                    "ws=\"10\" cols=\"170\" style=\"resize: none;\" class=\"text\" id=\"lang");
            #line default
            #line hidden
            
            #line 673 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 22848, 15, false } );
            __w.Write(HttpUtility.HtmlEncode(l.Key));
            #line default
            #line hidden
            
            #line 673 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 22863, 13, true } );
            // This x suffix on the name is what separates a language's text field from its title
            // field in the posted data.
            __w.Write("x\" name=\"lang");
            #line default
            #line hidden
            
            #line 673 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 22876, 15, false } );
            __w.Write(HttpUtility.HtmlEncode(l.Key));
            #line default
            #line hidden
            
            #line 673 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 22891, 3, true } );
            // Closes the opening tag with the same x suffix that the name uses.
            __w.Write("x\">");
            #line default
            #line hidden
            
            #line 673 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 22894, 55, false } );
            // The message for this language is HTML-encoded, so stored markup is shown as editable
            // text inside the textarea.
            __w.Write(HttpUtility.HtmlEncode(article.GetMessageTranslation((GARTATRO.Enums.Language)l.Key)));
            #line default
            #line hidden
            
            #line 673 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 22949, 93, true } );
            __w.Write("</textarea>\r\n                    </td>\r\n                </tr>\r\n            </t" +
                    "able>\r\n        ");
            #line default
            #line hidden
            
            #line 677 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 23042, 7, false } );
            
            #line default
            #line hidden
            
            #line 677 "KnowledgebasePageActions.aspx"
            }
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 23049, 56, true } );
            __w.Write("\r\n        <input type=\"hidden\" id=\"id\" name=\"id\" value=\"");
            #line default
            #line hidden
            
            #line 678 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 23105, 20, false } );
            // Echoes the id request value, HTML-encoded, into a hidden field, so the post carries
            // the same article id that was used to load the texts.
            __w.Write(HttpUtility.HtmlEncode(Request["id"]));
            #line default
            #line hidden
            
            #line 678 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 23125, 66, true } );
            __w.Write("\"/>\r\n        <input type=\"hidden\" id=\"Hidden2\" name=\"type\" value=\"");
            #line default
            #line hidden
            
            #line 679 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 23191, 22, false } );
            // Echoes the type request value into a hidden field named "type", whose element id is
            // Hidden2. An absent value gives an empty attribute.
            __w.Write(HttpUtility.HtmlEncode(Request["type"]));
            #line default
            #line hidden
            
            #line 679 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 23213, 9, true } );
            __w.Write("\"/>\r\n    ");
            #line default
            #line hidden
            
            #line 680 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 23222, 7, false } );
            #line default
            #line hidden
        }

        /// <summary>
        /// Builds the add-from-ticket form, bound to addkbtickfrm and rendered by
        /// __Renderaddkbtickfrm. It is added last, so it is Controls[3] for the addknowledgebytick
        /// branch.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlForm @__BuildControladdkbtickfrm() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            
            #line 738 "KnowledgebasePageActions.aspx"
            this.addkbtickfrm = @__ctrl;
            
            #line default
            #line hidden
            // The id addkbtickfrm marks this form as the ticket-based variant.
            @__ctrl.ID = "addkbtickfrm";
            @__ctrl.Method = "post";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            @__ctrl.Enctype = "multipart/form-data";
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Renderaddkbtickfrm));
            __PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        25680,
                        106,
                        false});
            return @__ctrl;
        }

        /// <summary>
        /// Turns a ticket into a draft article. It joins every note of the ticket into one text and
        /// rewrites inline cid: image sources into download links for the matching files. It then
        /// lists the ticket's other attachments and records the file ids already used inline in
        /// filestodelete, pipe-separated. The title defaults to the ticket subject.
        /// </summary>
        private void @__Renderaddkbtickfrm(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {


            #line 747 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 25786, 50, true } );
            __w.Write("\r\n        <table id=\"addarticletbl\">\r\n            ");
            #line default
            #line hidden
            
            #line 748 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 25836, 3030, false } );
            
            #line default
            #line hidden
            
            #line 748 "KnowledgebasePageActions.aspx"
            // Loads the ticket's notes in ascending date order, each joined with the ticket
            // subject. The tick request value is passed as a string parameter.
            var tick = GARTATRO.DB.ExecuteDataset(@"SELECT htblnotes.noteid, htblnotes.note, htblticket.subject FROM htblnotes INNER JOIN htblticket ON htblticket.ticketid = htblnotes.ticketid WHERE htblnotes.ticketid = @p1 ORDER BY htblnotes.date ASC", GARTATRO.DB.NewDBParameter("@p1", Request["tick"]));
                // msg collects the rewritten notes and is later HTML-encoded into the textarea.
                string msg = "";
                // Collects the fileid of each image that was rewritten inline. The attachment list
                // below uses it to skip those files, and filestodelete is built from it.
                List<string> replacedIds = new List<string>();
                // Notes are handled in the query's date order, so the draft text follows the
                // ticket's history.
                foreach (DataRow dr in tick.Rows)
                {
                    // Adds a clearing break and an empty line between notes, but never before the
                    // first one.
                    if (msg != "")
                    {
                        msg += "<br class=\"clear\"/><br/>";
                    }
                    // current holds the raw note HTML. The scan below reads it without changing it
                    // and builds the rewritten copy in newNote.
                    var current = dr["note"].ToString();
                    // newNote starts empty for each note and receives the text pieces between the
                    // matches plus the rewritten links.
                    string newNote = "";
                    // fileId is declared outside the loop but reset at the top of each match, so a
                    // failed lookup leaves it empty instead of reusing the previous file.
                    string fileId = "";
                    // pos is the index in current where the text not yet copied begins.
                    int pos = 0;
                    // ind receives the index of each src="cid: marker found in the loop condition.
                    int ind;
                    // Searches the rest of the note, from pos onward, for the 9-character marker
                    // src="cid:. IndexOf on the substring gives an offset relative to pos, which
                    // the first line of the loop turns into an index in current.
                    while ((ind = current.Substring(pos, current.Length - pos).IndexOf("src=\"cid:")) > -1)
                    {

                        // Converts the relative index into an absolute one. For example, with pos
                        // 19 and a relative hit at 3, ind becomes 22.
                        ind = ind + pos;
                        // Finds the closing quote after the marker. For <img src="cid:ab12">, ind
                        // is 5, the content id starts at 14, the quote is 4 characters further on,
                        // so indEnd is 18. With no closing quote, IndexOf gives -1 and indEnd
                        // becomes ind + 8.
                        var indEnd = current.Substring(ind + 9).IndexOf('"') + ind + 9; 
                        string fileNoteId = "";
                        // Clears any file uid left from the previous match, so the link below is
                        // built only from this match's lookup.
                        fileId = "";
                        try
                        {
                            // Takes the characters between the marker and the quote. In the
                            // example, it reads 18 - 5 - 9 = 4 characters from index 14, which
                            // gives ab12. When indEnd is ind + 8, the length is -1, Substring
                            // throws, and the catch below absorbs it.
                            var contentId = current.Substring(ind + 9, indEnd - ind - 9);
                            // Finds the stored file for this content id within this specific note.
                            // Limiting by noteid keeps two notes that reuse the same content id
                            // from resolving to each other's files.
                            DataTable dataSource = GARTATRO.DB.ExecuteDataset("select htblfiles.uid, htblfiles.fileid, htblattachements.noteid from htblfiles inner join htblattachements on htblattachements.fileid = htblfiles.fileid where htblattachements.contentid = @p1 AND htblattachements.noteid = @p2", GARTATRO.DB.NewDBParameter("@p1", contentId),  GARTATRO.DB.NewDBParameter("@p2", dr["noteid"]));
                            // Rows[0] throws when no row matches. The empty catch then leaves
                            // fileId and fileNoteId as "", and the link is still written with
                            // empty fileuid and nid values.
                            fileId = dataSource.Rows[0]["uid"].ToString();
                            // The note id comes from the attachment row, and the link below passes
                            // it as nid next to the file uid.
                            fileNoteId = dataSource.Rows[0]["noteid"].ToString();
                            // Added only after both fields above were read, so a failed lookup
                            // adds nothing, and that file stays in the attachment list below.
                            replacedIds.Add(dataSource.Rows[0]["fileid"].ToString());
                        }
                        catch { }
                        // Builds a relative link to the helpdesk attachment action using the file
                        // uid and note id. Neither value is URL-encoded.
                        string fileLink = GARTATRO.General.PathPrefix() + "helpdesk/HelpdeskActions.aspx?action=getattachement&fileuid=" + fileId + "&nid=" + fileNoteId; 
                        // Copies from pos up to and including src=" (ind + 5), then the link and a
                        // closing quote. In the example, this gives <img src=" followed by the
                        // link and ".
                        newNote += current.Substring(pos, ind + 5 - pos) + fileLink + "\"";
                        // Skips past the original closing quote. In the example, pos becomes 19,
                        // so the remaining > is copied later. When no quote was found, pos lands
                        // just after the marker, and the rest of the note is scanned again from
                        // there.
                        pos = indEnd + 1;
                    }
                    // Appends everything after the last match, or the whole note when it had no
                    // cid: marker.
                    newNote += current.Substring(pos, current.Length - pos);
                    msg += newNote;
                }
                // Lists every attachment on every note of the ticket, including those rewritten
                // inline, with their file ids, uids, names, hashes and note ids.
                DataTable attachmentsDataSource = GARTATRO.DB.ExecuteDataset("SELECT htblnotes.ticketid, htblfiles.fileid, htblfiles.uid, htblattachements.filename, htblfiles.bithash, htblattachements.noteid FROM  htblnotes INNER JOIN htblattachements ON htblnotes.noteid = htblattachements.noteid INNER JOIN htblfiles ON htblattachements.fileid = htblfiles.fileid WHERE     (htblnotes.ticketid = @tid)", GARTATRO.DB.NewDBParameter("@tid", Request["tick"]));
                // Starts empty, so a ticket without inline images posts an empty filestodelete.
                string fileidstodelete = "";
                // Runs over the rewritten file ids in the order they were found.
                foreach (string idInserted in replacedIds)
                {
                    // Puts the separator before each id, so ids 7 and 9 give "|||7|||9". The value
                    // therefore always begins with the separator when it is not empty.
                    fileidstodelete = fileidstodelete + "|||" + idInserted;
                }
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 28866, 67, true } );
            __w.Write("\r\n                <tr>\r\n                    <td><label for=\"title\">");
            #line default
            #line hidden
            
            #line 827 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 28933, 20, false } );
            __w.Write(GARTATRO.Tr.Do("Title", GARTATRO.Tr.TranslationEncoding.None));
            
            #line default
            #line hidden
            
            #line 827 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 28953, 107, true } );
            __w.Write(":</label></td>\r\n                    <td><input name=\"title\" id=\"title\" class=\"" +
                    "required\" type=\"text\" value=\"");
            #line default
            #line hidden
            
            #line 827 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 29060, 28, false } );
            // The subject is taken from the first note row. A ticket with no notes makes Rows[0]
            // throw IndexOutOfRangeException here, after the table start has already been written.
            __w.Write(HttpUtility.HtmlEncode(tick.Rows[0]["subject"]));
            #line default
            #line hidden
            
            #line 827 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 29088, 132, true } );
            __w.Write("\" style=\"width: 892px;\"/></td>\r\n                </tr>\r\n                <tr>" +
                    "\r\n                    <td valign=\"top\"><label for=\"text\">");
            #line default
            #line hidden
            
            #line 830 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 29220, 19, false } );
            __w.Write(GARTATRO.Tr.Do("Text", GARTATRO.Tr.TranslationEncoding.None));
            
            #line default
            #line hidden
            
            #line 830 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 29239, 93, true } );
            __w.Write(":</label></td>\r\n                    <td><textarea id=\"text\" name=\"text\" cols" +
                    "=\"110\" rows=\"10\">");
            #line default
            #line hidden
            
            #line 831 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 29332, 14, false } );
            // The rebuilt HTML, with its rewritten links, is HTML-encoded so the textarea shows it
            // as editable source.
            __w.Write(HttpUtility.HtmlEncode(msg));
            #line default
            #line hidden
            
            #line 831 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 29346, 109, true } );
            __w.Write("</textarea></td>\r\n                </tr>\r\n                <tr>\r\n                    <" +
                    "td><label for=\"category\">");
            #line default
            #line hidden
            
            #line 834 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 29455, 23, false } );
            __w.Write(GARTATRO.Tr.Do("Category", GARTATRO.Tr.TranslationEncoding.None));
            
            #line default
            #line hidden
            
            #line 834 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 29478, 134, true } );
            __w.Write(":</label></td>\r\n                    <td>\r\n                        <select id=\"cate" +
                    "gory\" name=\"category\">\r\n                            ");
            #line default
            #line hidden
            
            #line 836 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 29612, 479, false } );
            
            #line default
            #line hidden
            
            #line 836 "KnowledgebasePageActions.aspx"
            // Holds the KBCategory cache lock while this form's category options are written, as
            // the other forms do.
            lock (GARTATRO.Controllers.CacheController.GetFromCache(GARTATRO.Enums.CacheItem.KBCategory)) {
                foreach (var cat in GARTATRO.Controllers.KBCategoryController.GetClonedCachedKbCategories().Values) {
                    // Uses the same session test as the other two forms: the id must be a key with
                    // the value true.
                    if (((Dictionary<int, bool>)(this.Session["kbcategories"])).ContainsKey(cat.KBCatergoryID) && ((Dictionary<int, bool>)(this.Session["kbcategories"]))[cat.KBCatergoryID]) {
                        
                        #line default
                        #line hidden
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 30091, 57, true } );
            __w.Write("\r\n                                        <option value=\"");
            #line default
            #line hidden
            
            #line 840 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 30148, 29, false } );
            __w.Write(HttpUtility.HtmlEncode(cat.KBCatergoryID));
            #line default
            #line hidden
            
            #line 840 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 30177, 2, true } );
            __w.Write("\">");
            #line default
            #line hidden
            
            #line 840 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 30179, 19, false } );
            // Writes cat.Name rather than GetNameTranslation(), so this list shows untranslated
            // names. No option is preselected.
            __w.Write(HttpUtility.HtmlEncode(cat.Name));
            #line default
            #line hidden
            
            #line 840 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 30198, 43, true } );
            __w.Write("</option>\r\n                                ");
            #line default
            #line hidden
            
            #line 841 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 30241, 41, false } );
            
            #line default
            #line hidden
            
            #line 841 "KnowledgebasePageActions.aspx"
                    }
                }
            
            #line default
            #line hidden
            
            #line 841 "KnowledgebasePageActions.aspx"
            }

            #line default
            #line hidden
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 30282, 246, true } );
            // Opens a files table without the top margin that the edit form uses, and with a fixed
            // 55px label width.
            __w.Write("\r\n                        </select>\r\n                    </td>\r\n                </" +
                    "tr>\r\n        </table>\r\n\r\n        <table>\r\n            <tbody>\r\n              " +
                    "  <tr>\r\n                    <td valign=\"top\"><label for=\"kbfiles\" style=\"width" +
                    ": 55px;\">");
            #line default
            #line hidden
            
            #line 853 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 30528, 20, false } );
            __w.Write(GARTATRO.Tr.Do("Files", GARTATRO.Tr.TranslationEncoding.None));
            
            #line default
            #line hidden
            
            #line 853 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 30548, 164, true } );
            __w.Write(":</label></td>\r\n                    <td>\r\n                        <div style=\"" +
                    "position: relative;\">\r\n                            <a id=\"ButtonBrowseOverlap\"" +
                    " title=\"");
            #line default
            #line hidden
            
            #line 854 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 30712, 96, false } );
            __w.Write(GARTATRO.Tr.Do("Drag & drop documents on the text area above to add multiple attachment" +
                            "s at once", GARTATRO.Tr.TranslationEncoding.None));
            
            #line default
            #line hidden
            
            #line 854 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 30808, 104, true } );
            __w.Write(".\" class=\"btn infoIcon\" style=\"position: absolute; top: -2px; left: -6px; z-i" +
                    "ndex: 2;\"><img alt=\"\" src=\"");
            #line default
            #line hidden
            
            #line 854 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 30912, 25, false } );
            __w.Write(GARTATRO.General.PathPrefix());
            #line default
            #line hidden
            
            #line 854 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 30937, 75, true } );
            __w.Write("images/icon-paperclip.png\" align=\"absbottom\" width=\"16\" height=\"16\"/>&nbsp;");
            #line default
            #line hidden
            
            #line 854 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 31012, 30, false } );
            __w.Write(GARTATRO.Tr.Do("Add attachment", GARTATRO.Tr.TranslationEncoding.None));
            
            #line default
            #line hidden
            
            #line 854 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 31042, 312, true } );
            __w.Write("</a>\r\n                            <input type=\"file\" id=\"attachments\" name=\"attachments[]\" class=\"MultiFile\"/>\r\n                        </div>\r\n                    </td>\r\n                </tr>\r\n                <tr>\r\n                    <td valign=\"top\"><label>");
            #line default
            #line hidden
            
            #line 855 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 31354, 33, false } );
            // The label Ticket attachments introduces the list of the ticket's own files written
            // below.
            __w.Write(GARTATRO.Tr.Do("Ticket attachments", GARTATRO.Tr.TranslationEncoding.None));
            
            #line default
            #line hidden
            
            #line 855 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 31387, 256, true } );
            // The currentfiles list here has no display: none, so the ticket's files show as soon
            // as the page loads.
            __w.Write(":</label></td>\r\n                    <td valign=\"top\">&nbsp;</td>\r\n                </tr>\r\n        </table>\r\n        <ul id=\"currentfiles\">\r\n");
            #line default
            #line hidden
            
            #line 868 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 31643, 144, false } );
            
            #line default
            #line hidden
            
            #line 868 "KnowledgebasePageActions.aspx"
                    // Runs over every attachment of the ticket's notes, in the order the query
                    // returned them.
                    foreach (DataRow dr in attachmentsDataSource.Rows)
                    {
                        // Leaves out files already turned into inline links above, so each file
                        // appears in only one place. A file whose lookup failed during the rewrite
                        // was never added to replacedIds and is still listed here.
                        if (!replacedIds.Contains(dr["fileid"].ToString()))
                        {
                        
            #line default
            #line hidden
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 31787, 83, true } );
            __w.Write("    \r\n                    <li><div class=\"MultiFile-label ExistingFile\" data" +
                    "-name=\"");
            #line default
            #line hidden
            
            #line 870 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 31870, 18, false } );
            // Places the fileid, not a content id as in the edit form, into a data-name attribute.
            __w.Write(HttpUtility.HtmlEncode(dr["fileid"]));
            #line default
            #line hidden
            
            #line 870 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 31888, 123, true } );
            __w.Write("\">\r\n                        <a href=\"#\">x</a>\r\n                        <span cla" +
                    "ss=\"MultiFile-title\" title=\"File selected: ");
            #line default
            #line hidden
            
            #line 872 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 32011, 20, false } );
            __w.Write(HttpUtility.HtmlEncode(dr["filename"]));
            #line default
            #line hidden
            
            #line 872 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 32031, 42, true } );
            __w.Write("\">\r\n                            <img src=\"");
            #line default
            #line hidden
            
            #line 873 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 32073, 27, false } );
            __w.Write(GARTATRO.General.PathPrefix());
            #line default
            #line hidden
            
            #line 873 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 32100, 7, true } );
            __w.Write("images/");
            #line default
            #line hidden
            
            #line 873 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 32107, 48, false } );
            // The icon is again chosen by GetIcon from the file name. This img tag is closed with
            // > instead of />, unlike the others.
            __w.Write(GARTATRO.General.GetIcon(dr["filename"].ToString()));
            #line default
            #line hidden
            
            #line 873 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 32155, 83, true } );
            __w.Write("\" alt=\"\" width=\"16\" height=\"16\" align=\"absbottom\">\r\n                       " +
                    "     <b>");
            #line default
            #line hidden
            
            #line 874 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 32238, 19, false } );
            __w.Write(HttpUtility.HtmlEncode(dr["filename"]));
            #line default
            #line hidden
            
            #line 874 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 32257, 90, true } );
            __w.Write("</b>\r\n                        </span>\r\n                    </div></li>  \r\n      " +
                    "          ");
            #line default
            #line hidden
            
            #line 877 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 32347, 22, false } );
            
            #line default
            #line hidden
            
            #line 877 "KnowledgebasePageActions.aspx"
                        }
                    }
                
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 32369, 185, true } );
            __w.Write("\r\n        </ul>\r\n\r\n        <input type=\"hidden\" id=\"inlineattachments\" name=" +
                    "\"inlineattachments\" value=\"0\"/>\r\n        <input type=\"hidden\" id=\"filestodel" +
                    "ete\" name=\"filestodelete\" value=\"");
            #line default
            #line hidden
            
            #line 882 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 32554, 14, false } );
            // HtmlEncode leaves the | separators and digits unchanged, so the posted value matches
            // the string built above.
            __w.Write(HttpUtility.HtmlEncode(fileidstodelete));
            #line default
            #line hidden
            
            #line 882 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 32568, 9, true } );
            __w.Write("\"/>\r\n    ");
            #line default
            #line hidden
            
            #line 883 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 32577, 7, false } );
            #line default
            #line hidden
            
        }
        
        /// <summary>
        /// Applies the page settings, runs InitializeCulture, creates the four forms in a fixed
        /// order, adds each one as a child of the page, and finally routes page rendering to
        /// __Render__control1. The order of the AddParsedSubObject calls sets the Controls indexes
        /// 0 to 3 that the render method uses.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(knowledgebase_knowledgebasepageactions_aspx @__ctrl) {

            #line 1 "KnowledgebasePageActions.aspx"
            // Sends the response as UTF-8, so translated labels and article text keep their
            // characters.
            this.ResponseEncoding = "utf-8";
            
            #line default
            #line hidden
            #line 1 "KnowledgebasePageActions.aspx"
            // With view state off, the forms carry no view state field, and everything the page
            // needs must come from the request and the session.
            this.EnableViewState = false;
            
            #line default
            #line hidden
            #line 1 "KnowledgebasePageActions.aspx"
            // Event validation is off, so posted values are not checked against the values this
            // page rendered.
            this.EnableEventValidation = false;
            
            #line default
            #line hidden
            // Runs before any control is built, so culture settings are in place for everything
            // created and rendered after this point.
            this.InitializeCulture();


            #line 72 "KnowledgebasePageActions.aspx"
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl1;
            // The first form built, addkbfrm.
            @__ctrl1 = this.@__BuildControladdkbfrm();


            #line default
            #line hidden
            // Children are added through IParserAccessor, the same path the page parser uses for
            // controls declared in markup.
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            
            #line 72 "KnowledgebasePageActions.aspx"
            // Being added first makes addkbfrm Controls[0].
            @__parser.AddParsedSubObject(@__ctrl1);


            #line default
            #line hidden

            #line 284 "KnowledgebasePageActions.aspx"
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl2;
            // The second form built, addkbfrm2.
            @__ctrl2 = this.@__BuildControladdkbfrm2();


            #line default
            #line hidden
            
            #line 284 "KnowledgebasePageActions.aspx"
            // Added second, so addkbfrm2 is Controls[1].
            @__parser.AddParsedSubObject(@__ctrl2);


            #line default
            #line hidden

            #line 644 "KnowledgebasePageActions.aspx"
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl3;
            // The third form built, altertextlanguagesfrm, which becomes Controls[2] on the next
            // add.
            @__ctrl3 = this.@__BuildControlaltertextlanguagesfrm();


            #line default
            #line hidden
            
            #line 644 "KnowledgebasePageActions.aspx"
            @__parser.AddParsedSubObject(@__ctrl3);


            #line default
            #line hidden

            #line 738 "KnowledgebasePageActions.aspx"
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl4;
            // The fourth form built, addkbtickfrm.
            @__ctrl4 = this.@__BuildControladdkbtickfrm();


            #line default
            #line hidden
            
            #line 738 "KnowledgebasePageActions.aspx"
            // Added last, so addkbtickfrm is Controls[3].
            @__parser.AddParsedSubObject(@__ctrl4);


            #line default
            #line hidden
            // From here on, the page's output is whatever __Render__control1 writes. A form
            // appears only when that method calls RenderControl on it by index.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }

        /// <summary>
        /// The page's render method. It sets response buffering and cache headers and then writes
        /// exactly one fragment, chosen by the action request value and only when the request is
        /// not a postback. A postback, or an action that matches no branch, gets an empty body.
        /// parameterContainer is the page itself, so its Controls are the four forms.
        /// </summary>
        private void @__Render__control1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {


            #line 4 "KnowledgebasePageActions.aspx"
            
            // Opens the first traced chunk at offset 500 in the markup. There is no earlier chunk,
            // so no End call comes before it.
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 500, 174, false } );

            
            #line default
            #line hidden
            
            #line 4 "KnowledgebasePageActions.aspx"
            // Buffering collects the whole fragment before it is sent, so the headers set next
            // still apply.
            Response.BufferOutput = true;
            
            #line default
            #line hidden
            
            #line 5 "KnowledgebasePageActions.aspx"
            // Together with the next line, this keeps browsers and proxies from reusing an earlier
            // fragment, which matters because the output depends on the session and on the user's
            // permissions.
            Response.CacheControl = "no-cache";
            
            #line default
            #line hidden
            
            #line 6 "KnowledgebasePageActions.aspx"
            // Expires is in minutes; -1 marks the response as already expired.
            Response.Expires = -1;
            
            #line default
            #line hidden
            
            #line 7 "knowledgebasePageActions.aspx"
    // Action names are compared with ==, which is case-sensitive, so "AddKnowledge" matches no
    // branch. Each branch also requires !IsPostBack.
    if (Request["action"] == "addknowledge" && !IsPostBack)
    {
        
            #line default
            #line hidden
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 674, 2413, true } );
            // (no markup)
            #line default
            #line hidden
            __PageInspector_EndRenderTracing( new object[] { __w } );
            
            #line 74 "KnowledgebasePageActions.aspx"
             // Renders addkbfrm, which the control tree put at index 0.
             parameterContainer.Controls[0].RenderControl(__w);
            
            #line default
            #line hidden
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 5743, 2, true } );
            __w.Write("\r\n");
            #line default
            #line hidden
            
            #line 75 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 5745, 74, false } );
            
            #line default
            #line hidden
            
            #line 75 "KnowledgebasePageActions.aspx"
    }
    else if (Request["action"] == "editkbarticle" && !IsPostBack)
    {
        
            #line default
            #line hidden
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 5819, 1556, true } );
            // Opens a script block that declares kbid as a JavaScript string for client code on
            // the edit form.
            __w.Write("<script type=\"text/javascript\">\r\n    var kbid = '");
            #line default
            #line hidden
            
            #line 285 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 7375, 21, false } );
            // The kbid value is HTML-encoded before it is placed between single quotes in the
            // script.
            __w.Write(HttpUtility.HtmlEncode(Request["kbid"]));
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 7396, 1888, true } );
            __w.Write("';\r\n</script>\r\n");
            #line default
            #line hidden
            __PageInspector_EndRenderTracing( new object[] { __w } );
            
            #line 287 "KnowledgebasePageActions.aspx"
             // Renders addkbfrm2, at index 1, right after the kbid script.
             parameterContainer.Controls[1].RenderControl(__w);
            
            #line default
            #line hidden
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 16282, 2, true } );
            __w.Write("\r\n");
            #line default
            #line hidden
            
            #line 288 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 16284, 75, false } );
            
            #line default
            #line hidden
            
            #line 288 "KnowledgebasePageActions.aspx"
    }
    else if (!IsPostBack && Request["action"] == "editkblang")
    {
        
            #line default
            #line hidden
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 16359, 580, true } );
            // Client script: when the #languages picker changes, hide every difflangtables table
            // and show #item plus the chosen key. Then show #item1 at startup.
            __w.Write("<script type=\"text/javascript\">\r\n    $(function () {\r\n        $('#languages').change(function () { $('.difflangtables').hide(); $('#item' + $(this).val()).show(); });\r\n        $('#item1').show();\r\n");
            #line default
            #line hidden
            
            #line 316 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 16939, 209, false } );
            
            #line default
            #line hidden
            
            #line 316 "KnowledgebasePageActions.aspx"
                 // Loops over the same enabled-language filter that the form uses, so the hide
                 // calls match the tables the form writes.
                 foreach (var l in ((Dictionary<int, GARTATRO.Models.LanguageModel>)GARTATRO.Controllers.CacheController.GetFromCache(GARTATRO.Enums.CacheItem.Languages)).Where(x=>x.Value.Enabled))
                 {
                    // Key 1 is skipped, because item1 is the table shown at startup. Every other
                    // enabled language gets a hide call, for example $('#item2').hide().
                    if (l.Key != 1)
                    {
                
            #line default
            #line hidden
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 17148, 30, true } );
            __w.Write("\r\n                    $(\'#item");
            #line default
            #line hidden
            
            #line 318 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 17178, 15, false } );
            __w.Write(l.Key);
            #line default
            #line hidden
            
            #line 318 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 17193, 766, true } );
            __w.Write("').hide();\r\n");
            #line default
            #line hidden
            
            #line 337 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 17959, 46, false } );
            
            #line default
            #line hidden
            
            #line 337 "KnowledgebasePageActions.aspx"
                    }
                 }
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 18005, 2647, true } );
            __w.Write("    });\r\n</script>\r\n");
            #line default
            #line hidden
            __PageInspector_EndRenderTracing( new object[] { __w } );
            
            #line 640 "KnowledgebasePageActions.aspx"
             // Renders altertextlanguagesfrm, at index 2, after its script.
             parameterContainer.Controls[2].RenderControl(__w);
            
            #line default
            #line hidden
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 23229, 3, true } );
            __w.Write(" \r\n");
            #line default
            #line hidden
            
            #line 641 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 23232, 83, false } );
            
            #line default
            #line hidden
            
            #line 641 "KnowledgebasePageActions.aspx"
    }
    else if (Request["action"] == "addknowledgebytick" && !IsPostBack)
    {
        
            #line default
            #line hidden
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 23315, 2365, true } );
            // (no markup)
            #line default
            #line hidden
            __PageInspector_EndRenderTracing( new object[] { __w } );
            
            #line 682 "KnowledgebasePageActions.aspx"
             // Renders addkbtickfrm, at index 3.
             parameterContainer.Controls[3].RenderControl(__w);
            
            #line default
            #line hidden
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 32584, 2, true } );
            __w.Write("\r\n");
            #line default
            #line hidden
            
            #line 683 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 32586, 291, false } );
            
            #line default
            #line hidden
            
            #line 683 "KnowledgebasePageActions.aspx"
    }
    else if (Request["action"] == "kbmenuli" && !IsPostBack)
    {
        // Reads the first row of the DataTable kept in Application["hdsetup"]. A missing entry or
        // an empty table throws here.
        DataRow dr = ((DataTable)Application["hdsetup"]).Rows[0];
        // True when kbenabled is set and either kbagentonly is off or the current user is an
        // agent. For example, enabled with agent-only on gives true for an agent and false for
        // everyone else, while kbenabled off gives false in every case.
        var canPopulate = ((bool)dr["kbenabled"] && (((bool)dr["kbagentonly"] && GARTATRO.User.Current().IsAgent()) || !(bool)dr["kbagentonly"]));
        
            #line default
            #line hidden
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 32877, 81, true } );
            __w.Write("\r\n\r\n<script type=\"text/javascript\">\r\n    $(document).ready(function() {\r\n        ");
            #line default
            #line hidden
            
            #line 791 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 32958, 96, false } );
            
            #line default
            #line hidden
            
            #line 791 "KnowledgebasePageActions.aspx"
                   // The menu item is hidden only when the knowledge base is not available to this
                   // user and the user also lacks EditConfiguration. A configuration editor still
                   // sees it even when kbenabled is off.
                   if (!canPopulate && !GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.EditConfiguration)){
                
            #line default
            #line hidden
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 33054, 46, true } );
            // Written inside the document-ready handler, so the hide runs once the page that loads
            // this fragment has its #kbmenuli element.
            __w.Write("\r\n            $(\'#kbmenuli\').hide();\r\n        ");
            #line default
            #line hidden
            
            #line 793 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 33100, 38, false } );
            
            #line default
            #line hidden
            
            #line 793 "KnowledgebasePageActions.aspx"
                   } else {
                
            #line default
            #line hidden
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 33138, 46, true } );
            // In the other case the same element is shown explicitly, so an earlier hide on that
            // page is undone.
            __w.Write("\r\n            $(\'#kbmenuli\').show();\r\n        ");
            #line default
            #line hidden
            
            #line 795 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 33184, 7, false } );
            
            #line default
            #line hidden
            
            #line 795 "KnowledgebasePageActions.aspx"
                   }
                
            #line default
            #line hidden
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 33191, 31, true } );
            // After the script, writes the top menu link to the knowledge base folder under
            // PathPrefix.
            __w.Write("\r\n});\r\n</script>\r\n    <a href=\"");
            #line default
            #line hidden
            
            #line 798 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 33222, 27, false } );
            __w.Write(GARTATRO.General.PathPrefix());
            #line default
            #line hidden
            
            #line 798 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 33249, 46, true } );
            __w.Write("Knowledgebase/\"><span class=\"wspan\"><img src=\"");
            #line default
            #line hidden
            
            #line 798 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 33295, 27, false } );
            __w.Write(GARTATRO.General.PathPrefix());
            #line default
            #line hidden
            
            #line 798 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 33322, 102, true } );
            __w.Write("images/wh-kb.png\" width=\"12\" height=\"12\" border=\"0\" style=\"margin-right:4px;ve" +
                    "rtical-align: middle;\"/>");
            #line default
            #line hidden
            
            #line 798 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 33424, 29, false } );
            __w.Write(GARTATRO.Tr.Do("Knowledgebase", GARTATRO.Tr.TranslationEncoding.None));
            
            #line default
            #line hidden
            
            #line 798 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 33453, 19, true } );
            __w.Write("</span></a>\r\n    \r\n");
            #line default
            #line hidden
            
            #line 799 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 33472, 147, false } );
            
            #line default
            #line hidden
            
            #line 799 "KnowledgebasePageActions.aspx"
    // The dropdown menubox is written only when the user can use the knowledge base and the
    // session lists at least one category, or when the user has EditConfiguration.
    if ((canPopulate && ((Dictionary<int, bool>)(this.Session["kbcategories"])).Count > 0) || GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.EditConfiguration))
    {
        
            #line default
            #line hidden
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 33619, 201, true } );
            // The menubox starts with display: none. The table inside has one column for search
            // and links and, when categories are listed, a second column for those categories.
            __w.Write("\r\n    <div class=\"menubox\" style=\"display:none;\">\r\n         \r\n    <table b" +
                    "order=\"0\" cellspacing=\"0\" cellpadding=\"0\" style=\"background-color:#fff\">\r\n      " +
                    "  <tr>\r\n        <td valign=\"top\">    \r\n        ");
            #line default
            #line hidden
            
            #line 808 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 33820, 97, false } );
            
            #line default
            #line hidden
            
            #line 808 "KnowledgebasePageActions.aspx"
        // The search block uses the first half of the outer test alone, so a configuration editor
        // without categories gets no search box.
        if (canPopulate && ((Dictionary<int, bool>)(this.Session["kbcategories"])).Count > 0)
        {
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 33917, 72, true } );
            __w.Write("\r\n        <div class=\"menutopbox\" style=\"border-top:1px solid #CCCCCC;\">");
            #line default
            #line hidden
            
            #line 810 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 33989, 36, false } );
            __w.Write(GARTATRO.Tr.Do("Knowledgebase Search", GARTATRO.Tr.TranslationEncoding.None));
            
            #line default
            #line hidden
            
            #line 810 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 34025, 524, true } );
            // Client script: pressing Enter in #kbsearchinmenu trims the text. Under 3 characters,
            // it shows #kbsearchtooshort and stops; for example, "ab" is rejected. Otherwise it
            // posts the text to the setkbsearch action and then navigates.
            __w.Write("</div>\r\n        <div style=\"padding:4px;\">\r\n            <table width=\"100%\" border=\"0\" cellpadding=\"2\" cellspacing=\"0\">\r\n                <tr>\r\n                    <td>\r\n                        <input type=\"text\" id=\"kbsearchinmenu\" name=\"search\"/>\r\n                        <script type=\"text/javascript\">\r\n                            $(document).on('keypress', '#kbsearchinmenu', function (e) {\r\n                                if (e.which != 13) return;\r\n                                var text = $.trim($(this).val());\r\n                                if (text.length < 3) { $('#kbsearchtooshort').show(); return false; }\r\n                                $.post('");
            #line default
            #line hidden
            
            #line 815 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 34549, 27, false } );
            __w.Write(GARTATRO.General.PathPrefix());
            #line default
            #line hidden
            
            #line 815 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 34576, 295, true } );
            // After the post, the script replaces the page name and everything after it in the
            // request URL with Default.aspx?srch= plus the URL-encoded search text. The search
            // therefore lands on the Default page in the same folder.
            __w.Write("Knowledgebase/KnowledgebasePageActions.aspx?action=setkbsearch', { search: text }, function () {\r\n                                    window.location = this.url.replace(/KnowledgebasePageActions\\.aspx.*$/, 'Default.aspx?srch=' + encodeURIComponent(text));\r\n                                });\r\n                                return false;\r\n                            });\r\n                        </script>\r\n                        <label id=\"kbsearchtooshort\" style=\"display: none;\">");
            #line default
            #line hidden
            
            #line 817 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 34871, 25, false } );
            // Label text for the too-short message. A literal "!" is appended right after it.
            __w.Write(GARTATRO.Tr.Do("Too short",GARTATRO.Tr.TranslationEncoding.None));
            
            #line default
            #line hidden
            
            #line 817 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 34896, 194, true } );
            __w.Write("!</label>\r\n                        <div id=\"kbsearchpreviewinmenu\" style=\"display: no" +
                    "ne;\"></div>\r\n                    </td>\r\n                </tr>\r\n            </" +
                    "table>\r\n        </div>\r\n        ");
            #line default
            #line hidden
            
            #line 822 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 35090, 347, false } );
            
            #line default
            #line hidden
            
            #line 822 "KnowledgebasePageActions.aspx"
        }
            // The Knowledgebase links block needs canPopulate, so a configuration editor for whom
            // it is false sees only the configuration links.
            if (canPopulate){
                // The third alternative requires Count > 0, which already satisfies the second, so
                // in effect the block shows for users with EditConfiguration or with a non-empty
                // kbcategories dictionary.
                if(GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.EditConfiguration) || ((Dictionary<int, bool>)(this.Session["kbcategories"])).Count > 0 || (GARTATRO.User.Current().IsAgent() && ((Dictionary<int, bool>)(this.Session["kbcategories"])).Count > 0 && ((Dictionary<int, bool>)(this.Session["kbcategories"])).ContainsValue(true))){
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 35437, 76, true } );
            __w.Write("\r\n            <div class=\"menutopbox\" style=\"border-top:1px solid #CCCCCC;\">");
            #line default
            #line hidden
            
            #line 824 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 35513, 29, false } );
            __w.Write(GARTATRO.Tr.Do("Knowledgebase", GARTATRO.Tr.TranslationEncoding.None));
            
            #line default
            #line hidden
            
            #line 824 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 35542, 145, true } );
            __w.Write("</div>\r\n                <div style=\"padding:4px;\">\r\n                <table w" +
                    "idth=\"100%\" border=\"0\" cellpadding=\"2\" cellspacing=\"0\">\r\n            ");
            #line default
            #line hidden
            
            #line 827 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 35687, 264, false } );
            
            #line default
            #line hidden
            
            #line 827 "KnowledgebasePageActions.aspx"
             // Inside the canPopulate branch this reduces to the same two conditions, so the
             // Knowledgebase link row appears whenever its block does.
             if ((canPopulate && ((Dictionary<int, bool>)(this.Session["kbcategories"])).Count > 0) || GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.EditConfiguration))
            {
                
            #line default
            #line hidden
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 35951, 66, true } );
            __w.Write(" \r\n                <tr>\r\n                <td width=\"16\"><img src=\"");
            #line default
            #line hidden
            
            #line 829 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 36017, 27, false } );
            __w.Write(GARTATRO.General.PathPrefix());
            #line default
            #line hidden
            
            #line 829 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 36044, 107, true } );
            __w.Write("images/cards-stack.png\" width=\"16\" height=\"16\" alt=\"\"/></td>\r\n                " +
                    "<td class=\"stippel\"><a href=\"");
            #line default
            #line hidden
            
            #line 830 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 36151, 27, false } );
            __w.Write(GARTATRO.General.PathPrefix());
            #line default
            #line hidden
            
            #line 830 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 36178, 28, true } );
            __w.Write("Knowledgebase/Default.aspx\">");
            #line default
            #line hidden
            
            #line 830 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 36206, 29, false } );
            __w.Write(GARTATRO.Tr.Do("Knowledgebase", GARTATRO.Tr.TranslationEncoding.None));
            
            #line default
            #line hidden
            
            #line 830 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 36235, 46, true } );
            __w.Write("</a></td>\r\n                </tr>\r\n            ");
            #line default
            #line hidden
            
            #line 832 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 36281, 481, false } );
            
            #line default
            #line hidden
            
            #line 832 "KnowledgebasePageActions.aspx"
            }
                // New Article shows when canPopulate holds and the user has EditConfiguration.
                // Otherwise it needs an agent with AlterKnowledgebaseArticles whose kbcategories
                // contains at least one true value. The repeated Count test and canPopulate !=
                // false add nothing beyond canPopulate and a single Count > 0.
                if((canPopulate && GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.EditConfiguration)) || ((GARTATRO.User.Current().IsAgent() && canPopulate!=false && ((Dictionary<int, bool>)(this.Session["kbcategories"])).Count > 0 && ((Dictionary<int, bool>)(this.Session["kbcategories"])).Count > 0 && ((Dictionary<int, bool>)(this.Session["kbcategories"])).ContainsValue(true)) && GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.AlterKnowledgebaseArticles))){
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 36762, 54, true } );
            __w.Write("\r\n                <tr>\r\n                <td><img src=\"");
            #line default
            #line hidden
            
            #line 835 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 36816, 27, false } );
            __w.Write(GARTATRO.General.PathPrefix());
            #line default
            #line hidden
            
            #line 835 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 36843, 124, true } );
            __w.Write("images/card--plus.png\" align=\"absbottom\" width=\"16\" height=\"16\" alt=\"\"/></td" +
                    ">\r\n                <td class=\"stippel\"><a href=\"");
            #line default
            #line hidden
            
            #line 836 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 36967, 27, false } );
            __w.Write(GARTATRO.General.PathPrefix());
            #line default
            #line hidden
            
            #line 836 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 36994, 34, true } );
            // new=1 is passed in the query string to Default.aspx.
            __w.Write("Knowledgebase/Default.aspx?new=1\">");
            #line default
            #line hidden
            
            #line 836 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 37028, 27, false } );
            __w.Write(GARTATRO.Tr.Do("New Article", GARTATRO.Tr.TranslationEncoding.None));
            
            #line default
            #line hidden
            
            #line 836 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 37055, 46, true } );
            __w.Write("</a></td>\r\n                </tr>\r\n            ");
            #line default
            #line hidden
            
            #line 838 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 37101, 7, false } );
            
            #line default
            #line hidden
            
            #line 838 "KnowledgebasePageActions.aspx"
            }
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 37108, 59, true } );
            __w.Write("\r\n                </table>\r\n            </div>   \r\n        ");
            #line default
            #line hidden
            
            #line 841 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 37167, 98, false } );
            
            #line default
            #line hidden
            
            #line 841 "KnowledgebasePageActions.aspx"
                }
            }
            // Shown to any user with EditConfiguration, whether or not canPopulate holds, as long
            // as the outer menubox condition let the menu be written.
            if (GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.EditConfiguration))
           {
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 37265, 330, true } );
            // The Configuration heading is a fixed string that does not go through Tr.Do, unlike
            // the other headings.
            __w.Write("\r\n        <div class=\"menutopbox\" style=\"border-top:1px solid #CCCCCC;\">Configuration</div>\r\n            <div style=\"padding:4px;\">\r\n                <table width=\"100%\" border=\"0\" cellpadding=\"2\" cellspacing=\"0\">\r\n                <tr>\r\n                        <td width=\"16\"><img width=\"16\" height=\"16\" alt=\"\" src=\"");
            #line default
            #line hidden
            
            #line 844 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 37595, 27, false } );
            __w.Write(GARTATRO.General.PathPrefix());
            #line default
            #line hidden
            
            #line 844 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 37622, 87, true } );
            __w.Write("images/cards--pencil.png\"/></td>\r\n                        <td class=\"stippel\"><" +
                    "a href=\"");
            #line default
            #line hidden
            
            #line 845 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 37709, 27, false } );
            __w.Write(GARTATRO.General.PathPrefix());
            #line default
            #line hidden
            
            #line 845 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 37736, 180, true } );
            __w.Write("Knowledgebase/KnowledgebaseOptions\" id=\"hdkb\">Knowledgebase Options</a></td>\r\n  " +
                    "                  </tr>\r\n                    <tr>\r\n                        <t" +
                    "d width=\"16\"><img src=\"");
            #line default
            #line hidden
            
            #line 848 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 37916, 27, false } );
            __w.Write(GARTATRO.General.PathPrefix());
            #line default
            #line hidden
            
            #line 848 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 37943, 127, true } );
            __w.Write("images/card-import.png\" width=\"16\" height=\"16\" align=\"absbottom\" /></td>\r\n   " +
                    "                     <td class=\"stippel\"><a href=\"");
            #line default
            #line hidden
            
            #line 849 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 38070, 27, false } );
            __w.Write(GARTATRO.General.PathPrefix());
            #line default
            #line hidden
            
            #line 849 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 38097, 182, true } );
            __w.Write("Knowledgebase/KnowledgebaseOptions/ImportKnowledgebase.aspx\" id=\"kbimport\">Import" +
                    " Articles</a></td>\r\n                    </tr>\r\n                </table>" +
                    "\r\n            </div>\r\n        ");
            #line default
            #line hidden
            
            #line 852 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 38279, 7, false } );
            
            #line default
            #line hidden
            
            #line 852 "KnowledgebasePageActions.aspx"
            }
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 38286, 43, true } );
            __w.Write("\r\n                \r\n        </td>\r\n        ");
            #line default
            #line hidden
            
            #line 856 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 38329, 97, false } );
            
            #line default
            #line hidden
            
            #line 856 "KnowledgebasePageActions.aspx"
        // The categories column needs both canPopulate and a non-empty session dictionary. Without
        // it, the menu has just the single column.
        if (canPopulate && ((Dictionary<int, bool>)(this.Session["kbcategories"])).Count > 0)
        {
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 38426, 106, true } );
            __w.Write("\r\n        <td valign=\"top\" class=\"stipleft\"><div class=\"menutopbox\" style=\"b" +
                    "order-top:1px solid #CCCCCC;\">");
            #line default
            #line hidden
            
            #line 858 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 38532, 34, false } );
            __w.Write(GARTATRO.Tr.Do("Article Categories", GARTATRO.Tr.TranslationEncoding.None));
            
            #line default
            #line hidden
            
            #line 858 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 38566, 156, true } );
            __w.Write("</div>\r\n            <div style=\"padding:4px;\">\r\n            <table width=\"100%\"" +
                    " border=\"0\" cellpadding=\"2\" cellspacing=\"0\" id=\"kbmenutbl\">\r\n                " +
                    "");
            #line default
            #line hidden
            
            #line 861 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 38722, 438, false } );
            
            #line default
            #line hidden
            
            #line 861 "KnowledgebasePageActions.aspx"
            // The menu's category list takes the same KBCategory cache lock as the forms.
            lock (GARTATRO.Controllers.CacheController.GetFromCache(GARTATRO.Enums.CacheItem.KBCategory)) {
                foreach (var cat in GARTATRO.Controllers.KBCategoryController.GetClonedCachedKbCategories().Values)
                {
                    // The test differs from the forms. A category with UserAccess is listed for
                    // anyone, and for an agent any key in kbcategories counts, even one set to
                    // false. For example, {4: false} hides category 4 in the forms, but an agent
                    // still sees it here.
                    if (cat.UserAccess || (GARTATRO.User.Current().IsAgent() && ((Dictionary<int, bool>)(this.Session["kbcategories"])).ContainsKey(cat.KBCatergoryID)))
                    {
                        
            #line default
            #line hidden
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 39160, 250, true } );
            __w.Write("\r\n                                <tr>\r\n                                    <td>\r" +
                    "\n                                        <div style=\"position: relative;\">\r" +
                    "\n                                            <span class=\"kbmenudot\" style=\"b" +
                    "ackground-color: ");
            #line default
            #line hidden
            
            #line 865 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 39410, 21, false } );
            // The category color goes into the style attribute twice, for background and for text,
            // HTML-encoded each time.
            __w.Write(HttpUtility.HtmlEncode(cat.Color));
            #line default
            #line hidden
            
            #line 865 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 39431, 10, true } );
            __w.Write("; color:  ");
            #line default
            #line hidden
            
            #line 865 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 39441, 21, false } );
            __w.Write(HttpUtility.HtmlEncode(cat.Color));
            #line default
            #line hidden
            
            #line 865 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 39462, 210, true } );
            __w.Write(";\"></span>\r\n                                        </div>\r\n                " +
                    "                    </td>\r\n                                    <td class=" +
                    "\"stippel\">\r\n                                        <a href=\"");
            #line default
            #line hidden
            
            #line 869 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 39672, 27, false } );
            __w.Write(GARTATRO.General.PathPrefix());
            #line default
            #line hidden
            
            #line 869 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 39699, 33, true } );
            // Each category links to Default.aspx with its id as catid. On the add form, that same
            // catid value preselects the matching option.
            __w.Write("Knowledgebase/Default.aspx?catid=");
            #line default
            #line hidden
            
            #line 869 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 39732, 29, false } );
            // The id is written without encoding; it is an int, so only digits reach the URL.
            __w.Write(cat.KBCatergoryID);
            #line default
            #line hidden
            
            #line 869 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 39761, 81, true } );
            __w.Write("\">\r\n                                            <span style=\"margin-left: 10px;" +
                    "\">");
            #line default
            #line hidden
            
            #line 870 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 39842, 36, false } );
            __w.Write(HttpUtility.HtmlEncode(cat.GetNameTranslation()));
            #line default
            #line hidden
            
            #line 870 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 39878, 120, true } );
            __w.Write("</span>\r\n                                        </a>\r\n                        " +
                    "                &nbsp;<span class=\"lgr\">(");
            #line default
            #line hidden
            
            #line 872 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 39998, 28, false } );
            // Shows the article count in parentheses, next to the category name.
            __w.Write(HttpUtility.HtmlEncode(cat.ArticleCount));
            #line default
            #line hidden
            
            #line 872 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 40026, 127, true } );
            __w.Write(")</span>&nbsp;\r\n                                    </td>\r\n                     " +
                    "           </tr> \r\n                            ");
            #line default
            #line hidden
            
            #line 875 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 40153, 62, false } );
            
            #line default
            #line hidden
            
            #line 875 "KnowledgebasePageActions.aspx"
                    }
                }
            }

            #line default
            #line hidden
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 40215, 61, true } );
            __w.Write("\r\n            </table>\r\n            </div></td>\r\n            ");
            #line default
            #line hidden
            
            #line 877 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 40276, 7, false } );
            
            #line default
            #line hidden
            
            #line 877 "KnowledgebasePageActions.aspx"
        }
        
            #line default
            #line hidden
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 40283, 43, true } );
            // Closes the row, the table and the menubox div that the outer menubox condition
            // opened.
            __w.Write("\r\n        </tr>\r\n    </table>\r\n    </div>\r\n");
            #line default
            #line hidden
            
            #line 880 "KnowledgebasePageActions.aspx"
            __PageInspector_EndRenderTracing( new object[] { __w } );
            __PageInspector_BeginRenderTracing( new object[] { __w, @"/Knowledgebase/KnowledgebasePageActions.aspx", 40326, 10, false } );
            
            #line default
            #line hidden
            
            #line 880 "KnowledgebasePageActions.aspx"
    }
    }

            #line default
            #line hidden
            // Closes the last traced chunk, so no chunk stays open after the page finishes
            // rendering.
            __PageInspector_EndRenderTracing( new object[] { __w } );
            
        }
        
        /// <summary>
        /// Called by the page framework before the page life cycle begins. The order matters: the
        /// base setup runs first, then the string resource pointer is set, then the control tree is
        /// built, and the file dependencies are registered last.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            // The base class must initialize before the control tree is built on this page.
            base.FrameworkInitialize();
            // Passes the shared __stringResource with offset 0, which the page keeps as its string
            // resource pointer.
            this.SetStringResourcePointer(global::ASP.knowledgebase_knowledgebasepageactions_aspx.@__stringResource, 0);
            // Passes the page itself as the root, so the forms become the page's own children and
            // __Render__control1 is set as the page's renderer.
            this.@__BuildControlTree(this);
            // Registers the paths gathered in the constructor. This relies on the constructor
            // having filled __fileDependencies before this method runs.
            this.AddWrappedFileDependencies(global::ASP.knowledgebase_knowledgebasepageactions_aspx.@__fileDependencies);
        }
        
        /// <summary>
        /// Returns one fixed value, identical for every instance of this page class.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            // The constant does not depend on the request or the instance.
            return -1744533991;
        }
        
        /// <summary>
        /// Entry point for IHttpHandler. It hands the context to Page.ProcessRequest, which runs
        /// the page life cycle and, through it, the render path above.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            // No work is added before or after the base call.
            base.ProcessRequest(context);
        }
    }
}
