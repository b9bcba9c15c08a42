/*
 * Renders an HTML fragment of details for one asset. It first checks a permission, then runs a
 * query whose name comes from a cleaned "subdet" request value, passing "assetid" as a parameter.
 * The returned DataTable is written as a nested table. The constructor and FrameworkInitialize set
 * up the page, and the control-tree builder hands all rendering to a single render method. With
 * "long=1" each field of each record becomes its own two-cell row; otherwise a grid is written
 * with one header row, then one row per record led by an icon cell. Each markup chunk is wrapped
 * in begin/end tracing calls that do nothing unless the tracing helper type could be loaded.
 */
namespace ASP {
    using System;
    using System.Text.RegularExpressions;
    using System.Web;
    using System.Web.Caching;
    using System.Web.DynamicData;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Xml.XPath;
    
    
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class det_aspx : System.Web.UI.Page, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        /// <summary>
        /// Shared by all instances of the page; it is set once the first constructor has stored the
        /// file dependencies, so later instances reuse them.
        /// </summary>
        private static bool @__initialized;

        private static object @__stringResource;
        
        /// <summary>
        /// Holds the wrapped dependency list for ~/det.aspx. It is built in the constructor and
        /// attached to every instance in FrameworkInitialize.
        /// </summary>
        private static object @__fileDependencies;

        /// <summary>
        /// Resolved once, when the class is first used. It stays null if the tracing helper type
        /// cannot be found, which makes every begin-tracing call a no-op.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");

        private static System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public det_aspx() {
            this.AppRelativeVirtualPath = "~/det.aspx";
            // Only the first instance builds the dependency list; the static flag stops later
            // requests from rebuilding it.
            if ((det_aspx.@__initialized == false)) {
                det_aspx.@__fileDependencies = this.GetWrappedFileDependencies(new string[] {
                            "~/det.aspx"});
                det_aspx.@__initialized = true;
            }
            this.Server.ScriptTimeout = 30000000;
        }

        protected System.Web.Profile.DefaultProfile Profile {
            get {
                // The cast throws InvalidCastException if the context's profile is of another
                // type.
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }

        /// <summary>
        /// Returning false means handlers such as Page_Load are not wired up by naming convention,
        /// so this page's output comes only from the render delegate.
        /// </summary>
        protected override bool SupportAutoEvents {
            get {
                return false;
            }
        }

        protected global_asax ApplicationInstance {
            get {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlTree(det_aspx @__ctrl) {

            // The output is HTML in UTF-8, and view state and event validation are turned off
            // below: the page only writes markup and keeps no post-back state.
            @__ctrl.ContentType = "text/html";

            @__ctrl.ResponseEncoding = "utf-8";

            @__ctrl.EnableViewState = false;

            @__ctrl.EnableEventValidation=false;

            this.InitializeCulture();
            // Registers __Render__control1 as the page's render method, so rendering the page runs
            // that method instead of rendering child controls.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        /// <summary>
        /// Writes the whole response body. Literal markup and encoded values go to the writer in
        /// document order; parameterContainer is not read.
        /// </summary>
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            
            __PageInspector_BeginRenderTracing(new object[] { @__w, "/det.aspx", 260, 207, false });
// Called before the query or any markup, with the AccessAssetManagement permission, so the check
// comes before any asset data is read.
GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.AccessAssetManagement);
// Removes every character outside A–Z, a–z, 0–9 and underscore, and turns a missing value into an
// empty string. For example, "users; x" becomes "usersx", and the query name becomes
// "Web50hwusersx".
string subdet = Regex.Replace(Request["subdet"] ?? "", "[^A-Za-z0-9_]", "");
// The cleaned suffix is appended to the fixed "Web50hw" prefix to choose what runs. The raw
// assetid request value is passed as @assetid, and both layouts below read only from dt.
System.Data.DataTable dt = GARTATRO.DB.ExecuteObject("Web50hw" + subdet, true, GARTATRO.DB.NewDBParameter("@assetid", Request["assetid"]));
            __PageInspector_EndRenderTracing(new object[] { @__w });

            __PageInspector_BeginRenderTracing(new object[] { @__w, "/det.aspx", 467, 65, true });
            @__w.Write("\n<table width=\"100%\" border=\"0\" cellspacing=\"1\" cellpadding=\"0\">\n");
            __PageInspector_EndRenderTracing(new object[] { @__w });

            __PageInspector_BeginRenderTracing(new object[] { @__w, "/det.aspx", 532, 74, false });
             // Only the exact string "1" selects the vertical layout. A missing or different value
             // falls through to the grid layout in the else branch.
             if (Request["long"] == "1") {
            __PageInspector_EndRenderTracing(new object[] { @__w });

            __PageInspector_BeginRenderTracing(new object[] { @__w, "/det.aspx", 606, 72, true });
            @__w.Write("\n  <tr>\n    <td>\n\t<table border=\"0\" cellpadding=\"1\" cellspacing=\"1\">\n\t  ");
            __PageInspector_EndRenderTracing(new object[] { @__w });

            __PageInspector_BeginRenderTracing(new object[] { @__w, "/det.aspx", 678, 243, false });
             // Vertical layout: for every record, each column becomes a bold, HTML-encoded caption
             // cell followed by a value cell.
             foreach(System.Data.DataRow row in dt.Rows) {
          // The shading counter is reset for every record, so each record's field list starts
          // unshaded.
          int rs = 1;
          foreach(System.Data.DataColumn col in dt.Columns) {
            // Columns captioned "notscanned", in any letter case, are skipped and do not advance
            // the counter, so shading still alternates across the fields that are shown.
            if(col.Caption.ToLowerInvariant() != "notscanned") {
            __PageInspector_EndRenderTracing(new object[] { @__w });

            __PageInspector_BeginRenderTracing(new object[] { @__w, "/det.aspx", 921, 19, true });
            @__w.Write("\n              <tr ");
            __PageInspector_EndRenderTracing(new object[] { @__w });

            __PageInspector_BeginRenderTracing(new object[] { @__w, "/det.aspx", 940, 26, false });
            // rs starts at 1, so the 2nd, 4th, and later even-numbered fields of a record get
            // class "ne". With shown fields A, B and C, only B is shaded.
            if((rs % 2) == 0){ 
            __PageInspector_EndRenderTracing(new object[] { @__w });

            __PageInspector_BeginRenderTracing(new object[] { @__w, "/det.aspx", 966, 10, true });
            @__w.Write("class=\"ne\"");
            __PageInspector_EndRenderTracing(new object[] { @__w });

            __PageInspector_BeginRenderTracing(new object[] { @__w, "/det.aspx", 976, 6, false });
            } 
            __PageInspector_EndRenderTracing(new object[] { @__w });

            __PageInspector_BeginRenderTracing(new object[] { @__w, "/det.aspx", 982, 55, true });
            @__w.Write(">\n                <td align=\"right\" class=\"lijntje\"><b>");
            __PageInspector_EndRenderTracing(new object[] { @__w });

            __PageInspector_BeginRenderTracing(new object[] { @__w, "/det.aspx", 1037, 23, false });
            // The caption is used both as the label and, below, as the key for reading the row
            // value.
            @__w.Write(System.Web.HttpUtility.HtmlEncode(col.Caption));
            __PageInspector_EndRenderTracing(new object[] { @__w });

            __PageInspector_BeginRenderTracing(new object[] { @__w, "/det.aspx", 1060, 53, true });
            @__w.Write(":</b>&nbsp;</td>\n                <td class=\"lijntje\">");
            __PageInspector_EndRenderTracing(new object[] { @__w });

            __PageInspector_BeginRenderTracing(new object[] { @__w, "/det.aspx", 1113, 30, false });
            // The value is read by caption, HTML-encoded, and followed by a non-breaking space, so
            // an empty value still gives a non-empty cell.
            @__w.Write(System.Web.HttpUtility.HtmlEncode(row[col.Caption]));
            __PageInspector_EndRenderTracing(new object[] { @__w });

            __PageInspector_BeginRenderTracing(new object[] { @__w, "/det.aspx", 1143, 46, true });
            @__w.Write("&nbsp;</td>\n              </tr>\n              ");
            __PageInspector_EndRenderTracing(new object[] { @__w });

            __PageInspector_BeginRenderTracing(new object[] { @__w, "/det.aspx", 1189, 59, false });
             rs++;
            } 
          }
        }
            __PageInspector_EndRenderTracing(new object[] { @__w });

            __PageInspector_BeginRenderTracing(new object[] { @__w, "/det.aspx", 1248, 26, true });
            @__w.Write("\n    </table></td>\n  </tr>");
            __PageInspector_EndRenderTracing(new object[] { @__w });

            __PageInspector_BeginRenderTracing(new object[] { @__w, "/det.aspx", 1274, 10, false });
             } else { 
            __PageInspector_EndRenderTracing(new object[] { @__w });

            __PageInspector_BeginRenderTracing(new object[] { @__w, "/det.aspx", 1284, 16, true });
            @__w.Write("\n  <tr>\n    <td>");
            __PageInspector_EndRenderTracing(new object[] { @__w });

            __PageInspector_BeginRenderTracing(new object[] { @__w, "/det.aspx", 1300, 12, false });
            // Unlike the vertical layout, this counter is set once, so shading alternates across
            // all records of the grid.
            int rs = 1;
            __PageInspector_EndRenderTracing(new object[] { @__w });

            __PageInspector_BeginRenderTracing(new object[] { @__w, "/det.aspx", 1312, 124, true });
            // The first header cell is an empty 16-pixel column that lines up with the icon cell
            // of each data row below.
            @__w.Write("\n    <table border=\"0\" cellpadding=\"1\" cellspacing=\"0\">\n      <tr><td width=\"16\" class=\"sorttable_nosort\">&nbsp;</td>\n      ");
            __PageInspector_EndRenderTracing(new object[] { @__w });

            __PageInspector_BeginRenderTracing(new object[] { @__w, "/det.aspx", 1436, 139, false });
            // Keeps the last column seen; after the header loop it holds the table's final column,
            // which the row filter below uses.
            System.Data.DataColumn lastcol = null;
      foreach(System.Data.DataColumn col in dt.Columns) {
        lastcol = col;
            __PageInspector_EndRenderTracing(new object[] { @__w });

            __PageInspector_BeginRenderTracing(new object[] { @__w, "/det.aspx", 1575, 45, true });
            @__w.Write("\n        <td valign=\"middle\" class=\"tblcell\">");
            __PageInspector_EndRenderTracing(new object[] { @__w });

            __PageInspector_BeginRenderTracing(new object[] { @__w, "/det.aspx", 1620, 244, false });
            // Captions are compared in lower case, so any of the six spellings of last seen, last
            // scanned or last changed gets the header "Date". Every other caption is written
            // HTML-encoded.
            switch (col.Caption.ToLowerInvariant()) {
            case "lastseen":
            case "last scanned":
            case "last changed":
            case "lastchanged":
            case "last seen":
            case "lastscanned":
            __PageInspector_EndRenderTracing(new object[] { @__w });

            __PageInspector_BeginRenderTracing(new object[] { @__w, "/det.aspx", 1864, 4, true });
            @__w.Write("Date");
            __PageInspector_EndRenderTracing(new object[] { @__w });

            __PageInspector_BeginRenderTracing(new object[] { @__w, "/det.aspx", 1868, 32, false });
            break;
            default:
            __PageInspector_EndRenderTracing(new object[] { @__w });

            __PageInspector_BeginRenderTracing(new object[] { @__w, "/det.aspx", 1900, 23, false });
            @__w.Write(System.Web.HttpUtility.HtmlEncode(col.Caption));
            __PageInspector_EndRenderTracing(new object[] { @__w });

            __PageInspector_BeginRenderTracing(new object[] { @__w, "/det.aspx", 1923, 61, false });
            break;
            }
            __PageInspector_EndRenderTracing(new object[] { @__w });

            __PageInspector_BeginRenderTracing(new object[] { @__w, "/det.aspx", 1984, 8, true });
            @__w.Write("</td>\n\t\t");
            __PageInspector_EndRenderTracing(new object[] { @__w });

            __PageInspector_BeginRenderTracing(new object[] { @__w, "/det.aspx", 1992, 6, false });
      }
            __PageInspector_EndRenderTracing(new object[] { @__w });

            __PageInspector_BeginRenderTracing(new object[] { @__w, "/det.aspx", 1998, 22, true });
            @__w.Write("\n        </tr>\t\t\n     ");
            __PageInspector_EndRenderTracing(new object[] { @__w });

            __PageInspector_BeginRenderTracing(new object[] { @__w, "/det.aspx", 2020, 138, false });
             foreach(System.Data.DataRow row in dt.Rows) {
          // This test uses lastcol, not the current row, so it gives the same result for every
          // record. If the final column is captioned "notscanned", no data rows are written at
          // all.
          if(lastcol.Caption.ToLowerInvariant() != "notscanned") {
            __PageInspector_EndRenderTracing(new object[] { @__w });

            __PageInspector_BeginRenderTracing(new object[] { @__w, "/det.aspx", 2158, 20, true });
            @__w.Write("\t\n              <tr ");
            __PageInspector_EndRenderTracing(new object[] { @__w });

            __PageInspector_BeginRenderTracing(new object[] { @__w, "/det.aspx", 2178, 48, false });
            // Here rs runs across records, so records 2, 4, 6 and so on get class "ne".
            if((rs % 2) == 0){ 
            __PageInspector_EndRenderTracing(new object[] { @__w });

            __PageInspector_BeginRenderTracing(new object[] { @__w, "/det.aspx", 2226, 10, true });
            @__w.Write("class=\"ne\"");
            __PageInspector_EndRenderTracing(new object[] { @__w });

            __PageInspector_BeginRenderTracing(new object[] { @__w, "/det.aspx", 2236, 6, false });
            } 
            __PageInspector_EndRenderTracing(new object[] { @__w });

            __PageInspector_BeginRenderTracing(new object[] { @__w, "/det.aspx", 2242, 56, true });
            @__w.Write(">\n\t\t      <td width=\"16\" class=\"lijntje\">\n              ");
            __PageInspector_EndRenderTracing(new object[] { @__w });

            __PageInspector_BeginRenderTracing(new object[] { @__w, "/det.aspx", 2298, 125, false });
             // Chooses the row icon. For subdet "users" with a Disabled value whose text is
             // "True", the disabled-user image is used; every other case uses images/<subdet>.gif.
             try {
                // This compares the raw request value, not the cleaned one. If subdet is missing,
                // ToLowerInvariant throws; if the result has no Disabled column, the indexer
                // throws. Either way the catch below writes the subdet icon.
                if (Request["subdet"].ToLowerInvariant() == "users" && row["Disabled"].ToString() == "True") {
            __PageInspector_EndRenderTracing(new object[] { @__w });

            __PageInspector_BeginRenderTracing(new object[] { @__w, "/det.aspx", 2423, 30, true });
            @__w.Write("\n                   <img src=\"");
            __PageInspector_EndRenderTracing(new object[] { @__w });

            __PageInspector_BeginRenderTracing(new object[] { @__w, "/det.aspx", 2453, 25, false });
            // PathPrefix is written before the images folder in each icon src.
            @__w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] { @__w });

            __PageInspector_BeginRenderTracing(new object[] { @__w, "/det.aspx", 2478, 56, true });
            @__w.Write("images/userdis.gif\" width=\"16\" height=\"16\" />\n\t\t        ");
            __PageInspector_EndRenderTracing(new object[] { @__w });

            __PageInspector_BeginRenderTracing(new object[] { @__w, "/det.aspx", 2534, 13, false });
                } else {
            __PageInspector_EndRenderTracing(new object[] { @__w });

            __PageInspector_BeginRenderTracing(new object[] { @__w, "/det.aspx", 2547, 31, true });
            @__w.Write("\n                    <img src=\"");
            __PageInspector_EndRenderTracing(new object[] { @__w });

            __PageInspector_BeginRenderTracing(new object[] { @__w, "/det.aspx", 2578, 25, false });
            @__w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] { @__w });

            __PageInspector_BeginRenderTracing(new object[] { @__w, "/det.aspx", 2603, 7, true });
            @__w.Write("images/");
            __PageInspector_EndRenderTracing(new object[] { @__w });

            __PageInspector_BeginRenderTracing(new object[] { @__w, "/det.aspx", 2610, 24, false });
            // The raw subdet value is HTML-encoded into the file name, so for subdet "users" the
            // src ends in images/users.gif.
            @__w.Write(System.Web.HttpUtility.HtmlEncode(Request["subdet"]));
            __PageInspector_EndRenderTracing(new object[] { @__w });

            __PageInspector_BeginRenderTracing(new object[] { @__w, "/det.aspx", 2634, 8, true });
            @__w.Write(".gif\" />");
            __PageInspector_EndRenderTracing(new object[] { @__w });

            __PageInspector_BeginRenderTracing(new object[] { @__w, "/det.aspx", 2642, 52, false });
                }
             } catch {
            // Writes the same images/<subdet>.gif markup as the else branch. When subdet is
            // missing, nothing is written between images/ and .gif.
            __PageInspector_EndRenderTracing(new object[] { @__w });

            __PageInspector_BeginRenderTracing(new object[] { @__w, "/det.aspx", 2694, 27, true });
            @__w.Write("\n                <img src=\"");
            __PageInspector_EndRenderTracing(new object[] { @__w });

            __PageInspector_BeginRenderTracing(new object[] { @__w, "/det.aspx", 2721, 25, false });
            @__w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] { @__w });

            __PageInspector_BeginRenderTracing(new object[] { @__w, "/det.aspx", 2746, 7, true });
            @__w.Write("images/");
            __PageInspector_EndRenderTracing(new object[] { @__w });

            __PageInspector_BeginRenderTracing(new object[] { @__w, "/det.aspx", 2753, 24, false });
            @__w.Write(System.Web.HttpUtility.HtmlEncode(Request["subdet"]));
            __PageInspector_EndRenderTracing(new object[] { @__w });

            __PageInspector_BeginRenderTracing(new object[] { @__w, "/det.aspx", 2777, 16, true });
            @__w.Write(".gif\" />\n\t\t\t    ");
            __PageInspector_EndRenderTracing(new object[] { @__w });

            __PageInspector_BeginRenderTracing(new object[] { @__w, "/det.aspx", 2793, 7, false });
             } 
            __PageInspector_EndRenderTracing(new object[] { @__w });

            __PageInspector_BeginRenderTracing(new object[] { @__w, "/det.aspx", 2800, 12, true });
            @__w.Write("</td>\n\t\t    ");
            __PageInspector_EndRenderTracing(new object[] { @__w });

            __PageInspector_BeginRenderTracing(new object[] { @__w, "/det.aspx", 2812, 54, false });
            // Every column is written here, including one captioned "notscanned", unlike in the
            // vertical layout.
            foreach(System.Data.DataColumn col in dt.Columns) { 
            __PageInspector_EndRenderTracing(new object[] { @__w });

            __PageInspector_BeginRenderTracing(new object[] { @__w, "/det.aspx", 2866, 33, true });
            @__w.Write("\t\t  \n            <td class=\"lef\">");
            __PageInspector_EndRenderTracing(new object[] { @__w });

            __PageInspector_BeginRenderTracing(new object[] { @__w, "/det.aspx", 2899, 249, false });
            switch (col.Caption.ToLowerInvariant()) {
            case "lastseen":
            case "last scanned":
            case "lastchanged":
            case "last changed":
            case "lastscanned":
            case "last seen":
            __PageInspector_EndRenderTracing(new object[] { @__w });

            __PageInspector_BeginRenderTracing(new object[] { @__w, "/det.aspx", 3148, 91, false });
            // A database null gives an empty cell with no &nbsp;. Otherwise the value is unboxed
            // as DateTime and formatted with the current user's DateFormat string.
            @__w.Write(row.IsNull(col) ? "" : ((System.DateTime)row[col.Caption]).ToString(GARTATRO.User.Current().DateFormat.ToString()));
            __PageInspector_EndRenderTracing(new object[] { @__w });

            __PageInspector_BeginRenderTracing(new object[] { @__w, "/det.aspx", 3239, 13, true });
            @__w.Write("\n            ");
            __PageInspector_EndRenderTracing(new object[] { @__w });

            __PageInspector_BeginRenderTracing(new object[] { @__w, "/det.aspx", 3252, 19, false });
            break;
            default:
            __PageInspector_EndRenderTracing(new object[] { @__w });

            __PageInspector_BeginRenderTracing(new object[] { @__w, "/det.aspx", 3271, 30, false });
            // All other values are HTML-encoded and followed by &nbsp;, matching the vertical
            // layout.
            @__w.Write(System.Web.HttpUtility.HtmlEncode(row[col.Caption]));
            __PageInspector_EndRenderTracing(new object[] { @__w });

            __PageInspector_BeginRenderTracing(new object[] { @__w, "/det.aspx", 3301, 6, true });
            @__w.Write("&nbsp;");
            __PageInspector_EndRenderTracing(new object[] { @__w });

            __PageInspector_BeginRenderTracing(new object[] { @__w, "/det.aspx", 3307, 35, false });
            break;
            }
            __PageInspector_EndRenderTracing(new object[] { @__w });

            __PageInspector_BeginRenderTracing(new object[] { @__w, "/det.aspx", 3342, 12, true });
            @__w.Write("</td>\n\t\t    ");
            __PageInspector_EndRenderTracing(new object[] { @__w });

            __PageInspector_BeginRenderTracing(new object[] { @__w, "/det.aspx", 3354, 6, false });
        } 
            __PageInspector_EndRenderTracing(new object[] { @__w });

            __PageInspector_BeginRenderTracing(new object[] { @__w, "/det.aspx", 3360, 18, true });
            @__w.Write("\n            </tr>");
            __PageInspector_EndRenderTracing(new object[] { @__w });

            __PageInspector_BeginRenderTracing(new object[] { @__w, "/det.aspx", 3378, 43, false });
            // Advanced once per written record, after its icon and value cells, so the next record
            // takes the opposite shading.
            rs++;
        }    
    }
            __PageInspector_EndRenderTracing(new object[] { @__w });

            __PageInspector_BeginRenderTracing(new object[] { @__w, "/det.aspx", 3421, 26, true });
            @__w.Write("\n    </table></td>\n  </tr>");
            __PageInspector_EndRenderTracing(new object[] { @__w });

            __PageInspector_BeginRenderTracing(new object[] { @__w, "/det.aspx", 3447, 5, false });
            }
            __PageInspector_EndRenderTracing(new object[] { @__w });

            __PageInspector_BeginRenderTracing(new object[] { @__w, "/det.aspx", 3452, 12, true });
            // Closes the outer table opened before the layout choice; both branches end before
            // this line.
            @__w.Write("\n</table>\n\n\n");
            __PageInspector_EndRenderTracing(new object[] { @__w });
        }
        
        /// <summary>
        /// Looks up the type by its assembly-qualified name with throwOnError set to false, so a
        /// missing assembly yields null instead of an exception and the method lookup is skipped.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            System.Type helperType = System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", false, false);
            if ((helperType != null)) {
                return helperType.GetMethod(helperName);
            }
            return null;
        }

        /// <summary>
        /// When the helper method exists, it is invoked as a static method with the parameter array
        /// passed through unchanged; otherwise nothing happens.
        /// </summary>
        private void __PageInspector_BeginRenderTracing(object[] parameters) {
            if ((det_aspx.__PageInspector_BeginRenderTracingMethod != null)) {
                det_aspx.__PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }

        private void __PageInspector_EndRenderTracing(object[] parameters) {
            if ((det_aspx.__PageInspector_EndRenderTracingMethod != null)) {
                det_aspx.__PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(det_aspx.@__fileDependencies);
            // Turns on request validation for this page. Values read later through Request, such
            // as subdet and assetid, are checked when first accessed, and input flagged as
            // dangerous raises an exception before the query runs.
            this.Request.ValidateInput();
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            return -1502398170;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            // Hands off to Page.ProcessRequest, which runs the page life cycle and, through the
            // render delegate, writes the output.
            base.ProcessRequest(context);
        }
    }
}
#pragma warning restore 1591
