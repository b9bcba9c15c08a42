/*
 * Shows the comments for one asset inside the asset master page's "assetdetail" area. The first
 * instance records the page's file dependencies in static fields. FrameworkInitialize then builds
 * a control tree whose content template sets a render delegate, so all page logic runs in
 * __RenderContent2 while the response is written. That method checks the user's permission, parses
 * AssetID, loads the asset's comments newest first, and writes a client script, an optional Add
 * link and a table with one row per comment. Every written chunk is wrapped in begin/end tracing
 * calls, which call a reflected helper type and do nothing when it cannot be loaded.
 */
namespace ASP {
    using System;
    using System.Data;
    using System.Linq;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    
    
    /// <summary>
    /// Page and HTTP handler for the comments view; IReadOnlySessionState gives the request
    /// read-only access to session state, so the page can read but not change it.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class assetcomments_aspx : System.Web.UI.Page, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        /// <summary>
        /// Shared by all instances; it flips to true once the dependency list has been built, so
        /// later constructions skip that work.
        /// </summary>
        private static bool @__initialized;
        
        
        /// <summary>
        /// Holds the wrapped dependency list built on first construction; FrameworkInitialize
        /// attaches it to each instance, tying the page to the page file, both master pages and
        /// their code files.
        /// </summary>
        private static object @__fileDependencies;
        
        /// <summary>
        /// Sets the page path on every instance, but builds the dependency list only while the
        /// static flag is still false.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public assetcomments_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/AssetComments.aspx";
            // The flag is set only after the dependencies field is assigned, so a later instance
            // that sees true also finds the list in place.
            if ((ASP.assetcomments_aspx.@__initialized == false)) {
                dependencies = new string[5];
                dependencies[0] = "~/AssetComments.aspx";
                dependencies[1] = "~/asset.master";
                dependencies[2] = "~/asset.master.cs";
                dependencies[3] = "~/main.master";
                dependencies[4] = "~/main.master.cs";
                ASP.assetcomments_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                ASP.assetcomments_aspx.@__initialized = true;
            }
            // ScriptTimeout is in seconds, so 30000000 allows a request about 347 days (30000000 /
            // 86400 ≈ 347.2).
            this.Server.ScriptTimeout = 30000000;
        }
        
        /// <summary>
        /// Casts the context's profile to DefaultProfile; a profile object of any other type makes
        /// the cast throw.
        /// </summary>
        protected System.Web.Profile.DefaultProfile Profile {
            get {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        /// <summary>
        /// Returning false stops the framework from wiring Page_Load-style handlers by name; this
        /// page does all of its work during rendering instead.
        /// </summary>
        protected override bool SupportAutoEvents {
            get {
                return false;
            }
        }
        
        /// <summary>
        /// Typed view of the running application object, cast to global_asax.
        /// </summary>
        protected global_asax ApplicationInstance {
            get {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        /// <summary>
        /// Used as the build method for the "assetdetail" template; it adds no child controls and
        /// only sets a render delegate, so the container calls __RenderContent2 when it renders.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlContent2(System.Web.UI.Control @__ctrl) {
            System.Web.UI.RenderMethod @__renderMethod = new System.Web.UI.RenderMethod(this.@__RenderContent2);
            @__ctrl.SetRenderMethodDelegate(@__renderMethod);
        }
        
        /// <summary>
        /// Writes the whole comment view straight to the writer. Because the permission check and
        /// query run here, they happen at render time and not in an earlier page event. Before each
        /// chunk, a five-element array carrying the writer is passed to begin-tracing; after it, an
        /// array holding only the writer is passed to end-tracing. In this method the last element
        /// of the begin array is true around fixed markup and false around code.
        /// </summary>
        private void @__RenderContent2(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            #line 375 "/AssetComments.aspx"
          // The same _traceParameters variable is reassigned for every begin and end call, so no
          // array is reused across chunks.
          object[] _traceParameters = new object[5]{ @__w, "/AssetComments.aspx", 375, 2, true};
          __PageInspector_BeginRenderTracing(_traceParameters);
          @__w.Write("\r\n");
          _traceParameters = new object[1]{ @__w};
          __PageInspector_EndRenderTracing(_traceParameters);
#line 375 "/AssetComments.aspx"
            
#line default
#line hidden
            #line 377 "/AssetComments.aspx"
          _traceParameters = new object[5]{ @__w, "/AssetComments.aspx", 377, 310, false};
          __PageInspector_BeginRenderTracing(_traceParameters);
            // Keep this first in the method: the asset query and all output below run only after
            // this permission check returns.
            GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.AccessAssetManagement);
        // int.Parse throws when AssetID is missing or not numeric, so such a request fails before
        // the query. The parsed value is used only in the Add link; the query binds the raw
        // string.
        int assetid = int.Parse(Request["AssetID"]);
            // Parameterized query on the asset id. Ordering by commentid descending puts the
            // highest id, and so normally the newest comment, in the first row; the row count also
            // feeds the script below.
            DataTable dt = GARTATRO.DB.ExecuteDataset("select * from tblAssetComments where assetid=@assetid order by commentid desc", true, GARTATRO.DB.NewDBParameter("@assetid", Request["AssetID"]));
            
          _traceParameters = new object[1]{ @__w};
          __PageInspector_EndRenderTracing(_traceParameters);
#line 377 "/AssetComments.aspx"
            
#line default
#line hidden
            #line 687 "/AssetComments.aspx"
          _traceParameters = new object[5]{ @__w, "/AssetComments.aspx", 687, 124, true};
          __PageInspector_BeginRenderTracing(_traceParameters);
            // Opens the script and starts the assignment, so the row count written next completes
            // it: three comments produce "commentCount = 3;".
            @__w.Write("\r\n <script type=\"text/javascript\">\r\n     var commentCount; \r\n     $(document)." +
                    "ready(function ()  {\r\n         commentCount = ");
          _traceParameters = new object[1]{ @__w};
          __PageInspector_EndRenderTracing(_traceParameters);
#line 687 "/AssetComments.aspx"
            
#line default
#line hidden
            #line 811 "/AssetComments.aspx"
          _traceParameters = new object[5]{ @__w, "/AssetComments.aspx", 811, 25, false};
          __PageInspector_BeginRenderTracing(_traceParameters);
            // An integer count, so it is written without HTML encoding.
            @__w.Write(dt.Rows.Count);
          _traceParameters = new object[1]{ @__w};
          __PageInspector_EndRenderTracing(_traceParameters);
#line 811 "/AssetComments.aspx"
            
#line default
#line hidden
            #line 836 "/AssetComments.aspx"
          _traceParameters = new object[5]{ @__w, "/AssetComments.aspx", 836, 4105, true};
          __PageInspector_BeginRenderTracing(_traceParameters);
            // Closes the ready handler and writes the click handlers. They are bound on document,
            // so they also match links added to the page later. prompt returns null on Cancel and
            // an empty string for a blank answer; both are falsy, so no post is sent. The edit
            // prompt is pre-filled with the text of the row's div, which holds the comment written
            // below. Each post reloads the page only in its success callback.
            @__w.Write(";\r\n     });\r\n     // add and edit post the comment to the actions (txtcomment, as their form does), delete asks first; the list then reloads\r\n     function postComment(url, text) {\r\n         if (text) $.post(url, { __VIEWSTATE: '', txtcomment: text }, function () { location.reload(); });\r\n     }\r\n     $(document).on('click', '#addComment', function (e) {\r\n         e.preventDefault();\r\n         postComment(this.href, prompt('Comment:', ''));\r\n     });\r\n     $(document).on('click', '.editrow', function (e) {\r\n         e.preventDefault();\r\n         postComment(this.href, prompt('Comment:', $(this).closest('tr').find('div').text()));\r\n     });\r\n     $(document).on('click', '.deleterow', function (e) {\r\n         e.preventDefault();\r\n         if (confirm('Delete this comment?')) $.post(this.href, function () { location.reload(); });\r\n     });\r\n </script>\r\n");
          _traceParameters = new object[1]{ @__w};
          __PageInspector_EndRenderTracing(_traceParameters);
#line 836 "/AssetComments.aspx"
            
#line default
#line hidden
            #line 4941 "/AssetComments.aspx"
          _traceParameters = new object[5]{ @__w, "/AssetComments.aspx", 4941, 65, false};
          __PageInspector_BeginRenderTracing(_traceParameters);
            // The Add link appears only for users with AddComments. The same check guards the
            // extra header cells and each row's edit/delete cells, so the table stays aligned.
            if (GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.AddComments)) {
                
          _traceParameters = new object[1]{ @__w};
          __PageInspector_EndRenderTracing(_traceParameters);
#line 4941 "/AssetComments.aspx"
            
#line default
#line hidden
            #line 5006 "/AssetComments.aspx"
          _traceParameters = new object[5]{ @__w, "/AssetComments.aspx", 5006, 122, true};
          __PageInspector_BeginRenderTracing(_traceParameters);
                @__w.Write("\r\n    <div style=\"margin:6px;\">\r\n        <a class=\"btn\" id=\"addComment\" href=\"Asset" +
                        "Actions.aspx?action=addcomment&assetId=");
          _traceParameters = new object[1]{ @__w};
          __PageInspector_EndRenderTracing(_traceParameters);
#line 5006 "/AssetComments.aspx"
                
#line default
#line hidden
                #line 5128 "/AssetComments.aspx"
          _traceParameters = new object[5]{ @__w, "/AssetComments.aspx", 5128, 14, false};
          __PageInspector_BeginRenderTracing(_traceParameters);
                // assetid is an int, so encoding leaves it unchanged; it becomes the assetId query
                // value of the add action URL that the #addComment handler posts to.
                @__w.Write(System.Web.HttpUtility.HtmlEncode(assetid));
          _traceParameters = new object[1]{ @__w};
          __PageInspector_EndRenderTracing(_traceParameters);
#line 5128 "/AssetComments.aspx"
                
#line default
#line hidden
                #line 5142 "/AssetComments.aspx"
          _traceParameters = new object[5]{ @__w, "/AssetComments.aspx", 5142, 32, true};
          __PageInspector_BeginRenderTracing(_traceParameters);
                @__w.Write("\" title=\"Add comment\"><img src=\"");
          _traceParameters = new object[1]{ @__w};
          __PageInspector_EndRenderTracing(_traceParameters);
#line 5142 "/AssetComments.aspx"
                
#line default
#line hidden
                #line 5174 "/AssetComments.aspx"
          _traceParameters = new object[5]{ @__w, "/AssetComments.aspx", 5174, 25, false};
          __PageInspector_BeginRenderTracing(_traceParameters);
                // PathPrefix is written before each image path on this page, so icons resolve
                // against the same base wherever the page is served.
                @__w.Write(GARTATRO.General.PathPrefix());
          _traceParameters = new object[1]{ @__w};
          __PageInspector_EndRenderTracing(_traceParameters);
#line 5174 "/AssetComments.aspx"
                
#line default
#line hidden
                #line 5199 "/AssetComments.aspx"
          _traceParameters = new object[5]{ @__w, "/AssetComments.aspx", 5199, 93, true};
          __PageInspector_BeginRenderTracing(_traceParameters);
                @__w.Write("images/comment.png\" width=\"16\" height=\"16\" align=\"absbottom\" /> Add comment</" +
                        "a>\r\n    </div>\r\n");
          _traceParameters = new object[1]{ @__w};
          __PageInspector_EndRenderTracing(_traceParameters);
#line 5199 "/AssetComments.aspx"
                
#line default
#line hidden
                #line 5292 "/AssetComments.aspx"
          _traceParameters = new object[5]{ @__w, "/AssetComments.aspx", 5292, 5, false};
          __PageInspector_BeginRenderTracing(_traceParameters);
            }
          _traceParameters = new object[1]{ @__w};
          __PageInspector_EndRenderTracing(_traceParameters);
#line 5292 "/AssetComments.aspx"
            
#line default
#line hidden
            #line 5297 "/AssetComments.aspx"
          _traceParameters = new object[5]{ @__w, "/AssetComments.aspx", 5297, 361, true};
          __PageInspector_BeginRenderTracing(_traceParameters);
            // The header always has four cells: icon, Date, Comment and Added by.
            // Permission-dependent and filler cells follow.
            @__w.Write("\r\n<table id=\"assetcomments\" width=\"100%\" border=\"0\" cellpadding=\"2\" cellspacing=\"0\">\r\n  <tr>\r\n    <td class=\"tblcell\" style=\"white-space: nowrap\">&nbsp;</td>\r\n    <td class=\"tblcell\" style=\"white-space: nowrap\">Date</td>\r\n    <td class=\"tblcell\">Comment</td>\r\n    <td class=\"tblcell\" style=\"white-space: nowrap\">Added by</td>\r\n");
          _traceParameters = new object[1]{ @__w};
          __PageInspector_EndRenderTracing(_traceParameters);
#line 5297 "/AssetComments.aspx"
            
#line default
#line hidden
            #line 5658 "/AssetComments.aspx"
          _traceParameters = new object[5]{ @__w, "/AssetComments.aspx", 5658, 65, false};
          __PageInspector_BeginRenderTracing(_traceParameters);
            // Adds the edit and delete header cells under the same permission test as the row
            // links. With permission the header and each row have 4 + 2 + 1 = 7 cells; without it,
            // 5. If the two tests diverge, the columns shift.
            if (GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.AddComments)) {
                
          _traceParameters = new object[1]{ @__w};
          __PageInspector_EndRenderTracing(_traceParameters);
#line 5658 "/AssetComments.aspx"
            
#line default
#line hidden
            #line 5723 "/AssetComments.aspx"
          _traceParameters = new object[5]{ @__w, "/AssetComments.aspx", 5723, 138, true};
          __PageInspector_BeginRenderTracing(_traceParameters);
                @__w.Write("    \r\n    <td class=\"tblcell\" style=\"white-space: nowrap\">&nbsp;</td>\r\n    <td class" +
                        "=\"tblcell\" style=\"white-space: nowrap\">&nbsp;</td>\r\n  ");
          _traceParameters = new object[1]{ @__w};
          __PageInspector_EndRenderTracing(_traceParameters);
#line 5723 "/AssetComments.aspx"
                
#line default
#line hidden
                #line 5861 "/AssetComments.aspx"
          _traceParameters = new object[5]{ @__w, "/AssetComments.aspx", 5861, 5, false};
          __PageInspector_BeginRenderTracing(_traceParameters);
            }
          _traceParameters = new object[1]{ @__w};
          __PageInspector_EndRenderTracing(_traceParameters);
#line 5861 "/AssetComments.aspx"
            
#line default
#line hidden
            #line 5866 "/AssetComments.aspx"
          _traceParameters = new object[5]{ @__w, "/AssetComments.aspx", 5866, 94, true};
          __PageInspector_BeginRenderTracing(_traceParameters);
            // The trailing header cell has width 100%, so it takes the spare width and keeps the
            // nowrap columns narrow.
            @__w.Write("  \r\n   <td align=\"right\" valign=\"middle\" class=\"tblcell\" width=\"100%\">&nbsp;" +
                    "</td>\r\n  </tr>\r\n  ");
          _traceParameters = new object[1]{ @__w};
          __PageInspector_EndRenderTracing(_traceParameters);
#line 5866 "/AssetComments.aspx"
            
#line default
#line hidden
            #line 5960 "/AssetComments.aspx"
          _traceParameters = new object[5]{ @__w, "/AssetComments.aspx", 5960, 67, false};
          __PageInspector_BeginRenderTracing(_traceParameters);
        // j counts rows from 1, so odd rows get no class and even rows get "ne". For three
        // comments, only the second row is striped.
        int j=1;
            foreach(DataRow dr in dt.Rows)
            {
                
          _traceParameters = new object[1]{ @__w};
          __PageInspector_EndRenderTracing(_traceParameters);
#line 5960 "/AssetComments.aspx"
            
#line default
#line hidden
            #line 6027 "/AssetComments.aspx"
          _traceParameters = new object[5]{ @__w, "/AssetComments.aspx", 6027, 21, true};
          __PageInspector_BeginRenderTracing(_traceParameters);
                @__w.Write("\r\n  <tr valign=\"top\" ");
          _traceParameters = new object[1]{ @__w};
          __PageInspector_EndRenderTracing(_traceParameters);
#line 6027 "/AssetComments.aspx"
                
#line default
#line hidden
                #line 6048 "/AssetComments.aspx"
          _traceParameters = new object[5]{ @__w, "/AssetComments.aspx", 6048, 25, false};
          __PageInspector_BeginRenderTracing(_traceParameters);
                // The class attribute is written inside the still-open tr tag, before its closing
                // ">" is written below.
                if (j % 2 == 0) {
                    
          _traceParameters = new object[1]{ @__w};
          __PageInspector_EndRenderTracing(_traceParameters);
#line 6048 "/AssetComments.aspx"
                
#line default
#line hidden
                #line 6073 "/AssetComments.aspx"
          _traceParameters = new object[5]{ @__w, "/AssetComments.aspx", 6073, 10, true};
          __PageInspector_BeginRenderTracing(_traceParameters);
                    @__w.Write("class=\"ne\"");
          _traceParameters = new object[1]{ @__w};
          __PageInspector_EndRenderTracing(_traceParameters);
#line 6073 "/AssetComments.aspx"
                    
#line default
#line hidden
                    #line 6083 "/AssetComments.aspx"
          _traceParameters = new object[5]{ @__w, "/AssetComments.aspx", 6083, 5, false};
          __PageInspector_BeginRenderTracing(_traceParameters);
                }
          _traceParameters = new object[1]{ @__w};
          __PageInspector_EndRenderTracing(_traceParameters);
#line 6083 "/AssetComments.aspx"
                
#line default
#line hidden
                #line 6088 "/AssetComments.aspx"
          _traceParameters = new object[5]{ @__w, "/AssetComments.aspx", 6088, 52, true};
          __PageInspector_BeginRenderTracing(_traceParameters);
                @__w.Write(">\r\n    <td align=\"center\" class=\"stippel\"><img src=\"");
          _traceParameters = new object[1]{ @__w};
          __PageInspector_EndRenderTracing(_traceParameters);
#line 6088 "/AssetComments.aspx"
                
#line default
#line hidden
                #line 6140 "/AssetComments.aspx"
          _traceParameters = new object[5]{ @__w, "/AssetComments.aspx", 6140, 25, false};
          __PageInspector_BeginRenderTracing(_traceParameters);
                // Row icon path, prefixed the same way as the Add link image.
                @__w.Write(GARTATRO.General.PathPrefix());
          _traceParameters = new object[1]{ @__w};
          __PageInspector_EndRenderTracing(_traceParameters);
#line 6140 "/AssetComments.aspx"
                
#line default
#line hidden
                #line 6165 "/AssetComments.aspx"
          _traceParameters = new object[5]{ @__w, "/AssetComments.aspx", 6165, 100, true};
          __PageInspector_BeginRenderTracing(_traceParameters);
                @__w.Write("images/comment.png\" width=\"16\" height=\"16\" /></td>\r\n    <td class=\"lef\" style=\"" +
                        "white-space: nowrap\">");
          _traceParameters = new object[1]{ @__w};
          __PageInspector_EndRenderTracing(_traceParameters);
#line 6165 "/AssetComments.aspx"
                
#line default
#line hidden
                #line 6265 "/AssetComments.aspx"
          _traceParameters = new object[5]{ @__w, "/AssetComments.aspx", 6265, 74, false};
          __PageInspector_BeginRenderTracing(_traceParameters);
                // The Added column must hold a DateTime; a null value fails this cast. It is
                // formatted with the current user's DateTimeFormat string.
                @__w.Write(((DateTime)dr["Added"]).ToString(GARTATRO.User.Current().DateTimeFormat));
          _traceParameters = new object[1]{ @__w};
          __PageInspector_EndRenderTracing(_traceParameters);
#line 6265 "/AssetComments.aspx"
                
#line default
#line hidden
                #line 6339 "/AssetComments.aspx"
          _traceParameters = new object[5]{ @__w, "/AssetComments.aspx", 6339, 32, true};
          __PageInspector_BeginRenderTracing(_traceParameters);
                @__w.Write("</td>\r\n    <td class=\"lef\"><div>");
          _traceParameters = new object[1]{ @__w};
          __PageInspector_EndRenderTracing(_traceParameters);
#line 6339 "/AssetComments.aspx"
                
#line default
#line hidden
                #line 6371 "/AssetComments.aspx"
          _traceParameters = new object[5]{ @__w, "/AssetComments.aspx", 6371, 77, false};
          __PageInspector_BeginRenderTracing(_traceParameters);
                @__w.Write(GARTATRO.General.FixMessage(System.Web.HttpUtility.HtmlEncode(dr["Comment"].ToString())));
          _traceParameters = new object[1]{ @__w};
          __PageInspector_EndRenderTracing(_traceParameters);
#line 6371 "/AssetComments.aspx"
                
#line default
#line hidden
                #line 6448 "/AssetComments.aspx"
          _traceParameters = new object[5]{ @__w, "/AssetComments.aspx", 6448, 61, true};
          __PageInspector_BeginRenderTracing(_traceParameters);
                @__w.Write("</div></td>\r\n    <td class=\"lef\" style=\"white-space: nowrap\">");
          _traceParameters = new object[1]{ @__w};
          __PageInspector_EndRenderTracing(_traceParameters);
#line 6448 "/AssetComments.aspx"
                
#line default
#line hidden
                #line 6509 "/AssetComments.aspx"
          _traceParameters = new object[5]{ @__w, "/AssetComments.aspx", 6509, 22, false};
          __PageInspector_BeginRenderTracing(_traceParameters);
                // Author name is HTML-encoded before it is written into the cell.
                @__w.Write(System.Web.HttpUtility.HtmlEncode(dr["AddedBy"]));
          _traceParameters = new object[1]{ @__w};
          __PageInspector_EndRenderTracing(_traceParameters);
#line 6509 "/AssetComments.aspx"
                
#line default
#line hidden
                #line 6531 "/AssetComments.aspx"
          _traceParameters = new object[5]{ @__w, "/AssetComments.aspx", 6531, 7, true};
          __PageInspector_BeginRenderTracing(_traceParameters);
                @__w.Write("</td>\r\n");
          _traceParameters = new object[1]{ @__w};
          __PageInspector_EndRenderTracing(_traceParameters);
#line 6531 "/AssetComments.aspx"
                
#line default
#line hidden
                #line 6538 "/AssetComments.aspx"
          _traceParameters = new object[5]{ @__w, "/AssetComments.aspx", 6538, 62, false};
          __PageInspector_BeginRenderTracing(_traceParameters);
                // Per-row edit and delete cells, under the same permission test as their header
                // cells. User.Current() is called again for every row.
                if (GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.AddComments)) {
                    
          _traceParameters = new object[1]{ @__w};
          __PageInspector_EndRenderTracing(_traceParameters);
#line 6538 "/AssetComments.aspx"
                
#line default
#line hidden
                #line 6600 "/AssetComments.aspx"
          _traceParameters = new object[5]{ @__w, "/AssetComments.aspx", 6600, 110, true};
          __PageInspector_BeginRenderTracing(_traceParameters);
                    // Edit link to the editcomment action. Its editrow class lets the script
                    // intercept the click and post the new text to this URL.
                    @__w.Write("    \r\n    <td class=\"lef\" style=\"white-space: nowrap\"><a href=\"AssetActions.aspx" +
                            "?action=editcomment&commentId=");
          _traceParameters = new object[1]{ @__w};
          __PageInspector_EndRenderTracing(_traceParameters);
#line 6600 "/AssetComments.aspx"
                    
#line default
#line hidden
                    #line 6710 "/AssetComments.aspx"
          _traceParameters = new object[5]{ @__w, "/AssetComments.aspx", 6710, 25, false};
          __PageInspector_BeginRenderTracing(_traceParameters);
                    // The comment id is encoded before it goes into the query string of the link
                    // URL.
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(dr["CommentID"]));
          _traceParameters = new object[1]{ @__w};
          __PageInspector_EndRenderTracing(_traceParameters);
#line 6710 "/AssetComments.aspx"
                    
#line default
#line hidden
                    #line 6735 "/AssetComments.aspx"
          _traceParameters = new object[5]{ @__w, "/AssetComments.aspx", 6735, 49, true};
          __PageInspector_BeginRenderTracing(_traceParameters);
                    @__w.Write("\" class=\"editrow\" title=\"Edit comment\"><img src=\"");
          _traceParameters = new object[1]{ @__w};
          __PageInspector_EndRenderTracing(_traceParameters);
#line 6735 "/AssetComments.aspx"
                    
#line default
#line hidden
                    #line 6784 "/AssetComments.aspx"
          _traceParameters = new object[5]{ @__w, "/AssetComments.aspx", 6784, 25, false};
          __PageInspector_BeginRenderTracing(_traceParameters);
                    @__w.Write(GARTATRO.General.PathPrefix());
          _traceParameters = new object[1]{ @__w};
          __PageInspector_EndRenderTracing(_traceParameters);
#line 6784 "/AssetComments.aspx"
                    
#line default
#line hidden
                    #line 6809 "/AssetComments.aspx"
          _traceParameters = new object[5]{ @__w, "/AssetComments.aspx", 6809, 156, true};
          __PageInspector_BeginRenderTracing(_traceParameters);
                    // Ends the edit cell and starts the delete link. The deleterow class makes the
                    // script confirm before it posts to this URL.
                    @__w.Write("images/edit.png\" width=\"16\" height=\"16\" /></a></td>\r\n    <td class=\"lef\" styl" +
                            "e=\"white-space: nowrap\"><a href=\"AssetActions.aspx?action=delcomment&commentI" +
                            "d=");
          _traceParameters = new object[1]{ @__w};
          __PageInspector_EndRenderTracing(_traceParameters);
#line 6809 "/AssetComments.aspx"
                    
#line default
#line hidden
                    #line 6965 "/AssetComments.aspx"
          _traceParameters = new object[5]{ @__w, "/AssetComments.aspx", 6965, 25, false};
          __PageInspector_BeginRenderTracing(_traceParameters);
                    // Same comment id as the edit link, so both actions target the same row.
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(dr["CommentID"]));
          _traceParameters = new object[1]{ @__w};
          __PageInspector_EndRenderTracing(_traceParameters);
#line 6965 "/AssetComments.aspx"
                    
#line default
#line hidden
                    #line 6990 "/AssetComments.aspx"
          _traceParameters = new object[5]{ @__w, "/AssetComments.aspx", 6990, 30, true};
          __PageInspector_BeginRenderTracing(_traceParameters);
                    @__w.Write("\" class=\"deleterow\"><img src=\"");
          _traceParameters = new object[1]{ @__w};
          __PageInspector_EndRenderTracing(_traceParameters);
#line 6990 "/AssetComments.aspx"
                    
#line default
#line hidden
                    #line 7020 "/AssetComments.aspx"
          _traceParameters = new object[5]{ @__w, "/AssetComments.aspx", 7020, 25, false};
          __PageInspector_BeginRenderTracing(_traceParameters);
                    @__w.Write(GARTATRO.General.PathPrefix());
          _traceParameters = new object[1]{ @__w};
          __PageInspector_EndRenderTracing(_traceParameters);
#line 7020 "/AssetComments.aspx"
                    
#line default
#line hidden
                    #line 7045 "/AssetComments.aspx"
          _traceParameters = new object[5]{ @__w, "/AssetComments.aspx", 7045, 89, true};
          __PageInspector_BeginRenderTracing(_traceParameters);
                    @__w.Write("images/comment_delete.png\" width=\"16\" height=\"16\" title=\"Delete comment\" /" +
                            "></a></td>\r\n   ");
          _traceParameters = new object[1]{ @__w};
          __PageInspector_EndRenderTracing(_traceParameters);
#line 7045 "/AssetComments.aspx"
                    
#line default
#line hidden
                    #line 7134 "/AssetComments.aspx"
          _traceParameters = new object[5]{ @__w, "/AssetComments.aspx", 7134, 5, false};
          __PageInspector_BeginRenderTracing(_traceParameters);
                }
          _traceParameters = new object[1]{ @__w};
          __PageInspector_EndRenderTracing(_traceParameters);
#line 7134 "/AssetComments.aspx"
                
#line default
#line hidden
                #line 7139 "/AssetComments.aspx"
          _traceParameters = new object[5]{ @__w, "/AssetComments.aspx", 7139, 41, true};
          __PageInspector_BeginRenderTracing(_traceParameters);
                // Every row ends with an empty cell under the wide filler header cell, so the row
                // and header cell counts stay equal.
                @__w.Write(" <td class=\"lef\">&nbsp;</td>\r\n  </tr>\r\n  ");
          _traceParameters = new object[1]{ @__w};
          __PageInspector_EndRenderTracing(_traceParameters);
#line 7139 "/AssetComments.aspx"
                
#line default
#line hidden
                #line 7180 "/AssetComments.aspx"
          _traceParameters = new object[5]{ @__w, "/AssetComments.aspx", 7180, 23, false};
          __PageInspector_BeginRenderTracing(_traceParameters);
        // Incremented after the row is written, so the next row gets the other stripe.
        j++;
            }
          _traceParameters = new object[1]{ @__w};
          __PageInspector_EndRenderTracing(_traceParameters);
#line 7180 "/AssetComments.aspx"
            
#line default
#line hidden
            #line 7203 "/AssetComments.aspx"
          _traceParameters = new object[5]{ @__w, "/AssetComments.aspx", 7203, 12, true};
          __PageInspector_BeginRenderTracing(_traceParameters);
            // Closes the table. With no comments, only the header row is rendered, and the
            // script's count is 0.
            @__w.Write("\r\n</table>\r\n");
          _traceParameters = new object[1]{ @__w};
          __PageInspector_EndRenderTracing(_traceParameters);
#line 7203 "/AssetComments.aspx"
            
#line default
#line hidden
        }
        
        /// <summary>
        /// Resolves the tracing helper by assembly-qualified name. Type.GetType with throwOnError
        /// false returns null when the type cannot be loaded, and GetMethod returns null when the
        /// name is not found. Either way the tracing wrappers get null and skip the call.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            System.Type helperType = System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudi" +
                    "o.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b0" +
                    "3f5f7f11d50a3a", false, false);
            if ((helperType != null)) {
                return helperType.GetMethod(helperName);
            }
            else {
                return null;
            }
        }
        
        /// <summary>
        /// Static initializers, so each helper lookup runs once for the type, not once per request.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");
        
        private static System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");
        
        /// <summary>
        /// The target is null because the helper method is static. The array elements are passed as
        /// the method's arguments.
        /// </summary>
        private void __PageInspector_BeginRenderTracing(object[] parameters) {
            if ((__PageInspector_BeginRenderTracingMethod != null)) {
                __PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Counterpart to begin-tracing; it receives only the writer and also does nothing when the
        /// method was not found.
        /// </summary>
        private void __PageInspector_EndRenderTracing(object[] parameters) {
            if ((__PageInspector_EndRenderTracingMethod != null)) {
                __PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Sets page-level options before content is added. The asset master page is used, view
        /// state and event validation are off, and culture is initialized before the content
        /// template is registered.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlTree(ASP.assetcomments_aspx @__ctrl) {
            @__ctrl.MasterPageFile = "~/asset.master";
            @__ctrl.ResponseEncoding = "utf-8";
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            this.InitializeCulture();
            // Registers the render-delegate template for the master page's "assetdetail"
            // placeholder. All visible content of this page comes from that template.
            this.AddContentTemplate("assetdetail", new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.__BuildControlContent2)));
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // The only parsed child added directly to the page is a newline literal.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n"));
        }
        
        /// <summary>
        /// Order matters: the base initialization runs first, then the control tree is built and
        /// the static dependencies are attached. ValidateInput comes last and marks the request
        /// collections for validation. Request["AssetID"], read later during rendering, is
        /// therefore checked when accessed and throws if it holds markup-like input.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(ASP.assetcomments_aspx.@__fileDependencies);
            this.Request.ValidateInput();
        }
        
        /// <summary>
        /// Returns a fixed value; the framework uses it to identify this page type, for example
        /// when it validates view state.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            return -892091304;
        }
        
        /// <summary>
        /// HTTP handler entry point; all request processing is left to the base Page
        /// implementation.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
