namespace ASP {
    
    
    /// <summary>
    ///js_jquery_validate_1_11_1_js_aspx 的类文本
    ///</summary>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class js_jquery_validate_1_11_1_js_aspx : global::System.Web.UI.Page, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        private static bool @__initialized;
        
        private static object @__stringResource;
        
        private static object @__fileDependencies;
        
        /// <summary>
        ///页面初始化例程。
        ///</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public js_jquery_validate_1_11_1_js_aspx() {
            this.AppRelativeVirtualPath = "~/js/jquery.validate_1-11-1.js.aspx";
            if ((global::ASP.js_jquery_validate_1_11_1_js_aspx.@__initialized == false)) {
                string[] pageDependencies = new string[1];
                pageDependencies[0] = "~/js/jquery.validate_1-11-1.js.aspx";
                global::ASP.js_jquery_validate_1_11_1_js_aspx.@__fileDependencies = this.GetWrappedFileDependencies(pageDependencies);
                global::ASP.js_jquery_validate_1_11_1_js_aspx.@__initialized = true;
            }
            this.Server.ScriptTimeout = 30000000;
        }
        
        protected global::System.Web.Profile.DefaultProfile Profile {
            get {
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        protected override bool SupportAutoEvents {
            get {
                return false;
            }
        }
        
        protected global::ASP.global_asax ApplicationInstance {
            get {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        /// <summary>
        ///构建页的控件树。
        ///</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.js_jquery_validate_1_11_1_js_aspx @__ctrl) {
            @__ctrl.ContentType = "text/javascript";
            @__ctrl.ResponseEncoding = "utf-8";
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            this.InitializeCulture();
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        /// <summary>
        ///呈现使用原始缓冲区的控件。
        ///</summary>
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            // Enter tracing code defined in the page [Line=”196”][FileName=/js/jquery.validate_1-11-1.js.aspx]
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_BeginRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w)),
                        @"/js/jquery.validate_1-11-1.js.aspx",
                        ((int)(196)),
                        ((int)(30)),
                        ((bool)(false))});
            this.Response.Expires = 10080;
            // Exit tracing code defined in the page
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_EndRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w))});
            // Enter tracing code defined in the page [Line=”226”][FileName=/js/jquery.validate_1-11-1.js.aspx]
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_BeginRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w)),
                        @"/js/jquery.validate_1-11-1.js.aspx",
                        ((int)(226)),
                        ((int)(8582)),
                        ((bool)(true))});
            @__w.Write("/*!\r\n * jQuery Validation Plugin v1.13.1\r\n *\r\n * http://jqueryvalidation.org/\r\n *\r\n * Copyright (c) 2014 Jörn Zaefferer\r\n * Released under the MIT license\r\n */\r\n(function( factory ) {\r\n\tif ( typeof define === \"function\" && define.amd ) {\r\n\t\tdefine( [\"jquery\"], factory );\r\n\t} else {\r\n\t\tfactory( jQuery );\r\n\t}\r\n}(function( $ ) {\r\n\r\n$.extend($.fn, {\r\n\t// http://jqueryvalidation.org/validate/\r\n\tvalidate: function( options ) {\r\n\r\n\t\t// if nothing is selected, return nothing; can't chain anyway\r\n\t\tif ( !this.length ) {\r\n\t\t\tif ( options && options.debug && window.console ) {\r\n\t\t\t\tconsole.warn( \"Nothing selected, can't validate, returning nothing.\" );\r\n\t\t\t}\r\n\t\t\treturn;\r\n\t\t}\r\n\r\n\t\t// check if a validator for this form was already created\r\n\t\tvar validator = $.data( this[ 0 ], \"validator\" );\r\n\t\tif ( validator ) {\r\n\t\t\treturn validator;\r\n\t\t}\r\n\r\n\t\t// Add novalidate tag if HTML5.\r\n\t\tthis.attr( \"novalidate\", \"novalidate\" );\r\n\r\n\t\tvalidator = new $.validator( options, this[ 0 ] );\r\n\t\t$.data( this[ 0 ], \"validator\", validator );\r\n\r\n\t\tif ( validator.settings.onsubmit ) {\r\n\r\n\t\t\tthis.validateDelegate( \":submit\", \"click\", function( event ) {\r\n\t\t\t\tif ( validator.settings.submitHandler ) {\r\n\t\t\t\t\tvalidator.submitButton = event.target;\r\n\t\t\t\t}\r\n\t\t\t\t// allow suppressing validation by adding a cancel class to the submit button\r\n\t\t\t\tif ( $( event.target ).hasClass( \"cancel\" ) ) {\r\n\t\t\t\t\tvalidator.cancelSubmit = true;\r\n\t\t\t\t}\r\n\r\n\t\t\t\t// allow suppressing validation by adding the html5 formnovalidate attribute to the submit button\r\n\t\t\t\tif ( $( event.target ).attr( \"formnovalidate\" ) !== undefined ) {\r\n\t\t\t\t\tvalidator.cancelSubmit = true;\r\n\t\t\t\t}\r\n\t\t\t});\r\n\r\n\t\t\t// validate the form on submit\r\n\t\t\tthis.submit( function( event ) {\r\n\t\t\t\tif ( validator.settings.debug ) {\r\n\t\t\t\t\t// prevent form submit to be able to see console output\r\n\t\t\t\t\tevent.preventDefault();\r\n\t\t\t\t}\r\n\t\t\t\tfunction handle() {\r\n\t\t\t\t\tvar hidden, result;\r\n\t\t\t\t\tif ( validator.settings.submitHandler ) {\r\n\t\t\t\t\t\tif ( validator.submitButton ) {\r\n\t\t\t\t\t\t\t// insert a hidden input as a replacement for the missing submit button\r\n\t\t\t\t\t\t\thidden = $( \"<input type='hidden'/>\" )\r\n\t\t\t\t\t\t\t\t.attr( \"name\", validator.submitButton.name )\r\n\t\t\t\t\t\t\t\t.val( $( validator.submitButton ).val() )\r\n\t\t\t\t\t\t\t\t.appendTo( validator.currentForm );\r\n\t\t\t\t\t\t}\r\n\t\t\t\t\t\tresult = validator.settings.submitHandler.call( validator, validator.currentForm, event );\r\n\t\t\t\t\t\tif ( validator.submitButton ) {\r\n\t\t\t\t\t\t\t// and clean up afterwards; thanks to no-block-scope, hidden can be referenced\r\n\t\t\t\t\t\t\thidden.remove();\r\n\t\t\t\t\t\t}\r\n\t\t\t\t\t\tif ( result !== undefined ) {\r\n\t\t\t\t\t\t\treturn result;\r\n\t\t\t\t\t\t}\r\n\t\t\t\t\t\treturn false;\r\n\t\t\t\t\t}\r\n\t\t\t\t\treturn true;\r\n\t\t\t\t}\r\n\r\n\t\t\t\t// prevent submit for invalid forms or custom submit handlers\r\n\t\t\t\tif ( validator.cancelSubmit ) {\r\n\t\t\t\t\tvalidator.cancelSubmit = false;\r\n\t\t\t\t\treturn handle();\r\n\t\t\t\t}\r\n\t\t\t\tif ( validator.form() ) {\r\n\t\t\t\t\tif ( validator.pendingRequest ) {\r\n\t\t\t\t\t\tvalidator.formSubmitted = true;\r\n\t\t\t\t\t\treturn false;\r\n\t\t\t\t\t}\r\n\t\t\t\t\treturn handle();\r\n\t\t\t\t} else {\r\n\t\t\t\t\tvalidator.focusInvalid();\r\n\t\t\t\t\treturn false;\r\n\t\t\t\t}\r\n\t\t\t});\r\n\t\t}\r\n\r\n\t\treturn validator;\r\n\t},\r\n\t// http://jqueryvalidation.org/valid/\r\n\tvalid: function() {\r\n\t\tvar valid, validator;\r\n\r\n\t\tif ( $( this[ 0 ] ).is( \"form\" ) ) {\r\n\t\t\tvalid = this.validate().form();\r\n\t\t} else {\r\n\t\t\tvalid = true;\r\n\t\t\tvalidator = $( this[ 0 ].form ).validate();\r\n\t\t\tthis.each( function() {\r\n\t\t\t\tvalid = validator.element( this ) && valid;\r\n\t\t\t});\r\n\t\t}\r\n\t\treturn valid;\r\n\t},\r\n\t// attributes: space separated list of attributes to retrieve and remove\r\n\tremoveAttrs: function( attributes ) {\r\n\t\tvar result = {},\r\n\t\t\t$element = this;\r\n\t\t$.each( attributes.split( /\\s/ ), function( index, value ) {\r\n\t\t\tresult[ value ] = $element.attr( value );\r\n\t\t\t$element.removeAttr( value );\r\n\t\t});\r\n\t\treturn result;\r\n\t},\r\n\t// http://jqueryvalidation.org/rules/\r\n\trules: function( command, argument ) {\r\n\t\tvar element = this[ 0 ],\r\n\t\t\tsettings, staticRules, existingRules, data, param, filtered;\r\n\r\n\t\tif ( command ) {\r\n\t\t\tsettings = $.data( element.form, \"validator\" ).settings;\r\n\t\t\tstaticRules = settings.rules;\r\n\t\t\texistingRules = $.validator.staticRules( element );\r\n\t\t\tswitch ( command ) {\r\n\t\t\tcase \"add\":\r\n\t\t\t\t$.extend( existingRules, $.validator.normalizeRule( argument ) );\r\n\t\t\t\t// remove messages from rules, but allow them to be set separately\r\n\t\t\t\tdelete existingRules.messages;\r\n\t\t\t\tstaticRules[ element.name ] = existingRules;\r\n\t\t\t\tif ( argument.messages ) {\r\n\t\t\t\t\tsettings.messages[ element.name ] = $.extend( settings.messages[ element.name ], argument.messages );\r\n\t\t\t\t}\r\n\t\t\t\tbreak;\r\n\t\t\tcase \"remove\":\r\n\t\t\t\tif ( !argument ) {\r\n\t\t\t\t\tdelete staticRules[ element.name ];\r\n\t\t\t\t\treturn existingRules;\r\n\t\t\t\t}\r\n\t\t\t\tfiltered = {};\r\n\t\t\t\t$.each( argument.split( /\\s/ ), function( index, method ) {\r\n\t\t\t\t\tfiltered[ method ] = existingRules[ method ];\r\n\t\t\t\t\tdelete existingRules[ method ];\r\n\t\t\t\t\tif ( method === \"required\" ) {\r\n\t\t\t\t\t\t$( element ).removeAttr( \"aria-required\" );\r\n\t\t\t\t\t}\r\n\t\t\t\t});\r\n\t\t\t\treturn filtered;\r\n\t\t\t}\r\n\t\t}\r\n\r\n\t\tdata = $.validator.normalizeRules(\r\n\t\t$.extend(\r\n\t\t\t{},\r\n\t\t\t$.validator.classRules( element ),\r\n\t\t\t$.validator.attributeRules( element ),\r\n\t\t\t$.validator.dataRules( element ),\r\n\t\t\t$.validator.staticRules( element )\r\n\t\t), element );\r\n\r\n\t\t// make sure required is at front\r\n\t\tif ( data.required ) {\r\n\t\t\tparam = data.required;\r\n\t\t\tdelete data.required;\r\n\t\t\tdata = $.extend( { required: param }, data );\r\n\t\t\t$( element ).attr( \"aria-required\", \"true\" );\r\n\t\t}\r\n\r\n\t\t// make sure remote is at back\r\n\t\tif ( data.remote ) {\r\n\t\t\tparam = data.remote;\r\n\t\t\tdelete data.remote;\r\n\t\t\tdata = $.extend( data, { remote: param });\r\n\t\t}\r\n\r\n\t\treturn data;\r\n\t}\r\n});\r\n\r\n// Custom selectors\r\n$.extend( $.expr[ \":\" ], {\r\n\t// http://jqueryvalidation.org/blank-selector/\r\n\tblank: function( a ) {\r\n\t\treturn !$.trim( \"\" + $( a ).val() );\r\n\t},\r\n\t// http://jqueryvalidation.org/filled-selector/\r\n\tfilled: function( a ) {\r\n\t\treturn !!$.trim( \"\" + $( a ).val() );\r\n\t},\r\n\t// http://jqueryvalidation.org/unchecked-selector/\r\n\tunchecked: function( a ) {\r\n\t\treturn !$( a ).prop( \"checked\" );\r\n\t}\r\n});\r\n\r\n// constructor for validator\r\n$.validator = function( options, form ) {\r\n\tthis.settings = $.extend( true, {}, $.validator.defaults, options );\r\n\tthis.currentForm = form;\r\n\tthis.init();\r\n};\r\n\r\n// http://jqueryvalidation.org/jQuery.validator.format/\r\n$.validator.format = function( source, params ) {\r\n\tif ( arguments.length === 1 ) {\r\n\t\treturn function() {\r\n\t\t\tvar args = $.makeArray( arguments );\r\n\t\t\targs.unshift( source );\r\n\t\t\treturn $.validator.format.apply( this, args );\r\n\t\t};\r\n\t}\r\n\tif ( arguments.length > 2 && params.constructor !== Array  ) {\r\n\t\tparams = $.makeArray( arguments ).slice( 1 );\r\n\t}\r\n\tif ( params.constructor !== Array ) {\r\n\t\tparams = [ params ];\r\n\t}\r\n\t$.each( params, function( i, n ) {\r\n\t\tsource = source.replace( new RegExp( \"\\\\{\" + i + \"\\\\}\", \"g\" ), function() {\r\n\t\t\treturn n;\r\n\t\t});\r\n\t});\r\n\treturn source;\r\n};\r\n\r\n$.extend( $.validator, {\r\n\r\n\tdefaults: {\r\n\t\tmessages: {},\r\n\t\tgroups: {},\r\n\t\trules: {},\r\n\t\terrorClass: \"error\",\r\n\t\tvalidClass: \"valid\",\r\n\t\terrorElement: \"label\",\r\n\t\tfocusCleanup: false,\r\n\t\tfocusInvalid: true,\r\n\t\terrorContainer: $( [] ),\r\n\t\terrorLabelContainer: $( [] ),\r\n\t\tonsubmit: true,\r\n\t\tignore: \":hidden\",\r\n\t\tignoreTitle: false,\r\n\t\tonfocusin: function( element ) {\r\n\t\t\tthis.lastActive = element;\r\n\r\n\t\t\t// Hide error label and remove error class on focus if enabled\r\n\t\t\tif ( this.settings.focusCleanup ) {\r\n\t\t\t\tif ( this.settings.unhighlight ) {\r\n\t\t\t\t\tthis.settings.unhighlight.call( this, element, this.settings.errorClass, this.settings.validClass );\r\n\t\t\t\t}\r\n\t\t\t\tthis.hideThese( this.errorsFor( element ) );\r\n\t\t\t}\r\n\t\t},\r\n\t\tonfocusout: function( element ) {\r\n\t\t\tif ( !this.checkable( element ) && ( element.name in this.submitted || !this.optional( element ) ) ) {\r\n\t\t\t\tthis.element( element );\r\n\t\t\t}\r\n\t\t},\r\n\t\tonkeyup: function( element, event ) {\r\n\t\t\tif ( event.which === 9 && this.elementValue( element ) === \"\" ) {\r\n\t\t\t\treturn;\r\n\t\t\t} else if ( element.name in this.submitted || element === this.lastElement ) {\r\n\t\t\t\tthis.element( element );\r\n\t\t\t}\r\n\t\t},\r\n\t\tonclick: function( element ) {\r\n\t\t\t// click on selects, radiobuttons and checkboxes\r\n\t\t\tif ( element.name in this.submitted ) {\r\n\t\t\t\tthis.element( element );\r\n\r\n\t\t\t// or option elements, check parent select in that case\r\n\t\t\t} else if ( element.parentNode.name in this.submitted ) {\r\n\t\t\t\tthis.element( element.parentNode );\r\n\t\t\t}\r\n\t\t},\r\n\t\thighlight: function( element, errorClass, validClass ) {\r\n\t\t\tif ( element.type === \"radio\" ) {\r\n\t\t\t\tthis.findByName( element.name ).addClass( errorClass ).removeClass( validClass );\r\n\t\t\t} else {\r\n\t\t\t\t$( element ).addClass( errorClass ).removeClass( validClass );\r\n\t\t\t}\r\n\t\t},\r\n\t\tunhighlight: function( element, errorClass, validClass ) {\r\n\t\t\tif ( element.type === \"radio\" ) {\r\n\t\t\t\tthis.findByName( element.name ).removeClass( errorClass ).addClass( validClass );\r\n\t\t\t} else {\r\n\t\t\t\t$( element ).removeClass( errorClass ).addClass( validClass );\r\n\t\t\t}\r\n\t\t}\r\n\t},\r\n\r\n\t// http://jqueryvalidation.org/jQuery.validator.setDefaults/\r\n\tsetDefaults: function( settings ) {\r\n\t\t$.extend( $.validator.defaults, settings );\r\n\t},\r\n\r\n\tmessages: {\r\n\t\trequired: htmlEncode(\"");
            // Exit tracing code defined in the page
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_EndRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w))});
            // Enter tracing code defined in the page [Line=”8808”][FileName=/js/jquery.validate_1-11-1.js.aspx]
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_BeginRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w)),
                        @"/js/jquery.validate_1-11-1.js.aspx",
                        ((int)(8808)),
                        ((int)(70)),
                        ((bool)(false))});
            @__w.Write(GARTATRO.Tr.Do("This field is required", GARTATRO.Tr.TranslationEncoding.None));
            // Exit tracing code defined in the page
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_EndRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w))});
            // Enter tracing code defined in the page [Line=”8878”][FileName=/js/jquery.validate_1-11-1.js.aspx]
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_BeginRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w)),
                        @"/js/jquery.validate_1-11-1.js.aspx",
                        ((int)(8878)),
                        ((int)(28)),
                        ((bool)(true))});
            @__w.Write(".\"),\r\n\t\tremote: htmlEncode(\"");
            // Exit tracing code defined in the page
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_EndRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w))});
            // Enter tracing code defined in the page [Line=”8906”][FileName=/js/jquery.validate_1-11-1.js.aspx]
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_BeginRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w)),
                        @"/js/jquery.validate_1-11-1.js.aspx",
                        ((int)(8906)),
                        ((int)(69)),
                        ((bool)(false))});
            @__w.Write(GARTATRO.Tr.Do("Please fix this field", GARTATRO.Tr.TranslationEncoding.None));
            // Exit tracing code defined in the page
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_EndRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w))});
            // Enter tracing code defined in the page [Line=”8975”][FileName=/js/jquery.validate_1-11-1.js.aspx]
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_BeginRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w)),
                        @"/js/jquery.validate_1-11-1.js.aspx",
                        ((int)(8975)),
                        ((int)(27)),
                        ((bool)(true))});
            @__w.Write(".\"),\r\n\t\temail: htmlEncode(\"");
            // Exit tracing code defined in the page
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_EndRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w))});
            // Enter tracing code defined in the page [Line=”9002”][FileName=/js/jquery.validate_1-11-1.js.aspx]
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_BeginRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w)),
                        @"/js/jquery.validate_1-11-1.js.aspx",
                        ((int)(9002)),
                        ((int)(82)),
                        ((bool)(false))});
            @__w.Write(GARTATRO.Tr.Do("Please enter a valid email address", GARTATRO.Tr.TranslationEncoding.None));
            // Exit tracing code defined in the page
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_EndRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w))});
            // Enter tracing code defined in the page [Line=”9084”][FileName=/js/jquery.validate_1-11-1.js.aspx]
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_BeginRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w)),
                        @"/js/jquery.validate_1-11-1.js.aspx",
                        ((int)(9084)),
                        ((int)(25)),
                        ((bool)(true))});
            @__w.Write(".\"),\r\n\t\turl: htmlEncode(\"");
            // Exit tracing code defined in the page
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_EndRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w))});
            // Enter tracing code defined in the page [Line=”9109”][FileName=/js/jquery.validate_1-11-1.js.aspx]
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_BeginRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w)),
                        @"/js/jquery.validate_1-11-1.js.aspx",
                        ((int)(9109)),
                        ((int)(72)),
                        ((bool)(false))});
            @__w.Write(GARTATRO.Tr.Do("Please enter a valid URL", GARTATRO.Tr.TranslationEncoding.None));
            // Exit tracing code defined in the page
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_EndRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w))});
            // Enter tracing code defined in the page [Line=”9181”][FileName=/js/jquery.validate_1-11-1.js.aspx]
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_BeginRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w)),
                        @"/js/jquery.validate_1-11-1.js.aspx",
                        ((int)(9181)),
                        ((int)(26)),
                        ((bool)(true))});
            @__w.Write(".\"),\r\n\t\tdate: htmlEncode(\"");
            // Exit tracing code defined in the page
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_EndRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w))});
            // Enter tracing code defined in the page [Line=”9207”][FileName=/js/jquery.validate_1-11-1.js.aspx]
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_BeginRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w)),
                        @"/js/jquery.validate_1-11-1.js.aspx",
                        ((int)(9207)),
                        ((int)(73)),
                        ((bool)(false))});
            @__w.Write(GARTATRO.Tr.Do("Please enter a valid date", GARTATRO.Tr.TranslationEncoding.None));
            // Exit tracing code defined in the page
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_EndRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w))});
            // Enter tracing code defined in the page [Line=”9280”][FileName=/js/jquery.validate_1-11-1.js.aspx]
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_BeginRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w)),
                        @"/js/jquery.validate_1-11-1.js.aspx",
                        ((int)(9280)),
                        ((int)(29)),
                        ((bool)(true))});
            @__w.Write(".\"),\r\n\t\tdateISO: htmlEncode(\"");
            // Exit tracing code defined in the page
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_EndRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w))});
            // Enter tracing code defined in the page [Line=”9309”][FileName=/js/jquery.validate_1-11-1.js.aspx]
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_BeginRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w)),
                        @"/js/jquery.validate_1-11-1.js.aspx",
                        ((int)(9309)),
                        ((int)(79)),
                        ((bool)(false))});
            @__w.Write(GARTATRO.Tr.Do("Please enter a valid date (ISO)", GARTATRO.Tr.TranslationEncoding.None));
            // Exit tracing code defined in the page
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_EndRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w))});
            // Enter tracing code defined in the page [Line=”9388”][FileName=/js/jquery.validate_1-11-1.js.aspx]
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_BeginRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w)),
                        @"/js/jquery.validate_1-11-1.js.aspx",
                        ((int)(9388)),
                        ((int)(28)),
                        ((bool)(true))});
            @__w.Write(".\"),\r\n\t\tnumber: htmlEncode(\"");
            // Exit tracing code defined in the page
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_EndRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w))});
            // Enter tracing code defined in the page [Line=”9416”][FileName=/js/jquery.validate_1-11-1.js.aspx]
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_BeginRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w)),
                        @"/js/jquery.validate_1-11-1.js.aspx",
                        ((int)(9416)),
                        ((int)(75)),
                        ((bool)(false))});
            @__w.Write(GARTATRO.Tr.Do("Please enter a valid number", GARTATRO.Tr.TranslationEncoding.None));
            // Exit tracing code defined in the page
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_EndRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w))});
            // Enter tracing code defined in the page [Line=”9491”][FileName=/js/jquery.validate_1-11-1.js.aspx]
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_BeginRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w)),
                        @"/js/jquery.validate_1-11-1.js.aspx",
                        ((int)(9491)),
                        ((int)(28)),
                        ((bool)(true))});
            @__w.Write(".\"),\r\n\t\tdigits: htmlEncode(\"");
            // Exit tracing code defined in the page
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_EndRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w))});
            // Enter tracing code defined in the page [Line=”9519”][FileName=/js/jquery.validate_1-11-1.js.aspx]
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_BeginRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w)),
                        @"/js/jquery.validate_1-11-1.js.aspx",
                        ((int)(9519)),
                        ((int)(72)),
                        ((bool)(false))});
            @__w.Write(GARTATRO.Tr.Do("Please enter only digits", GARTATRO.Tr.TranslationEncoding.None));
            // Exit tracing code defined in the page
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_EndRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w))});
            // Enter tracing code defined in the page [Line=”9591”][FileName=/js/jquery.validate_1-11-1.js.aspx]
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_BeginRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w)),
                        @"/js/jquery.validate_1-11-1.js.aspx",
                        ((int)(9591)),
                        ((int)(32)),
                        ((bool)(true))});
            @__w.Write(".\"),\r\n\t\tcreditcard: htmlEncode(\"");
            // Exit tracing code defined in the page
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_EndRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w))});
            // Enter tracing code defined in the page [Line=”9623”][FileName=/js/jquery.validate_1-11-1.js.aspx]
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_BeginRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w)),
                        @"/js/jquery.validate_1-11-1.js.aspx",
                        ((int)(9623)),
                        ((int)(87)),
                        ((bool)(false))});
            @__w.Write(GARTATRO.Tr.Do("Please enter a valid credit card number", GARTATRO.Tr.TranslationEncoding.None));
            // Exit tracing code defined in the page
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_EndRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w))});
            // Enter tracing code defined in the page [Line=”9710”][FileName=/js/jquery.validate_1-11-1.js.aspx]
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_BeginRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w)),
                        @"/js/jquery.validate_1-11-1.js.aspx",
                        ((int)(9710)),
                        ((int)(29)),
                        ((bool)(true))});
            @__w.Write(".\"),\r\n\t\tequalTo: htmlEncode(\"");
            // Exit tracing code defined in the page
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_EndRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w))});
            // Enter tracing code defined in the page [Line=”9739”][FileName=/js/jquery.validate_1-11-1.js.aspx]
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_BeginRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w)),
                        @"/js/jquery.validate_1-11-1.js.aspx",
                        ((int)(9739)),
                        ((int)(81)),
                        ((bool)(false))});
            @__w.Write(GARTATRO.Tr.Do("Please enter the same value again", GARTATRO.Tr.TranslationEncoding.None));
            // Exit tracing code defined in the page
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_EndRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w))});
            // Enter tracing code defined in the page [Line=”9820”][FileName=/js/jquery.validate_1-11-1.js.aspx]
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_BeginRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w)),
                        @"/js/jquery.validate_1-11-1.js.aspx",
                        ((int)(9820)),
                        ((int)(50)),
                        ((bool)(true))});
            @__w.Write(".\"),\r\n\t\tmaxlength: $.validator.format(htmlEncode(\"");
            // Exit tracing code defined in the page
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_EndRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w))});
            // Enter tracing code defined in the page [Line=”9870”][FileName=/js/jquery.validate_1-11-1.js.aspx]
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_BeginRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w)),
                        @"/js/jquery.validate_1-11-1.js.aspx",
                        ((int)(9870)),
                        ((int)(88)),
                        ((bool)(false))});
            @__w.Write(GARTATRO.Tr.Do("Please enter no more than {0} characters", GARTATRO.Tr.TranslationEncoding.None));
            // Exit tracing code defined in the page
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_EndRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w))});
            // Enter tracing code defined in the page [Line=”9958”][FileName=/js/jquery.validate_1-11-1.js.aspx]
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_BeginRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w)),
                        @"/js/jquery.validate_1-11-1.js.aspx",
                        ((int)(9958)),
                        ((int)(51)),
                        ((bool)(true))});
            @__w.Write(".\")),\r\n\t\tminlength: $.validator.format(htmlEncode(\"");
            // Exit tracing code defined in the page
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_EndRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w))});
            // Enter tracing code defined in the page [Line=”10009”][FileName=/js/jquery.validate_1-11-1.js.aspx]
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_BeginRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w)),
                        @"/js/jquery.validate_1-11-1.js.aspx",
                        ((int)(10009)),
                        ((int)(84)),
                        ((bool)(false))});
            @__w.Write(GARTATRO.Tr.Do("Please enter at least {0} characters", GARTATRO.Tr.TranslationEncoding.None));
            // Exit tracing code defined in the page
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_EndRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w))});
            // Enter tracing code defined in the page [Line=”10093”][FileName=/js/jquery.validate_1-11-1.js.aspx]
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_BeginRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w)),
                        @"/js/jquery.validate_1-11-1.js.aspx",
                        ((int)(10093)),
                        ((int)(53)),
                        ((bool)(true))});
            @__w.Write(".\")),\r\n\t\trangelength: $.validator.format(htmlEncode(\"");
            // Exit tracing code defined in the page
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_EndRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w))});
            // Enter tracing code defined in the page [Line=”10146”][FileName=/js/jquery.validate_1-11-1.js.aspx]
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_BeginRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w)),
                        @"/js/jquery.validate_1-11-1.js.aspx",
                        ((int)(10146)),
                        ((int)(104)),
                        ((bool)(false))});
            @__w.Write(GARTATRO.Tr.Do("Please enter a value between {0} and {1} characters long", GARTATRO.Tr.TranslationEncoding.None));
            // Exit tracing code defined in the page
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_EndRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w))});
            // Enter tracing code defined in the page [Line=”10250”][FileName=/js/jquery.validate_1-11-1.js.aspx]
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_BeginRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w)),
                        @"/js/jquery.validate_1-11-1.js.aspx",
                        ((int)(10250)),
                        ((int)(47)),
                        ((bool)(true))});
            @__w.Write(".\")),\r\n\t\trange: $.validator.format(htmlEncode(\"");
            // Exit tracing code defined in the page
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_EndRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w))});
            // Enter tracing code defined in the page [Line=”10297”][FileName=/js/jquery.validate_1-11-1.js.aspx]
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_BeginRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w)),
                        @"/js/jquery.validate_1-11-1.js.aspx",
                        ((int)(10297)),
                        ((int)(88)),
                        ((bool)(false))});
            @__w.Write(GARTATRO.Tr.Do("Please enter a value between {0} and {1}", GARTATRO.Tr.TranslationEncoding.None));
            // Exit tracing code defined in the page
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_EndRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w))});
            // Enter tracing code defined in the page [Line=”10385”][FileName=/js/jquery.validate_1-11-1.js.aspx]
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_BeginRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w)),
                        @"/js/jquery.validate_1-11-1.js.aspx",
                        ((int)(10385)),
                        ((int)(45)),
                        ((bool)(true))});
            @__w.Write(".\")),\r\n\t\tmax: $.validator.format(htmlEncode(\"");
            // Exit tracing code defined in the page
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_EndRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w))});
            // Enter tracing code defined in the page [Line=”10430”][FileName=/js/jquery.validate_1-11-1.js.aspx]
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_BeginRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w)),
                        @"/js/jquery.validate_1-11-1.js.aspx",
                        ((int)(10430)),
                        ((int)(94)),
                        ((bool)(false))});
            @__w.Write(GARTATRO.Tr.Do("Please enter a value less than or equal to {0}", GARTATRO.Tr.TranslationEncoding.None));
            // Exit tracing code defined in the page
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_EndRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w))});
            // Enter tracing code defined in the page [Line=”10524”][FileName=/js/jquery.validate_1-11-1.js.aspx]
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_BeginRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w)),
                        @"/js/jquery.validate_1-11-1.js.aspx",
                        ((int)(10524)),
                        ((int)(45)),
                        ((bool)(true))});
            @__w.Write(".\")),\r\n\t\tmin: $.validator.format(htmlEncode(\"");
            // Exit tracing code defined in the page
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_EndRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w))});
            // Enter tracing code defined in the page [Line=”10569”][FileName=/js/jquery.validate_1-11-1.js.aspx]
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_BeginRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w)),
                        @"/js/jquery.validate_1-11-1.js.aspx",
                        ((int)(10569)),
                        ((int)(97)),
                        ((bool)(false))});
            @__w.Write(GARTATRO.Tr.Do("Please enter a value greater than or equal to {0}", GARTATRO.Tr.TranslationEncoding.None));
            // Exit tracing code defined in the page
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_EndRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w))});
            // Enter tracing code defined in the page [Line=”10666”][FileName=/js/jquery.validate_1-11-1.js.aspx]
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_BeginRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w)),
                        @"/js/jquery.validate_1-11-1.js.aspx",
                        ((int)(10666)),
                        ((int)(31387)),
                        ((bool)(true))});
            @__w.Write(".\"))\r\n\t},\r\n\r\n\tautoCreateRanges: false,\r\n\r\n\tprototype: {\r\n\r\n\t\tinit: function() {\r\n\t\t\tthis.labelContainer = $( this.settings.errorLabelContainer );\r\n\t\t\tthis.errorContext = this.labelContainer.length && this.labelContainer || $( this.currentForm );\r\n\t\t\tthis.containers = $( this.settings.errorContainer ).add( this.settings.errorLabelContainer );\r\n\t\t\tthis.submitted = {};\r\n\t\t\tthis.valueCache = {};\r\n\t\t\tthis.pendingRequest = 0;\r\n\t\t\tthis.pending = {};\r\n\t\t\tthis.invalid = {};\r\n\t\t\tthis.reset();\r\n\r\n\t\t\tvar groups = ( this.groups = {} ),\r\n\t\t\t\trules;\r\n\t\t\t$.each( this.settings.groups, function( key, value ) {\r\n\t\t\t\tif ( typeof value === \"string\" ) {\r\n\t\t\t\t\tvalue = value.split( /\\s/ );\r\n\t\t\t\t}\r\n\t\t\t\t$.each( value, function( index, name ) {\r\n\t\t\t\t\tgroups[ name ] = key;\r\n\t\t\t\t});\r\n\t\t\t});\r\n\t\t\trules = this.settings.rules;\r\n\t\t\t$.each( rules, function( key, value ) {\r\n\t\t\t\trules[ key ] = $.validator.normalizeRule( value );\r\n\t\t\t});\r\n\r\n\t\t\tfunction delegate( event ) {\r\n\t\t\t\tvar validator = $.data( this[ 0 ].form, \"validator\" ),\r\n\t\t\t\t\teventType = \"on\" + event.type.replace( /^validate/, \"\" ),\r\n\t\t\t\t\tsettings = validator.settings;\r\n\t\t\t\tif ( settings[ eventType ] && !this.is( settings.ignore ) ) {\r\n\t\t\t\t\tsettings[ eventType ].call( validator, this[ 0 ], event );\r\n\t\t\t\t}\r\n\t\t\t}\r\n\t\t\t$( this.currentForm )\r\n\t\t\t\t.validateDelegate( \":text, [type='password'], [type='file'], select, textarea, \" +\r\n\t\t\t\t\t\"[type='number'], [type='search'] ,[type='tel'], [type='url'], \" +\r\n\t\t\t\t\t\"[type='email'], [type='datetime'], [type='date'], [type='month'], \" +\r\n\t\t\t\t\t\"[type='week'], [type='time'], [type='datetime-local'], \" +\r\n\t\t\t\t\t\"[type='range'], [type='color'], [type='radio'], [type='checkbox']\",\r\n\t\t\t\t\t\"focusin focusout keyup\", delegate)\r\n\t\t\t\t// Support: Chrome, oldIE\r\n\t\t\t\t// \"select\" is provided as event.target when clicking a option\r\n\t\t\t\t.validateDelegate(\"select, option, [type='radio'], [type='checkbox']\", \"click\", delegate);\r\n\r\n\t\t\tif ( this.settings.invalidHandler ) {\r\n\t\t\t\t$( this.currentForm ).bind( \"invalid-form.validate\", this.settings.invalidHandler );\r\n\t\t\t}\r\n\r\n\t\t\t// Add aria-required to any Static/Data/Class required fields before first validation\r\n\t\t\t// Screen readers require this attribute to be present before the initial submission http://www.w3.org/TR/WCAG-TECHS/ARIA2.html\r\n\t\t\t$( this.currentForm ).find( \"[required], [data-rule-required], .required\" ).attr( \"aria-required\", \"true\" );\r\n\t\t},\r\n\r\n\t\t// http://jqueryvalidation.org/Validator.form/\r\n\t\tform: function() {\r\n\t\t\tthis.checkForm();\r\n\t\t\t$.extend( this.submitted, this.errorMap );\r\n\t\t\tthis.invalid = $.extend({}, this.errorMap );\r\n\t\t\tif ( !this.valid() ) {\r\n\t\t\t\t$( this.currentForm ).triggerHandler( \"invalid-form\", [ this ]);\r\n\t\t\t}\r\n\t\t\tthis.showErrors();\r\n\t\t\treturn this.valid();\r\n\t\t},\r\n\r\n\t\tcheckForm: function() {\r\n\t\t\tthis.prepareForm();\r\n\t\t\tfor ( var i = 0, elements = ( this.currentElements = this.elements() ); elements[ i ]; i++ ) {\r\n\t\t\t\tthis.check( elements[ i ] );\r\n\t\t\t}\r\n\t\t\treturn this.valid();\r\n\t\t},\r\n\r\n\t\t// http://jqueryvalidation.org/Validator.element/\r\n\t\telement: function( element ) {\r\n\t\t\tvar cleanElement = this.clean( element ),\r\n\t\t\t\tcheckElement = this.validationTargetFor( cleanElement ),\r\n\t\t\t\tresult = true;\r\n\r\n\t\t\tthis.lastElement = checkElement;\r\n\r\n\t\t\tif ( checkElement === undefined ) {\r\n\t\t\t\tdelete this.invalid[ cleanElement.name ];\r\n\t\t\t} else {\r\n\t\t\t\tthis.prepareElement( checkElement );\r\n\t\t\t\tthis.currentElements = $( checkElement );\r\n\r\n\t\t\t\tresult = this.check( checkElement ) !== false;\r\n\t\t\t\tif ( result ) {\r\n\t\t\t\t\tdelete this.invalid[ checkElement.name ];\r\n\t\t\t\t} else {\r\n\t\t\t\t\tthis.invalid[ checkElement.name ] = true;\r\n\t\t\t\t}\r\n\t\t\t}\r\n\t\t\t// Add aria-invalid status for screen readers\r\n\t\t\t$( element ).attr( \"aria-invalid\", !result );\r\n\r\n\t\t\tif ( !this.numberOfInvalids() ) {\r\n\t\t\t\t// Hide error containers on last error\r\n\t\t\t\tthis.toHide = this.toHide.add( this.containers );\r\n\t\t\t}\r\n\t\t\tthis.showErrors();\r\n\t\t\treturn result;\r\n\t\t},\r\n\r\n\t\t// http://jqueryvalidation.org/Validator.showErrors/\r\n\t\tshowErrors: function( errors ) {\r\n\t\t\tif ( errors ) {\r\n\t\t\t\t// add items to error list and map\r\n\t\t\t\t$.extend( this.errorMap, errors );\r\n\t\t\t\tthis.errorList = [];\r\n\t\t\t\tfor ( var name in errors ) {\r\n\t\t\t\t\tthis.errorList.push({\r\n\t\t\t\t\t\tmessage: errors[ name ],\r\n\t\t\t\t\t\telement: this.findByName( name )[ 0 ]\r\n\t\t\t\t\t});\r\n\t\t\t\t}\r\n\t\t\t\t// remove items from success list\r\n\t\t\t\tthis.successList = $.grep( this.successList, function( element ) {\r\n\t\t\t\t\treturn !( element.name in errors );\r\n\t\t\t\t});\r\n\t\t\t}\r\n\t\t\tif ( this.settings.showErrors ) {\r\n\t\t\t\tthis.settings.showErrors.call( this, this.errorMap, this.errorList );\r\n\t\t\t} else {\r\n\t\t\t\tthis.defaultShowErrors();\r\n\t\t\t}\r\n\t\t},\r\n\r\n\t\t// http://jqueryvalidation.org/Validator.resetForm/\r\n\t\tresetForm: function() {\r\n\t\t\tif ( $.fn.resetForm ) {\r\n\t\t\t\t$( this.currentForm ).resetForm();\r\n\t\t\t}\r\n\t\t\tthis.submitted = {};\r\n\t\t\tthis.lastElement = null;\r\n\t\t\tthis.prepareForm();\r\n\t\t\tthis.hideErrors();\r\n\t\t\tthis.elements()\r\n\t\t\t\t\t.removeClass( this.settings.errorClass )\r\n\t\t\t\t\t.removeData( \"previousValue\" )\r\n\t\t\t\t\t.removeAttr( \"aria-invalid\" );\r\n\t\t},\r\n\r\n\t\tnumberOfInvalids: function() {\r\n\t\t\treturn this.objectLength( this.invalid );\r\n\t\t},\r\n\r\n\t\tobjectLength: function( obj ) {\r\n\t\t\t/* jshint unused: false */\r\n\t\t\tvar count = 0,\r\n\t\t\t\ti;\r\n\t\t\tfor ( i in obj ) {\r\n\t\t\t\tcount++;\r\n\t\t\t}\r\n\t\t\treturn count;\r\n\t\t},\r\n\r\n\t\thideErrors: function() {\r\n\t\t\tthis.hideThese( this.toHide );\r\n\t\t},\r\n\r\n\t\thideThese: function( errors ) {\r\n\t\t\terrors.not( this.containers ).text( \"\" );\r\n\t\t\tthis.addWrapper( errors ).hide();\r\n\t\t},\r\n\r\n\t\tvalid: function() {\r\n\t\t\treturn this.size() === 0;\r\n\t\t},\r\n\r\n\t\tsize: function() {\r\n\t\t\treturn this.errorList.length;\r\n\t\t},\r\n\r\n\t\tfocusInvalid: function() {\r\n\t\t\tif ( this.settings.focusInvalid ) {\r\n\t\t\t\ttry {\r\n\t\t\t\t\t$( this.findLastActive() || this.errorList.length && this.errorList[ 0 ].element || [])\r\n\t\t\t\t\t.filter( \":visible\" )\r\n\t\t\t\t\t.focus()\r\n\t\t\t\t\t// manually trigger focusin event; without it, focusin handler isn't called, findLastActive won't have anything to find\r\n\t\t\t\t\t.trigger( \"focusin\" );\r\n\t\t\t\t} catch ( e ) {\r\n\t\t\t\t\t// ignore IE throwing errors when focusing hidden elements\r\n\t\t\t\t}\r\n\t\t\t}\r\n\t\t},\r\n\r\n\t\tfindLastActive: function() {\r\n\t\t\tvar lastActive = this.lastActive;\r\n\t\t\treturn lastActive && $.grep( this.errorList, function( n ) {\r\n\t\t\t\treturn n.element.name === lastActive.name;\r\n\t\t\t}).length === 1 && lastActive;\r\n\t\t},\r\n\r\n\t\telements: function() {\r\n\t\t\tvar validator = this,\r\n\t\t\t\trulesCache = {};\r\n\r\n\t\t\t// select all valid inputs inside the form (no submit or reset buttons)\r\n\t\t\treturn $( this.currentForm )\r\n\t\t\t.find( \"input, select, textarea\" )\r\n\t\t\t.not( \":submit, :reset, :image, [disabled], [readonly]\" )\r\n\t\t\t.not( this.settings.ignore )\r\n\t\t\t.filter( function() {\r\n\t\t\t\tif ( !this.name && validator.settings.debug && window.console ) {\r\n\t\t\t\t\tconsole.error( \"%o has no name assigned\", this );\r\n\t\t\t\t}\r\n\r\n\t\t\t\t// select only the first element for each name, and only those with rules specified\r\n\t\t\t\tif ( this.name in rulesCache || !validator.objectLength( $( this ).rules() ) ) {\r\n\t\t\t\t\treturn false;\r\n\t\t\t\t}\r\n\r\n\t\t\t\trulesCache[ this.name ] = true;\r\n\t\t\t\treturn true;\r\n\t\t\t});\r\n\t\t},\r\n\r\n\t\tclean: function( selector ) {\r\n\t\t\treturn $( selector )[ 0 ];\r\n\t\t},\r\n\r\n\t\terrors: function() {\r\n\t\t\tvar errorClass = this.settings.errorClass.split( \" \" ).join( \".\" );\r\n\t\t\treturn $( this.settings.errorElement + \".\" + errorClass, this.errorContext );\r\n\t\t},\r\n\r\n\t\treset: function() {\r\n\t\t\tthis.successList = [];\r\n\t\t\tthis.errorList = [];\r\n\t\t\tthis.errorMap = {};\r\n\t\t\tthis.toShow = $( [] );\r\n\t\t\tthis.toHide = $( [] );\r\n\t\t\tthis.currentElements = $( [] );\r\n\t\t},\r\n\r\n\t\tprepareForm: function() {\r\n\t\t\tthis.reset();\r\n\t\t\tthis.toHide = this.errors().add( this.containers );\r\n\t\t},\r\n\r\n\t\tprepareElement: function( element ) {\r\n\t\t\tthis.reset();\r\n\t\t\tthis.toHide = this.errorsFor( element );\r\n\t\t},\r\n\r\n\t\telementValue: function( element ) {\r\n\t\t\tvar val,\r\n\t\t\t\t$element = $( element ),\r\n\t\t\t\ttype = element.type;\r\n\r\n\t\t\tif ( type === \"radio\" || type === \"checkbox\" ) {\r\n\t\t\t\treturn $( \"input[name='\" + element.name + \"']:checked\" ).val();\r\n\t\t\t} else if ( type === \"number\" && typeof element.validity !== \"undefined\" ) {\r\n\t\t\t\treturn element.validity.badInput ? false : $element.val();\r\n\t\t\t}\r\n\r\n\t\t\tval = $element.val();\r\n\t\t\tif ( typeof val === \"string\" ) {\r\n\t\t\t\treturn val.replace(/\\r/g, \"\" );\r\n\t\t\t}\r\n\t\t\treturn val;\r\n\t\t},\r\n\r\n\t\tcheck: function( element ) {\r\n\t\t\telement = this.validationTargetFor( this.clean( element ) );\r\n\r\n\t\t\tvar rules = $( element ).rules(),\r\n\t\t\t\trulesCount = $.map( rules, function( n, i ) {\r\n\t\t\t\t\treturn i;\r\n\t\t\t\t}).length,\r\n\t\t\t\tdependencyMismatch = false,\r\n\t\t\t\tval = this.elementValue( element ),\r\n\t\t\t\tresult, method, rule;\r\n\r\n\t\t\tfor ( method in rules ) {\r\n\t\t\t\trule = { method: method, parameters: rules[ method ] };\r\n\t\t\t\ttry {\r\n\r\n\t\t\t\t\tresult = $.validator.methods[ method ].call( this, val, element, rule.parameters );\r\n\r\n\t\t\t\t\t// if a method indicates that the field is optional and therefore valid,\r\n\t\t\t\t\t// don't mark it as valid when there are no other rules\r\n\t\t\t\t\tif ( result === \"dependency-mismatch\" && rulesCount === 1 ) {\r\n\t\t\t\t\t\tdependencyMismatch = true;\r\n\t\t\t\t\t\tcontinue;\r\n\t\t\t\t\t}\r\n\t\t\t\t\tdependencyMismatch = false;\r\n\r\n\t\t\t\t\tif ( result === \"pending\" ) {\r\n\t\t\t\t\t\tthis.toHide = this.toHide.not( this.errorsFor( element ) );\r\n\t\t\t\t\t\treturn;\r\n\t\t\t\t\t}\r\n\r\n\t\t\t\t\tif ( !result ) {\r\n\t\t\t\t\t\tthis.formatAndAdd( element, rule );\r\n\t\t\t\t\t\treturn false;\r\n\t\t\t\t\t}\r\n\t\t\t\t} catch ( e ) {\r\n\t\t\t\t\tif ( this.settings.debug && window.console ) {\r\n\t\t\t\t\t\tconsole.log( \"Exception occurred when checking element \" + element.id + \", check the '\" + rule.method + \"' method.\", e );\r\n\t\t\t\t\t}\r\n\t\t\t\t\tthrow e;\r\n\t\t\t\t}\r\n\t\t\t}\r\n\t\t\tif ( dependencyMismatch ) {\r\n\t\t\t\treturn;\r\n\t\t\t}\r\n\t\t\tif ( this.objectLength( rules ) ) {\r\n\t\t\t\tthis.successList.push( element );\r\n\t\t\t}\r\n\t\t\treturn true;\r\n\t\t},\r\n\r\n\t\t// return the custom message for the given element and validation method\r\n\t\t// specified in the element's HTML5 data attribute\r\n\t\t// return the generic message if present and no method specific message is present\r\n\t\tcustomDataMessage: function( element, method ) {\r\n\t\t\treturn $( element ).data( \"msg\" + method.charAt( 0 ).toUpperCase() +\r\n\t\t\t\tmethod.substring( 1 ).toLowerCase() ) || $( element ).data( \"msg\" );\r\n\t\t},\r\n\r\n\t\t// return the custom message for the given element name and validation method\r\n\t\tcustomMessage: function( name, method ) {\r\n\t\t\tvar m = this.settings.messages[ name ];\r\n\t\t\treturn m && ( m.constructor === String ? m : m[ method ]);\r\n\t\t},\r\n\r\n\t\t// return the first defined argument, allowing empty strings\r\n\t\tfindDefined: function() {\r\n\t\t\tfor ( var i = 0; i < arguments.length; i++) {\r\n\t\t\t\tif ( arguments[ i ] !== undefined ) {\r\n\t\t\t\t\treturn arguments[ i ];\r\n\t\t\t\t}\r\n\t\t\t}\r\n\t\t\treturn undefined;\r\n\t\t},\r\n\r\n\t\tdefaultMessage: function( element, method ) {\r\n\t\t\treturn this.findDefined(\r\n\t\t\t\tthis.customMessage( element.name, method ),\r\n\t\t\t\tthis.customDataMessage( element, method ),\r\n\t\t\t\t// title is never undefined, so handle empty string as undefined\r\n\t\t\t\t!this.settings.ignoreTitle && element.title || undefined,\r\n\t\t\t\t$.validator.messages[ method ],\r\n\t\t\t\t\"<strong>Warning: No message defined for \" + element.name + \"</strong>\"\r\n\t\t\t);\r\n\t\t},\r\n\r\n\t\tformatAndAdd: function( element, rule ) {\r\n\t\t\tvar message = this.defaultMessage( element, rule.method ),\r\n\t\t\t\ttheregex = /\\$?\\{(\\d+)\\}/g;\r\n\t\t\tif ( typeof message === \"function\" ) {\r\n\t\t\t\tmessage = message.call( this, rule.parameters, element );\r\n\t\t\t} else if ( theregex.test( message ) ) {\r\n\t\t\t\tmessage = $.validator.format( message.replace( theregex, \"{$1}\" ), rule.parameters );\r\n\t\t\t}\r\n\t\t\tthis.errorList.push({\r\n\t\t\t\tmessage: message,\r\n\t\t\t\telement: element,\r\n\t\t\t\tmethod: rule.method\r\n\t\t\t});\r\n\r\n\t\t\tthis.errorMap[ element.name ] = message;\r\n\t\t\tthis.submitted[ element.name ] = message;\r\n\t\t},\r\n\r\n\t\taddWrapper: function( toToggle ) {\r\n\t\t\tif ( this.settings.wrapper ) {\r\n\t\t\t\ttoToggle = toToggle.add( toToggle.parent( this.settings.wrapper ) );\r\n\t\t\t}\r\n\t\t\treturn toToggle;\r\n\t\t},\r\n\r\n\t\tdefaultShowErrors: function() {\r\n\t\t\tvar i, elements, error;\r\n\t\t\tfor ( i = 0; this.errorList[ i ]; i++ ) {\r\n\t\t\t\terror = this.errorList[ i ];\r\n\t\t\t\tif ( this.settings.highlight ) {\r\n\t\t\t\t\tthis.settings.highlight.call( this, error.element, this.settings.errorClass, this.settings.validClass );\r\n\t\t\t\t}\r\n\t\t\t\tthis.showLabel( error.element, error.message );\r\n\t\t\t}\r\n\t\t\tif ( this.errorList.length ) {\r\n\t\t\t\tthis.toShow = this.toShow.add( this.containers );\r\n\t\t\t}\r\n\t\t\tif ( this.settings.success ) {\r\n\t\t\t\tfor ( i = 0; this.successList[ i ]; i++ ) {\r\n\t\t\t\t\tthis.showLabel( this.successList[ i ] );\r\n\t\t\t\t}\r\n\t\t\t}\r\n\t\t\tif ( this.settings.unhighlight ) {\r\n\t\t\t\tfor ( i = 0, elements = this.validElements(); elements[ i ]; i++ ) {\r\n\t\t\t\t\tthis.settings.unhighlight.call( this, elements[ i ], this.settings.errorClass, this.settings.validClass );\r\n\t\t\t\t}\r\n\t\t\t}\r\n\t\t\tthis.toHide = this.toHide.not( this.toShow );\r\n\t\t\tthis.hideErrors();\r\n\t\t\tthis.addWrapper( this.toShow ).show();\r\n\t\t},\r\n\r\n\t\tvalidElements: function() {\r\n\t\t\treturn this.currentElements.not( this.invalidElements() );\r\n\t\t},\r\n\r\n\t\tinvalidElements: function() {\r\n\t\t\treturn $( this.errorList ).map(function() {\r\n\t\t\t\treturn this.element;\r\n\t\t\t});\r\n\t\t},\r\n\r\n\t\tshowLabel: function( element, message ) {\r\n\t\t\tvar place, group, errorID,\r\n\t\t\t\terror = this.errorsFor( element ),\r\n\t\t\t\telementID = this.idOrName( element ),\r\n\t\t\t\tdescribedBy = $( element ).attr( \"aria-describedby\" );\r\n\t\t\tif ( error.length ) {\r\n\t\t\t\t// refresh error/success class\r\n\t\t\t\terror.removeClass( this.settings.validClass ).addClass( this.settings.errorClass );\r\n\t\t\t\t// replace message on existing label\r\n\t\t\t\terror.html( message );\r\n\t\t\t} else {\r\n\t\t\t\t// create error element\r\n\t\t\t\terror = $( \"<\" + this.settings.errorElement + \">\" )\r\n\t\t\t\t\t.attr( \"id\", elementID + \"-error\" )\r\n\t\t\t\t\t.addClass( this.settings.errorClass )\r\n\t\t\t\t\t.html( message || \"\" );\r\n\r\n\t\t\t\t// Maintain reference to the element to be placed into the DOM\r\n\t\t\t\tplace = error;\r\n\t\t\t\tif ( this.settings.wrapper ) {\r\n\t\t\t\t\t// make sure the element is visible, even in IE\r\n\t\t\t\t\t// actually showing the wrapped element is handled elsewhere\r\n\t\t\t\t\tplace = error.hide().show().wrap( \"<\" + this.settings.wrapper + \"/>\" ).parent();\r\n\t\t\t\t}\r\n\t\t\t\tif ( this.labelContainer.length ) {\r\n\t\t\t\t\tthis.labelContainer.append( place );\r\n\t\t\t\t} else if ( this.settings.errorPlacement ) {\r\n\t\t\t\t\tthis.settings.errorPlacement( place, $( element ) );\r\n\t\t\t\t} else {\r\n\t\t\t\t\tplace.insertAfter( element );\r\n\t\t\t\t}\r\n\r\n\t\t\t\t// Link error back to the element\r\n\t\t\t\tif ( error.is( \"label\" ) ) {\r\n\t\t\t\t\t// If the error is a label, then associate using 'for'\r\n\t\t\t\t\terror.attr( \"for\", elementID );\r\n\t\t\t\t} else if ( error.parents( \"label[for='\" + elementID + \"']\" ).length === 0 ) {\r\n\t\t\t\t\t// If the element is not a child of an associated label, then it's necessary\r\n\t\t\t\t\t// to explicitly apply aria-describedby\r\n\r\n\t\t\t\t\terrorID = error.attr( \"id\" ).replace( /(:|\\.|\\[|\\])/g, \"\\\\$1\");\r\n\t\t\t\t\t// Respect existing non-error aria-describedby\r\n\t\t\t\t\tif ( !describedBy ) {\r\n\t\t\t\t\t\tdescribedBy = errorID;\r\n\t\t\t\t\t} else if ( !describedBy.match( new RegExp( \"\\\\b\" + errorID + \"\\\\b\" ) ) ) {\r\n\t\t\t\t\t\t// Add to end of list if not already present\r\n\t\t\t\t\t\tdescribedBy += \" \" + errorID;\r\n\t\t\t\t\t}\r\n\t\t\t\t\t$( element ).attr( \"aria-describedby\", describedBy );\r\n\r\n\t\t\t\t\t// If this element is grouped, then assign to all elements in the same group\r\n\t\t\t\t\tgroup = this.groups[ element.name ];\r\n\t\t\t\t\tif ( group ) {\r\n\t\t\t\t\t\t$.each( this.groups, function( name, testgroup ) {\r\n\t\t\t\t\t\t\tif ( testgroup === group ) {\r\n\t\t\t\t\t\t\t\t$( \"[name='\" + name + \"']\", this.currentForm )\r\n\t\t\t\t\t\t\t\t\t.attr( \"aria-describedby\", error.attr( \"id\" ) );\r\n\t\t\t\t\t\t\t}\r\n\t\t\t\t\t\t});\r\n\t\t\t\t\t}\r\n\t\t\t\t}\r\n\t\t\t}\r\n\t\t\tif ( !message && this.settings.success ) {\r\n\t\t\t\terror.text( \"\" );\r\n\t\t\t\tif ( typeof this.settings.success === \"string\" ) {\r\n\t\t\t\t\terror.addClass( this.settings.success );\r\n\t\t\t\t} else {\r\n\t\t\t\t\tthis.settings.success( error, element );\r\n\t\t\t\t}\r\n\t\t\t}\r\n\t\t\tthis.toShow = this.toShow.add( error );\r\n\t\t},\r\n\r\n\t\terrorsFor: function( element ) {\r\n\t\t\tvar name = this.idOrName( element ),\r\n\t\t\t\tdescriber = $( element ).attr( \"aria-describedby\" ),\r\n\t\t\t\tselector = \"label[for='\" + name + \"'], label[for='\" + name + \"'] *\";\r\n\r\n\t\t\t// aria-describedby should directly reference the error element\r\n\t\t\tif ( describer ) {\r\n\t\t\t\tselector = selector + \", #\" + describer.replace( /\\s+/g, \", #\" );\r\n\t\t\t}\r\n\t\t\treturn this\r\n\t\t\t\t.errors()\r\n\t\t\t\t.filter( selector );\r\n\t\t},\r\n\r\n\t\tidOrName: function( element ) {\r\n\t\t\treturn this.groups[ element.name ] || ( this.checkable( element ) ? element.name : element.id || element.name );\r\n\t\t},\r\n\r\n\t\tvalidationTargetFor: function( element ) {\r\n\r\n\t\t\t// If radio/checkbox, validate first element in group instead\r\n\t\t\tif ( this.checkable( element ) ) {\r\n\t\t\t\telement = this.findByName( element.name );\r\n\t\t\t}\r\n\r\n\t\t\t// Always apply ignore filter\r\n\t\t\treturn $( element ).not( this.settings.ignore )[ 0 ];\r\n\t\t},\r\n\r\n\t\tcheckable: function( element ) {\r\n\t\t\treturn ( /radio|checkbox/i ).test( element.type );\r\n\t\t},\r\n\r\n\t\tfindByName: function( name ) {\r\n\t\t\treturn $( this.currentForm ).find( \"[name='\" + name + \"']\" );\r\n\t\t},\r\n\r\n\t\tgetLength: function( value, element ) {\r\n\t\t\tswitch ( element.nodeName.toLowerCase() ) {\r\n\t\t\tcase \"select\":\r\n\t\t\t\treturn $( \"option:selected\", element ).length;\r\n\t\t\tcase \"input\":\r\n\t\t\t\tif ( this.checkable( element ) ) {\r\n\t\t\t\t\treturn this.findByName( element.name ).filter( \":checked\" ).length;\r\n\t\t\t\t}\r\n\t\t\t}\r\n\t\t\treturn value.length;\r\n\t\t},\r\n\r\n\t\tdepend: function( param, element ) {\r\n\t\t\treturn this.dependTypes[typeof param] ? this.dependTypes[typeof param]( param, element ) : true;\r\n\t\t},\r\n\r\n\t\tdependTypes: {\r\n\t\t\t\"boolean\": function( param ) {\r\n\t\t\t\treturn param;\r\n\t\t\t},\r\n\t\t\t\"string\": function( param, element ) {\r\n\t\t\t\treturn !!$( param, element.form ).length;\r\n\t\t\t},\r\n\t\t\t\"function\": function( param, element ) {\r\n\t\t\t\treturn param( element );\r\n\t\t\t}\r\n\t\t},\r\n\r\n\t\toptional: function( element ) {\r\n\t\t\tvar val = this.elementValue( element );\r\n\t\t\treturn !$.validator.methods.required.call( this, val, element ) && \"dependency-mismatch\";\r\n\t\t},\r\n\r\n\t\tstartRequest: function( element ) {\r\n\t\t\tif ( !this.pending[ element.name ] ) {\r\n\t\t\t\tthis.pendingRequest++;\r\n\t\t\t\tthis.pending[ element.name ] = true;\r\n\t\t\t}\r\n\t\t},\r\n\r\n\t\tstopRequest: function( element, valid ) {\r\n\t\t\tthis.pendingRequest--;\r\n\t\t\t// sometimes synchronization fails, make sure pendingRequest is never < 0\r\n\t\t\tif ( this.pendingRequest < 0 ) {\r\n\t\t\t\tthis.pendingRequest = 0;\r\n\t\t\t}\r\n\t\t\tdelete this.pending[ element.name ];\r\n\t\t\tif ( valid && this.pendingRequest === 0 && this.formSubmitted && this.form() ) {\r\n\t\t\t\t$( this.currentForm ).submit();\r\n\t\t\t\tthis.formSubmitted = false;\r\n\t\t\t} else if (!valid && this.pendingRequest === 0 && this.formSubmitted ) {\r\n\t\t\t\t$( this.currentForm ).triggerHandler( \"invalid-form\", [ this ]);\r\n\t\t\t\tthis.formSubmitted = false;\r\n\t\t\t}\r\n\t\t},\r\n\r\n\t\tpreviousValue: function( element ) {\r\n\t\t\treturn $.data( element, \"previousValue\" ) || $.data( element, \"previousValue\", {\r\n\t\t\t\told: null,\r\n\t\t\t\tvalid: true,\r\n\t\t\t\tmessage: this.defaultMessage( element, \"remote\" )\r\n\t\t\t});\r\n\t\t}\r\n\r\n\t},\r\n\r\n\tclassRuleSettings: {\r\n\t\trequired: { required: true },\r\n\t\temail: { email: true },\r\n\t\turl: { url: true },\r\n\t\tdate: { date: true },\r\n\t\tdateISO: { dateISO: true },\r\n\t\tnumber: { number: true },\r\n\t\tdigits: { digits: true },\r\n\t\tcreditcard: { creditcard: true }\r\n\t},\r\n\r\n\taddClassRules: function( className, rules ) {\r\n\t\tif ( className.constructor === String ) {\r\n\t\t\tthis.classRuleSettings[ className ] = rules;\r\n\t\t} else {\r\n\t\t\t$.extend( this.classRuleSettings, className );\r\n\t\t}\r\n\t},\r\n\r\n\tclassRules: function( element ) {\r\n\t\tvar rules = {},\r\n\t\t\tclasses = $( element ).attr( \"class\" );\r\n\r\n\t\tif ( classes ) {\r\n\t\t\t$.each( classes.split( \" \" ), function() {\r\n\t\t\t\tif ( this in $.validator.classRuleSettings ) {\r\n\t\t\t\t\t$.extend( rules, $.validator.classRuleSettings[ this ]);\r\n\t\t\t\t}\r\n\t\t\t});\r\n\t\t}\r\n\t\treturn rules;\r\n\t},\r\n\r\n\tattributeRules: function( element ) {\r\n\t\tvar rules = {},\r\n\t\t\t$element = $( element ),\r\n\t\t\ttype = element.getAttribute( \"type\" ),\r\n\t\t\tmethod, value;\r\n\r\n\t\tfor ( method in $.validator.methods ) {\r\n\r\n\t\t\t// support for <input required> in both html5 and older browsers\r\n\t\t\tif ( method === \"required\" ) {\r\n\t\t\t\tvalue = element.getAttribute( method );\r\n\t\t\t\t// Some browsers return an empty string for the required attribute\r\n\t\t\t\t// and non-HTML5 browsers might have required=\"\" markup\r\n\t\t\t\tif ( value === \"\" ) {\r\n\t\t\t\t\tvalue = true;\r\n\t\t\t\t}\r\n\t\t\t\t// force non-HTML5 browsers to return bool\r\n\t\t\t\tvalue = !!value;\r\n\t\t\t} else {\r\n\t\t\t\tvalue = $element.attr( method );\r\n\t\t\t}\r\n\r\n\t\t\t// convert the value to a number for number inputs, and for text for backwards compability\r\n\t\t\t// allows type=\"date\" and others to be compared as strings\r\n\t\t\tif ( /min|max/.test( method ) && ( type === null || /number|range|text/.test( type ) ) ) {\r\n\t\t\t\tvalue = Number( value );\r\n\t\t\t}\r\n\r\n\t\t\tif ( value || value === 0 ) {\r\n\t\t\t\trules[ method ] = value;\r\n\t\t\t} else if ( type === method && type !== \"range\" ) {\r\n\t\t\t\t// exception: the jquery validate 'range' method\r\n\t\t\t\t// does not test for the html5 'range' type\r\n\t\t\t\trules[ method ] = true;\r\n\t\t\t}\r\n\t\t}\r\n\r\n\t\t// maxlength may be returned as -1, 2147483647 ( IE ) and 524288 ( safari ) for text inputs\r\n\t\tif ( rules.maxlength && /-1|2147483647|524288/.test( rules.maxlength ) ) {\r\n\t\t\tdelete rules.maxlength;\r\n\t\t}\r\n\r\n\t\treturn rules;\r\n\t},\r\n\r\n\tdataRules: function( element ) {\r\n\t\tvar method, value,\r\n\t\t\trules = {}, $element = $( element );\r\n\t\tfor ( method in $.validator.methods ) {\r\n\t\t\tvalue = $element.data( \"rule\" + method.charAt( 0 ).toUpperCase() + method.substring( 1 ).toLowerCase() );\r\n\t\t\tif ( value !== undefined ) {\r\n\t\t\t\trules[ method ] = value;\r\n\t\t\t}\r\n\t\t}\r\n\t\treturn rules;\r\n\t},\r\n\r\n\tstaticRules: function( element ) {\r\n\t\tvar rules = {},\r\n\t\t\tvalidator = $.data( element.form, \"validator\" );\r\n\r\n\t\tif ( validator.settings.rules ) {\r\n\t\t\trules = $.validator.normalizeRule( validator.settings.rules[ element.name ] ) || {};\r\n\t\t}\r\n\t\treturn rules;\r\n\t},\r\n\r\n\tnormalizeRules: function( rules, element ) {\r\n\t\t// handle dependency check\r\n\t\t$.each( rules, function( prop, val ) {\r\n\t\t\t// ignore rule when param is explicitly false, eg. required:false\r\n\t\t\tif ( val === false ) {\r\n\t\t\t\tdelete rules[ prop ];\r\n\t\t\t\treturn;\r\n\t\t\t}\r\n\t\t\tif ( val.param || val.depends ) {\r\n\t\t\t\tvar keepRule = true;\r\n\t\t\t\tswitch ( typeof val.depends ) {\r\n\t\t\t\tcase \"string\":\r\n\t\t\t\t\tkeepRule = !!$( val.depends, element.form ).length;\r\n\t\t\t\t\tbreak;\r\n\t\t\t\tcase \"function\":\r\n\t\t\t\t\tkeepRule = val.depends.call( element, element );\r\n\t\t\t\t\tbreak;\r\n\t\t\t\t}\r\n\t\t\t\tif ( keepRule ) {\r\n\t\t\t\t\trules[ prop ] = val.param !== undefined ? val.param : true;\r\n\t\t\t\t} else {\r\n\t\t\t\t\tdelete rules[ prop ];\r\n\t\t\t\t}\r\n\t\t\t}\r\n\t\t});\r\n\r\n\t\t// evaluate parameters\r\n\t\t$.each( rules, function( rule, parameter ) {\r\n\t\t\trules[ rule ] = $.isFunction( parameter ) ? parameter( element ) : parameter;\r\n\t\t});\r\n\r\n\t\t// clean number parameters\r\n\t\t$.each([ \"minlength\", \"maxlength\" ], function() {\r\n\t\t\tif ( rules[ this ] ) {\r\n\t\t\t\trules[ this ] = Number( rules[ this ] );\r\n\t\t\t}\r\n\t\t});\r\n\t\t$.each([ \"rangelength\", \"range\" ], function() {\r\n\t\t\tvar parts;\r\n\t\t\tif ( rules[ this ] ) {\r\n\t\t\t\tif ( $.isArray( rules[ this ] ) ) {\r\n\t\t\t\t\trules[ this ] = [ Number( rules[ this ][ 0 ]), Number( rules[ this ][ 1 ] ) ];\r\n\t\t\t\t} else if ( typeof rules[ this ] === \"string\" ) {\r\n\t\t\t\t\tparts = rules[ this ].replace(/[\\[\\]]/g, \"\" ).split( /[\\s,]+/ );\r\n\t\t\t\t\trules[ this ] = [ Number( parts[ 0 ]), Number( parts[ 1 ] ) ];\r\n\t\t\t\t}\r\n\t\t\t}\r\n\t\t});\r\n\r\n\t\tif ( $.validator.autoCreateRanges ) {\r\n\t\t\t// auto-create ranges\r\n\t\t\tif ( rules.min != null && rules.max != null ) {\r\n\t\t\t\trules.range = [ rules.min, rules.max ];\r\n\t\t\t\tdelete rules.min;\r\n\t\t\t\tdelete rules.max;\r\n\t\t\t}\r\n\t\t\tif ( rules.minlength != null && rules.maxlength != null ) {\r\n\t\t\t\trules.rangelength = [ rules.minlength, rules.maxlength ];\r\n\t\t\t\tdelete rules.minlength;\r\n\t\t\t\tdelete rules.maxlength;\r\n\t\t\t}\r\n\t\t}\r\n\r\n\t\treturn rules;\r\n\t},\r\n\r\n\t// Converts a simple string to a {string: true} rule, e.g., \"required\" to {required:true}\r\n\tnormalizeRule: function( data ) {\r\n\t\tif ( typeof data === \"string\" ) {\r\n\t\t\tvar transformed = {};\r\n\t\t\t$.each( data.split( /\\s/ ), function() {\r\n\t\t\t\ttransformed[ this ] = true;\r\n\t\t\t});\r\n\t\t\tdata = transformed;\r\n\t\t}\r\n\t\treturn data;\r\n\t},\r\n\r\n\t// http://jqueryvalidation.org/jQuery.validator.addMethod/\r\n\taddMethod: function( name, method, message ) {\r\n\t\t$.validator.methods[ name ] = method;\r\n\t\t$.validator.messages[ name ] = message !== undefined ? message : $.validator.messages[ name ];\r\n\t\tif ( method.length < 3 ) {\r\n\t\t\t$.validator.addClassRules( name, $.validator.normalizeRule( name ) );\r\n\t\t}\r\n\t},\r\n\r\n\tmethods: {\r\n\r\n\t\t// http://jqueryvalidation.org/required-method/\r\n\t\trequired: function( value, element, param ) {\r\n\t\t\t// check if dependency is met\r\n\t\t\tif ( !this.depend( param, element ) ) {\r\n\t\t\t\treturn \"dependency-mismatch\";\r\n\t\t\t}\r\n\t\t\tif ( element.nodeName.toLowerCase() === \"select\" ) {\r\n\t\t\t\t// could be an array for select-multiple or a string, both are fine this way\r\n\t\t\t\tvar val = $( element ).val();\r\n\t\t\t\treturn val && val.length > 0;\r\n\t\t\t}\r\n\t\t\tif ( this.checkable( element ) ) {\r\n\t\t\t\treturn this.getLength( value, element ) > 0;\r\n\t\t\t}\r\n\t\t\treturn $.trim( value ).length > 0;\r\n\t\t},\r\n\r\n\t\t// http://jqueryvalidation.org/email-method/\r\n\t\temail: function( value, element ) {\r\n\t\t\t// From http://www.whatwg.org/specs/web-apps/current-work/multipage/states-of-the-type-attribute.html#e-mail-state-%28type=email%29\r\n\t\t\t// Retrieved 2014-01-14\r\n\t\t\t// If you have a problem with this implementation, report a bug against the above spec\r\n\t\t\t// Or use custom methods to implement your own email validation\r\n\t\t\treturn this.optional( element ) || /^[a-zA-Z0-9.!#$%&'*+\\/=?^_`{|}~-]+@[a-zA-Z0-9](?:[a-zA-Z0-9-]{0,61}[a-zA-Z0-9])?(?:\\.[a-zA-Z0-9](?:[a-zA-Z0-9-]{0,61}[a-zA-Z0-9])?)*$/.test( value );\r\n\t\t},\r\n\r\n\t\t// http://jqueryvalidation.org/url-method/\r\n\t\turl: function( value, element ) {\r\n\t\t\t// contributed by Scott Gonzalez: http://projects.scottsplayground.com/iri/\r\n\t\t\treturn this.optional( element ) || /^(https?|s?ftp):\\/\\/(((([a-z]|\\d|-|\\.|_|~|[\\u00A0-\\uD7FF\\uF900-\\uFDCF\\uFDF0-\\uFFEF])|(%[\\da-f]{2})|[!\\$&'\\(\\)\\*\\+,;=]|:)*@)?(((\\d|[1-9]\\d|1\\d\\d|2[0-4]\\d|25[0-5])\\.(\\d|[1-9]\\d|1\\d\\d|2[0-4]\\d|25[0-5])\\.(\\d|[1-9]\\d|1\\d\\d|2[0-4]\\d|25[0-5])\\.(\\d|[1-9]\\d|1\\d\\d|2[0-4]\\d|25[0-5]))|((([a-z]|\\d|[\\u00A0-\\uD7FF\\uF900-\\uFDCF\\uFDF0-\\uFFEF])|(([a-z]|\\d|[\\u00A0-\\uD7FF\\uF900-\\uFDCF\\uFDF0-\\uFFEF])([a-z]|\\d|-|\\.|_|~|[\\u00A0-\\uD7FF\\uF900-\\uFDCF\\uFDF0-\\uFFEF])*([a-z]|\\d|[\\u00A0-\\uD7FF\\uF900-\\uFDCF\\uFDF0-\\uFFEF])))\\.)+(([a-z]|[\\u00A0-\\uD7FF\\uF900-\\uFDCF\\uFDF0-\\uFFEF])|(([a-z]|[\\u00A0-\\uD7FF\\uF900-\\uFDCF\\uFDF0-\\uFFEF])([a-z]|\\d|-|\\.|_|~|[\\u00A0-\\uD7FF\\uF900-\\uFDCF\\uFDF0-\\uFFEF])*([a-z]|[\\u00A0-\\uD7FF\\uF900-\\uFDCF\\uFDF0-\\uFFEF])))\\.?)(:\\d*)?)(\\/((([a-z]|\\d|-|\\.|_|~|[\\u00A0-\\uD7FF\\uF900-\\uFDCF\\uFDF0-\\uFFEF])|(%[\\da-f]{2})|[!\\$&'\\(\\)\\*\\+,;=]|:|@)+(\\/(([a-z]|\\d|-|\\.|_|~|[\\u00A0-\\uD7FF\\uF900-\\uFDCF\\uFDF0-\\uFFEF])|(%[\\da-f]{2})|[!\\$&'\\(\\)\\*\\+,;=]|:|@)*)*)?)?(\\?((([a-z]|\\d|-|\\.|_|~|[\\u00A0-\\uD7FF\\uF900-\\uFDCF\\uFDF0-\\uFFEF])|(%[\\da-f]{2})|[!\\$&'\\(\\)\\*\\+,;=]|:|@)|[\\uE000-\\uF8FF]|\\/|\\?)*)?(#((([a-z]|\\d|-|\\.|_|~|[\\u00A0-\\uD7FF\\uF900-\\uFDCF\\uFDF0-\\uFFEF])|(%[\\da-f]{2})|[!\\$&'\\(\\)\\*\\+,;=]|:|@)|\\/|\\?)*)?$/i.test( value );\r\n\t\t},\r\n\r\n\t\t// http://jqueryvalidation.org/date-method/\r\n\t\tdate: function( value, element ) {\r\n\t\t\treturn this.optional( element ) || !/Invalid|NaN/.test( new Date( value ).toString() );\r\n\t\t},\r\n\r\n\t\t// http://jqueryvalidation.org/dateISO-method/\r\n\t\tdateISO: function( value, element ) {\r\n\t\t\treturn this.optional( element ) || /^\\d{4}[\\/\\-](0?[1-9]|1[012])[\\/\\-](0?[1-9]|[12][0-9]|3[01])$/.test( value );\r\n\t\t},\r\n\r\n\t\t// http://jqueryvalidation.org/number-method/\r\n\t\tnumber: function( value, element ) {\r\n\t\t\treturn this.optional( element ) || /^-?(?:\\d+|\\d{1,3}(?:,\\d{3})+)?(?:\\.\\d+)?$/.test( value );\r\n\t\t},\r\n\r\n\t\t// http://jqueryvalidation.org/digits-method/\r\n\t\tdigits: function( value, element ) {\r\n\t\t\treturn this.optional( element ) || /^\\d+$/.test( value );\r\n\t\t},\r\n\r\n\t\t// http://jqueryvalidation.org/creditcard-method/\r\n\t\t// based on http://en.wikipedia.org/wiki/Luhn/\r\n\t\tcreditcard: function( value, element ) {\r\n\t\t\tif ( this.optional( element ) ) {\r\n\t\t\t\treturn \"dependency-mismatch\";\r\n\t\t\t}\r\n\t\t\t// accept only spaces, digits and dashes\r\n\t\t\tif ( /[^0-9 \\-]+/.test( value ) ) {\r\n\t\t\t\treturn false;\r\n\t\t\t}\r\n\t\t\tvar nCheck = 0,\r\n\t\t\t\tnDigit = 0,\r\n\t\t\t\tbEven = false,\r\n\t\t\t\tn, cDigit;\r\n\r\n\t\t\tvalue = value.replace( /\\D/g, \"\" );\r\n\r\n\t\t\t// Basing min and max length on\r\n\t\t\t// http://developer.ean.com/general_info/Valid_Credit_Card_Types\r\n\t\t\tif ( value.length < 13 || value.length > 19 ) {\r\n\t\t\t\treturn false;\r\n\t\t\t}\r\n\r\n\t\t\tfor ( n = value.length - 1; n >= 0; n--) {\r\n\t\t\t\tcDigit = value.charAt( n );\r\n\t\t\t\tnDigit = parseInt( cDigit, 10 );\r\n\t\t\t\tif ( bEven ) {\r\n\t\t\t\t\tif ( ( nDigit *= 2 ) > 9 ) {\r\n\t\t\t\t\t\tnDigit -= 9;\r\n\t\t\t\t\t}\r\n\t\t\t\t}\r\n\t\t\t\tnCheck += nDigit;\r\n\t\t\t\tbEven = !bEven;\r\n\t\t\t}\r\n\r\n\t\t\treturn ( nCheck % 10 ) === 0;\r\n\t\t},\r\n\r\n\t\t// http://jqueryvalidation.org/minlength-method/\r\n\t\tminlength: function( value, element, param ) {\r\n\t\t\tvar length = $.isArray( value ) ? value.length : this.getLength( value, element );\r\n\t\t\treturn this.optional( element ) || length >= param;\r\n\t\t},\r\n\r\n\t\t// http://jqueryvalidation.org/maxlength-method/\r\n\t\tmaxlength: function( value, element, param ) {\r\n\t\t\tvar length = $.isArray( value ) ? value.length : this.getLength( value, element );\r\n\t\t\treturn this.optional( element ) || length <= param;\r\n\t\t},\r\n\r\n\t\t// http://jqueryvalidation.org/rangelength-method/\r\n\t\trangelength: function( value, element, param ) {\r\n\t\t\tvar length = $.isArray( value ) ? value.length : this.getLength( value, element );\r\n\t\t\treturn this.optional( element ) || ( length >= param[ 0 ] && length <= param[ 1 ] );\r\n\t\t},\r\n\r\n\t\t// http://jqueryvalidation.org/min-method/\r\n\t\tmin: function( value, element, param ) {\r\n\t\t\treturn this.optional( element ) || value >= param;\r\n\t\t},\r\n\r\n\t\t// http://jqueryvalidation.org/max-method/\r\n\t\tmax: function( value, element, param ) {\r\n\t\t\treturn this.optional( element ) || value <= param;\r\n\t\t},\r\n\r\n\t\t// http://jqueryvalidation.org/range-method/\r\n\t\trange: function( value, element, param ) {\r\n\t\t\treturn this.optional( element ) || ( value >= param[ 0 ] && value <= param[ 1 ] );\r\n\t\t},\r\n\r\n\t\t// http://jqueryvalidation.org/equalTo-method/\r\n\t\tequalTo: function( value, element, param ) {\r\n\t\t\t// bind to the blur event of the target in order to revalidate whenever the target field is updated\r\n\t\t\t// TODO find a way to bind the event just once, avoiding the unbind-rebind overhead\r\n\t\t\tvar target = $( param );\r\n\t\t\tif ( this.settings.onfocusout ) {\r\n\t\t\t\ttarget.unbind( \".validate-equalTo\" ).bind( \"blur.validate-equalTo\", function() {\r\n\t\t\t\t\t$( element ).valid();\r\n\t\t\t\t});\r\n\t\t\t}\r\n\t\t\treturn value === target.val();\r\n\t\t},\r\n\r\n\t\t// http://jqueryvalidation.org/remote-method/\r\n\t\tremote: function( value, element, param ) {\r\n\t\t\tif ( this.optional( element ) ) {\r\n\t\t\t\treturn \"dependency-mismatch\";\r\n\t\t\t}\r\n\r\n\t\t\tvar previous = this.previousValue( element ),\r\n\t\t\t\tvalidator, data;\r\n\r\n\t\t\tif (!this.settings.messages[ element.name ] ) {\r\n\t\t\t\tthis.settings.messages[ element.name ] = {};\r\n\t\t\t}\r\n\t\t\tprevious.originalMessage = this.settings.messages[ element.name ].remote;\r\n\t\t\tthis.settings.messages[ element.name ].remote = previous.message;\r\n\r\n\t\t\tparam = typeof param === \"string\" && { url: param } || param;\r\n\r\n\t\t\tif ( previous.old === value ) {\r\n\t\t\t\treturn previous.valid;\r\n\t\t\t}\r\n\r\n\t\t\tprevious.old = value;\r\n\t\t\tvalidator = this;\r\n\t\t\tthis.startRequest( element );\r\n\t\t\tdata = {};\r\n\t\t\tdata[ element.name ] = value;\r\n\t\t\t$.ajax( $.extend( true, {\r\n\t\t\t\turl: param,\r\n\t\t\t\tmode: \"abort\",\r\n\t\t\t\tport: \"validate\" + element.name,\r\n\t\t\t\tdataType: \"json\",\r\n\t\t\t\tdata: data,\r\n\t\t\t\tcontext: validator.currentForm,\r\n\t\t\t\tsuccess: function( response ) {\r\n\t\t\t\t\tvar valid = response === true || response === \"true\",\r\n\t\t\t\t\t\terrors, message, submitted;\r\n\r\n\t\t\t\t\tvalidator.settings.messages[ element.name ].remote = previous.originalMessage;\r\n\t\t\t\t\tif ( valid ) {\r\n\t\t\t\t\t\tsubmitted = validator.formSubmitted;\r\n\t\t\t\t\t\tvalidator.prepareElement( element );\r\n\t\t\t\t\t\tvalidator.formSubmitted = submitted;\r\n\t\t\t\t\t\tvalidator.successList.push( element );\r\n\t\t\t\t\t\tdelete validator.invalid[ element.name ];\r\n\t\t\t\t\t\tvalidator.showErrors();\r\n\t\t\t\t\t} else {\r\n\t\t\t\t\t\terrors = {};\r\n\t\t\t\t\t\tmessage = response || validator.defaultMessage( element, \"remote\" );\r\n\t\t\t\t\t\terrors[ element.name ] = previous.message = $.isFunction( message ) ? message( value ) : message;\r\n\t\t\t\t\t\tvalidator.invalid[ element.name ] = true;\r\n\t\t\t\t\t\tvalidator.showErrors( errors );\r\n\t\t\t\t\t}\r\n\t\t\t\t\tprevious.valid = valid;\r\n\t\t\t\t\tvalidator.stopRequest( element, valid );\r\n\t\t\t\t}\r\n\t\t\t}, param ) );\r\n\t\t\treturn \"pending\";\r\n\t\t}\r\n\r\n\t}\r\n\r\n});\r\n\r\n$.format = function deprecated() {\r\n\tthrow \"$.format has been deprecated. Please use $.validator.format instead.\";\r\n};\r\n\r\n// ajax mode: abort\r\n// usage: $.ajax({ mode: \"abort\"[, port: \"uniqueport\"]});\r\n// if mode:\"abort\" is used, the previous request on that port (port can be undefined) is aborted via XMLHttpRequest.abort()\r\n\r\nvar pendingRequests = {},\r\n\tajax;\r\n// Use a prefilter if available (1.5+)\r\nif ( $.ajaxPrefilter ) {\r\n\t$.ajaxPrefilter(function( settings, _, xhr ) {\r\n\t\tvar port = settings.port;\r\n\t\tif ( settings.mode === \"abort\" ) {\r\n\t\t\tif ( pendingRequests[port] ) {\r\n\t\t\t\tpendingRequests[port].abort();\r\n\t\t\t}\r\n\t\t\tpendingRequests[port] = xhr;\r\n\t\t}\r\n\t});\r\n} else {\r\n\t// Proxy ajax\r\n\tajax = $.ajax;\r\n\t$.ajax = function( settings ) {\r\n\t\tvar mode = ( \"mode\" in settings ? settings : $.ajaxSettings ).mode,\r\n\t\t\tport = ( \"port\" in settings ? settings : $.ajaxSettings ).port;\r\n\t\tif ( mode === \"abort\" ) {\r\n\t\t\tif ( pendingRequests[port] ) {\r\n\t\t\t\tpendingRequests[port].abort();\r\n\t\t\t}\r\n\t\t\tpendingRequests[port] = ajax.apply(this, arguments);\r\n\t\t\treturn pendingRequests[port];\r\n\t\t}\r\n\t\treturn ajax.apply(this, arguments);\r\n\t};\r\n}\r\n\r\n// provides delegate(type: String, delegate: Selector, handler: Callback) plugin for easier event delegation\r\n// handler is only called when $(event.target).is(delegate), in the scope of the jquery-object for event.target\r\n\r\n$.extend($.fn, {\r\n\tvalidateDelegate: function( delegate, type, handler ) {\r\n\t\treturn this.bind(type, function( event ) {\r\n\t\t\tvar target = $(event.target);\r\n\t\t\tif ( target.is(delegate) ) {\r\n\t\t\t\treturn handler.apply(target, arguments);\r\n\t\t\t}\r\n\t\t});\r\n\t}\r\n});\r\n\r\n}));");
            // Exit tracing code defined in the page
            global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_EndRenderTracing(new object[] {
                        ((System.Web.UI.HtmlTextWriter)(@__w))});
        }
        
        private static global::System.Reflection.MethodInfo @__PageInspector_LoadHelper(string helperName) {
            global::System.Type t = global::System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.Visual" +
                    "Studio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyT" +
                    "oken=b03f5f7f11d50a3a", false, false);
            if ((t != null)) {
                return t.GetMethod(helperName);
            }
            else {
                return null;
            }
        }
        
        private static global::System.Reflection.MethodInfo @__PageInspector_BeginRenderTracingMethod = global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_LoadHelper("BeginRenderTracing");
        
        private static void @__PageInspector_BeginRenderTracing(object[] parameters) {
            if ((global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_BeginRenderTracingMethod != null)) {
                global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        private static global::System.Reflection.MethodInfo @__PageInspector_EndRenderTracingMethod = global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_LoadHelper("EndRenderTracing");
        
        private static void @__PageInspector_EndRenderTracing(object[] parameters) {
            if ((global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_EndRenderTracingMethod != null)) {
                global::ASP.js_jquery_validate_1_11_1_js_aspx.@__PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        ///该方法由构造函数用来为页执行初始化。
        ///</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.js_jquery_validate_1_11_1_js_aspx.@__fileDependencies);
            this.Request.ValidateInput();
        }
        
        /// <summary>
        ///返回此服务器实例的唯一哈希代码。
        ///</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return -950543551;
        }
        
        /// <summary>
        ///此方法包含用于处理对资源的请求的服务器端逻辑。
        ///</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(global::System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
