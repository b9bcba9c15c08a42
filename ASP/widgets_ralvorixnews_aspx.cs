/*
 * Serves the news widget page. FrameworkInitialize builds a control tree holding a single form,
 * and rendering then runs through two delegates. The page-level delegate sends cache headers and
 * checks site access before it renders that form. The form-level delegate writes the widget markup
 * and an inline script, which asks the YqlService endpoint through jQuery getJSON for the XML at
 * MyUrl, limited to MyCount rows, and lists the item titles and links in the element whose id is
 * RSSfeed plus TabControlID. Static state is built once and shared by all instances: the file
 * dependency list and the three reflected tracing methods. Most chunks of output are bracketed by
 * tracing calls, which only run when the tracing helper type can be loaded.
 */
#pragma warning disable 1591

namespace ASP
{
    #line 258 "Ralvorixnews.aspx"
    using System;

    #line default
    #line hidden
    #line 259 "Ralvorixnews.aspx"

    #line default
    #line hidden

    #line 397 "Ralvorixnews.aspx"

    using System.Data.SqlClient;
    using System.Web.Security;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;

    #line default
    #line hidden
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using GARTATRO;

    /// <summary>
    /// Page class for the widget. It takes TabControlID, MyUrl, MyCount and WidgetForm from its
    /// base chain, since it uses them without declaring them, and it serves requests as an
    /// IHttpHandler.
    /// </summary>
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class widgets_ralvorixnews_aspx : global::Controls_ralvorixnews, System.Web.IHttpHandler
    {

        /// <summary>
        /// Static flag set by the first constructor run, so the dependency list is built once per
        /// type and later instances skip that block.
        /// </summary>
        private static bool @__initialized;

        /// <summary>
        /// Read only in FrameworkInitialize, where it is passed to SetStringResourcePointer
        /// together with offset 0.
        /// </summary>
        private static object @__stringResource;

        /// <summary>
        /// Shared wrapped form of the two app-relative paths, the .aspx markup and its .aspx.cs
        /// file. The constructor builds it once, and FrameworkInitialize attaches it to every
        /// instance.
        /// </summary>
        private static object @__fileDependencies;

        /// <summary>
        /// Runs for every page instance. It always sets the virtual path and the script timeout,
        /// but it fills the static dependency list only while __initialized is still false.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public widgets_ralvorixnews_aspx()
        {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/Widgets/Ralvorixnews.aspx";
            // The first construction fills __fileDependencies and sets the flag afterwards; every
            // later construction finds the flag true and reuses the stored value.
            if ((global::ASP.widgets_ralvorixnews_aspx.@__initialized == false))
            {
                dependencies = new string[2];
                dependencies[0] = "~/Widgets/Ralvorixnews.aspx";
                dependencies[1] = "~/Widgets/ralvorixnews.aspx.cs";
                // GetWrappedFileDependencies turns the plain path array into the object that
                // AddWrappedFileDependencies later expects.
                global::ASP.widgets_ralvorixnews_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.widgets_ralvorixnews_aspx.@__initialized = true;
            }
            // This sits outside the one-time block, so the timeout is applied again for each page
            // instance rather than only for the first.
            this.Server.ScriptTimeout = 30000000;
        }

        /// <summary>
        /// Creates the page's only form and stores it in WidgetForm, so the field and the returned
        /// control are the same object. It gives the form a fixed ID and target, and hands its
        /// inner rendering to __RenderWidgetForm. The caller, __BuildControlTree, then adds the
        /// result to the page.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlWidgetForm()
        {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;

            #line 422 "Ralvorixnews.aspx"
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();

            #line default
            #line hidden
            #line 422 "Ralvorixnews.aspx"
            this.WidgetForm = @__ctrl;

            #line default
            #line hidden
            #line 422 "Ralvorixnews.aspx"
            @__ctrl.ID = "WidgetForm";

            #line default
            #line hidden
            #line 422 "Ralvorixnews.aspx"
            // The target attribute makes any submit from this form open in the window or frame
            // named frmwidget instead of replacing this document.
            @__ctrl.Target = "frmwidget";

            #line default
            #line hidden
            // With this delegate set, the form's inner content comes only from __RenderWidgetForm;
            // the form still writes its own opening and closing tags.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderWidgetForm));
            // The trace record holds the control, a null, two integers and a flag. SetTraceData
            // forwards it only if the helper method was found.
            var __PageInspector_local_History_0 = new System.Object[] {
                    @__ctrl,
                    null,
                    ((int)(422)),
                    ((int)(56)),
                    false};
            __PageInspector_SetTraceData(__PageInspector_local_History_0);
            return @__ctrl;
        }

        /// <summary>
        /// Writes everything between the form tags: an empty container div, a one-row table of four
        /// icon links, and a script that fills the container in the browser. Each piece of output
        /// ends the previous tracing span and begins a new one. The begin records carry the writer,
        /// the markup path, two integers and a flag, which in this method is true before literal
        /// text and false before expressions. When the helper is absent, these calls cost only the
        /// array allocations.
        /// </summary>
        private void @__RenderWidgetForm(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer)
        {
            var __PageInspector_local_History_0 = new System.Object[] {
                    @__w};
            __PageInspector_EndRenderTracing(__PageInspector_local_History_0);
            var __PageInspector_local_History_1 = new System.Object[] {
                    @__w,
                    "/Widgets/Ralvorixnews.aspx",
                    ((int)(478)),
                    ((int)(53)),
                    true};
            __PageInspector_BeginRenderTracing(__PageInspector_local_History_1);
            // The id attribute is left open here and completed by the next write. The id therefore
            // becomes RSSfeed followed by TabControlID, and the script later rebuilds that same
            // string to find the element.
            @__w.Write("\r\n<div class=\"dragbox-content\">\r\n    <div id=\"RSSfeed");
            var __PageInspector_local_History_2 = new System.Object[] {
                    @__w};
            __PageInspector_EndRenderTracing(__PageInspector_local_History_2);
            var __PageInspector_local_History_3 = new System.Object[] {
                    @__w,
                    "/Widgets/Ralvorixnews.aspx",
                    ((int)(531)),
                    ((int)(18)),
                    false};
            __PageInspector_BeginRenderTracing(__PageInspector_local_History_3);
            // TabControlID is written raw. The same value reappears in jQuery selector strings
            // below, so it must fit both inside an HTML attribute and inside a CSS id selector.
            @__w.Write(TabControlID);
            var __PageInspector_local_History_4 = new System.Object[] {
                    @__w};
            __PageInspector_EndRenderTracing(__PageInspector_local_History_4);
            var __PageInspector_local_History_5 = new System.Object[] {
                    @__w,
                    "/Widgets/Ralvorixnews.aspx",
                    ((int)(549)),
                    ((int)(176)),
                    true};
            __PageInspector_BeginRenderTracing(__PageInspector_local_History_5);
            // Closes the container div while it is still empty, since only the client script adds
            // content to it. Then it opens the first icon link, leaving its title attribute open
            // for the phrase that follows.
            @__w.Write("\">\r\n    </div>\r\n    <table border=\"0\" cellspacing=\"2\" cellpadding=\"4\">\r\n  <tr>    <td width=\"4\">&nbsp;</td>\r\n    <td><a href=\"http://www.vendor.example\" target=\"_blank\" title=\"");
            var __PageInspector_local_History_6 = new System.Object[] {
                    @__w};
            __PageInspector_EndRenderTracing(__PageInspector_local_History_6);
            var __PageInspector_local_History_7 = new System.Object[] {
                    @__w,
                    "/Widgets/Ralvorixnews.aspx",
                    ((int)(725)),
                    ((int)(34)),
                    false};
            __PageInspector_BeginRenderTracing(__PageInspector_local_History_7);

            #line 479 "Ralvorixnews.aspx"
            // Tr.Do is called with its Html encoding option and an empty argument array, and its
            // result goes straight into the title attribute. The same pattern is used for all four
            // links.
            @__w.Write(GARTATRO.Tr.Do("Ralvorix Homepage", GARTATRO.Tr.TranslationEncoding.Html, new object []{
                    }));

            #line default
            #line hidden
            var __PageInspector_local_History_8 = new System.Object[] {
                    @__w};
            __PageInspector_EndRenderTracing(__PageInspector_local_History_8);
            var __PageInspector_local_History_9 = new System.Object[] {
                    @__w,
                    "/Widgets/Ralvorixnews.aspx",
                    ((int)(759)),
                    ((int)(12)),
                    true};
            __PageInspector_BeginRenderTracing(__PageInspector_local_History_9);
            @__w.Write("\"><img src=\"");
            var __PageInspector_local_History_10 = new System.Object[] {
                    @__w};
            __PageInspector_EndRenderTracing(__PageInspector_local_History_10);
            var __PageInspector_local_History_11 = new System.Object[] {
                    @__w,
                    "/Widgets/Ralvorixnews.aspx",
                    ((int)(771)),
                    ((int)(25)),
                    false};
            __PageInspector_BeginRenderTracing(__PageInspector_local_History_11);

            #line 479 "Ralvorixnews.aspx"
            // PathPrefix is written in front of the relative images/ path, so the icon URLs
            // resolve against whatever prefix it returns rather than against this page's Widgets
            // folder.
            @__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
            var __PageInspector_local_History_12 = new System.Object[] {
                    @__w};
            __PageInspector_EndRenderTracing(__PageInspector_local_History_12);
            var __PageInspector_local_History_13 = new System.Object[] {
                    @__w,
                    "/Widgets/Ralvorixnews.aspx",
                    ((int)(796)),
                    ((int)(149)),
                    true};
            __PageInspector_BeginRenderTracing(__PageInspector_local_History_13);
            // Finishes the first link and starts the second the same way: image path tail, next
            // anchor, then an open title attribute.
            @__w.Write("images/homepage.gif\" width=\"16\" height=\"16\" border=\"0\" /></a></td>\r\n    <td><a href=\"http://www.vendor.example/download.aspx\" target=\"_blank\" title=\"");
            var __PageInspector_local_History_14 = new System.Object[] {
                    @__w};
            __PageInspector_EndRenderTracing(__PageInspector_local_History_14);
            var __PageInspector_local_History_15 = new System.Object[] {
                    @__w,
                    "/Widgets/Ralvorixnews.aspx",
                    ((int)(945)),
                    ((int)(34)),
                    false};
            __PageInspector_BeginRenderTracing(__PageInspector_local_History_15);

            #line 480 "Ralvorixnews.aspx"
            @__w.Write(GARTATRO.Tr.Do("Ralvorix Download", GARTATRO.Tr.TranslationEncoding.Html, new object []{
                    }));

            #line default
            #line hidden
            var __PageInspector_local_History_16 = new System.Object[] {
                    @__w};
            __PageInspector_EndRenderTracing(__PageInspector_local_History_16);
            var __PageInspector_local_History_17 = new System.Object[] {
                    @__w,
                    "/Widgets/Ralvorixnews.aspx",
                    ((int)(979)),
                    ((int)(12)),
                    true};
            __PageInspector_BeginRenderTracing(__PageInspector_local_History_17);
            @__w.Write("\"><img src=\"");
            var __PageInspector_local_History_18 = new System.Object[] {
                    @__w};
            __PageInspector_EndRenderTracing(__PageInspector_local_History_18);
            var __PageInspector_local_History_19 = new System.Object[] {
                    @__w,
                    "/Widgets/Ralvorixnews.aspx",
                    ((int)(991)),
                    ((int)(25)),
                    false};
            __PageInspector_BeginRenderTracing(__PageInspector_local_History_19);

            #line 480 "Ralvorixnews.aspx"
            @__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
            var __PageInspector_local_History_20 = new System.Object[] {
                    @__w};
            __PageInspector_EndRenderTracing(__PageInspector_local_History_20);
            var __PageInspector_local_History_21 = new System.Object[] {
                    @__w,
                    "/Widgets/Ralvorixnews.aspx",
                    ((int)(1016)),
                    ((int)(167)),
                    true};
            __PageInspector_BeginRenderTracing(__PageInspector_local_History_21);
            @__w.Write("images/Download-icon.png\" width=\"16\" height=\"16\" border=\"0\" /></a></td>\r\n    <td><a href=\"http://www.facebook.com/vendorpage\" target=\"_blank\" title=\"");
            var __PageInspector_local_History_22 = new System.Object[] {
                    @__w};
            __PageInspector_EndRenderTracing(__PageInspector_local_History_22);
            var __PageInspector_local_History_23 = new System.Object[] {
                    @__w,
                    "/Widgets/Ralvorixnews.aspx",
                    ((int)(1183)),
                    ((int)(43)),
                    false};
            __PageInspector_BeginRenderTracing(__PageInspector_local_History_23);

            #line 481 "Ralvorixnews.aspx"
            @__w.Write(GARTATRO.Tr.Do("Visit Ralvorix on Facebook", GARTATRO.Tr.TranslationEncoding.Html, new object []{
                    }));

            #line default
            #line hidden
            var __PageInspector_local_History_24 = new System.Object[] {
                    @__w};
            __PageInspector_EndRenderTracing(__PageInspector_local_History_24);
            var __PageInspector_local_History_25 = new System.Object[] {
                    @__w,
                    "/Widgets/Ralvorixnews.aspx",
                    ((int)(1226)),
                    ((int)(12)),
                    true};
            __PageInspector_BeginRenderTracing(__PageInspector_local_History_25);
            @__w.Write("\"><img src=\"");
            var __PageInspector_local_History_26 = new System.Object[] {
                    @__w};
            __PageInspector_EndRenderTracing(__PageInspector_local_History_26);
            var __PageInspector_local_History_27 = new System.Object[] {
                    @__w,
                    "/Widgets/Ralvorixnews.aspx",
                    ((int)(1238)),
                    ((int)(25)),
                    false};
            __PageInspector_BeginRenderTracing(__PageInspector_local_History_27);

            #line 481 "Ralvorixnews.aspx"
            @__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
            var __PageInspector_local_History_28 = new System.Object[] {
                    @__w};
            __PageInspector_EndRenderTracing(__PageInspector_local_History_28);
            var __PageInspector_local_History_29 = new System.Object[] {
                    @__w,
                    "/Widgets/Ralvorixnews.aspx",
                    ((int)(1263)),
                    ((int)(140)),
                    true};
            __PageInspector_BeginRenderTracing(__PageInspector_local_History_29);
            @__w.Write("images/facebook.png\" width=\"16\" height=\"16\" border=\"0\" /></a></td>\r\n    <td><a href=\"https://twitter.com/vendorpage\" target=\"_blank\" title=\"");
            var __PageInspector_local_History_30 = new System.Object[] {
                    @__w};
            __PageInspector_EndRenderTracing(__PageInspector_local_History_30);
            var __PageInspector_local_History_31 = new System.Object[] {
                    @__w,
                    "/Widgets/Ralvorixnews.aspx",
                    ((int)(1403)),
                    ((int)(43)),
                    false};
            __PageInspector_BeginRenderTracing(__PageInspector_local_History_31);

            #line 482 "Ralvorixnews.aspx"
            @__w.Write(GARTATRO.Tr.Do("Follow Ralvorix on Twitter", GARTATRO.Tr.TranslationEncoding.Html, new object []{
                    }));

            #line default
            #line hidden
            var __PageInspector_local_History_32 = new System.Object[] {
                    @__w};
            __PageInspector_EndRenderTracing(__PageInspector_local_History_32);
            var __PageInspector_local_History_33 = new System.Object[] {
                    @__w,
                    "/Widgets/Ralvorixnews.aspx",
                    ((int)(1446)),
                    ((int)(12)),
                    true};
            __PageInspector_BeginRenderTracing(__PageInspector_local_History_33);
            @__w.Write("\"><img src=\"");
            var __PageInspector_local_History_34 = new System.Object[] {
                    @__w};
            __PageInspector_EndRenderTracing(__PageInspector_local_History_34);
            var __PageInspector_local_History_35 = new System.Object[] {
                    @__w,
                    "/Widgets/Ralvorixnews.aspx",
                    ((int)(1458)),
                    ((int)(25)),
                    false};
            __PageInspector_BeginRenderTracing(__PageInspector_local_History_35);

            #line 482 "Ralvorixnews.aspx"
            @__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
            var __PageInspector_local_History_36 = new System.Object[] {
                    @__w};
            __PageInspector_EndRenderTracing(__PageInspector_local_History_36);
            var __PageInspector_local_History_37 = new System.Object[] {
                    @__w,
                    "/Widgets/Ralvorixnews.aspx",
                    ((int)(1483)),
                    ((int)(695)),
                    true};
            __PageInspector_BeginRenderTracing(__PageInspector_local_History_37);
            // Closes the icon row, the table and the content div, then opens the inline script.
            // From here until the closing quote, the writes together build the single JavaScript
            // string gurl.
            @__w.Write("images/twitter.png\" width=\"16\" height=\"16\" border=\"0\" /></a></td>\r\n  </tr>\r\n</table>\r\n</div>\r\n<script type=\"text/javascript\">\r\n      var gurl = \"");
            // YqlService.Url and the next literal are written without tracing brackets. The query
            // follows in URL-encoded form, with the feed address placed between single quotes in
            // its url condition.
            @__w.Write(global::Yql.YqlService.Url);
            @__w.Write("?q=select%20*%20from%20xml%20where%20url%3D'");
            var __PageInspector_local_History_38 = new System.Object[] {
                    @__w};
            __PageInspector_EndRenderTracing(__PageInspector_local_History_38);
            var __PageInspector_local_History_39 = new System.Object[] {
                    @__w,
                    "/Widgets/Ralvorixnews.aspx",
                    ((int)(2178)),
                    ((int)(11)),
                    false};
            __PageInspector_BeginRenderTracing(__PageInspector_local_History_39);

            #line 488 "Ralvorixnews.aspx"
            // MyUrl passes through HtmlEncode and lands inside the single-quoted url value of the
            // query text.
            @__w.Write(System.Web.HttpUtility.HtmlEncode(MyUrl));

            #line default
            #line hidden
            var __PageInspector_local_History_40 = new System.Object[] {
                    @__w};
            __PageInspector_EndRenderTracing(__PageInspector_local_History_40);
            var __PageInspector_local_History_41 = new System.Object[] {
                    @__w,
                    "/Widgets/Ralvorixnews.aspx",
                    ((int)(2189)),
                    ((int)(12)),
                    true};
            __PageInspector_BeginRenderTracing(__PageInspector_local_History_41);
            // The limit clause takes MyCount, HTML-encoded here, so the service is asked for at
            // most that many rows. The same value is written again further down as a bare number.
            @__w.Write("'%20limit%20");
            var __PageInspector_local_History_42 = new System.Object[] {
                    @__w};
            __PageInspector_EndRenderTracing(__PageInspector_local_History_42);
            var __PageInspector_local_History_43 = new System.Object[] {
                    @__w,
                    "/Widgets/Ralvorixnews.aspx",
                    ((int)(2201)),
                    ((int)(13)),
                    false};
            __PageInspector_BeginRenderTracing(__PageInspector_local_History_43);

            #line 488 "Ralvorixnews.aspx"
            @__w.Write(System.Web.HttpUtility.HtmlEncode(MyCount));

            #line default
            #line hidden
            var __PageInspector_local_History_44 = new System.Object[] {
                    @__w};
            __PageInspector_EndRenderTracing(__PageInspector_local_History_44);
            var __PageInspector_local_History_45 = new System.Object[] {
                    @__w,
                    "/Widgets/Ralvorixnews.aspx",
                    ((int)(2214)),
                    ((int)(187)),
                    true};
            __PageInspector_BeginRenderTracing(__PageInspector_local_History_45);
            // Finishes gurl with a JSON format request and an env parameter, then calls getJSON.
            // Inside the callback, a response that lacks data.query or data.query.results counts
            // as the first failure case.
            @__w.Write("&format=json&env=store%3A%2F%2Fdatatables.org%2Falltableswithkeys\";\r\n      $.getJSON(gurl, function(data) {\r\n          if (!data.query || !data.query.results) {\r\n              $(\"#RSSfeed");
            var __PageInspector_local_History_46 = new System.Object[] {
                    @__w};
            __PageInspector_EndRenderTracing(__PageInspector_local_History_46);
            var __PageInspector_local_History_47 = new System.Object[] {
                    @__w,
                    "/Widgets/Ralvorixnews.aspx",
                    ((int)(2401)),
                    ((int)(18)),
                    false};
            __PageInspector_BeginRenderTracing(__PageInspector_local_History_47);

            #line 490 "Ralvorixnews.aspx"
            @__w.Write(TabControlID);

            #line default
            #line hidden
            var __PageInspector_local_History_48 = new System.Object[] {
                    @__w};
            __PageInspector_EndRenderTracing(__PageInspector_local_History_48);
            var __PageInspector_local_History_49 = new System.Object[] {
                    @__w,
                    "/Widgets/Ralvorixnews.aspx",
                    ((int)(2419)),
                    ((int)(36)),
                    true};
            __PageInspector_BeginRenderTracing(__PageInspector_local_History_49);
            // This failure path appends a red message to the RSSfeed element. The selector has no
            // context argument, so jQuery searches this page's own document, not the top window's.
            @__w.Write("\").append('<span style=\"color:Red;\">");
            var __PageInspector_local_History_50 = new System.Object[] {
                    @__w};
            __PageInspector_EndRenderTracing(__PageInspector_local_History_50);
            var __PageInspector_local_History_51 = new System.Object[] {
                    @__w,
                    "/Widgets/Ralvorixnews.aspx",
                    ((int)(2455)),
                    ((int)(85)),
                    false};
            __PageInspector_BeginRenderTracing(__PageInspector_local_History_51);

            #line 490 "Ralvorixnews.aspx"
            @__w.Write(GARTATRO.Tr.Do("There was an error loading this feed", GARTATRO.Tr.TranslationEncoding.Html, new object []{
                    }));

            #line default
            #line hidden
            var __PageInspector_local_History_52 = new System.Object[] {
                    @__w};
            __PageInspector_EndRenderTracing(__PageInspector_local_History_52);
            var __PageInspector_local_History_53 = new System.Object[] {
                    @__w,
                    "/Widgets/Ralvorixnews.aspx",
                    ((int)(2540)),
                    ((int)(150)),
                    true};
            __PageInspector_BeginRenderTracing(__PageInspector_local_History_53);
            // Feed data is read from data.query.results.rss.channel, so the fetched XML must have
            // an rss root holding a channel. If channel is missing, the second error path runs.
            @__w.Write(".</span>\');\r\n          } else {\r\n              var feeds = data.query.results.rss.channel;\r\n              if (!feeds) {\r\n                  $(\"#RSSfeed");
            var __PageInspector_local_History_54 = new System.Object[] {
                    @__w};
            __PageInspector_EndRenderTracing(__PageInspector_local_History_54);
            var __PageInspector_local_History_55 = new System.Object[] {
                    @__w,
                    "/Widgets/Ralvorixnews.aspx",
                    ((int)(2690)),
                    ((int)(18)),
                    false};
            __PageInspector_BeginRenderTracing(__PageInspector_local_History_55);

            #line 494 "Ralvorixnews.aspx"
            @__w.Write(TabControlID);

            #line default
            #line hidden
            var __PageInspector_local_History_56 = new System.Object[] {
                    @__w};
            __PageInspector_EndRenderTracing(__PageInspector_local_History_56);
            var __PageInspector_local_History_57 = new System.Object[] {
                    @__w,
                    "/Widgets/Ralvorixnews.aspx",
                    ((int)(2708)),
                    ((int)(9)),
                    true};
            __PageInspector_BeginRenderTracing(__PageInspector_local_History_57);
            // This error path uses html(), which replaces the container's content, whereas the
            // first error path uses append().
            @__w.Write("\").html(\'");
            var __PageInspector_local_History_58 = new System.Object[] {
                    @__w};
            __PageInspector_EndRenderTracing(__PageInspector_local_History_58);
            var __PageInspector_local_History_59 = new System.Object[] {
                    @__w,
                    "/Widgets/Ralvorixnews.aspx",
                    ((int)(2717)),
                    ((int)(85)),
                    false};
            __PageInspector_BeginRenderTracing(__PageInspector_local_History_59);

            #line 494 "Ralvorixnews.aspx"
            @__w.Write(GARTATRO.Tr.Do("There was an error loading this feed", GARTATRO.Tr.TranslationEncoding.Html, new object []{
                    }));

            #line default
            #line hidden
            var __PageInspector_local_History_60 = new System.Object[] {
                    @__w};
            __PageInspector_EndRenderTracing(__PageInspector_local_History_60);
            var __PageInspector_local_History_61 = new System.Object[] {
                    @__w,
                    "/Widgets/Ralvorixnews.aspx",
                    ((int)(2802)),
                    ((int)(106)),
                    true};
            __PageInspector_BeginRenderTracing(__PageInspector_local_History_61);
            // cnt starts at feeds.item.length, so the loop below relies on item being an
            // array-like value with a length.
            @__w.Write(".\');\r\n              } else {\r\n                  var cnt = feeds.item.length;\r\n                  if (cnt > ");
            var __PageInspector_local_History_62 = new System.Object[] {
                    @__w};
            __PageInspector_EndRenderTracing(__PageInspector_local_History_62);
            var __PageInspector_local_History_63 = new System.Object[] {
                    @__w,
                    "/Widgets/Ralvorixnews.aspx",
                    ((int)(2908)),
                    ((int)(13)),
                    false};
            __PageInspector_BeginRenderTracing(__PageInspector_local_History_63);

            #line 499 "Ralvorixnews.aspx"
            // MyCount is written unencoded as a number literal in the script and caps cnt. For
            // example, with MyCount 5 and 12 items, 12 > 5 is true and cnt becomes 5. With 3 items
            // the test fails and cnt stays 3. MyCount must therefore render as something
            // JavaScript can compare numerically.
            @__w.Write(MyCount);

            #line default
            #line hidden
            var __PageInspector_local_History_64 = new System.Object[] {
                    @__w};
            __PageInspector_EndRenderTracing(__PageInspector_local_History_64);
            var __PageInspector_local_History_65 = new System.Object[] {
                    @__w,
                    "/Widgets/Ralvorixnews.aspx",
                    ((int)(2921)),
                    ((int)(33)),
                    true};
            __PageInspector_BeginRenderTracing(__PageInspector_local_History_65);
            @__w.Write(") {\r\n                      cnt = ");
            var __PageInspector_local_History_66 = new System.Object[] {
                    @__w};
            __PageInspector_EndRenderTracing(__PageInspector_local_History_66);
            var __PageInspector_local_History_67 = new System.Object[] {
                    @__w,
                    "/Widgets/Ralvorixnews.aspx",
                    ((int)(2954)),
                    ((int)(13)),
                    false};
            __PageInspector_BeginRenderTracing(__PageInspector_local_History_67);

            #line 500 "Ralvorixnews.aspx"
            @__w.Write(MyCount);

            #line default
            #line hidden
            var __PageInspector_local_History_68 = new System.Object[] {
                    @__w};
            __PageInspector_EndRenderTracing(__PageInspector_local_History_68);
            var __PageInspector_local_History_69 = new System.Object[] {
                    @__w,
                    "/Widgets/Ralvorixnews.aspx",
                    ((int)(2967)),
                    ((int)(52)),
                    true};
            __PageInspector_BeginRenderTracing(__PageInspector_local_History_69);
            // The title element is looked up as WTitle plus TabControlID with window.top.document
            // as the search context, so it must exist in the top-level window's document. When
            // this page is itself the top window, that is the same document.
            @__w.Write(";\r\n                  }\r\n                  $(\'#WTitle");
            var __PageInspector_local_History_70 = new System.Object[] {
                    @__w};
            __PageInspector_EndRenderTracing(__PageInspector_local_History_70);
            var __PageInspector_local_History_71 = new System.Object[] {
                    @__w,
                    "/Widgets/Ralvorixnews.aspx",
                    ((int)(3019)),
                    ((int)(18)),
                    false};
            __PageInspector_BeginRenderTracing(__PageInspector_local_History_71);

            #line 501 "Ralvorixnews.aspx"
            @__w.Write(TabControlID);

            #line default
            #line hidden
            var __PageInspector_local_History_72 = new System.Object[] {
                    @__w};
            __PageInspector_EndRenderTracing(__PageInspector_local_History_72);
            var __PageInspector_local_History_73 = new System.Object[] {
                    @__w,
                    "/Widgets/Ralvorixnews.aspx",
                    ((int)(3037)),
                    ((int)(36)),
                    true};
            __PageInspector_BeginRenderTracing(__PageInspector_local_History_73);
            // text() sets the title as plain text: a leading space joined with the translated
            // phrase written into the string literal next.
            @__w.Write("\', window.top.document).text(\" \" + \"");
            var __PageInspector_local_History_74 = new System.Object[] {
                    @__w};
            __PageInspector_EndRenderTracing(__PageInspector_local_History_74);
            var __PageInspector_local_History_75 = new System.Object[] {
                    @__w,
                    "/Widgets/Ralvorixnews.aspx",
                    ((int)(3073)),
                    ((int)(71)),
                    false};
            __PageInspector_BeginRenderTracing(__PageInspector_local_History_75);

            #line 501 "Ralvorixnews.aspx"
            @__w.Write(GARTATRO.Tr.Do("Ralvorix latest news", GARTATRO.Tr.TranslationEncoding.Html, new object []{
                    }));

            #line default
            #line hidden
            var __PageInspector_local_History_76 = new System.Object[] {
                    @__w};
            __PageInspector_EndRenderTracing(__PageInspector_local_History_76);
            var __PageInspector_local_History_77 = new System.Object[] {
                    @__w,
                    "/Widgets/Ralvorixnews.aspx",
                    ((int)(3144)),
                    ((int)(726)),
                    true};
            __PageInspector_BeginRenderTracing(__PageInspector_local_History_77);
            // Builds the list as one HTML string. Each loop pass adds a list item made of a small
            // RSS icon and a link. Because cnt bounds the loop, at most MyCount items appear.
            @__w.Write("\");\r\n                  var html = '<ul style=\"margin: 5px; padding: 0; list-style: none;\">';\r\n                  for (var i = 0; i < cnt; i++) {\r\n                      html += '<li><img src=\"");
            var __PageInspector_local_History_78 = new System.Object[] {
                    @__w};
            __PageInspector_EndRenderTracing(__PageInspector_local_History_78);
            var __PageInspector_local_History_79 = new System.Object[] {
                    @__w,
                    "/Widgets/Ralvorixnews.aspx",
                    ((int)(3870)),
                    ((int)(25)),
                    false};
            __PageInspector_BeginRenderTracing(__PageInspector_local_History_79);

            #line 501 "Ralvorixnews.aspx"
            @__w.Write(GARTATRO.General.PathPrefix());

            #line default
            #line hidden
            var __PageInspector_local_History_80 = new System.Object[] {
                    @__w};
            __PageInspector_EndRenderTracing(__PageInspector_local_History_80);
            var __PageInspector_local_History_81 = new System.Object[] {
                    @__w,
                    "/Widgets/Ralvorixnews.aspx",
                    ((int)(3895)),
                    ((int)(355)),
                    true};
            __PageInspector_BeginRenderTracing(__PageInspector_local_History_81);
            // Link and title both go through a client-side htmlEncode function that must exist on
            // the page when this runs. The link also has its double quotes replaced with &quot; so
            // the value cannot close the href attribute early.
            @__w.Write("images/rss.png\" width=\"10\" height=\"10\" /> <a href=\"' + htmlEncode(feeds.item[i].link).replace(/\"/g, '&quot;') + '\" target=\"_blank\">' + htmlEncode(feeds.item[i].title) + '</a></li>';\r\n                  }\r\n                  html += '</ul>';\r\n                  $(\"#RSSfeed");
            var __PageInspector_local_History_82 = new System.Object[] {
                    @__w};
            __PageInspector_EndRenderTracing(__PageInspector_local_History_82);
            var __PageInspector_local_History_83 = new System.Object[] {
                    @__w,
                    "/Widgets/Ralvorixnews.aspx",
                    ((int)(4250)),
                    ((int)(18)),
                    false};
            __PageInspector_BeginRenderTracing(__PageInspector_local_History_83);

            #line 502 "Ralvorixnews.aspx"
            @__w.Write(TabControlID);

            #line default
            #line hidden
            var __PageInspector_local_History_84 = new System.Object[] {
                    @__w};
            __PageInspector_EndRenderTracing(__PageInspector_local_History_84);
            var __PageInspector_local_History_85 = new System.Object[] {
                    @__w,
                    "/Widgets/Ralvorixnews.aspx",
                    ((int)(4268)),
                    ((int)(107)),
                    true};
            __PageInspector_BeginRenderTracing(__PageInspector_local_History_85);
            // The finished list is appended to the RSSfeed element in window.top.document, the
            // same document used for the title. The error paths above instead target the local
            // document.
            @__w.Write("\", window.top.document).append(html);\r\n              }\r\n          }\r\n      });\r\n\r\n        \r\n  </script>  \r\n");
            var __PageInspector_local_History_86 = new System.Object[] {
                    @__w};
            __PageInspector_EndRenderTracing(__PageInspector_local_History_86);
            var __PageInspector_local_History_87 = new System.Object[] {
                    @__w,
                    "/Widgets/Ralvorixnews.aspx",
                    ((int)(4375)),
                    ((int)(7)),
                    false};
            __PageInspector_BeginRenderTracing(__PageInspector_local_History_87);
        }

        /// <summary>
        /// Resolves one static method on the tracing helper type by name. It returns null when the
        /// type cannot be loaded, and GetMethod also returns null when no public method has that
        /// name, so callers must handle null either way.
        /// </summary>
        private static System.Reflection.MethodInfo @__PageInspector_LoadHelper(string helperName)
        {
            // We do a runtime lookup of the Tracing Helper instead of statically referencing the tracing assembly
            // so users who don't have the PageInspector tracing infrastructure in their web site are not impacted
            Type t = Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", throwOnError: false /*throwOnError*/, ignoreCase: false /*ignoreCase*/);
            if (t != null)
            {
                return t.GetMethod(helperName);
            }
            return null;
        }

        private void @__PageInspector_SetTraceData(object[] parameters)
        {
            // This is a runtime binding to the static method called 'SetTraceData' on the helper class
            //     Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers()
            // which is supplied by the Microsoft.VisualStudio.Web.PageInspector.Tracing assembly.
            // We only invoke this function if that method was found
            if (__PageInspector_SetTraceDataMethod != null)
            {
                __PageInspector_SetTraceDataMethod.Invoke(null, parameters);
            }
        }

        private void @__PageInspector_BeginRenderTracing(object[] parameters)
        {
            // This is a runtime binding to the static method called 'BeginRenderTracing' on the helper class
            //     Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers()
            // which is supplied by the Microsoft.VisualStudio.Web.PageInspector.Tracing assembly.
            // We only invoke this function if that method was found
            if (__PageInspector_BeginRenderTracingMethod != null)
            {
                __PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }

        private void @__PageInspector_EndRenderTracing(object[] parameters)
        {
            // This is a runtime binding to the static method called 'EndRenderTracing' on the helper class
            //     Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers()
            // which is supplied by the Microsoft.VisualStudio.Web.PageInspector.Tracing assembly.
            // We only invoke this function if that method was found
            if (__PageInspector_EndRenderTracingMethod != null)
            {
                __PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }

        /// <summary>
        /// Sets up the page itself, then builds the form and attaches it as a child, and last
        /// replaces the page's own rendering with __Render__control1.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlTree(widgets_ralvorixnews_aspx @__ctrl)
        {

            #line 258 "Ralvorixnews.aspx"

            // These fixed settings are applied before InitializeCulture and before any child
            // control exists: UTF-8 output, view state off, and event validation off.
            @__ctrl.ResponseEncoding = "utf-8";
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            // InitializeCulture runs before the form is built, so any culture it applies is
            // already in effect for the rest of tree building and for rendering.
            this.InitializeCulture();

            #line default
            #line hidden
            System.Web.UI.HtmlControls.HtmlForm @__ctrl1;
            @__ctrl1 = this.@__BuildControlWidgetForm();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // AddParsedSubObject adds the form to the page's Controls. It is the only child added,
            // so it sits at index 0, which __Render__control1 depends on.
            @__parser.AddParsedSubObject(@__ctrl1);
            // Once this delegate is set, the page's output comes only from __Render__control1.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }

        /// <summary>
        /// Runs when the page renders. It sets cache headers and calls CheckWebsiteAccess before
        /// any markup is written, then renders the form and a trailing line break.
        /// </summary>
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer)
        {
            var __PageInspector_local_History_0 = new System.Object[] {
                    @__w,
                    "/Widgets/Ralvorixnews.aspx",
                    ((int)(258)),
                    ((int)(162)),
                    false};
            __PageInspector_BeginRenderTracing(__PageInspector_local_History_0);

            #line 260 "Ralvorixnews.aspx"

            // The headers are set ahead of every write to the writer. Response.Expires is measured
            // in minutes.
            Response.CacheControl = "no-cache";
            Response.AddHeader("Pragma", "no-cache");
            Response.Expires = 3600;
            // The access check runs at render time, after the control tree exists but before the
            // form and its script are sent.
            GARTATRO.General.CheckWebsiteAccess();

            #line default
            #line hidden
            var __PageInspector_local_History_1 = new System.Object[] {
                    @__w};
            __PageInspector_EndRenderTracing(__PageInspector_local_History_1);

            #line 266 "Ralvorixnews.aspx"
            // Controls[0] is the form added in __BuildControlTree. Rendering it invokes
            // __RenderWidgetForm through the form's render delegate.
            parameterContainer.Controls[0].RenderControl(@__w);

            #line default
            #line hidden
            var __PageInspector_local_History_2 = new System.Object[] {
                    @__w,
                    "/Widgets/Ralvorixnews.aspx",
                    ((int)(4382)),
                    ((int)(2)),
                    true};
            __PageInspector_BeginRenderTracing(__PageInspector_local_History_2);
            @__w.Write("\r\n");
            var __PageInspector_local_History_3 = new System.Object[] {
                    @__w};
            __PageInspector_EndRenderTracing(__PageInspector_local_History_3);
        }

        /// <summary>
        /// Initializes each instance in a fixed order: base setup, the string resource pointer, the
        /// control tree, the shared file dependencies, and finally ValidateInput. ValidateInput
        /// flags the request collections so that later reads of form values, query string or
        /// cookies are checked.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize()
        {
            base.FrameworkInitialize();
            base.SetStringResourcePointer(global::ASP.widgets_ralvorixnews_aspx.@__stringResource, 0);
            @__BuildControlTree(this);
            base.AddWrappedFileDependencies(global::ASP.widgets_ralvorixnews_aspx.@__fileDependencies);
            this.Request.ValidateInput();
        }

        /// <summary>
        /// Returns the same constant for every instance of this page class; the framework uses the
        /// type hash when handling view state.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode()
        {
            return -158490037;
        }

        /// <summary>
        /// Handler entry point for a request. It defers to the base page lifecycle, which calls
        /// FrameworkInitialize and later the render delegates set up there.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(System.Web.HttpContext context)
        {
            base.ProcessRequest(context);
        }

        #line hidden

        /// <summary>
        /// Static initializers run once, before the type is first used, so each reflection lookup
        /// happens once and all instances share its result. Each of the three fields can be null
        /// independently of the others.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_SetTraceDataMethod = __PageInspector_LoadHelper("SetTraceData");

        private static System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");

        private static System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");
    }
}
