/*
 * Renders the credential-mappings table for a scanning configuration page. The output has a header
 * row with sortable column titles, a filter row, one body row per mapping with its ordered
 * credential list and action links, and a hidden count paragraph. During FrameworkInitialize the
 * page installs a single render delegate, so every response is written as HTML straight to the
 * HtmlTextWriter rather than built from child controls. Sort and filter state is echoed back from
 * request values, while mapping data comes from the inherited CredentialMappings member: Item2
 * supplies the rows and Item1 the count. Optional tracing hooks, resolved once by reflection,
 * bracket each written fragment and do nothing when their helper type cannot be loaded.
 */
namespace ASP {
    using System;
    using System.Web.Security;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Diagnostics;
    using System.Web.SessionState;
    using GARTATRO;
    using GARTATRO.Enums;
    using GARTATRO.Models;
    
    
    /// <summary>
    /// Page handler for the mappings page. It inherits CredentialMappings, Request and Server from
    /// Scanning_Credentials_CredentialsMappings, and implements IHttpHandler so ASP.NET can hand
    /// requests to ProcessRequest. The three static fields below are shared by every instance of
    /// the class, while the render state lives only in request values and the inherited data.
    /// </summary>
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class scanning_credentials_credentialsmappings_aspx : global::Scanning_Credentials_CredentialsMappings, System.Web.IHttpHandler {
        
        /// <summary>
        /// Stays false until a constructor has stored the dependency list. After that, every later
        /// construction skips rebuilding it and reuses the stored value.
        /// </summary>
        private static bool __initialized;
        
        /// <summary>
        /// Handed to SetStringResourcePointer with offset 0 in FrameworkInitialize, before the
        /// control tree is built.
        /// </summary>
        private static object __stringResource;
        
        /// <summary>
        /// Holds the wrapped form of the markup path and the code-behind path. The constructor
        /// produces it once through GetWrappedFileDependencies, and FrameworkInitialize registers
        /// it on each request through AddWrappedFileDependencies.
        /// </summary>
        private static object __fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public scanning_credentials_credentialsmappings_aspx() {
            string[] dependencies;
            // Sets the app-relative virtual path this handler answers for. It is assigned before
            // the shared initialisation and before any lifecycle step runs.
            this.AppRelativeVirtualPath = "~/Scanning/Credentials/CredentialsMappings.aspx";
            // Only a construction that finds the flag still false builds the shared dependency
            // list. Every later instance goes straight to the timeout setting.
            if ((ASP.scanning_credentials_credentialsmappings_aspx.__initialized == false)) {
                // The page depends on exactly two paths: its markup file and the matching
                // code-behind file.
                dependencies = new string[] {
                        "~/Scanning/Credentials/CredentialsMappings.aspx",
                        "~/Scanning/Credentials/CredentialsMappings.aspx.cs"};
                // Converted once into the wrapped form that AddWrappedFileDependencies expects,
                // then kept in the static field for all later instances.
                ASP.scanning_credentials_credentialsmappings_aspx.__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                // Marks the shared list as built, so later constructors leave __fileDependencies
                // untouched.
                ASP.scanning_credentials_credentialsmappings_aspx.__initialized = true;
            }
            // Server.ScriptTimeout is measured in seconds. Setting it this high lets the request
            // run far longer than the default before ASP.NET aborts it, which covers a render that
            // writes many mappings and credentials.
            this.Server.ScriptTimeout = 30000000;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(ASP.scanning_credentials_credentialsmappings_aspx @__ctrl) {
            // Runs InitializeCulture before the render delegate is attached, so any culture chosen
            // there is in place for everything written later, including the integers written into
            // option values.
            this.InitializeCulture();
            // Replaces normal child-control rendering with __Render__control1. Because no controls
            // are added to the page, this delegate produces the page's entire output.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }

        /// <summary>
        /// Writes the whole table in one forward pass. It reads request values for the sort and
        /// filter state and the inherited CredentialMappings for the rows. The header row, the
        /// filter row and every body row each produce seven cells. Adding or removing a cell in one
        /// of them needs the same change in the other two, or the columns shift. Each fragment is
        /// wrapped in a Begin/End tracing pair, and removing those pairs does not change the HTML.
        /// </summary>
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            
        #line 1 "scanning_credentials_credentialsmappings_aspx.cs"
 // Each tracing call passes the writer, the page path and position arguments to the optional
 // helper. When the helper could not be resolved, the call returns at once and writes nothing.
 __PageInspector_BeginRenderTracing(new object[] { __w, "/Scanning/Credentials/CredentialsMappings.aspx", 242, 213, true });
#line default
#line hidden


        #line 242 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
      // Opens the table and its first header row: a lock cell, a dummy cell, then the Mapping type
      // header. That header's class attribute is left open after "mappingssort " so a sort marker
      // can be appended before the quote closes.
      __w.Write("\r\n\r\n<table class=\"configtable\" id=\"mapcredentials\">\r\n    <thead>\r\n        <tr>\r\n        " +
              "    <th class=\"lock\"></th>\r\n            <th class=\"dummy\"></th>\r\n            <th styl" +
              "e=\"cursor: pointer\" class=\"mappingssort ");

        
        #line default
        #line hidden


        #line 455 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_EndRenderTracing(new object[] { __w });
#line default
#line hidden


        #line 455 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_BeginRenderTracing(new object[] { __w, "/Scanning/Credentials/CredentialsMappings.aspx", 455, 42, false });
#line default
#line hidden

        
        #line 455 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
      // Request searches the query string, form, cookies and server variables in turn. When
      // mappingssort is absent it is null, the comparison fails, and no marker is written. The
      // value "2" marks the Mapping type column as the sorted one.
      if (Request["mappingssort"] == "2") {

        
        #line default
        #line hidden


        #line 455 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_EndRenderTracing(new object[] { __w });
#line default
#line hidden


        #line 455 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_BeginRenderTracing(new object[] { __w, "/Scanning/Credentials/CredentialsMappings.aspx", 497, 8, true });
#line default
#line hidden


        #line 497 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
          // Appended right after "mappingssort ". For example, mappingssort=2 with
          // mappingsorder=asc yields class="mappingssort sorting_asc" on the Mapping type header.
          __w.Write("sorting_");

        
        #line default
        #line hidden


        #line 497 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_EndRenderTracing(new object[] { __w });
#line default
#line hidden


        #line 497 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_BeginRenderTracing(new object[] { __w, "/Scanning/Credentials/CredentialsMappings.aspx", 505, 31, false });
#line default
#line hidden


        #line 505 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
// HTML-encoded because the value comes straight from the request and lands inside a quoted
// attribute. A missing mappingsorder encodes to null and writes nothing, leaving "sorting_" on its
// own.
__w.Write(System.Web.HttpUtility.HtmlEncode(Request["mappingsorder"]));

        
        #line default
        #line hidden


        #line 505 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_EndRenderTracing(new object[] { __w });
#line default
#line hidden


        #line 505 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_BeginRenderTracing(new object[] { __w, "/Scanning/Credentials/CredentialsMappings.aspx", 536, 7, false });
#line default
#line hidden

        
        #line 536 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
      }

        
        #line default
        #line hidden


        #line 536 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_EndRenderTracing(new object[] { __w });
#line default
#line hidden


        #line 536 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_BeginRenderTracing(new object[] { __w, "/Scanning/Credentials/CredentialsMappings.aspx", 543, 81, true });
#line default
#line hidden


        #line 543 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
   // Closes the Mapping type header and opens the Mapping header. Its class attribute is likewise
   // left open for an optional marker.
   __w.Write("\">Mapping type</th>\r\n            <th style=\"cursor: pointer\" class=\"mappings" +
             "sort ");

        
        #line default
        #line hidden


        #line 624 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_EndRenderTracing(new object[] { __w });
#line default
#line hidden


        #line 624 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_BeginRenderTracing(new object[] { __w, "/Scanning/Credentials/CredentialsMappings.aspx", 624, 42, false });
#line default
#line hidden

        
        #line 624 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
      // The value "3" selects the Mapping column. Since one request value drives both tests, at
      // most one header carries a sorting_ class at a time.
      if (Request["mappingssort"] == "3") {

        
        #line default
        #line hidden


        #line 624 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_EndRenderTracing(new object[] { __w });
#line default
#line hidden


        #line 624 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_BeginRenderTracing(new object[] { __w, "/Scanning/Credentials/CredentialsMappings.aspx", 666, 8, true });
#line default
#line hidden


        #line 666 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
          __w.Write("sorting_");

        
        #line default
        #line hidden


        #line 666 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_EndRenderTracing(new object[] { __w });
#line default
#line hidden


        #line 666 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_BeginRenderTracing(new object[] { __w, "/Scanning/Credentials/CredentialsMappings.aspx", 674, 31, false });
#line default
#line hidden


        #line 674 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
// Same encoded echo of mappingsorder as for the Mapping type column.
__w.Write(System.Web.HttpUtility.HtmlEncode(Request["mappingsorder"]));

        
        #line default
        #line hidden


        #line 674 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_EndRenderTracing(new object[] { __w });
#line default
#line hidden


        #line 674 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_BeginRenderTracing(new object[] { __w, "/Scanning/Credentials/CredentialsMappings.aspx", 705, 7, false });
#line default
#line hidden

        
        #line 705 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
      }

        
        #line default
        #line hidden


        #line 705 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_EndRenderTracing(new object[] { __w });
#line default
#line hidden


        #line 705 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_BeginRenderTracing(new object[] { __w, "/Scanning/Credentials/CredentialsMappings.aspx", 712, 429, true });
#line default
#line hidden


        #line 712 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
   // Finishes the first header row with the Credentials cell and two 16-wide cells, then starts
   // the filter row. The select's first option has value 0 and empty text; it is what the browser
   // shows when no other option is marked selected.
   __w.Write("\">Mapping</th>\r\n            <th>Credentials</th>\r\n            <th width=\"16\"></th>\r\n            <th width=\"16\"></th>\r\n        </tr>\r\n        <tr>\r\n            <th></th>\r\n            <th></th>\r\n            <th>\r\n                <select class=\"filtercol\" id=\"mappingtypefilter\">\r\n                    <option value=\"0\"></option>\r\n                    ");
        #line default
        #line hidden


        #line 712 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_EndRenderTracing(new object[] { __w });
#line default
#line hidden


        #line 712 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_BeginRenderTracing(new object[] { __w, "/Scanning/Credentials/CredentialsMappings.aspx", 1141, 114, false });
#line default
#line hidden

        
        #line 1141 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
            // Writes one option per CredentialMappingType member, in the order Enum.GetValues
            // returns them, which is sorted by underlying value rather than by declaration order.
            foreach (CredentialMappingType et in Enum.GetValues(typeof(CredentialMappingType))) {

        
        #line default
        #line hidden


        #line 1141 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_EndRenderTracing(new object[] { __w });
#line default
#line hidden


        #line 1141 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_BeginRenderTracing(new object[] { __w, "/Scanning/Credentials/CredentialsMappings.aspx", 1255, 41, true });
#line default
#line hidden


        #line 1255 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
                __w.Write("\r\n                        <option value=\"");

        
        #line default
        #line hidden


        #line 1255 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_EndRenderTracing(new object[] { __w });
#line default
#line hidden


        #line 1255 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_BeginRenderTracing(new object[] { __w, "/Scanning/Credentials/CredentialsMappings.aspx", 1296, 16, false });
#line default
#line hidden


        #line 1296 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
                      // The option value is the member's integer, not its name, so a submitted
                      // filter is a number that can be compared with ((int)et).ToString() below.
                      __w.Write((int)et);

        
        #line default
        #line hidden


        #line 1296 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_EndRenderTracing(new object[] { __w });
#line default
#line hidden


        #line 1296 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_BeginRenderTracing(new object[] { __w, "/Scanning/Credentials/CredentialsMappings.aspx", 1312, 2, true });
#line default
#line hidden


        #line 1312 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
                                         __w.Write("\" ");

        
        #line default
        #line hidden


        #line 1312 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_EndRenderTracing(new object[] { __w });
#line default
#line hidden


        #line 1312 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_BeginRenderTracing(new object[] { __w, "/Scanning/Credentials/CredentialsMappings.aspx", 1314, 63, false });
#line default
#line hidden

        
        #line 1314 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
                    // Marks the option whose integer text equals mappingtypefilter. For example,
                    // mappingtypefilter=2 selects the member whose value is 2. A missing or
                    // non-matching value selects none, so the empty option stays shown.
                    if (Request["mappingtypefilter"] == ((int)et).ToString()) {

        
        #line default
        #line hidden


        #line 1314 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_EndRenderTracing(new object[] { __w });
#line default
#line hidden


        #line 1314 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_BeginRenderTracing(new object[] { __w, "/Scanning/Credentials/CredentialsMappings.aspx", 1377, 8, true });
#line default
#line hidden


        #line 1377 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
                        // Follows the space written after the closing quote of the value,
                        // producing markup such as <option value="2" selected>.
                        __w.Write("selected");

        
        #line default
        #line hidden


        #line 1377 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_EndRenderTracing(new object[] { __w });
#line default
#line hidden


        #line 1377 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_BeginRenderTracing(new object[] { __w, "/Scanning/Credentials/CredentialsMappings.aspx", 1385, 5, false });
#line default
#line hidden

        
        #line 1385 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
                    }

        
        #line default
        #line hidden


        #line 1385 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_EndRenderTracing(new object[] { __w });
#line default
#line hidden


        #line 1385 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_BeginRenderTracing(new object[] { __w, "/Scanning/Credentials/CredentialsMappings.aspx", 1390, 1, true });
#line default
#line hidden


        #line 1390 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
                     __w.Write(">");

        
        #line default
        #line hidden


        #line 1390 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_EndRenderTracing(new object[] { __w });
#line default
#line hidden


        #line 1390 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_BeginRenderTracing(new object[] { __w, "/Scanning/Credentials/CredentialsMappings.aspx", 1391, 28, false });
#line default
#line hidden


        #line 1391 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
                    // The member's description, obtained through its GetDescription extension, is
                    // the visible option text. It is encoded because it is inserted as HTML text.
                    __w.Write(System.Web.HttpUtility.HtmlEncode(et.GetDescription()));

        
        #line default
        #line hidden


        #line 1391 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_EndRenderTracing(new object[] { __w });
#line default
#line hidden


        #line 1391 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_BeginRenderTracing(new object[] { __w, "/Scanning/Credentials/CredentialsMappings.aspx", 1419, 31, true });
#line default
#line hidden


        #line 1419 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
                       __w.Write("</option>\r\n                    ");

        
        #line default
        #line hidden


        #line 1419 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_EndRenderTracing(new object[] { __w });
#line default
#line hidden


        #line 1419 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_BeginRenderTracing(new object[] { __w, "/Scanning/Credentials/CredentialsMappings.aspx", 1450, 7, false });
#line default
#line hidden

        
        #line 1450 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
            }

        
        #line default
        #line hidden


        #line 1450 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_EndRenderTracing(new object[] { __w });
#line default
#line hidden


        #line 1450 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_BeginRenderTracing(new object[] { __w, "/Scanning/Credentials/CredentialsMappings.aspx", 1457, 133, true });
#line default
#line hidden


        #line 1457 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
                // Closes the select and opens the text filter for the Mapping column, whose value
                // attribute is about to be filled from the request.
                __w.Write("\r\n                </select>\r\n            </th>\r\n            <th><input typ" +
                          "e=\"text\" class=\"filtercol\" id=\"mappingtargetfilter\" value=\"");

        
        #line default
        #line hidden


        #line 1590 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_EndRenderTracing(new object[] { __w });
#line default
#line hidden


        #line 1590 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_BeginRenderTracing(new object[] { __w, "/Scanning/Credentials/CredentialsMappings.aspx", 1590, 35, false });
#line default
#line hidden


        #line 1590 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
                                                            // Encoded echo of the requested target filter. A
                                                            // missing mappingtargetfilter leaves value="" empty.
                                                            __w.Write(System.Web.HttpUtility.HtmlEncode(Request["mappingtargetfilter"]));

        
        #line default
        #line hidden


        #line 1590 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_EndRenderTracing(new object[] { __w });
#line default
#line hidden


        #line 1590 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_BeginRenderTracing(new object[] { __w, "/Scanning/Credentials/CredentialsMappings.aspx", 1625, 150, true });
#line default
#line hidden


        #line 1625 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
                              // Adds the remaining three filter cells so the row reaches seven,
                              // then closes the head and opens the body.
                              __w.Write("\"></th>\r\n            <th></th>\r\n            <th width=\"16\"></th>\r\n            <th wid" +
                    "th=\"16\"></th>\r\n        </tr>\r\n    </thead>\r\n    <tbody>\r\n        ");

        
        #line default
        #line hidden


        #line 1775 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_EndRenderTracing(new object[] { __w });
#line default
#line hidden


        #line 1775 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_BeginRenderTracing(new object[] { __w, "/Scanning/Credentials/CredentialsMappings.aspx", 1775, 99, false });
#line default
#line hidden

        
        #line 1775 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
      // One table row per entry of CredentialMappings.Item2, with each entry's Value holding the
      // mapping. An empty Item2 produces a body with no rows, and the count paragraph after the
      // table is still written.
      foreach (var data in CredentialMappings.Item2) {

        
        #line default
        #line hidden


        #line 1775 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_EndRenderTracing(new object[] { __w });
#line default
#line hidden


        #line 1775 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_BeginRenderTracing(new object[] { __w, "/Scanning/Credentials/CredentialsMappings.aspx", 1874, 63, true });
#line default
#line hidden


        #line 1874 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
          // The row's first cell is a type icon. Its src is PathPrefix, then "images/", then the
          // icon name for the mapping type.
          __w.Write("\r\n            <tr>\r\n                <td valign=\"top\"><img src=\"");

        
        #line default
        #line hidden


        #line 1874 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_EndRenderTracing(new object[] { __w });
#line default
#line hidden


        #line 1937 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_BeginRenderTracing(new object[] { __w, "/Scanning/Credentials/CredentialsMappings.aspx", 1937, 27, false });
#line default
#line hidden


        #line 1937 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 // PathPrefix supplies the leading part of every image and link URL this method writes, so all of
 // them move together if it changes.
 __w.Write(GARTATRO.General.PathPrefix());

        
        #line default
        #line hidden


        #line 1937 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_EndRenderTracing(new object[] { __w });
#line default
#line hidden


        #line 1937 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_BeginRenderTracing(new object[] { __w, "/Scanning/Credentials/CredentialsMappings.aspx", 1964, 7, true });
#line default
#line hidden


        #line 1964 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __w.Write("images/");

        
        #line default
        #line hidden


        #line 1964 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_EndRenderTracing(new object[] { __w });
#line default
#line hidden


        #line 1964 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_BeginRenderTracing(new object[] { __w, "/Scanning/Credentials/CredentialsMappings.aspx", 1971, 31, false });
#line default
#line hidden


        #line 1971 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
// The icon name comes from the type's GetIcon extension and is encoded before being placed in src.
__w.Write(System.Web.HttpUtility.HtmlEncode(data.Value.Type.GetIcon()));

        
        #line default
        #line hidden


        #line 1971 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_EndRenderTracing(new object[] { __w });
#line default
#line hidden


        #line 1971 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_BeginRenderTracing(new object[] { __w, "/Scanning/Credentials/CredentialsMappings.aspx", 2002, 87, true });
#line default
#line hidden


        #line 2002 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
                                                        // The second cell is hidden with the nodisplay class
                                                        // and aligned with the lock and dummy header cells.
                                                        // It carries the mapping's ItemID and is marked
                                                        // axis="id".
                                                        __w.Write("\" width=\"16\" height=\"16\" /></td>\r\n                <td axis=\"id\" class=\"lock nodispla" +
                  "y\">");

        
        #line default
        #line hidden


        #line 2002 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_EndRenderTracing(new object[] { __w });
#line default
#line hidden


        #line 2089 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_BeginRenderTracing(new object[] { __w, "/Scanning/Credentials/CredentialsMappings.aspx", 2089, 23, false });
#line default
#line hidden


        #line 2089 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
         __w.Write(System.Web.HttpUtility.HtmlEncode(data.Value.ItemID));

        
        #line default
        #line hidden


        #line 2089 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_EndRenderTracing(new object[] { __w });
#line default
#line hidden


        #line 2112 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_BeginRenderTracing(new object[] { __w, "/Scanning/Credentials/CredentialsMappings.aspx", 2112, 65, true });
#line default
#line hidden


        #line 2112 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
                                             // The third cell, marked axis="type", holds the
                                             // type's description, matching the Mapping type
                                             // header.
                                             __w.Write("</td>\r\n                <td valign=\"top\" class=\"lock\" axis=\"type\">");

        
        #line default
        #line hidden


        #line 2112 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_EndRenderTracing(new object[] { __w });
#line default
#line hidden


        #line 2177 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_BeginRenderTracing(new object[] { __w, "/Scanning/Credentials/CredentialsMappings.aspx", 2177, 38, false });
#line default
#line hidden


        #line 2177 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
__w.Write(System.Web.HttpUtility.HtmlEncode(data.Value.Type.GetDescription()));

        
        #line default
        #line hidden


        #line 2177 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_EndRenderTracing(new object[] { __w });
#line default
#line hidden


        #line 2215 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_BeginRenderTracing(new object[] { __w, "/Scanning/Credentials/CredentialsMappings.aspx", 2215, 71, true });
#line default
#line hidden


        #line 2215 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
                                                 // The fourth cell, marked axis="DomainName", holds
                                                 // the Mapping text whatever the mapping type is.
                                                 __w.Write("</td>\r\n                <td valign=\"top\" class=\"lock\" axis=\"DomainName\">");

        
        #line default
        #line hidden


        #line 2215 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_EndRenderTracing(new object[] { __w });
#line default
#line hidden


        #line 2286 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_BeginRenderTracing(new object[] { __w, "/Scanning/Credentials/CredentialsMappings.aspx", 2286, 24, false });
#line default
#line hidden


        #line 2286 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
__w.Write(System.Web.HttpUtility.HtmlEncode(data.Value.Mapping));

        
        #line default
        #line hidden


        #line 2286 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_EndRenderTracing(new object[] { __w });
#line default
#line hidden


        #line 2310 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_BeginRenderTracing(new object[] { __w, "/Scanning/Credentials/CredentialsMappings.aspx", 2310, 211, true });
#line default
#line hidden


        #line 2310 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
                                                          // Opens the credentials cell, 240 wide, with
                                                          // CredentialBlock and SortWrap containers around the
                                                          // list, and leaves the ul tag open so a class can be
                                                          // added.
                                                          __w.Write("</td>\r\n                <td valign=\"top\" class=\"lock\" width=\"240\" valign=\"top\">\r\n" +
                  "                    <div class=\"CredentialBlock\">\r\n                        <div" +
                  " class=\"SortWrap\">\r\n                            <ul ");

        
        #line default
        #line hidden


        #line 2521 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_EndRenderTracing(new object[] { __w });
#line default
#line hidden


        #line 2521 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_BeginRenderTracing(new object[] { __w, "/Scanning/Credentials/CredentialsMappings.aspx", 2521, 67, false });
#line default
#line hidden

        
        #line 2521 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
                            // Only non-WindowsComputer mappings give their list the
                            // SortCredentialList class. The delete links inside the loop and the
                            // trailing global entry after it use the same test, so a
                            // WindowsComputer list has neither.
                            if (data.Value.Type != CredentialMappingType.WindowsComputer) {

        
        #line default
        #line hidden


        #line 2521 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_EndRenderTracing(new object[] { __w });
#line default
#line hidden


        #line 2521 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_BeginRenderTracing(new object[] { __w, "/Scanning/Credentials/CredentialsMappings.aspx", 2588, 26, true });
#line default
#line hidden


        #line 2588 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
                                __w.Write("class=\"SortCredentialList\"");

        
        #line default
        #line hidden


        #line 2588 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_EndRenderTracing(new object[] { __w });
#line default
#line hidden


        #line 2588 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_BeginRenderTracing(new object[] { __w, "/Scanning/Credentials/CredentialsMappings.aspx", 2614, 7, false });
#line default
#line hidden

        
        #line 2614 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
                            }

        
        #line default
        #line hidden


        #line 2614 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_EndRenderTracing(new object[] { __w });
#line default
#line hidden


        #line 2621 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_BeginRenderTracing(new object[] { __w, "/Scanning/Credentials/CredentialsMappings.aspx", 2621, 35, true });
#line default
#line hidden


        #line 2621 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
                                 // Closes the ul start tag whether or not the class was written,
                                 // and starts the list contents.
                                 __w.Write(">\r\n                                ");

        
        #line default
        #line hidden


        #line 2621 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_EndRenderTracing(new object[] { __w });
#line default
#line hidden


        #line 2656 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_BeginRenderTracing(new object[] { __w, "/Scanning/Credentials/CredentialsMappings.aspx", 2656, 243, false });
#line default
#line hidden

        
        #line 2656 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
                                // Position counter for the list items. It starts at 0 and is
                                // incremented before each item is written, so numbering begins at
                                // 1 and resets for every mapping row.
                                int predID = 0;
                                // Credentials are written in the order the Values collection
                                // yields them. That order is the order the user sees and drags to
                                // change scan priority.
                                foreach (var lidata in data.Value.Credentials.Values) {
                                    // Incremented before use. For example, credentials with CredID
                                    // 7 and then 9 get li ids "1_7" and "2_9".
                                    predID++;

        
        #line default
        #line hidden


        #line 2656 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_EndRenderTracing(new object[] { __w });
#line default
#line hidden


        #line 2899 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_BeginRenderTracing(new object[] { __w, "/Scanning/Credentials/CredentialsMappings.aspx", 2899, 52, true });
#line default
#line hidden


        #line 2899 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
                                __w.Write("\r\n\r\n                                        <li id=\"");

        
        #line default
        #line hidden


        #line 2899 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_EndRenderTracing(new object[] { __w });
#line default
#line hidden


        #line 2951 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_BeginRenderTracing(new object[] { __w, "/Scanning/Credentials/CredentialsMappings.aspx", 2951, 12, false });
#line default
#line hidden


        #line 2951 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 // The position forms the first part of the li id, followed by "_" and the CredID. The position
 // keeps ids distinct within a list even if the same CredID appears twice.
 __w.Write(predID);

        
        #line default
        #line hidden


        #line 2951 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_EndRenderTracing(new object[] { __w });
#line default
#line hidden


        #line 2963 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_BeginRenderTracing(new object[] { __w, "/Scanning/Credentials/CredentialsMappings.aspx", 2963, 1, true });
#line default
#line hidden


        #line 2963 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __w.Write("_");

        
        #line default
        #line hidden


        #line 2963 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_EndRenderTracing(new object[] { __w });
#line default
#line hidden


        #line 2964 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_BeginRenderTracing(new object[] { __w, "/Scanning/Credentials/CredentialsMappings.aspx", 2964, 17, false });
#line default
#line hidden


        #line 2964 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __w.Write(lidata.CredID);

        
        #line default
        #line hidden


        #line 2964 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_EndRenderTracing(new object[] { __w });
#line default
#line hidden


        #line 2981 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_BeginRenderTracing(new object[] { __w, "/Scanning/Credentials/CredentialsMappings.aspx", 2981, 136, true });
#line default
#line hidden


        #line 2981 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
                                                                 // Each item carries the drag hint in its title and
                                                                 // begins with a 10-by-10 type icon whose src is
                                                                 // built next.
                                                                 __w.Write("\" title=\"drag to change scan priority\">\r\n                                            <img w" +
                            "idth=\"10\" height=\"10\" class=\"litypeimg\" src=\"");

        
        #line default
        #line hidden


        #line 3117 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_EndRenderTracing(new object[] { __w });
#line default
#line hidden


        #line 3117 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_BeginRenderTracing(new object[] { __w, "/Scanning/Credentials/CredentialsMappings.aspx", 3117, 27, false });
#line default
#line hidden


        #line 3117 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __w.Write(GARTATRO.General.PathPrefix());

        
        #line default
        #line hidden


        #line 3117 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_EndRenderTracing(new object[] { __w });
#line default
#line hidden


        #line 3144 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_BeginRenderTracing(new object[] { __w, "/Scanning/Credentials/CredentialsMappings.aspx", 3144, 7, true });
#line default
#line hidden


        #line 3144 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __w.Write("images/");

        
        #line default
        #line hidden


        #line 3144 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_EndRenderTracing(new object[] { __w });
#line default
#line hidden


        #line 3151 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_BeginRenderTracing(new object[] { __w, "/Scanning/Credentials/CredentialsMappings.aspx", 3151, 16, false });
#line default
#line hidden


        #line 3151 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 // The credential's Icon is written as given, after PathPrefix and "images/".
 __w.Write(lidata.Icon);

        
        #line default
        #line hidden


        #line 3151 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_EndRenderTracing(new object[] { __w });
#line default
#line hidden


        #line 3167 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_BeginRenderTracing(new object[] { __w, "/Scanning/Credentials/CredentialsMappings.aspx", 3167, 102, true });
#line default
#line hidden


        #line 3167 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
                                               // The text div's class joins "credname" directly to
                                               // the CredID, so CredID 7 gives the class credname7.
                                               __w.Write("\"/>\r\n                                            <div style=\"display: inline; \" class=\"liText credname");

        
        #line default
        #line hidden


        #line 3167 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_EndRenderTracing(new object[] { __w });
#line default
#line hidden


        #line 3269 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_BeginRenderTracing(new object[] { __w, "/Scanning/Credentials/CredentialsMappings.aspx", 3269, 18, false });
#line default
#line hidden


        #line 3269 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __w.Write(lidata.CredID);

        
        #line default
        #line hidden


        #line 3269 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_EndRenderTracing(new object[] { __w });
#line default
#line hidden


        #line 3287 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_BeginRenderTracing(new object[] { __w, "/Scanning/Credentials/CredentialsMappings.aspx", 3287, 2, true });
#line default
#line hidden


        #line 3287 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
                                                     __w.Write("\">");

        
        #line default
        #line hidden


        #line 3287 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_EndRenderTracing(new object[] { __w });
#line default
#line hidden


        #line 3289 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_BeginRenderTracing(new object[] { __w, "/Scanning/Credentials/CredentialsMappings.aspx", 3289, 16, false });
#line default
#line hidden


        #line 3289 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
// The credential name is encoded as element text inside that div.
__w.Write(System.Web.HttpUtility.HtmlEncode(lidata.Name));

        
        #line default
        #line hidden


        #line 3289 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_EndRenderTracing(new object[] { __w });
#line default
#line hidden


        #line 3305 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_BeginRenderTracing(new object[] { __w, "/Scanning/Credentials/CredentialsMappings.aspx", 3305, 52, true });
#line default
#line hidden


        #line 3305 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
                                        __w.Write("</div>\r\n                                            ");

        
        #line default
        #line hidden


        #line 3305 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_EndRenderTracing(new object[] { __w });
#line default
#line hidden


        #line 3357 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_BeginRenderTracing(new object[] { __w, "/Scanning/Credentials/CredentialsMappings.aspx", 3357, 113, false });
#line default
#line hidden

        
        #line 3357 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
                                            // Writes a per-credential delete link only for
                                            // non-WindowsComputer mappings. The link's rel holds
                                            // the CredID of the item it sits in.
                                            if (data.Value.Type != CredentialMappingType.WindowsComputer) {

        
        #line default
        #line hidden


        #line 3357 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_EndRenderTracing(new object[] { __w });
#line default
#line hidden


        #line 3470 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_BeginRenderTracing(new object[] { __w, "/Scanning/Credentials/CredentialsMappings.aspx", 3470, 84, true });
#line default
#line hidden


        #line 3470 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
                                                // Opens the delete anchor; its rel attribute is
                                                // filled with the CredID next.
                                                __w.Write("\r\n                                                <a href=\"#\" class=\"liDel" +
                                  "ete\" rel=\"");

        
        #line default
        #line hidden


        #line 3470 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_EndRenderTracing(new object[] { __w });
#line default
#line hidden


        #line 3554 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_BeginRenderTracing(new object[] { __w, "/Scanning/Credentials/CredentialsMappings.aspx", 3554, 18, false });
#line default
#line hidden


        #line 3554 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __w.Write(lidata.CredID);

        
        #line default
        #line hidden


        #line 3554 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_EndRenderTracing(new object[] { __w });
#line default
#line hidden


        #line 3572 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_BeginRenderTracing(new object[] { __w, "/Scanning/Credentials/CredentialsMappings.aspx", 3572, 61, true });
#line default
#line hidden


        #line 3572 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
                                                                  // The anchor is titled Remove credential and shows
                                                                  // the delete16.png image scaled to 10 by 10.
                                                                  __w.Write("\" title=\"Remove credential\"><img width=\"10\" height=\"10\" src=\"");

        
        #line default
        #line hidden


        #line 3572 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_EndRenderTracing(new object[] { __w });
#line default
#line hidden


        #line 3633 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_BeginRenderTracing(new object[] { __w, "/Scanning/Credentials/CredentialsMappings.aspx", 3633, 27, false });
#line default
#line hidden


        #line 3633 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __w.Write(GARTATRO.General.PathPrefix());

        
        #line default
        #line hidden


        #line 3633 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_EndRenderTracing(new object[] { __w });
#line default
#line hidden


        #line 3660 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_BeginRenderTracing(new object[] { __w, "/Scanning/Credentials/CredentialsMappings.aspx", 3660, 72, true });
#line default
#line hidden


        #line 3660 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
                                                                   __w.Write("images/delete16.png\"/></a>\r\n                                            ");

        
        #line default
        #line hidden


        #line 3660 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_EndRenderTracing(new object[] { __w });
#line default
#line hidden


        #line 3732 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_BeginRenderTracing(new object[] { __w, "/Scanning/Credentials/CredentialsMappings.aspx", 3732, 7, false });
#line default
#line hidden

        
        #line 3732 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
                                            }

        
        #line default
        #line hidden


        #line 3732 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_EndRenderTracing(new object[] { __w });
#line default
#line hidden


        #line 3739 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_BeginRenderTracing(new object[] { __w, "/Scanning/Credentials/CredentialsMappings.aspx", 3739, 86, true });
#line default
#line hidden


        #line 3739 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
                                                // Closes the list item, whether or not a delete link
                                                // was written.
                                                __w.Write(" \r\n                                        </li>\r\n                                  " +
                  "  ");

        
        #line default
        #line hidden


        #line 3739 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_EndRenderTracing(new object[] { __w });
#line default
#line hidden


        #line 3825 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_BeginRenderTracing(new object[] { __w, "/Scanning/Credentials/CredentialsMappings.aspx", 3825, 150, false });
#line default
#line hidden

        
        #line 3825 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
                                }
                                // Once the loop ends, non-WindowsComputer lists get one fixed last
                                // item labelled Global credentials and classed ui-state-disabled.
                                // Its delete link is hidden with display: none and has no rel, so
                                // it is tied to no CredID.
                                if (data.Value.Type != CredentialMappingType.WindowsComputer) {

        
        #line default
        #line hidden


        #line 3825 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_EndRenderTracing(new object[] { __w });
#line default
#line hidden


        #line 3975 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_BeginRenderTracing(new object[] { __w, "/Scanning/Credentials/CredentialsMappings.aspx", 3975, 207, true });
#line default
#line hidden


        #line 3975 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
                                        __w.Write("\r\n                                        <li class=\"ui-state-disabled\"  tit" +
                  "le=\"drag to change scan priority\">\r\n                                            " +
                  "<img width=\"10\" height=\"10\" class=\"litypeimg\" src=\"");

        
        #line default
        #line hidden


        #line 4182 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_EndRenderTracing(new object[] { __w });
#line default
#line hidden


        #line 4182 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_BeginRenderTracing(new object[] { __w, "/Scanning/Credentials/CredentialsMappings.aspx", 4182, 25, false });
#line default
#line hidden


        #line 4182 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __w.Write(GARTATRO.General.PathPrefix());

        
        #line default
        #line hidden


        #line 4182 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_EndRenderTracing(new object[] { __w });
#line default
#line hidden


        #line 4207 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_BeginRenderTracing(new object[] { __w, "/Scanning/Credentials/CredentialsMappings.aspx", 4207, 277, true });
#line default
#line hidden


        #line 4207 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
   // The global item always shows the Windows16.png icon and fixed text, whatever the mapping
   // type.
   __w.Write("images/Windows16.png\"/>\r\n                                            <div style=\"display: inline;\" class=\"liText\">Global credentials</div>\r\n                                            <a href=\"#\" class=\"liDelete\" style=\"display: none;\"><img width=\"10\" height=\"10\" src=\"");
        #line default
        #line hidden


        #line 4207 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_EndRenderTracing(new object[] { __w });
#line default
#line hidden


        #line 4484 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_BeginRenderTracing(new object[] { __w, "/Scanning/Credentials/CredentialsMappings.aspx", 4484, 27, false });
#line default
#line hidden


        #line 4484 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __w.Write(GARTATRO.General.PathPrefix());

        
        #line default
        #line hidden


        #line 4484 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_EndRenderTracing(new object[] { __w });
#line default
#line hidden


        #line 4511 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_BeginRenderTracing(new object[] { __w, "/Scanning/Credentials/CredentialsMappings.aspx", 4511, 111, true });
#line default
#line hidden


        #line 4511 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
                                                                          __w.Write("images/delete16.png\"/></a>\r\n                                        </li>\r\n   " +
                                                 "                                 ");

        
        #line default
        #line hidden


        #line 4511 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_EndRenderTracing(new object[] { __w });
#line default
#line hidden


        #line 4622 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_BeginRenderTracing(new object[] { __w, "/Scanning/Credentials/CredentialsMappings.aspx", 4622, 7, false });
#line default
#line hidden

        
        #line 4622 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
}

        
        #line default
        #line hidden


        #line 4622 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_EndRenderTracing(new object[] { __w });
#line default
#line hidden


        #line 4629 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_BeginRenderTracing(new object[] { __w, "/Scanning/Credentials/CredentialsMappings.aspx", 4629, 271, true });
#line default
#line hidden


        #line 4629 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
                   // Closes the list, both containers and the credentials cell, then opens the
                   // action cell whose link title is chosen next.
                   __w.Write("\r\n                            </ul>\r\n                        </div>\r\n                    </div>\r\n                </td>\r\n                <td valign=\"top\">\r\n                    <a class=\"btn addcredmapping\" title=\"");
        #line default
        #line hidden


        #line 4629 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_EndRenderTracing(new object[] { __w });
#line default
#line hidden


        #line 4900 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_BeginRenderTracing(new object[] { __w, "/Scanning/Credentials/CredentialsMappings.aspx", 4900, 80, false });
#line default
#line hidden


        #line 4900 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 // The title reads "Add credential" for most types and "Change credential" for WindowsComputer,
 // the type whose list above has no delete links or global entry.
 __w.Write(data.Value.Type != CredentialMappingType.WindowsComputer ? "Add" : "Change");

        
        #line default
        #line hidden


        #line 4900 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_EndRenderTracing(new object[] { __w });
#line default
#line hidden


        #line 4980 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_BeginRenderTracing(new object[] { __w, "/Scanning/Credentials/CredentialsMappings.aspx", 4980, 20, true });
#line default
#line hidden


        #line 4980 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
                      __w.Write(" credential\"  href=\"");

        
        #line default
        #line hidden


        #line 4980 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_EndRenderTracing(new object[] { __w });
#line default
#line hidden


        #line 5000 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_BeginRenderTracing(new object[] { __w, "/Scanning/Credentials/CredentialsMappings.aspx", 5000, 25, false });
#line default
#line hidden


        #line 5000 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __w.Write(GARTATRO.General.PathPrefix());

        
        #line default
        #line hidden


        #line 5000 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_EndRenderTracing(new object[] { __w });
#line default
#line hidden


        #line 5025 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_BeginRenderTracing(new object[] { __w, "/Scanning/Credentials/CredentialsMappings.aspx", 5025, 81, true });
#line default
#line hidden


        #line 5025 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
                                                // Both variants link to SelectCredential.aspx with
                                                // action=select&type=mapping. The row's ItemID is
                                                // not part of this href.
                                                __w.Write("Scanning/Credentials/SelectCredential.aspx?action=select&type=mapping\"><img src=\"");

        
        #line default
        #line hidden


        #line 5025 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_EndRenderTracing(new object[] { __w });
#line default
#line hidden


        #line 5106 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_BeginRenderTracing(new object[] { __w, "/Scanning/Credentials/CredentialsMappings.aspx", 5106, 25, false });
#line default
#line hidden


        #line 5106 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __w.Write(GARTATRO.General.PathPrefix());

        
        #line default
        #line hidden


        #line 5106 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_EndRenderTracing(new object[] { __w });
#line default
#line hidden


        #line 5131 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_BeginRenderTracing(new object[] { __w, "/Scanning/Credentials/CredentialsMappings.aspx", 5131, 7, true });
#line default
#line hidden


        #line 5131 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __w.Write("images/");

        
        #line default
        #line hidden


        #line 5131 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_EndRenderTracing(new object[] { __w });
#line default
#line hidden


        #line 5138 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_BeginRenderTracing(new object[] { __w, "/Scanning/Credentials/CredentialsMappings.aspx", 5138, 85, false });
#line default
#line hidden


        #line 5138 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 // Picks plusbl.png or fullscan.png by the same WindowsComputer test as the title.
 __w.Write(data.Value.Type != CredentialMappingType.WindowsComputer ? "plusbl" : "fullscan");

        
        #line default
        #line hidden


        #line 5138 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_EndRenderTracing(new object[] { __w });
#line default
#line hidden


        #line 5223 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_BeginRenderTracing(new object[] { __w, "/Scanning/Credentials/CredentialsMappings.aspx", 5223, 91, true });
#line default
#line hidden


        #line 5223 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
                                                                                                       __w.Write(".png\" width=\"12\" height=\"12\"/>&nbsp;Credential</a>\r\n                </td>\r\n               " +
                  " ");

        
        #line default
        #line hidden


        #line 5223 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_EndRenderTracing(new object[] { __w });
#line default
#line hidden


        #line 5314 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_BeginRenderTracing(new object[] { __w, "/Scanning/Credentials/CredentialsMappings.aspx", 5314, 81, false });
#line default
#line hidden

        
        #line 5314 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
                // Rows of every type except IPRange get a delete-mapping cell. IPRange rows get an
                // empty lock cell instead, so every row still ends with seven cells.
                if (data.Value.Type != CredentialMappingType.IPRange) {

        
        #line default
        #line hidden


        #line 5314 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_EndRenderTracing(new object[] { __w });
#line default
#line hidden


        #line 5395 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_BeginRenderTracing(new object[] { __w, "/Scanning/Credentials/CredentialsMappings.aspx", 5395, 102, true });
#line default
#line hidden


        #line 5395 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
                    __w.Write("\r\n                    <td valign=\"top\" style=\"text-align: center;\">\r\n         " +
                              "               <a href=\"");

        
        #line default
        #line hidden


        #line 5395 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_EndRenderTracing(new object[] { __w });
#line default
#line hidden


        #line 5497 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_BeginRenderTracing(new object[] { __w, "/Scanning/Credentials/CredentialsMappings.aspx", 5497, 27, false });
#line default
#line hidden


        #line 5497 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __w.Write(GARTATRO.General.PathPrefix());

        
        #line default
        #line hidden


        #line 5497 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_EndRenderTracing(new object[] { __w });
#line default
#line hidden


        #line 5524 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_BeginRenderTracing(new object[] { __w, "/Scanning/Credentials/CredentialsMappings.aspx", 5524, 93, true });
#line default
#line hidden


        #line 5524 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
                                                  // The delete link targets credentialsactions.aspx
                                                  // with action=delMapping and the delMapping class.
                                                  // The mapping's id is not in the href.
                                                  __w.Write("Scanning/Credentials/credentialsactions.aspx?action=delMapping\" class=\"delMapping\"><img" +
                      " src=\"");

        
        #line default
        #line hidden


        #line 5524 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_EndRenderTracing(new object[] { __w });
#line default
#line hidden


        #line 5617 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_BeginRenderTracing(new object[] { __w, "/Scanning/Credentials/CredentialsMappings.aspx", 5617, 25, false });
#line default
#line hidden


        #line 5617 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __w.Write(GARTATRO.General.PathPrefix());

        
        #line default
        #line hidden


        #line 5617 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_EndRenderTracing(new object[] { __w });
#line default
#line hidden


        #line 5642 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_BeginRenderTracing(new object[] { __w, "/Scanning/Credentials/CredentialsMappings.aspx", 5642, 94, true });
#line default
#line hidden


        #line 5642 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
                                                                                       __w.Write("images/delete16.png\" width=\"16\" height=\"16\"/></a>\r\n                    </td>\r\n  " +
                              "              ");

        
        #line default
        #line hidden


        #line 5642 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_EndRenderTracing(new object[] { __w });
#line default
#line hidden


        #line 5736 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_BeginRenderTracing(new object[] { __w, "/Scanning/Credentials/CredentialsMappings.aspx", 5736, 31, false });
#line default
#line hidden

        
        #line 5736 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
                } else {

        
        #line default
        #line hidden


        #line 5736 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_EndRenderTracing(new object[] { __w });
#line default
#line hidden


        #line 5767 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_BeginRenderTracing(new object[] { __w, "/Scanning/Credentials/CredentialsMappings.aspx", 5767, 62, true });
#line default
#line hidden


        #line 5767 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
                    // The empty placeholder that keeps IPRange rows aligned with the header's last
                    // 16-wide column.
                    __w.Write("\r\n                    <td class=\"lock\"></td>\r\n                ");

        
        #line default
        #line hidden


        #line 5767 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_EndRenderTracing(new object[] { __w });
#line default
#line hidden


        #line 5829 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_BeginRenderTracing(new object[] { __w, "/Scanning/Credentials/CredentialsMappings.aspx", 5829, 7, false });
#line default
#line hidden

        
        #line 5829 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
                }

        
        #line default
        #line hidden


        #line 5829 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_EndRenderTracing(new object[] { __w });
#line default
#line hidden


        #line 5836 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_BeginRenderTracing(new object[] { __w, "/Scanning/Credentials/CredentialsMappings.aspx", 5836, 30, true });
#line default
#line hidden


        #line 5836 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
          // Closes the row before the loop moves to the next mapping.
          __w.Write("\r\n            </tr> \r\n        ");

        
        #line default
        #line hidden


        #line 5836 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_EndRenderTracing(new object[] { __w });
#line default
#line hidden


        #line 5866 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_BeginRenderTracing(new object[] { __w, "/Scanning/Credentials/CredentialsMappings.aspx", 5866, 7, false });
#line default
#line hidden

        
        #line 5866 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
  }

        
        #line default
        #line hidden


        #line 5866 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_EndRenderTracing(new object[] { __w });
#line default
#line hidden


        #line 5873 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_BeginRenderTracing(new object[] { __w, "/Scanning/Credentials/CredentialsMappings.aspx", 5873, 71, true });
#line default
#line hidden


        #line 5873 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
   // Closes the body and table, then opens a hidden paragraph with id countmappings.
   __w.Write("\r\n    </tbody>\r\n</table>\r\n<p style=\"display: none;\" id=\"countmapping" +
             "s\">");

        
        #line default
        #line hidden


        #line 5944 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_EndRenderTracing(new object[] { __w });
#line default
#line hidden


        #line 5944 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_BeginRenderTracing(new object[] { __w, "/Scanning/Credentials/CredentialsMappings.aspx", 5944, 31, false });
#line default
#line hidden


        #line 5944 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
             // Item1 is written as the paragraph's text. Nothing in this method derives it from
             // the rows written above.
             __w.Write(CredentialMappings.Item1);

        
        #line default
        #line hidden


        #line 5944 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_EndRenderTracing(new object[] { __w });
#line default
#line hidden


        #line 5975 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_BeginRenderTracing(new object[] { __w, "/Scanning/Credentials/CredentialsMappings.aspx", 5975, 6, true });
#line default
#line hidden


        #line 5975 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
                          // Closes the count paragraph; this is the last fragment of the page
                          // output.
                          __w.Write("</p>\r\n");

        
        #line default
        #line hidden


        #line 5975 "..\..\Scanning\Credentials\CredentialsMappings.aspx"
 __PageInspector_EndRenderTracing(new object[] { __w });
#line default
#line hidden
        }
        /// <summary>
        /// Looks up a named public method on the page-inspector tracing type. Type.GetType is
        /// called with throwOnError false, so when the assembly or type is absent it yields null
        /// instead of throwing, and this method then returns null too.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            System.Type traceHelperType = System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", false, false);
            if ((traceHelperType != null)) {
                // GetMethod returns null when no public method of that name exists. The two
                // wrappers below treat that null the same way as a missing type.
                return traceHelperType.GetMethod(helperName);
            }
            return null;
        }
        
        /// <summary>
        /// Resolved once, when the class's static fields are initialised, so each render call only
        /// tests the cached value for null instead of repeating the reflection lookup.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");
        
        /// <summary>
        /// The closing half, resolved the same way and at the same time as the opening one.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");
        
        /// <summary>
        /// Invokes the helper as a static method, with a null target and the caller's array as its
        /// arguments. When the method is null, every call is a no-op, so the written HTML does not
        /// depend on whether tracing is available.
        /// </summary>
        private void __PageInspector_BeginRenderTracing(object[] parameters) {
            if ((__PageInspector_BeginRenderTracingMethod != null)) {
                __PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Ends the tracing bracket opened before a fragment; callers pass only the writer.
        /// </summary>
        private void __PageInspector_EndRenderTracing(object[] parameters) {
            if ((__PageInspector_EndRenderTracingMethod != null)) {
                __PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            // Uses the shared __stringResource with offset 0, set before the control tree is
            // built.
            this.SetStringResourcePointer(ASP.scanning_credentials_credentialsmappings_aspx.__stringResource, 0);
            // Without this call no render delegate is installed, and the page would write none of
            // the table.
            this.@__BuildControlTree(this);
            // Registers the shared dependency list built by the first constructor. This depends on
            // __fileDependencies having been filled before this point.
            this.AddWrappedFileDependencies(ASP.scanning_credentials_credentialsmappings_aspx.__fileDependencies);
            // Turns on request validation for the request collections. When the render method
            // later reads Request values, a value that looks like markup makes ASP.NET throw
            // HttpRequestValidationException instead of returning it.
            this.Request.ValidateInput();
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            // Returns a constant for this page type; the base page uses it when validating view
            // state.
            return -78827423;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            // Hands the whole page lifecycle, including init, load and the render delegate set
            // above, to the Page base; no per-request logic is added here.
            base.ProcessRequest(context);
        }
    }
}
