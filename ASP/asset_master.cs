/*
 * Defines the master page at "~/asset.master", which exposes two content placeholders, "assethead"
 * and "assetdetail", for content pages to fill. The constructor registers both names. When the
 * "assethead" placeholder is built, the template a content page supplied under that key is
 * instantiated into it. Building also reports the new control to an optional tracing helper. That
 * helper's methods are looked up by reflection, and each call to them does nothing when its method
 * is missing.
 */
namespace ASP {
    using System;
    using System.Diagnostics;
    using System.Reflection;
    using System.Resources;
    using System.Runtime.CompilerServices;
    using System.Web;
    using System.Web.DynamicData;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    
    
    [CompilerGlobalScopeAttribute()]
    public partial class asset_master : global::assetmaster {
        
        /// <summary>
        /// Template for the "assethead" placeholder, set through the property or replaced from
        /// ContentTemplates when the placeholder is built.
        /// </summary>
        private ITemplate __Template_assethead;
        
        private ITemplate __Template_assetdetail;
        
        /// <summary>
        /// Static flag shared by all instances; only the first construction changes it.
        /// </summary>
        private static bool @__initialized;
        
        private static object @__stringResource;
        
        /// <summary>
        /// Static handles to tracing helper methods, one per wrapper below; a wrapper skips its
        /// call while its handle is null.
        /// </summary>
        private static System.Reflection.MethodInfo @__PageInspector_SetTraceDataMethod;
        
        private static System.Reflection.MethodInfo @__PageInspector_BeginRenderTracingMethod;
        
        private static System.Reflection.MethodInfo @__PageInspector_EndRenderTracingMethod;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public asset_master() {
            this.AppRelativeVirtualPath = "~/asset.master";
            if ((global::ASP.asset_master.@__initialized == false)) {
                global::ASP.asset_master.@__initialized = true;
            }
            // These names are the keys looked up in ContentTemplates, so each must match the key
            // used when its placeholder is built.
            this.ContentPlaceHolders.Add("assethead");
            this.ContentPlaceHolders.Add("assetdetail");
        }
        
        [TemplateInstanceAttribute(TemplateInstance.Single)]
        [TemplateContainerAttribute(typeof(System.Web.UI.MasterPage))]
        public virtual ITemplate Template_assethead {
            get {
                return this.__Template_assethead;
            }
            set {
                this.__Template_assethead = value;
            }
        }
        
        [TemplateInstanceAttribute(TemplateInstance.Single)]
        [TemplateContainerAttribute(typeof(System.Web.UI.MasterPage))]
        public virtual ITemplate Template_assetdetail {
            get {
                return this.__Template_assetdetail;
            }
            set {
                this.__Template_assetdetail = value;
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ContentPlaceHolder @__BuildControlassethead() {
            System.Web.UI.WebControls.ContentPlaceHolder @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ContentPlaceHolder();
            this.assethead = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ID = "assethead";
            // ContentTemplates can be null when no content page supplies templates; the template
            // from the property setter is then kept.
            if ((this.ContentTemplates != null)) {
                this.__Template_assethead = ((System.Web.UI.ITemplate)(this.ContentTemplates["assethead"]));
            }
            // With no template, the placeholder is left empty and renders nothing of its own.
            if ((this.__Template_assethead != null)) {
                this.InstantiateInContentPlaceHolder(@__ctrl, this.__Template_assethead);
            }
            // Reports the built control to the tracing helper; this is a no-op unless the helper
            // method was loaded.
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        21124,
                        56,
                        false});
            return @__ctrl;
        }
        
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            // Both false arguments make GetType return null instead of throwing when the type or
            // its assembly cannot be found, and they make the name match case-sensitive.
            System.Type helperType = System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.We" +
                    "b.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5" +
                    "f7f11d50a3a", false, false);
            if ((helperType != null)) {
                // GetMethod yields null when no public method has this name, which leaves the
                // matching wrapper inert.
                return helperType.GetMethod(helperName);
            }
            return null;
        }
        
        private void __PageInspector_SetTraceData(object[] parameters) {
            if ((global::ASP.asset_master.@__PageInspector_SetTraceDataMethod != null)) {
                // The helper methods are static, so Invoke receives a null target, and the array
                // is passed unchanged as the argument list.
                global::ASP.asset_master.@__PageInspector_SetTraceDataMethod.Invoke(null, parameters);
            }
        }
        
        private void __PageInspector_BeginRenderTracing(object[] parameters) {
            if ((global::ASP.asset_master.@__PageInspector_BeginRenderTracingMethod != null)) {
                global::ASP.asset_master.@__PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        private void __PageInspector_EndRenderTracing(object[] parameters) {
            if ((global::ASP.asset_master.@__PageInspector_EndRenderTracingMethod != null)) {
                global::ASP.asset_master.@__PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlContent1(System.Web.UI.Control @__ctrl) {
            // The placeholder is fully built, with its template instantiated, before it is parsed
            // into the parent, so the parent receives a finished child.
            System.Web.UI.WebControls.ContentPlaceHolder @__ctrl1 = this.@__BuildControlassethead();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            // From here on the parent renders through __RenderContent1 instead of its default
            // rendering.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderContent1));
        }
    }
}
