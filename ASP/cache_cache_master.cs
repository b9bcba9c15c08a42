/*
 * Builds and renders the master page served at "~/Cache/Cache.master", which puts a fixed
 * navigation menu above one content area. The constructor registers the placeholder name, and
 * FrameworkInitialize then builds the control tree. That tree holds one ContentPlaceHolder, filled
 * from the content page's template when one is supplied and otherwise with default whitespace,
 * plus a render delegate. At render time the delegate writes a style block and an unordered list
 * of links, each href prefixed by GARTATRO.General.PathPrefix(), and then renders the placeholder.
 * Every write is bracketed by optional tracing calls, resolved once per type through reflection,
 * that do nothing when the helper type cannot be loaded.
 */
namespace ASP {
    using System;
    using System.Web;
    using System.Web.Caching;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    
    
    /// <summary>
    /// Master page class whose layout is fixed in code: the menu markup lives in string literals in
    /// __Render__control1, and the only variable parts are the path prefix and the content page's
    /// template.
    /// </summary>
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class cache_cache_master : Cache_Cache {
        
        /// <summary>
        /// Template the content page supplies for the placeholder.
        /// __BuildControlContentPlaceHolder1 fills it from ContentTemplates, and while it stays
        /// null the default literal is used instead.
        /// </summary>
        private ITemplate __Template_ContentPlaceHolder1;
        
        /// <summary>
        /// Resolved once, when the type is first initialized, and shared by every instance. Null
        /// when the tracing helper type or a public method of this name cannot be found, in which
        /// case the matching wrapper below skips the call.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_SetTraceDataMethod = __PageInspector_LoadHelper("SetTraceData");
        
        private static System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");
        
        private static System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");
        
        /// <summary>
        /// Static flag that the first constructed instance sets to true and that later instances
        /// see already set.
        /// </summary>
        private static bool __initialized;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public cache_cache_master() {
            // Tells the framework which virtual path this class represents, so relative references
            // and tracing are tied to "~/Cache/Cache.master".
            this.AppRelativeVirtualPath = "~/Cache/Cache.master";
            if ((__initialized == false)) {
                __initialized = true;
            }
            // Adds the placeholder name to the master page's ContentPlaceHolders list, which names
            // the regions a content page may fill.
            ContentPlaceHolders.Add("contentplaceholder1");
        }
        
        [System.Web.UI.TemplateContainerAttribute(typeof(System.Web.UI.MasterPage))]
        [System.Web.UI.TemplateInstanceAttribute(System.Web.UI.TemplateInstance.Single)]
        public virtual ITemplate Template_ContentPlaceHolder1 {
            get {
                return this.__Template_ContentPlaceHolder1;
            }
            set {
                this.__Template_ContentPlaceHolder1 = value;
            }
        }
        
        /// <summary>
        /// Looks the helper type up by its assembly-qualified name with throwOnError and ignoreCase
        /// both false, so a missing assembly or type yields null instead of an exception. GetMethod
        /// then returns the public method with the given name, or null if there is none.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            System.Type helperType = System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", false, false);
            if ((helperType != null)) {
                return helperType.GetMethod(helperName);
            }
            return null;
        }
        
        /// <summary>
        /// Invokes the resolved static helper with a null target and the given arguments. When
        /// resolution failed at type initialization this does nothing, so page building works the
        /// same with or without the tracing assembly.
        /// </summary>
        private void __PageInspector_SetTraceData(object[] parameters) {
            if ((__PageInspector_SetTraceDataMethod != null)) {
                __PageInspector_SetTraceDataMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Marks the start of one traced write, receiving the writer, the file path, two numbers
        /// and a flag. Calls that are not resolved are skipped.
        /// </summary>
        private void __PageInspector_BeginRenderTracing(object[] parameters) {
            if ((__PageInspector_BeginRenderTracingMethod != null)) {
                __PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Closes the traced write opened by the preceding Begin call and receives only the writer.
        /// Every Begin in the render method is paired with exactly one End.
        /// </summary>
        private void __PageInspector_EndRenderTracing(object[] parameters) {
            if ((__PageInspector_EndRenderTracingMethod != null)) {
                __PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ContentPlaceHolder __BuildControlContentPlaceHolder1() {
            System.Web.UI.WebControls.ContentPlaceHolder @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ContentPlaceHolder();
            this.ContentPlaceHolder1 = @__ctrl;
            @__ctrl.ID = "ContentPlaceHolder1";
            // ContentTemplates is null when no content page supplies templates, and then any value
            // already in the field is kept.
            if ((this.ContentTemplates != null)) {
                this.__Template_ContentPlaceHolder1 = ((ITemplate)(this.ContentTemplates["ContentPlaceHolder1"]));
            }
            if ((this.__Template_ContentPlaceHolder1 != null)) {
                // The content template takes priority, so the default literal and the template
                // never both end up in the placeholder.
                this.InstantiateInContentPlaceHolder(@__ctrl, this.__Template_ContentPlaceHolder1);
            }
            else {
                System.Web.UI.LiteralControl __ctrl1;
                __ctrl1 = this.__BuildControl__control2();
                // The literal is added through IParserAccessor, the same path the parser uses for
                // child markup, so it becomes an ordinary child of the placeholder.
                System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
                __parser.AddParsedSubObject(__ctrl1);
            }
            // Five-slot argument array for SetTraceData. Slot 1 is left null here, while the
            // render calls put the file path in that slot.
            object[] __typedHelperParams = new object [5];
            __typedHelperParams[0] = @__ctrl;
            __typedHelperParams[2] = 1603;
            __typedHelperParams[3] = 101;
            __typedHelperParams[4] = false;
            __PageInspector_SetTraceData(__typedHelperParams);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control2() {
            System.Web.UI.LiteralControl @__ctrl;
            // The text is fixed, so it adds whitespace to the output and no visible content.
            @__ctrl = new System.Web.UI.LiteralControl("\r\n        \r\n");
            object[] __typedHelperParams = new object [5];
            __typedHelperParams[0] = @__ctrl;
            __typedHelperParams[2] = 1667;
            __typedHelperParams[3] = 12;
            __typedHelperParams[4] = true;
            __PageInspector_SetTraceData(__typedHelperParams);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControlTree(cache_cache_master __ctrl) {
            System.Web.UI.WebControls.ContentPlaceHolder @__ctrl1;
            @__ctrl1 = this.__BuildControlContentPlaceHolder1();
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            __parser.AddParsedSubObject(@__ctrl1);
            // Once a render delegate is set, the framework calls __Render__control1 with the
            // writer and this page as the container, instead of rendering the children one by one.
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Render__control1));
        }
        
        /// <summary>
        /// Writes the page markup as a fixed sequence: a literal chunk, then the path prefix, then
        /// the next literal chunk, and so on, with each piece inside its own Begin/End tracing
        /// pair. The flag in slot 4 is true for literal chunks and false for PathPrefix writes.
        /// Each literal chunk except the last ends with an open href attribute that the following
        /// prefix write continues. For example, if PathPrefix() returned "/app/", the first link
        /// would come out as href="/app/Cache/Agent.aspx".
        /// </summary>
        private void __Render__control1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            object[] __typedHelperParams = new object [5];
            __typedHelperParams[0] = __w;
            __typedHelperParams[1] = "/Cache/Cache.master";
            __typedHelperParams[2] = 130;
            __typedHelperParams[3] = 152;
            __typedHelperParams[4] = true;
            __PageInspector_BeginRenderTracing(__typedHelperParams);
            // First chunk: a style block that lays the ul#menu items out inline with 5px padding
            // and no left padding, then the list opening, ending inside the first anchor's href
            // quote.
            __w.Write("\r\n\r\n<style>\r\nul#menu li {\r\n    display:inline;\r\n    padding: 5px\r\n}\r\n\r\nul#menu {\r\n    padding-left: 0;\r\n}\r\n</style>\r\n\r\n<ul id=\"menu\">\r\n    <li><a href=\"");
            object[] __typedHelperParams1 = new object [1];
            __typedHelperParams1[0] = __w;
            __PageInspector_EndRenderTracing(__typedHelperParams1);
            object[] __typedHelperParams2 = new object [5];
            __typedHelperParams2[0] = __w;
            __typedHelperParams2[1] = "/Cache/Cache.master";
            __typedHelperParams2[2] = 282;
            __typedHelperParams2[3] = 27;
            __typedHelperParams2[4] = false;
            __PageInspector_BeginRenderTracing(__typedHelperParams2);
            // Written with HtmlTextWriter.Write(string), which emits the text as-is without HTML
            // encoding, so whatever PathPrefix returns goes straight into the href attribute. It
            // is called again for each link, 16 times per render.
            __w.Write(GARTATRO.General.PathPrefix());
            object[] __typedHelperParams3 = new object [1];
            __typedHelperParams3[0] = __w;
            __PageInspector_EndRenderTracing(__typedHelperParams3);
            object[] __typedHelperParams4 = new object [5];
            __typedHelperParams4[0] = __w;
            __typedHelperParams4[1] = "/Cache/Cache.master";
            __typedHelperParams4[2] = 309;
            __typedHelperParams4[3] = 52;
            __typedHelperParams4[4] = true;
            __PageInspector_BeginRenderTracing(__typedHelperParams4);
            // Completes the first href with the relative page path, closes the Agents link and
            // list item, and opens the next href. Each later chunk follows the same shape.
            __w.Write("Cache/Agent.aspx\">Agents</a></li>\r\n    <li><a href=\"");
            object[] __typedHelperParams5 = new object [1];
            __typedHelperParams5[0] = __w;
            __PageInspector_EndRenderTracing(__typedHelperParams5);
            object[] __typedHelperParams6 = new object [5];
            __typedHelperParams6[0] = __w;
            __typedHelperParams6[1] = "/Cache/Cache.master";
            __typedHelperParams6[2] = 361;
            __typedHelperParams6[3] = 25;
            __typedHelperParams6[4] = false;
            __PageInspector_BeginRenderTracing(__typedHelperParams6);
            // Second prefix write, for the Clients link. Its tracing pair wraps only this call, so
            // an exception from PathPrefix would skip the matching End call.
            __w.Write(GARTATRO.General.PathPrefix());
            object[] __typedHelperParams7 = new object [1];
            __typedHelperParams7[0] = __w;
            __PageInspector_EndRenderTracing(__typedHelperParams7);
            object[] __typedHelperParams8 = new object [5];
            __typedHelperParams8[0] = __w;
            __typedHelperParams8[1] = "/Cache/Cache.master";
            __typedHelperParams8[2] = 386;
            __typedHelperParams8[3] = 54;
            __typedHelperParams8[4] = true;
            __PageInspector_BeginRenderTracing(__typedHelperParams8);
            // Completes the Clients link and opens the href for Custom Fields.
            __w.Write("Cache/Client.aspx\">Clients</a></li>\r\n    <li><a href=\"");
            object[] __typedHelperParams9 = new object [1];
            __typedHelperParams9[0] = __w;
            __PageInspector_EndRenderTracing(__typedHelperParams9);
            object[] __typedHelperParams10 = new object [5];
            __typedHelperParams10[0] = __w;
            __typedHelperParams10[1] = "/Cache/Cache.master";
            __typedHelperParams10[2] = 440;
            __typedHelperParams10[3] = 25;
            __typedHelperParams10[4] = false;
            __PageInspector_BeginRenderTracing(__typedHelperParams10);
            __w.Write(GARTATRO.General.PathPrefix());
            object[] __typedHelperParams11 = new object [1];
            __typedHelperParams11[0] = __w;
            __PageInspector_EndRenderTracing(__typedHelperParams11);
            object[] __typedHelperParams12 = new object [5];
            __typedHelperParams12[0] = __w;
            __typedHelperParams12[1] = "/Cache/Cache.master";
            __typedHelperParams12[2] = 465;
            __typedHelperParams12[3] = 65;
            __typedHelperParams12[4] = true;
            __PageInspector_BeginRenderTracing(__typedHelperParams12);
            // The link text "Custom Fields" differs from the page name CustomField.aspx, so menu
            // labels and file names must be edited separately.
            __w.Write("Cache/CustomField.aspx\">Custom Fields</a></li>\r\n    <li><a href=\"");
            object[] __typedHelperParams13 = new object [1];
            __typedHelperParams13[0] = __w;
            __PageInspector_EndRenderTracing(__typedHelperParams13);
            object[] __typedHelperParams14 = new object [5];
            __typedHelperParams14[0] = __w;
            __typedHelperParams14[1] = "/Cache/Cache.master";
            __typedHelperParams14[2] = 530;
            __typedHelperParams14[3] = 25;
            __typedHelperParams14[4] = false;
            __PageInspector_BeginRenderTracing(__typedHelperParams14);
            __w.Write(GARTATRO.General.PathPrefix());
            object[] __typedHelperParams15 = new object [1];
            __typedHelperParams15[0] = __w;
            __PageInspector_EndRenderTracing(__typedHelperParams15);
            object[] __typedHelperParams16 = new object [5];
            __typedHelperParams16[0] = __w;
            __typedHelperParams16[1] = "/Cache/Cache.master";
            __typedHelperParams16[2] = 555;
            __typedHelperParams16[3] = 52;
            __typedHelperParams16[4] = true;
            __PageInspector_BeginRenderTracing(__typedHelperParams16);
            // Completes the Events link and opens the Event Types href.
            __w.Write("Cache/Event.aspx\">Events</a></li>\r\n    <li><a href=\"");
            object[] __typedHelperParams17 = new object [1];
            __typedHelperParams17[0] = __w;
            __PageInspector_EndRenderTracing(__typedHelperParams17);
            object[] __typedHelperParams18 = new object [5];
            __typedHelperParams18[0] = __w;
            __typedHelperParams18[1] = "/Cache/Cache.master";
            __typedHelperParams18[2] = 607;
            __typedHelperParams18[3] = 25;
            __typedHelperParams18[4] = false;
            __PageInspector_BeginRenderTracing(__typedHelperParams18);
            __w.Write(GARTATRO.General.PathPrefix());
            object[] __typedHelperParams19 = new object [1];
            __typedHelperParams19[0] = __w;
            __PageInspector_EndRenderTracing(__typedHelperParams19);
            object[] __typedHelperParams20 = new object [5];
            __typedHelperParams20[0] = __w;
            __typedHelperParams20[1] = "/Cache/Cache.master";
            __typedHelperParams20[2] = 632;
            __typedHelperParams20[3] = 61;
            __typedHelperParams20[4] = true;
            __PageInspector_BeginRenderTracing(__typedHelperParams20);
            // Completes the Event Types link and opens the HD Reports href.
            __w.Write("Cache/EventType.aspx\">Event Types</a></li>\r\n    <li><a href=\"");
            object[] __typedHelperParams21 = new object [1];
            __typedHelperParams21[0] = __w;
            __PageInspector_EndRenderTracing(__typedHelperParams21);
            object[] __typedHelperParams22 = new object [5];
            __typedHelperParams22[0] = __w;
            __typedHelperParams22[1] = "/Cache/Cache.master";
            __typedHelperParams22[2] = 693;
            __typedHelperParams22[3] = 25;
            __typedHelperParams22[4] = false;
            __PageInspector_BeginRenderTracing(__typedHelperParams22);
            __w.Write(GARTATRO.General.PathPrefix());
            object[] __typedHelperParams23 = new object [1];
            __typedHelperParams23[0] = __w;
            __PageInspector_EndRenderTracing(__typedHelperParams23);
            object[] __typedHelperParams24 = new object [5];
            __typedHelperParams24[0] = __w;
            __typedHelperParams24[1] = "/Cache/Cache.master";
            __typedHelperParams24[2] = 718;
            __typedHelperParams24[3] = 59;
            __typedHelperParams24[4] = true;
            __PageInspector_BeginRenderTracing(__typedHelperParams24);
            // Completes the HD Reports link and opens the KBArticles href.
            __w.Write("Cache/HDReport.aspx\">HD Reports</a></li>\r\n    <li><a href=\"");
            object[] __typedHelperParams25 = new object [1];
            __typedHelperParams25[0] = __w;
            __PageInspector_EndRenderTracing(__typedHelperParams25);
            object[] __typedHelperParams26 = new object [5];
            __typedHelperParams26[0] = __w;
            __typedHelperParams26[1] = "/Cache/Cache.master";
            __typedHelperParams26[2] = 777;
            __typedHelperParams26[3] = 25;
            __typedHelperParams26[4] = false;
            __PageInspector_BeginRenderTracing(__typedHelperParams26);
            __w.Write(GARTATRO.General.PathPrefix());
            object[] __typedHelperParams27 = new object [1];
            __typedHelperParams27[0] = __w;
            __PageInspector_EndRenderTracing(__typedHelperParams27);
            object[] __typedHelperParams28 = new object [5];
            __typedHelperParams28[0] = __w;
            __typedHelperParams28[1] = "/Cache/Cache.master";
            __typedHelperParams28[2] = 802;
            __typedHelperParams28[3] = 60;
            __typedHelperParams28[4] = true;
            __PageInspector_BeginRenderTracing(__typedHelperParams28);
            // Completes the KBArticles link and opens the KBCategories href.
            __w.Write("Cache/KBArticle.aspx\">KBArticles</a></li>\r\n    <li><a href=\"");
            object[] __typedHelperParams29 = new object [1];
            __typedHelperParams29[0] = __w;
            __PageInspector_EndRenderTracing(__typedHelperParams29);
            object[] __typedHelperParams30 = new object [5];
            __typedHelperParams30[0] = __w;
            __typedHelperParams30[1] = "/Cache/Cache.master";
            __typedHelperParams30[2] = 862;
            __typedHelperParams30[3] = 25;
            __typedHelperParams30[4] = false;
            __PageInspector_BeginRenderTracing(__typedHelperParams30);
            __w.Write(GARTATRO.General.PathPrefix());
            object[] __typedHelperParams31 = new object [1];
            __typedHelperParams31[0] = __w;
            __PageInspector_EndRenderTracing(__typedHelperParams31);
            object[] __typedHelperParams32 = new object [5];
            __typedHelperParams32[0] = __w;
            __typedHelperParams32[1] = "/Cache/Cache.master";
            __typedHelperParams32[2] = 887;
            __typedHelperParams32[3] = 63;
            __typedHelperParams32[4] = true;
            __PageInspector_BeginRenderTracing(__typedHelperParams32);
            // Completes the KBCategories link and opens the News href.
            __w.Write("Cache/KBCategory.aspx\">KBCategories</a></li>\r\n    <li><a href=\"");
            object[] __typedHelperParams33 = new object [1];
            __typedHelperParams33[0] = __w;
            __PageInspector_EndRenderTracing(__typedHelperParams33);
            object[] __typedHelperParams34 = new object [5];
            __typedHelperParams34[0] = __w;
            __typedHelperParams34[1] = "/Cache/Cache.master";
            __typedHelperParams34[2] = 950;
            __typedHelperParams34[3] = 25;
            __typedHelperParams34[4] = false;
            __PageInspector_BeginRenderTracing(__typedHelperParams34);
            __w.Write(GARTATRO.General.PathPrefix());
            object[] __typedHelperParams35 = new object [1];
            __typedHelperParams35[0] = __w;
            __PageInspector_EndRenderTracing(__typedHelperParams35);
            object[] __typedHelperParams36 = new object [5];
            __typedHelperParams36[0] = __w;
            __typedHelperParams36[1] = "/Cache/Cache.master";
            __typedHelperParams36[2] = 975;
            __typedHelperParams36[3] = 49;
            __typedHelperParams36[4] = true;
            __PageInspector_BeginRenderTracing(__typedHelperParams36);
            // Completes the News link and opens the Priorities href.
            __w.Write("Cache/News.aspx\">News</a></li>\r\n    <li><a href=\"");
            object[] __typedHelperParams37 = new object [1];
            __typedHelperParams37[0] = __w;
            __PageInspector_EndRenderTracing(__typedHelperParams37);
            object[] __typedHelperParams38 = new object [5];
            __typedHelperParams38[0] = __w;
            __typedHelperParams38[1] = "/Cache/Cache.master";
            __typedHelperParams38[2] = 1024;
            __typedHelperParams38[3] = 25;
            __typedHelperParams38[4] = false;
            __PageInspector_BeginRenderTracing(__typedHelperParams38);
            __w.Write(GARTATRO.General.PathPrefix());
            object[] __typedHelperParams39 = new object [1];
            __typedHelperParams39[0] = __w;
            __PageInspector_EndRenderTracing(__typedHelperParams39);
            object[] __typedHelperParams40 = new object [5];
            __typedHelperParams40[0] = __w;
            __typedHelperParams40[1] = "/Cache/Cache.master";
            __typedHelperParams40[2] = 1049;
            __typedHelperParams40[3] = 59;
            __typedHelperParams40[4] = true;
            __PageInspector_BeginRenderTracing(__typedHelperParams40);
            // Completes the Priorities link and opens the Shortcuts href.
            __w.Write("Cache/Priority.aspx\">Priorities</a></li>\r\n    <li><a href=\"");
            object[] __typedHelperParams41 = new object [1];
            __typedHelperParams41[0] = __w;
            __PageInspector_EndRenderTracing(__typedHelperParams41);
            object[] __typedHelperParams42 = new object [5];
            __typedHelperParams42[0] = __w;
            __typedHelperParams42[1] = "/Cache/Cache.master";
            __typedHelperParams42[2] = 1108;
            __typedHelperParams42[3] = 25;
            __typedHelperParams42[4] = false;
            __PageInspector_BeginRenderTracing(__typedHelperParams42);
            __w.Write(GARTATRO.General.PathPrefix());
            object[] __typedHelperParams43 = new object [1];
            __typedHelperParams43[0] = __w;
            __PageInspector_EndRenderTracing(__typedHelperParams43);
            object[] __typedHelperParams44 = new object [5];
            __typedHelperParams44[0] = __w;
            __typedHelperParams44[1] = "/Cache/Cache.master";
            __typedHelperParams44[2] = 1133;
            __typedHelperParams44[3] = 58;
            __typedHelperParams44[4] = true;
            __PageInspector_BeginRenderTracing(__typedHelperParams44);
            // Completes the Shortcuts link and opens the Sources href.
            __w.Write("Cache/Shortcut.aspx\">Shortcuts</a></li>\r\n    <li><a href=\"");
            object[] __typedHelperParams45 = new object [1];
            __typedHelperParams45[0] = __w;
            __PageInspector_EndRenderTracing(__typedHelperParams45);
            object[] __typedHelperParams46 = new object [5];
            __typedHelperParams46[0] = __w;
            __typedHelperParams46[1] = "/Cache/Cache.master";
            __typedHelperParams46[2] = 1191;
            __typedHelperParams46[3] = 25;
            __typedHelperParams46[4] = false;
            __PageInspector_BeginRenderTracing(__typedHelperParams46);
            __w.Write(GARTATRO.General.PathPrefix());
            object[] __typedHelperParams47 = new object [1];
            __typedHelperParams47[0] = __w;
            __PageInspector_EndRenderTracing(__typedHelperParams47);
            object[] __typedHelperParams48 = new object [5];
            __typedHelperParams48[0] = __w;
            __typedHelperParams48[1] = "/Cache/Cache.master";
            __typedHelperParams48[2] = 1216;
            __typedHelperParams48[3] = 54;
            __typedHelperParams48[4] = true;
            __PageInspector_BeginRenderTracing(__typedHelperParams48);
            // Completes the Sources link and opens the States href.
            __w.Write("Cache/Source.aspx\">Sources</a></li>\r\n    <li><a href=\"");
            object[] __typedHelperParams49 = new object [1];
            __typedHelperParams49[0] = __w;
            __PageInspector_EndRenderTracing(__typedHelperParams49);
            object[] __typedHelperParams50 = new object [5];
            __typedHelperParams50[0] = __w;
            __typedHelperParams50[1] = "/Cache/Cache.master";
            __typedHelperParams50[2] = 1270;
            __typedHelperParams50[3] = 25;
            __typedHelperParams50[4] = false;
            __PageInspector_BeginRenderTracing(__typedHelperParams50);
            __w.Write(GARTATRO.General.PathPrefix());
            object[] __typedHelperParams51 = new object [1];
            __typedHelperParams51[0] = __w;
            __PageInspector_EndRenderTracing(__typedHelperParams51);
            object[] __typedHelperParams52 = new object [5];
            __typedHelperParams52[0] = __w;
            __typedHelperParams52[1] = "/Cache/Cache.master";
            __typedHelperParams52[2] = 1295;
            __typedHelperParams52[3] = 52;
            __typedHelperParams52[4] = true;
            __PageInspector_BeginRenderTracing(__typedHelperParams52);
            // Completes the States link and opens the Teams href.
            __w.Write("Cache/State.aspx\">States</a></li>\r\n    <li><a href=\"");
            object[] __typedHelperParams53 = new object [1];
            __typedHelperParams53[0] = __w;
            __PageInspector_EndRenderTracing(__typedHelperParams53);
            object[] __typedHelperParams54 = new object [5];
            __typedHelperParams54[0] = __w;
            __typedHelperParams54[1] = "/Cache/Cache.master";
            __typedHelperParams54[2] = 1347;
            __typedHelperParams54[3] = 25;
            __typedHelperParams54[4] = false;
            __PageInspector_BeginRenderTracing(__typedHelperParams54);
            __w.Write(GARTATRO.General.PathPrefix());
            object[] __typedHelperParams55 = new object [1];
            __typedHelperParams55[0] = __w;
            __PageInspector_EndRenderTracing(__typedHelperParams55);
            object[] __typedHelperParams56 = new object [5];
            __typedHelperParams56[0] = __w;
            __typedHelperParams56[1] = "/Cache/Cache.master";
            __typedHelperParams56[2] = 1372;
            __typedHelperParams56[3] = 50;
            __typedHelperParams56[4] = true;
            __PageInspector_BeginRenderTracing(__typedHelperParams56);
            // Completes the Teams link and opens the TicketTypes href.
            __w.Write("Cache/Team.aspx\">Teams</a></li>\r\n    <li><a href=\"");
            object[] __typedHelperParams57 = new object [1];
            __typedHelperParams57[0] = __w;
            __PageInspector_EndRenderTracing(__typedHelperParams57);
            object[] __typedHelperParams58 = new object [5];
            __typedHelperParams58[0] = __w;
            __typedHelperParams58[1] = "/Cache/Cache.master";
            __typedHelperParams58[2] = 1422;
            __typedHelperParams58[3] = 25;
            __typedHelperParams58[4] = false;
            __PageInspector_BeginRenderTracing(__typedHelperParams58);
            __w.Write(GARTATRO.General.PathPrefix());
            object[] __typedHelperParams59 = new object [1];
            __typedHelperParams59[0] = __w;
            __PageInspector_EndRenderTracing(__typedHelperParams59);
            object[] __typedHelperParams60 = new object [5];
            __typedHelperParams60[0] = __w;
            __typedHelperParams60[1] = "/Cache/Cache.master";
            __typedHelperParams60[2] = 1447;
            __typedHelperParams60[3] = 62;
            __typedHelperParams60[4] = true;
            __PageInspector_BeginRenderTracing(__typedHelperParams60);
            // Completes the TicketTypes link and opens the href for the last item. To add a menu
            // entry, insert a prefix write and a chunk ending in an open href before the final
            // chunk, each with its own tracing pair.
            __w.Write("Cache/TicketType.aspx\">TicketTypes</a></li>\r\n    <li><a href=\"");
            object[] __typedHelperParams61 = new object [1];
            __typedHelperParams61[0] = __w;
            __PageInspector_EndRenderTracing(__typedHelperParams61);
            object[] __typedHelperParams62 = new object [5];
            __typedHelperParams62[0] = __w;
            __typedHelperParams62[1] = "/Cache/Cache.master";
            __typedHelperParams62[2] = 1509;
            __typedHelperParams62[3] = 25;
            __typedHelperParams62[4] = false;
            __PageInspector_BeginRenderTracing(__typedHelperParams62);
            // Sixteenth and last prefix write, for the Credential Mappings link.
            __w.Write(GARTATRO.General.PathPrefix());
            object[] __typedHelperParams63 = new object [1];
            __typedHelperParams63[0] = __w;
            __PageInspector_EndRenderTracing(__typedHelperParams63);
            object[] __typedHelperParams64 = new object [5];
            __typedHelperParams64[0] = __w;
            __typedHelperParams64[1] = "/Cache/Cache.master";
            __typedHelperParams64[2] = 1534;
            __typedHelperParams64[3] = 69;
            __typedHelperParams64[4] = true;
            __PageInspector_BeginRenderTracing(__typedHelperParams64);
            // Final chunk: it completes the last link and closes the list, and unlike the earlier
            // chunks it opens no new href.
            __w.Write("Cache/CredentialMapping.aspx\">Credential Mappings</a></li>\r\n</ul>\r\n\r\n");
            object[] __typedHelperParams65 = new object [1];
            __typedHelperParams65[0] = __w;
            __PageInspector_EndRenderTracing(__typedHelperParams65);
            // Renders the placeholder, the first child added in __BuildControlTree, so the content
            // page's output appears below the menu. No other child of this page is rendered by
            // this method.
            parameterContainer.Controls[0].RenderControl(__w);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.__BuildControlTree(this);
        }
    }
}
