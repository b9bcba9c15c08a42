/*
 * Renders a read-only HTML inventory report for one asset, writing markup straight to the response
 * instead of through server controls. The constructor records the page's file dependency once per
 * type and sets the script timeout. During request processing, FrameworkInitialize builds the
 * control tree, which only sets response options and registers __Render__control1 as the page's
 * render method. At render time that method checks a permission and runs a series of named
 * queries, each keyed by the AssetID request value. It then writes sections for operating system,
 * computer system, processor, video, sound, BIOS, memory, disks, network and software. With
 * print=1 the output is wrapped in a complete HTML document with an asset header; optional trace
 * hooks, found by reflection, bracket the rendering when present.
 */
namespace ASP {
    using System;
    using System.Data;
    using System.IO;
    using System.Reflection;
    using System.Web;
    using System.Web.Caching;
    using System.Web.DynamicData;
    using System.Web.Hosting;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using ASP;
    using Newtonsoft.Json;
    
    
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class reportdet_aspx : System.Web.UI.Page, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        /// <summary>
        /// Static, so it is shared by every instance of the page type. The first constructed
        /// instance computes the wrapped dependencies and sets this flag, and later instances skip
        /// that work.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Holds the wrapped dependency object built by the first instance. FrameworkInitialize
        /// re-adds it on every request.
        /// </summary>
        private static object @__fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public reportdet_aspx() {
            // Only used inside the one-time initialization branch below.
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/reportdet.aspx";
            // Only the first construction of this type builds the dependency list. Later
            // constructions reuse the static value.
            if ((global::ASP.reportdet_aspx.@__initialized == false)) {
                dependencies = new string[1];
                dependencies[0] = "~/reportdet.aspx";
                global::ASP.reportdet_aspx.@__fileDependencies = ((object)(this.GetWrappedFileDependencies(dependencies)));
                global::ASP.reportdet_aspx.@__initialized = true;
            }
            // ScriptTimeout is measured in seconds. It is set on every construction, before
            // FrameworkInitialize and rendering run for the request.
            this.Server.ScriptTimeout = 30000000;
        }
        
        /// <summary>
        /// Casts Context.Profile directly, so a configured profile of another type would make this
        /// getter throw InvalidCastException.
        /// </summary>
        protected System.Web.Profile.DefaultProfile Profile {
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        /// <summary>
        /// Returning false stops handlers such as Page_Load from being wired up by method name. All
        /// page output comes from the render delegate registered in __BuildControlTree.
        /// </summary>
        protected override bool SupportAutoEvents {
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return false;
            }
        }
        
        /// <summary>
        /// Casts the running application object to global_asax. A different application type would
        /// cause an InvalidCastException here.
        /// </summary>
        protected global_asax ApplicationInstance {
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            get {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.reportdet_aspx @__ctrl) {
            @__ctrl.ContentType = "text/html";
            @__ctrl.ResponseEncoding = "utf-8";
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            this.InitializeCulture();
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        /// <summary>
        /// Writes the whole report in a single pass. The order is fixed: permission check, all
        /// queries, then markup written top to bottom. Each section reads its rows from the
        /// DataTables loaded at the start.
        /// </summary>
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            {
                // Builds the argument array for the begin-trace hook: the writer, the page's
                // virtual path, two fixed numbers and a flag. The array is passed on untouched.
                object[] parameters = new object[] {
                        __w,
                        "/reportdet.aspx",
                        322,
                        1591,
                        false};
                // Does nothing when the trace helper type could not be loaded.
                __PageInspector_BeginRenderTracing(parameters);
            }
 
// Runs ahead of every query and every write. Whatever it does when the AccessAssetManagement
// permission is missing therefore happens before the report touches the database or produces
// output.
GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.AccessAssetManagement);

// Every query takes AssetID straight from the Request indexer, which searches the query string,
// form, cookies and server variables. A missing key yields null. vPC is later read at row 0
// without a count check, so it must return the asset row for anything to render.
DataTable vPC = GARTATRO.DB.ExecuteObject("web50oneasset",true
, GARTATRO.DB.NewDBParameter("@assetid", Request["AssetID"]));

// Operating-system data for the asset. Sections below read it only at row 0.
DataTable SPC = GARTATRO.DB.ExecuteObject("web50hwos",true
, GARTATRO.DB.NewDBParameter("@AssetID", Request["AssetID"]));

// Computer-system data; only row 0 is read, for the domain/workgroup label and the system type.
DataTable CS = GARTATRO.DB.ExecuteObject("web50hwsystem",true
, GARTATRO.DB.NewDBParameter("@AssetID", Request["AssetID"]));
// SPC and CS are padded with one empty row so the unconditional Rows[0] reads below find DBNull
// fields instead of throwing. A DBNull field converts to empty text: for example, a missing
// Partofdomain gives "" and therefore the Workgroup label, and a missing InstallDate fails the
// DateTime test and prints nothing.
if (SPC.Rows.Count == 0) SPC.Rows.Add(SPC.NewRow());
if (CS.Rows.Count == 0) CS.Rows.Add(CS.NewRow());

// Chassis rows, all of which are listed in the computer-system section. With zero rows no chassis
// line is written.
DataTable CHS = GARTATRO.DB.ExecuteObject("web50hwchassis",true
, GARTATRO.DB.NewDBParameter("@AssetID", Request["AssetID"]));

// Processor rows. The section appears only when there is at least one row. Details come from row
// 0, while the row count is shown as the number of processors.
DataTable CPU = GARTATRO.DB.ExecuteObject("web50hwprocessor",true
, GARTATRO.DB.NewDBParameter("@AssetID", Request["AssetID"]));

// Sound rows, shown from row 0 only and only when the table is not empty.
DataTable SND = GARTATRO.DB.ExecuteObject("web50hwsound",true
, GARTATRO.DB.NewDBParameter("@AssetID", Request["AssetID"]));

// Video rows, one table per row. The section header is written even when there are none.
DataTable VID= GARTATRO.DB.ExecuteObject("web50hwvideo",true
, GARTATRO.DB.NewDBParameter("@AssetID", Request["AssetID"]));

// Drive rows, one table row each, written as returned with no numeric formatting.
DataTable DSK = GARTATRO.DB.ExecuteObject("web50hwdrives",true
, GARTATRO.DB.NewDBParameter("@AssetID", Request["AssetID"]));

// BIOS rows, shown from row 0 only and only when the table is not empty.
DataTable BIOS = GARTATRO.DB.ExecuteObject("web50hwbios",true
, GARTATRO.DB.NewDBParameter("@AssetID", Request["AssetID"]));

// Memory module rows. Their count is printed as "Slots used", and each row gets its own small
// table.
DataTable RAM = GARTATRO.DB.ExecuteObject("web50hwmemory",true
, GARTATRO.DB.NewDBParameter("@AssetID", Request["AssetID"]));

// Memory array data. When present, row 0 supplies maximum capacity and slot count; when absent,
// those two lines are skipped.
DataTable MBA = GARTATRO.DB.ExecuteObject("web50hwmemoryarray",true
, GARTATRO.DB.NewDBParameter("@AssetID", Request["AssetID"]));

// Network adapter rows, one table row each.
DataTable NET = GARTATRO.DB.ExecuteObject("web50hwnetwork",true
, GARTATRO.DB.NewDBParameter("@AssetID", Request["AssetID"]));

// Installed software rows, one table row each.
DataTable SOFT = GARTATRO.DB.ExecuteObject("web50hwsoftware",true
, GARTATRO.DB.NewDBParameter("@AssetID", Request["AssetID"]));


// Print mode needs Request["print"] to equal exactly "1"; values such as "true" or "01" produce
// the embeddable layout. Only in print mode is a full document head with a stylesheet link
// written.
if (Request["print"] == "1") {
__w.Write("<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\"  \"http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd\">\r\n\r\n<html xmlns=\"http://www.w3.org/1999/xhtml\">\r\n<head>\r\n<meta http-equiv=\"Content-Type\" content=\"text/html; charset=iso-8859-1\" />\r\n<link href=\"");
// The stylesheet URL is PathPrefix() + "css/style.aspx", followed directly by the encoded result
// of GetWebversion(false).
__w.Write(GARTATRO.General.PathPrefix());
__w.Write("css/style.aspx");
__w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.General.GetWebversion(false)));
__w.Write("\" rel=\"stylesheet\" type=\"text/css\" />\r\n</head>\r\n<body style=\"background:#FFFFFF\">\r\n");

}

__w.Write("\r\n<table ");
// Print mode fixes the outer table at 770 pixels. Otherwise it stretches to the container width.
if (Request["print"] == "1") {
__w.Write("width=\"770\"");
} else {
__w.Write("width=\"100%\"");
}
__w.Write(" border=\"0\" cellspacing=\"0\" cellpadding=\"0\">\r\n  ");
// Print-only header row with the asset name, description and vendor logo, all taken from vPC row
// 0.
if (Request["print"] == "1") {
__w.Write("\r\n  <tr >\r\n    <td align=\"right\" class=\"lijntje\"><table width=\"100%\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\" >\r\n      <tr>\r\n        <td width=\"50\"><img src=\"");
__w.Write(GARTATRO.General.PathPrefix());
__w.Write("images/computerbig.png\" hspace=\"14\" vspace=\"2\" /></td>\r\n        <td><table border=\"0\" cellspacing=\"2\" cellpadding=\"0\">\r\n            <tr>\r\n              <td class=\"lijntje\"><span class=\"bigt\" >");
__w.Write(System.Web.HttpUtility.HtmlEncode(vPC.Rows[0]["Assetname"]));
__w.Write("</span>              </td>\r\n            </tr>\r\n            <tr>\r\n              <td >");
__w.Write(System.Web.HttpUtility.HtmlEncode(vPC.Rows[0]["Description"]));
__w.Write("</td>\r\n            </tr>\r\n        </table></td>\r\n        <td align=\"right\"><table border=\"0\" cellpadding=\"0\" cellspacing=\"0\">\r\n            <tr>\r\n              <td ><img src=\"vendors/");
// The logo path is relative to the current page under vendors/, not built with PathPrefix(). The
// value is converted to a string and encoded before it goes into the src attribute.
__w.Write(System.Web.HttpUtility.HtmlEncode(vPC.Rows[0]["vendorlogo"].ToString()));
__w.Write("\"  hspace=\"4\" border=\"0\" align=\"middle\" /></td>\r\n              </tr>\r\n        </table></td>\r\n      </tr>\r\n    </table></td>\r\n  </tr>\r\n  ");
}
// Operating system section. It is always written and reads SPC and CS at row 0, which are safe
// thanks to the padding above.
__w.Write("\r\n  <tr>\r\n    <td ><table width=\"100%\" border=\"0\" cellspacing=\"0\" cellpadding=\"2\">\r\n        <tr>\r\n          <td class=\"mhead\"><img src=\"");
__w.Write(GARTATRO.General.PathPrefix());
__w.Write("images/computer.png\" width=\"16\" height=\"16\" align=\"absbottom\" /> Operating s" +
"ystem</td>\r\n        </tr>\r\n        <tr>\r\n          <td class=\"lijntje\">\r\n            <table width=\"100%\" border=\"0\" cellspacing=\"2\" cellpadding=\"0\">\r\n              <tr>\r\n                <td width=\"140\" align=\"right\" valign=\"top\" ><strong>Caption:&nbsp;</strong></td>\r\n                <td >");
// The caption is converted to a string first, so a DBNull from the padded row becomes "". It then
// passes through Strings.Replace with "(R)" and an empty replacement before being encoded.
__w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.Strings.Replace(SPC.Rows[0]["Caption"].ToString(), "(R)", "")
                        ));
__w.Write("</td>\r\n            </tr>\r\n            <tr>\r\n              <td align=\"right\" valign=\"top\"><strong>Service pack:</strong>&nbsp;</td>\r\n              <td>");
__w.Write(System.Web.HttpUtility.HtmlEncode(SPC.Rows[0]["ServicePackMajorVersion"]));
__w.Write("</td>\r\n            </tr>\r\n            <tr>\r\n              <td align=\"right\" valign=\"top\"><strong>Windows folder:&nbsp;</strong></td>\r\n              <td>");
__w.Write(System.Web.HttpUtility.HtmlEncode(SPC.Rows[0]["WindowsDirectory"]));
__w.Write("</td>\r\n            </tr>\r\n            <tr>\r\n              <td align=\"right\" valign=\"top\"><strong>Registered user:&nbsp;</strong></td>\r\n              <td>");
__w.Write(System.Web.HttpUtility.HtmlEncode(SPC.Rows[0]["RegisteredUser"]));
__w.Write("</td>\r\n            </tr>\r\n            <tr>\r\n              <td align=\"right\" valign=\"top\"><strong>Organization:&nbsp;</strong></td>\r\n              <td>");
__w.Write(System.Web.HttpUtility.HtmlEncode(SPC.Rows[0]["Organization"]));
__w.Write("</td>\r\n            </tr>\r\n            <tr>\r\n              <td align=\"right\" valign=\"top\"><strong>");
// The label comes from a string comparison. A boolean true renders as "True" and selects Domain;
// false, DBNull or any other text selects Workgroup. The value shown next to it comes from vPC
// either way.
if (CS.Rows[0]["Partofdomain"].ToString() == "True") {
__w.Write("Domain");
} else {
__w.Write("Workgroup");
}
__w.Write(":&nbsp;</strong></td>\r\n              <td>");
__w.Write(System.Web.HttpUtility.HtmlEncode(vPC.Rows[0]["Domain"]));
__w.Write("</td>\r\n            </tr>\r\n            <tr>\r\n              <td align=\"right\" valign=\"top\"><strong>Type:</strong>&nbsp;</td>\r\n              <td>");
__w.Write(System.Web.HttpUtility.HtmlEncode(CS.Rows[0]["SystemType"]));
__w.Write("</td>\r\n            </tr>\r\n            <tr>\r\n              <td align=\"right\" valign=\"top\"><strong>Serial number:&nbsp;</strong></td>\r\n              <td>");
__w.Write(System.Web.HttpUtility.HtmlEncode(SPC.Rows[0]["SerialNumber"]));
__w.Write("</td>\r\n            </tr>\r\n            <tr>\r\n              <td align=\"right\" valign=\"top\"><strong>Install date:&nbsp;</strong></td>\r\n              <td>");
// Formatted only when the field holds a boxed DateTime, using the current user's DateTimeFormat.
// DBNull, or a date stored as text, prints an empty cell.
__w.Write( SPC.Rows[0]["InstallDate"] is DateTime ? ((DateTime)SPC.Rows[0]["InstallDate"]).ToString(GARTATRO.User.Current().DateTimeFormat) : "");
__w.Write("</td>\r\n            </tr>\r\n          </table>          </td>\r\n        </tr>\r\n      </table>\r\n\r\n      <table width=\"100%\" border=\"0\" cellspacing=\"0\" cellpadding=\"2\">\r\n        <tr>\r\n" +
"          <td class=\"mhead\"><img src=\"");
__w.Write(GARTATRO.General.PathPrefix());
// Computer system section, taken from vPC row 0 plus one line per chassis row.
__w.Write("images/pc.png\" width=\"16\" height=\"16\" align=\"absbottom\" /> Computer system</td>" +
"\r\n        </tr>\r\n        <tr>\r\n          <td class=\"lijntje\">\r\n            <table width=\"" +
"100%\" border=\"0\" cellspacing=\"2\" cellpadding=\"0\">\r\n              <tr>\r\n                <" +
"td width=\"140\" align=\"right\" valign=\"top\" ><strong>Manufacturer:&nbsp;</strong></td>" +
"\r\n                <td >");
__w.Write(System.Web.HttpUtility.HtmlEncode(vPC.Rows[0]["Manufacturer"]));
__w.Write("</td>\r\n              </tr>\r\n             \r\n              <tr>\r\n                <td" +
" align=\"right\" valign=\"top\"><strong>Model:</strong>&nbsp;</td>\r\n                <td>");
__w.Write(System.Web.HttpUtility.HtmlEncode(vPC.Rows[0]["Model"]));
__w.Write("</td>\r\n              </tr>\r\n              <tr>\r\n                <td align=\"rig" +
"ht\" valign=\"top\"><strong>Service tag:</strong>&nbsp;</td>\r\n                <td>");
__w.Write(System.Web.HttpUtility.HtmlEncode(vPC.Rows[0]["Serialnumber"]));
__w.Write("</td>\r\n              </tr>\r\n                    ");
 // Each chassis row becomes one "Chassis" line in the form "name - manufacturer". For example, two
 // chassis rows give two lines.
 foreach (System.Data.DataRow chs in CHS.Rows){ 
__w.Write("\r\n                  <tr>\r\n                    <td align=\"right\" valign=\"top\"><strong>Chassis:</" +
"strong>&nbsp;</td>\r\n                    <td>");
__w.Write(System.Web.HttpUtility.HtmlEncode(chs["Chassisname"]));
__w.Write(" - ");
__w.Write(System.Web.HttpUtility.HtmlEncode(chs["Manufacturer"]));
__w.Write("</td>\r\n                  </tr>\r\n              ");
 } 
__w.Write("\r\n\r\n          </table>          </td>\r\n        </tr>\r\n      </table>");
// The whole processor block is skipped when no processor rows exist, which avoids reading CPU row
// 0 on an empty table.
if (CPU.Rows.Count > 0) {
__w.Write("\r\n      <table width=\"100%\" border=\"0\" cellspacing=\"0\" cellpadding=\"2\">\r\n        <t" +
"r>\r\n          <td class=\"mhead\"><img src=\"");
__w.Write(GARTATRO.General.PathPrefix());
__w.Write("images/processor.png\" width=\"16\" height=\"16\" align=\"absbottom\" /> Processor</td>\r" +
"\n        </tr>\r\n        <tr>\r\n          <td class=\"lijntje\">\r\n            <table width=\"1" +
"00%\" border=\"0\" cellspacing=\"2\" cellpadding=\"0\" >\r\n              <tr>\r\n                <" +
"td width=\"140\" align=\"right\" valign=\"top\" ><strong>Caption:&nbsp;</strong></td>\r\n    " +
"            <td >");
__w.Write(System.Web.HttpUtility.HtmlEncode(CPU.Rows[0]["Caption"]));
__w.Write("</td>\r\n            </tr>\r\n            <tr>\r\n              <td align=\"r" +
"ight\" valign=\"top\"><strong>Name:</strong>&nbsp;</td>\r\n              <td>");
// Two nested Strings.Replace calls apply "(R)" first and then "(TM)" to the processor name, each
// with an empty replacement, before encoding.
__w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.Strings.Replace(GARTATRO.Strings.Replace(CPU.Rows[0]["Name"].ToString(), "(R)"
                                  , ""), "(TM)", "")));
__w.Write("</td>\r\n            </tr>\r\n            <tr>\r\n              <td align=\"right\" valign=\"top" +
"\"><strong>Nr of processors:</strong>&nbsp;</td>\r\n              <td>");
// The number of processors is the number of CPU rows. For example, two rows print "2", even though
// only row 0's details are shown.
__w.Write(System.Web.HttpUtility.HtmlEncode(CPU.Rows.Count));
__w.Write("</td>\r\n            </tr>\r\n            <tr>\r\n              <td align=\"right\" valign=\"top" +
"\"><strong>Manufacturer:&nbsp;</strong></td>\r\n              <td>");
__w.Write(System.Web.HttpUtility.HtmlEncode(CPU.Rows[0]["Manufacturer"]));
__w.Write("</td>\r\n            </tr>\r\n            <tr>\r\n              <td align=\"right\" valign=\"top" +
"\"><strong>Datawidth:&nbsp;</strong></td>\r\n              <td>");
__w.Write(System.Web.HttpUtility.HtmlEncode(CPU.Rows[0]["DataWidth"]));
__w.Write("</td>\r\n            </tr>\r\n            <tr>\r\n              <td align=\"right\" valign=\"top" +
"\"><strong>L2 Cache Size:&nbsp;</strong></td>\r\n              <td>");
__w.Write(System.Web.HttpUtility.HtmlEncode(CPU.Rows[0]["L2CacheSize"]));
__w.Write("</td>\r\n            </tr>\r\n\r\n            <tr>\r\n              <td align=\"right\" valign" +
"=\"top\"><strong>Clock speed:</strong>&nbsp;</td>\r\n              <td>");
__w.Write(System.Web.HttpUtility.HtmlEncode(CPU.Rows[0]["MaxClockSpeed"]));
// " Mhz" is a literal suffix; MaxClockSpeed is printed as returned, with no conversion.
__w.Write(" Mhz</td>\r\n            </tr>\r\n\r\n          </table></td>\r\n        </tr>\r\n      </table>");
}
__w.Write("\r\n      <table width=\"100%\" border=\"0\" cellspacing=\"0\" cellpadding=\"2\">\r\n        <tr>" +
"\r\n          <td class=\"mhead\"><img src=\"");
__w.Write(GARTATRO.General.PathPrefix());
// The video header and container are written unconditionally. With no video rows the container
// stays empty.
__w.Write("images/video.png\" width=\"16\" height=\"16\" align=\"absbottom\" /> Video card</t" +
"d>\r\n        </tr>\r\n        <tr>\r\n          <td class=\"updown\">\r\n                ");
 // Each video row gets its own label/value table inside the shared container.
 foreach (System.Data.DataRow rw in VID.Rows){ 
__w.Write("\r\n\r\n              <table border=\"0\" cellpadding=\"1\" cellspacing=\"0\" >\r\n                <" +
"tr>\r\n                  <td width=\"140\" align=\"right\" valign=\"top\"><strong>Name:</strong>" +
"&nbsp;</td>\r\n                  <td>");
__w.Write(System.Web.HttpUtility.HtmlEncode(rw["Caption"]));
__w.Write("</td>\r\n                </tr>\r\n                <tr>\r\n                  <td align=\"right\" " +
"valign=\"top\"><strong>Compatibility:</strong>&nbsp;</td>\r\n                  <td>");
__w.Write(System.Web.HttpUtility.HtmlEncode(rw["AdapterCompatibility"]));
__w.Write("</td>\r\n                </tr>\r\n                <tr>\r\n                  <td align=\"right" +
"\" valign=\"top\"><strong>Memory:&nbsp;</strong></td>\r\n                  <td>");
// " MB" is a literal label; AdapterRam is printed as returned, with no unit conversion.
__w.Write(System.Web.HttpUtility.HtmlEncode(rw["AdapterRam"]));
__w.Write(" MB</td>\r\n                </tr>\r\n                <tr>\r\n                  <td align=\"r" +
"ight\" valign=\"top\"><strong>Driver:&nbsp;</strong></td>\r\n                  <td>");
__w.Write(System.Web.HttpUtility.HtmlEncode(rw["DriverVersion"]));
__w.Write("</td>\r\n                </tr>\r\n                <tr>\r\n                  <td align=\"right" +
"\" valign=\"top\"><strong>Mode:&nbsp;</strong></td>\r\n                  <td>");
__w.Write(System.Web.HttpUtility.HtmlEncode(rw["VideoModeDescription"]));
__w.Write("</td>\r\n                </tr>\r\n              </table>\r\n         ");
 } 
__w.Write("\r\n          </td>\r\n        </tr>\r\n      </table>\r\n      ");
// The sound block is omitted entirely when there are no sound rows.
if (SND.Rows.Count > 0) {
__w.Write("\r\n      <table width=\"100%\" border=\"0\" cellspacing=\"0\" cellpadding=\"2\">\r\n        <t" +
"r>\r\n          <td class=\"mhead\"><img src=\"");
__w.Write(GARTATRO.General.PathPrefix());
__w.Write("images/soundcard.png\" width=\"16\" height=\"16\" align=\"absbottom\" /> Sound card</" +
"td>\r\n        </tr>\r\n        <tr>\r\n          <td class=\"lijntje\">\r\n            <table width=\"" +
"100%\" border=\"0\" cellspacing=\"2\" cellpadding=\"0\">\r\n              <tr>\r\n                <" +
"td width=\"140\" align=\"right\" valign=\"top\" ><strong>Name:</strong>&nbsp;</td>\r\n      " +
"            <td >");
__w.Write(System.Web.HttpUtility.HtmlEncode(SND.Rows[0]["Caption"]));
__w.Write("</td>\r\n            </tr>\r\n            <tr>\r\n              <td align=\"r" +
"ight\" valign=\"top\"><strong>Manufacturer:</strong>&nbsp;</td>\r\n              <td>");
__w.Write(System.Web.HttpUtility.HtmlEncode(SND.Rows[0]["Manufacturer"]));
__w.Write("</td>\r\n            </tr>\r\n\r\n          </table></td>\r\n        </tr>\r\n      </table>");
}
// The BIOS block is omitted entirely when there are no BIOS rows.
if (BIOS.Rows.Count > 0) {
__w.Write("\r\n      <table width=\"100%\" border=\"0\" cellspacing=\"0\" cellpadding=\"2\">\r\n        <t" +
"r>\r\n          <td class=\"mhead\"><img src=\"");
__w.Write(GARTATRO.General.PathPrefix());
__w.Write("images/bios.png\" width=\"16\" height=\"16\" align=\"absbottom\" /> BIOS</td>\r\n        " +
"</tr>\r\n        <tr>\r\n          <td class=\"lijntje\">\r\n            <table width=\"100%\" bord" +
"er=\"0\" cellspacing=\"2\" cellpadding=\"0\" >\r\n              <tr>\r\n                <td width=" +
"\"140\" align=\"right\" valign=\"top\" ><strong>Caption:&nbsp;</strong></td>\r\n              " +
"  <td >");
__w.Write(System.Web.HttpUtility.HtmlEncode(BIOS.Rows[0]["Caption"]));
__w.Write("</td>\r\n            </tr>\r\n            <tr>\r\n              <td align=\"right\" valign=\"to" +
"p\"><strong>Manufacturer:</strong>&nbsp;</td>\r\n              <td>");
__w.Write(System.Web.HttpUtility.HtmlEncode(BIOS.Rows[0]["Manufacturer"]));
__w.Write("</td>\r\n            </tr>\r\n            <tr>\r\n              <td align=\"right\" valign=\"to" +
"p\"><strong>Version:</strong>&nbsp;</td>\r\n              <td>");
__w.Write(System.Web.HttpUtility.HtmlEncode(BIOS.Rows[0]["SMBIOSBIOSVersion"]));
__w.Write("</td>\r\n            </tr>\r\n            <tr>\r\n              <td align=\"right\" valign=\"to" +
"p\"><strong>Serial number:&nbsp;</strong></td>\r\n              <td>");
__w.Write(System.Web.HttpUtility.HtmlEncode(BIOS.Rows[0]["Serialnumber"]));
__w.Write("</td>\r\n            </tr>\r\n\r\n          </table></td>\r\n        </tr>\r\n      </table>");
}
// Memory section. The total comes from vPC, while capacity and slot details come from MBA and RAM.
__w.Write("\r\n      <table width=\"100%\" border=\"0\" cellspacing=\"0\" cellpadding=\"2\">\r\n        <t" +
"r>\r\n          <td class=\"mhead\"><img src=\"");
__w.Write(GARTATRO.General.PathPrefix());
__w.Write("images/memory.png\" width=\"16\" height=\"16\" align=\"absbottom\" /> Memory</td>\r\n  " +
"      </tr>\r\n        <tr>\r\n          <td class=\"lijntje\">\r\n\r\n            <table width=" +
"\"100%\" border=\"0\" cellspacing=\"2\" cellpadding=\"0\">\r\n              <tr>\r\n              " +
"  <td width=\"140\" align=\"right\" valign=\"top\" ><strong>Physical Memory:&nbsp;</strong></" +
"td>\r\n                <td>");
__w.Write(System.Web.HttpUtility.HtmlEncode(vPC.Rows[0]["Memory"]));
__w.Write("</td>\r\n              </tr>  ");
 // The maximum capacity and slot-count lines appear only when the memory array query returned a
 // row.
 if (MBA.Rows.Count>0){ 
__w.Write("\r\n              <tr>\r\n                <td width=\"140\" align=\"right\" valign=\"top\">" +
"<strong>Maximum capacity:&nbsp;</strong></td>\r\n                <td>");
// Column lookups are by exact name, including the space and "(MB)". The query must return a column
// named "MaxCapacity (MB)" or this indexer throws.
__w.Write(System.Web.HttpUtility.HtmlEncode(MBA.Rows[0]["MaxCapacity (MB)"]));
__w.Write(" MB</td>\r\n              </tr>\r\n              <tr>\r\n                <td align=\"right" +
"\" valign=\"top\"><strong>Nr of slots:</strong>&nbsp;</td>\r\n                <td >");
__w.Write(System.Web.HttpUtility.HtmlEncode(MBA.Rows[0]["MemoryDevices"]));
__w.Write("</td>\r\n              </tr>");
 } 
__w.Write("\r\n              <tr>\r\n                <td align=\"right\" valign=\"top\"><strong>Slots us" +
"ed:</strong>&nbsp;</td>\r\n                <td >");
// Rows.Count is an integer, so it is written without encoding. For example, three module rows
// print "3" under "Slots used".
__w.Write(RAM.Rows.Count);
__w.Write("</td>\r\n              </tr>\r\n          </table>\r\n          </td>\r\n        </tr>\r\n   " +
"     <tr>\r\n          <td >  ");
 // One table per memory module, with location, capacity, type and speed taken from that row.
 foreach (System.Data.DataRow rw in RAM.Rows){ 
__w.Write("\r\n              <table width=\"100%\" border=\"0\" cellpadding=\"1\" cellspacing=\"0\" >\r\n " +
"               <tr>\r\n                  <td width=\"140\" align=\"right\" valign=\"top\"><stron" +
"g>Location:</strong>&nbsp;</td>\r\n                  <td>");
__w.Write(System.Web.HttpUtility.HtmlEncode(rw["DeviceLocator"]));
__w.Write("</td>\r\n                </tr>\r\n                <tr>\r\n                  <td align=\"right" +
"\" valign=\"top\"><strong>Capacity:</strong>&nbsp;</td>\r\n                  <td>");
// Reads the "Capacity (MB)" column by its exact name and appends a literal " MB".
__w.Write(System.Web.HttpUtility.HtmlEncode(rw["Capacity (MB)"]));
__w.Write(" MB</td>\r\n                </tr>\r\n                <tr>\r\n                  <td align=\"ri" +
"ght\" valign=\"top\"><strong>Type:&nbsp; </strong></td>\r\n                  <td>");
__w.Write(System.Web.HttpUtility.HtmlEncode(rw["TypeDetail"]));
__w.Write("</td>\r\n                </tr>\r\n                <tr>\r\n                  <td align=\"right" +
"\" valign=\"top\" class=\"stippel\"><strong>Speed:&nbsp;</strong></td>\r\n                  <td cl" +
"ass=\"stippel\">");
__w.Write(System.Web.HttpUtility.HtmlEncode(rw["Speed"]));
__w.Write("Mhz</td>\r\n                </tr>\r\n              </table>\r\n            ");
 } 
// Partition table header. The section is written even when there are no drive rows.
__w.Write("</td>\r\n        </tr>\r\n      </table>\r\n      <table cellspacing=\"0\" cellpadding=\"1\" bord" +
"er=\"0\">\r\n        <tbody><tr>\r\n          <td width=\"16\" class=\"tblcell\"><img width=\"16\" h" +
"eight=\"16\" align=\"absbottom\" src=\"");
__w.Write(GARTATRO.General.PathPrefix());
__w.Write("images/disk.png\"></td>\r\n          <td width=\"150\" class=\"tblcell\"><strong>Partitio" +
"n</strong></td>\r\n          <td class=\"tblcell\"><strong>Type</strong></td>\r\n          <t" +
"d class=\"tblcell\"><strong>File system</strong></td>\r\n          <td align=\"right\" class=\"t" +
"blcell\"><strong>Free space</strong></td>\r\n          <td align=\"right\" class=\"tblcell\"><str" +
"ong>Total size</strong></td>\r\n          <td align=\"right\" class=\"tblcell\"><strong>Serial<" +
"/strong></td>\r\n        </tr> ");
 // One table row per drive row. Column names such as "free space" and "Total size" must match the
 // query's result names exactly, and the values are encoded as returned.
 foreach (System.Data.DataRow rw in DSK.Rows){ 
__w.Write("\r\n        <tr>\r\n          <td width=\"16\" valign=\"top\" class=\"stippel\"><img width=\"16" +
"\" height=\"16\" align=\"absbottom\" src=\"");
__w.Write(GARTATRO.General.PathPrefix());
__w.Write("images/diskpartition.png\">\r\n            \r\n            </td>\r\n          \r\n          " +
"<td valign=\"top\" class=\"stippel\">");
__w.Write(System.Web.HttpUtility.HtmlEncode(rw["name"]));
__w.Write("\r\n            </td>\r\n          \r\n          <td valign=\"top\" class=\"lef\">");
__w.Write(System.Web.HttpUtility.HtmlEncode(rw["description"]));
__w.Write("\r\n            </td>\r\n          \r\n          <td valign=\"top\" class=\"lef\">");
__w.Write(System.Web.HttpUtility.HtmlEncode(rw["FileSystem"]));
__w.Write("\r\n            </td>\r\n          \r\n          <td valign=\"top\" align=\"right\" class" +
"=\"lef\">");
__w.Write(System.Web.HttpUtility.HtmlEncode(rw["free space"]));
__w.Write("\r\n            </td>\r\n          \r\n          <td valign=\"top\" align=\"right\" clas" +
"s=\"lef\">");
__w.Write(System.Web.HttpUtility.HtmlEncode(rw["Total size"]));
__w.Write("\r\n            </td>\r\n          \r\n          <td valign=\"top\" class=\"lef\">");
__w.Write(System.Web.HttpUtility.HtmlEncode(rw["serial"]));
__w.Write("\r\n            </td>\r\n          \r\n        </tr>");
 } 
// Network table header, always written.
__w.Write("\r\n        \r\n      </tbody></table>\r\n      <br />\r\n      <table cellspacing=\"0\" cellpadding=\"1" +
"\" border=\"0\">\r\n        <tbody><tr>\r\n          \r\n          <td width=\"16\" class=\"tblcell\"><" +
"img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
__w.Write(GARTATRO.General.PathPrefix());
__w.Write("images/network.png\"></td>\r\n          \r\n          <td width=\"150\" class=\"tblcell\"><s" +
"trong>Description</strong></td>\r\n          \r\n          <td class=\"tblcell\"><strong>IP addre" +
"ss</strong></td>\r\n          \r\n          <td class=\"tblcell\"><strong>MAC address</strong></td" +
">\r\n          \r\n          <td class=\"tblcell\"><strong>DHCP</strong></td>\r\n          \r\n    " +
"      <td class=\"tblcell\"><strong>Gateway</strong></td>\r\n          \r\n          <td class=" +
"\"tblcell\"><strong>DNS</strong></td>\r\n          \r\n          <td class=\"tblcell\"><strong" +
">IP Subnet</strong></td>\r\n          \r\n        </tr> ");
 // One table row per adapter. The address, DHCP, gateway, DNS and subnet values are each encoded
 // as a single string, exactly as the query returned them.
 foreach (System.Data.DataRow rw in NET.Rows){ 
__w.Write("\r\n        <tr>\r\n          <td width=\"16\" valign=\"top\" class=\"stippel" +
"\"><img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
__w.Write(GARTATRO.General.PathPrefix());
__w.Write("images/network.png\">\r\n              \r\n          </td>\r\n          \r\n          <t" +
"d valign=\"top\" class=\"stippel\">");
__w.Write(System.Web.HttpUtility.HtmlEncode(rw["Description"]));
__w.Write("\r\n              </td>\r\n          \r\n          <td valign=\"top\" class=\"lef\">");
__w.Write(System.Web.HttpUtility.HtmlEncode(rw["ip address"]));
__w.Write("\r\n              </td>\r\n          \r\n          <td valign=\"top\" class=\"lef\">");
__w.Write(System.Web.HttpUtility.HtmlEncode(rw["Mac"]));
__w.Write("\r\n              </td>\r\n          \r\n          <td valign=\"top\" class=\"lef\">");
__w.Write(System.Web.HttpUtility.HtmlEncode(rw["DHCP"]));
__w.Write("\r\n              </td>\r\n          \r\n          <td valign=\"top\" class=\"lef\">");
__w.Write(System.Web.HttpUtility.HtmlEncode(rw["Gateway"]));
__w.Write("\r\n              </td>\r\n          \r\n          <td valign=\"top\" class=\"lef\">");
__w.Write(System.Web.HttpUtility.HtmlEncode(rw["DNS"]));
__w.Write("\r\n              </td>\r\n          \r\n          <td valign=\"top\" class=\"lef\">");
__w.Write(System.Web.HttpUtility.HtmlEncode(rw["IPSubnet"]));
__w.Write("\r\n              </td>\r\n          \r\n        </tr>");
 } 
// Software table header, always written.
__w.Write("\r\n        \r\n      </tbody></table>\r\n      <br />\r\n      <table cellspacing=\"0\" cellpa" +
"dding=\"1\" border=\"0\" >\r\n        <tbody><tr>\r\n          \r\n          <td width=\"16\" clas" +
"s=\"tblcell\"><img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
__w.Write(GARTATRO.General.PathPrefix());
__w.Write("images/software.png\"></td>\r\n          \r\n          <td width=\"150\" class=\"tblcell\"" +
"><strong>Description</strong></td>\r\n          \r\n          <td class=\"tblcell\"><strong>Ve" +
"rsion</strong></td>\r\n          \r\n          <td class=\"tblcell\"><strong>Publisher</strong><" +
"/td>\r\n          \r\n        </tr> ");
 // One table row per software row, showing name, version and publisher.
 foreach (System.Data.DataRow rw in SOFT.Rows){ 
__w.Write("\r\n        <tr>\r\n          <td width=\"16\" valign=\"top\" class=\"stippel" +
"\"><img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
__w.Write(GARTATRO.General.PathPrefix());
__w.Write("images/software.png\">\r\n              \r\n          </td>\r\n          \r\n          <t" +
"d valign=\"top\" class=\"stippel\">");
__w.Write(System.Web.HttpUtility.HtmlEncode(rw["Software"]));
__w.Write("\r\n              </td>\r\n          \r\n          <td valign=\"top\" class=\"lef\">");
__w.Write(System.Web.HttpUtility.HtmlEncode(rw["Version"]));
__w.Write("\r\n              </td>\r\n          \r\n          <td valign=\"top\" class=\"lef\">");
__w.Write(System.Web.HttpUtility.HtmlEncode(rw["Publisher"]));
__w.Write("\r\n              </td>\r\n          \r\n        </tr>");
 } 
__w.Write("\r\n        \r\n      </tbody></table><br />\r\n    </tr>\r\n  ");
// In print mode, a page-break element is written after the report so each printed asset starts on
// a new page.
if (Request["print"] == "1") { 
__w.Write("\r\n<div style=\"page-break-before:always;\"></div>\r\n");
 } 
__w.Write("\r\n</table>\r\n");
// Closes the body and html elements, which were opened only in print mode.
if (Request["print"] == "1") { 
__w.Write("\r\n</body>\r\n</html>\r\n");
}

            {
                // The end-trace hook receives only the writer.
                object[] parameters = new object[] {
                        __w};
                // Does nothing when the hook was not found. It is only reached when rendering
                // finishes without an exception.
                __PageInspector_EndRenderTracing(parameters);
            }
        }
        
        /// <summary>
        /// Looks up a static method on the trace helper type by name. Type.GetType is called with
        /// throwOnError false, so a missing assembly returns null instead of throwing. The method
        /// then returns either the MethodInfo or null.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            System.Type type = System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft" +
                    ".VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=" +
                    "b03f5f7f11d50a3a", false, false);
            if ((type != null)) {
                return type.GetMethod(helperName);
            }
            return null;
        }
        
        /// <summary>
        /// Invokes the hook as a static method, with a null target, only when it was found.
        /// </summary>
        private void __PageInspector_BeginRenderTracing(object[] parameters) {
            if ((global::ASP.reportdet_aspx.__PageInspector_BeginRenderTracingMethod != null)) {
                global::ASP.reportdet_aspx.__PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Same pattern as the begin hook, for the end of rendering.
        /// </summary>
        private void __PageInspector_EndRenderTracing(object[] parameters) {
            if ((global::ASP.reportdet_aspx.__PageInspector_EndRenderTracingMethod != null)) {
                global::ASP.reportdet_aspx.__PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }

        /// <summary>
        /// Static initializers run once per type. When the helper is unavailable, both fields stay
        /// null and tracing is skipped for every request.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");

        private static System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.reportdet_aspx.@__fileDependencies);
            this.Request.ValidateInput();
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return -631361171;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
