/*
 * Renders an asset's detail page as a strip of tabs followed by one selected section, writing raw
 * HTML straight to an HtmlTextWriter. FrameworkInitialize builds the control tree. It binds the
 * page to ~/asset.master and fills the "assethead" region with a style block. It fills the
 * "assetdetail" region with a render delegate, so the body is written by RenderDetail at render
 * time. RenderDetail writes the tabs, reads the maindet request value and calls one section
 * renderer, which loops over rows from DsSoftware, DsFeatures, DsSerials, DsAntivirus and
 * DsAntivirusSoftware, or DsSqlServer. Two static fields cache the page's file dependency list, so
 * every instance after the first reuses it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;

namespace ASP
{
    /// <summary>
    /// Page handler for ~/softcomp.aspx that derives from softcomp, which supplies the Ds* tables
    /// read by the renderers. IRequiresSessionState gives each request read and write session
    /// access.
    /// </summary>
    [System.Runtime.CompilerServices.CompilerGlobalScope]
    public class softcomp_aspx : global::softcomp, IHttpHandler, System.Web.SessionState.IRequiresSessionState
    {
        /// <summary>
        /// Static, so it is shared by every instance in the application domain. It becomes true
        /// after the first constructor has filled fileDependencies, and later constructors then
        /// skip rebuilding the list.
        /// </summary>
        private static bool initialized;
        /// <summary>
        /// Holds the wrapped form of the six dependency paths built in the constructor.
        /// FrameworkInitialize hands it back to AddWrappedFileDependencies on every request.
        /// </summary>
        private static object fileDependencies;

        /// <summary>
        /// Sets AppRelativeVirtualPath before any other member runs, because relative paths such as
        /// the master page file resolve against it.
        /// </summary>
        public softcomp_aspx()
        {
            AppRelativeVirtualPath = "~/softcomp.aspx";
            // Only the first instance builds the list. Later instances use the cached
            // fileDependencies.
            if (!initialized)
            {
                // Registers the page, both master pages and their code files, and this page's code
                // file as the files this page depends on. A new master or code file used by the
                // page would need its own entry here.
                string[] dependencies = new string[6];
                dependencies[0] = "~/softcomp.aspx";
                dependencies[1] = "~/asset.master";
                dependencies[2] = "~/asset.master.cs";
                dependencies[3] = "~/main.master";
                dependencies[4] = "~/main.master.cs";
                dependencies[5] = "~/softcomp.aspx.cs";
                fileDependencies = GetWrappedFileDependencies(dependencies);
                initialized = true;
            }
            // ScriptTimeout is measured in seconds, so 30000000 allows a request to run for about
            // 347 days (30000000 / 86400).
            Server.ScriptTimeout = 30000000;
        }

        /// <summary>
        /// Builds the literal style block that sets the link and hover colours inside the tables
        /// with ids softtbl and tblfeat. RenderSoftware and RenderFeatures write those ids, so
        /// renaming either one drops the styling. Setting TemplateControl ties the literal to this
        /// page.
        /// </summary>
        private LiteralControl BuildStyleControl()
        {
            LiteralControl style = new LiteralControl("\r\n    <style>\r\n        #softtbl a \r\n        {\r\n            color: #0084b4;\r\n        }\r\n        #softtbl a:hover \r\n        {\r\n            color: #ff6600;   \r\n        }\r\n        #tblfeat a {\r\n            color: #0084b4;\r\n        }\r\n        #tblfeat a:hover{\r\n            color: #ff6600;   \r\n        }\r\n    </style>\r\n");
            style.TemplateControl = this;
            return style;
        }

        /// <summary>
        /// Template method for the "assethead" content region. The template builder passes in the
        /// container, which holds only the style literal.
        /// </summary>
        private void BuildHeadContent(Control container)
        {
            IParserAccessor parser = container;
            parser.AddParsedSubObject(BuildStyleControl());
        }

        /// <summary>
        /// Template method for the "assetdetail" content region. It adds no child controls and
        /// instead gives the container a render delegate, so RenderDetail writes the region's whole
        /// output when the container renders.
        /// </summary>
        private void BuildDetailContent(Control container)
        {
            container.SetRenderMethodDelegate(new RenderMethod(RenderDetail));
        }

        /// <summary>
        /// Writes one tab cell: an icon followed by a link back to this page. The link carries the
        /// request's asset id, the section key maindet, cfgname, fixed subdet and long values, and
        /// a Title made of the title twice. For example, ("key.png", "licenses", "Licenses",
        /// "Licenses", "License Keys") yields maindet=licenses, cfgname=Licenses and Title=Licenses
        /// : Licenses, with the link text "License Keys". The link's CSS class comes from
        /// GARTATRO.General.getSubclass(maindet).
        /// </summary>
        private void WriteTab(HtmlTextWriter w, string image, string maindet, string cfgname, string title, string label)
        {
            w.Write("<td align=\"left\" valign=\"middle\"><img src=\"");
            w.Write(GARTATRO.General.PathPrefix());
            w.Write("images/" + image + "\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" /><a href=\"softcomp.aspx?AssetID=");
            // The asset id comes from the request and goes into a query string, so it is
            // URL-encoded. The remaining parts are constants passed in by RenderDetail.
            w.Write(HttpUtility.UrlEncode(Request["assetid"]));
            w.Write("&amp;maindet=" + maindet + "&amp;cfgname=" + cfgname + "&amp;subdet=Pointing&amp;long=1&amp;Title=" + title + " : " + title + "\" class=\"");
            w.Write(GARTATRO.General.getSubclass(maindet));
            w.Write("\">" + label + "</a></td>");
        }

        /// <summary>
        /// Render delegate for the detail region. It always writes the tab strip first, then at
        /// most one section chosen by maindet. The tabs appear in this order: Software, Features
        /// when allowed, License Keys when allowed, Antivirus, SQL Server.
        /// </summary>
        private void RenderDetail(HtmlTextWriter w, Control container)
        {
            w.Write("\r\n<table width=\"100%\" >\r\n    <tr><td>\r\n    <table width=\"100%\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\" >\r\n  <tr>\r\n    <td><table border=\"0\" cellpadding=\"1\" cellspacing=\"0\">\r\n      <tr>\r\n        ");
            WriteTab(w, "software.png", "software", "Software", "Software", "Software");
            w.Write("\r\n        ");
            // Master is cast to assetmaster. BuildControlTree sets the master file to
            // ~/asset.master, and a master page of any other type would make this cast throw
            // InvalidCastException.
            if (((global::assetmaster)Master).IsVistaOrLater)
            {
                w.Write("\r\n        ");
                WriteTab(w, "features.png", "features", "Features", "Features", "Features");
                w.Write("\r\n        ");
            }
            // The License Keys tab is written only for users who hold the ViewLicenseKeys
            // permission.
            if (GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.ViewLicenseKeys))
            {
                w.Write("\r\n        ");
                WriteTab(w, "key.png", "licenses", "Licenses", "Licenses", "License Keys");
                w.Write("\r\n        ");
            }
            w.Write("\r\n        ");
            WriteTab(w, "bug16.png", "antivirus", "Antivirus", "Antivirus", "Antivirus");
            w.Write("\r\n        ");
            WriteTab(w, "sqlserver16.png", "sqlserverinfo", "Sqlserverinfo", "SQL Server Info", "SQL Server Information");
            w.Write("\r\n      </tr>\r\n    </table></td>\r\n  </tr>\r\n</table>\r\n</td></tr>\r\n</table>\r\n\r\n");

            // The comparisons are exact and case-sensitive. A missing maindet gives null, and a
            // value such as "Software" matches no branch; in both cases only the tab strip is
            // rendered.
            string maindet = HttpUtility.UrlDecode(Request["maindet"]);
            if (maindet == "software")
                RenderSoftware(w);
            else if (maindet == "features")
                RenderFeatures(w);
            else if (maindet == "licenses")
                RenderLicenses(w);
            else if (maindet == "antivirus")
                RenderAntivirus(w);
            else if (maindet == "sqlserverinfo")
                RenderSqlServer(w);
        }

        /// <summary>
        /// Writes the software section. It has a caption, a header row with Excel, CSV and XML
        /// export links for the asset, and one table row per DsSoftware row. Each row holds a
        /// search icon, an approval icon, an installer icon, linked name, version and publisher, an
        /// install date and a per-user marker.
        /// </summary>
        private void RenderSoftware(HtmlTextWriter w)
        {
            w.Write("<table width=\"100%\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\">\r\n  <tr>\r\n    <td class=\"tblcap\"><strong><span><img src=\"");
            w.Write(GARTATRO.General.PathPrefix());
            w.Write("images/software.png\" hspace=\"1\" align=\"absbottom\" /></span> Software</strong></td>\r\n  </tr>\r\n  <tr>\r\n    <td><table id=\"softtbl\" width=\"100%\" border=\"0\" cellpadding=\"2\" cellspacing=\"0\">\r\n    <tr>\r\n      <td colspan=\"3\"></td><td class=\"lef\"><strong>Software</strong></td><td class=\"lef\"><strong>Version</strong></td><td class=\"lef\"><strong>Publisher</strong></td><td class=\"lef\"><strong>Install date</strong></td><td></td>\r\n      <td align=\"right\" class=\"lef\" style=\"white-space: nowrap\"><a href=\"export.aspx?export=xls&amp;det=web50softwarescreen&amp;@assetid=");
            // The asset id is HTML-encoded here because it is written inside an href attribute of
            // the export link.
            w.Write(HttpUtility.HtmlEncode(Request["assetid"]));
            w.Write("\"><img src=\"");
            w.Write(GARTATRO.General.PathPrefix());
            w.Write("images/excel.png\" border=\"0\" align=\"absbottom\" title=\"Export to Excel\" /></a>&nbsp;<a href=\"export.aspx?export=csv&amp;det=web50softwarescreen&amp;@assetid=");
            w.Write(HttpUtility.HtmlEncode(Request["assetid"]));
            w.Write("\"><img src=\"");
            w.Write(GARTATRO.General.PathPrefix());
            w.Write("images/csv.png\" border=\"0\" align=\"absbottom\" title=\"Export to CSV\" /></a>&nbsp;<a href=\"export.aspx?export=xml&amp;det=web50softwarescreen&amp;@assetid=");
            w.Write(HttpUtility.HtmlEncode(Request["assetid"]));
            w.Write("\" ><img src=\"");
            w.Write(GARTATRO.General.PathPrefix());
            w.Write("images/xml.png\" border=\"0\" align=\"absbottom\" title=\"Export to XML\" /></a>&nbsp;&nbsp;</td>\r\n    </tr>\r\n      ");

            // Row numbering starts at 1, so the 2nd, 4th and later even rows get class "ne" and
            // the odd rows get none. RenderLicenses and WriteAntivirusRow use the same scheme.
            int rowIndex = 1;
            foreach (DataRow row in DsSoftware.Rows)
            {
                w.Write("\r\n      <tr ");
                if (rowIndex % 2 == 0)
                    w.Write("class=\"ne\"");
                // The first cell links to an external web search for the software name, which is
                // URL-encoded into the q parameter.
                w.Write(">\r\n          <td class=\"lef\" style=\"white-space: nowrap\"><span class=\"stippel\"><a href=\"http://www.google.com/search?q=");
                w.Write(HttpUtility.UrlEncode(row["software"].ToString()));
                w.Write("\" target=\"_blank\"><img src=\"");
                w.Write(GARTATRO.General.PathPrefix());
                w.Write("images/google10.png\" title=\"Google software\" border=\"0\" /></a></span></td>\r\n        <td class=\"lef\" style=\"white-space: nowrap\">");
                // approved is compared as text. "0" shows the Unrated icon and "1" the Approved
                // icon. Anything else shows Not approved, including DBNull, because
                // DBNull.ToString() returns an empty string.
                if (row["approved"].ToString() == "0")
                {
                    w.Write("\r\n          <img src=\"");
                    w.Write(GARTATRO.General.PathPrefix());
                    w.Write("images/neutral.png\" title=\"Unrated\" hspace=\"1\" vspace=\"2\" />\r\n          ");
                }
                else if (row["approved"].ToString() == "1")
                {
                    w.Write("\r\n          <img src=\"");
                    w.Write(GARTATRO.General.PathPrefix());
                    w.Write("images/ok.png\" title=\"Approved\" hspace=\"1\" vspace=\"2\" />\r\n          ");
                }
                else
                {
                    w.Write("\r\n          <img src=\"");
                    w.Write(GARTATRO.General.PathPrefix());
                    w.Write("images/nok.png\" title=\"Not approved\"  hspace=\"1\" vspace=\"2\"/>\r\n          ");
                }
                w.Write("\r\n        </td>\r\n        <td width=\"16\" align=\"center\" valign=\"middle\" class=\"stippel\">");
                // The DBNull check must come first, because casting DBNull to bool throws. A null
                // or false value shows the custom installer icon.
                if (row["msi"] != DBNull.Value && (bool)row["msi"])
                {
                    w.Write("\r\n            <img src=\"");
                    w.Write(GARTATRO.General.PathPrefix());
                    w.Write("images/msi.png\" title=\"Windows (MSI) installer\" hspace=\"1\" />\r\n          ");
                }
                else
                {
                    w.Write("\r\n            <img src=\"");
                    w.Write(GARTATRO.General.PathPrefix());
                    w.Write("images/software.png\" title=\"Custom (non-MSI) installer\" hspace=\"1\" />                                                           \r\n          ");
                }
                // Name, version and publisher each link to a different report. The name goes into
                // @soft, the version into @v, and the publisher into @publisher. The columns are
                // read as both "software" and "Software"; DataRow lookups ignore case when no two
                // column names differ only by case.
                w.Write("\r\n        </td>       \r\n        <td class=\"stippel\" style=\"white-space: nowrap\"><a href=\"");
                w.Write(GARTATRO.General.PathPrefix());
                w.Write("Report/report.aspx?det=Web50FindsoftwareFull&amp;@soft=");
                w.Write(HttpUtility.UrlEncode(row["software"].ToString()));
                w.Write("&amp;title=Software report for ");
                w.Write(HttpUtility.UrlEncode(row["software"].ToString()));
                w.Write("\" class=\"clicklink\">");
                w.Write(HttpUtility.HtmlEncode(row["Software"]));
                w.Write("</a></td>\r\n        <td class=\"lef\" style=\"white-space: nowrap\"><a href=\"");
                w.Write(GARTATRO.General.PathPrefix());
                w.Write("Report/report.aspx?det=Web50FindsoftwareFullVersion&amp;@soft=");
                w.Write(HttpUtility.UrlEncode(row["software"].ToString()));
                w.Write("&amp;@v=");
                w.Write(HttpUtility.UrlEncode(row["version"].ToString()));
                w.Write("&amp;title=Software report for ");
                w.Write(HttpUtility.UrlEncode(row["software"].ToString()));
                w.Write(" ");
                w.Write(HttpUtility.UrlEncode(row["Version"].ToString()));
                w.Write("\" class=\"clicklink\">");
                w.Write(HttpUtility.HtmlEncode(row["Version"]));
                w.Write("</a></td>\r\n        <td class=\"lef\" style=\"white-space: nowrap\"><a href=\"");
                w.Write(GARTATRO.General.PathPrefix());
                w.Write("Report/report.aspx?det=Web50FindSoftwareByPublisher&amp;@publisher=");
                w.Write(HttpUtility.UrlEncode(row["Publisher"].ToString()));
                w.Write("&amp;title=Software by publisher ");
                w.Write(HttpUtility.UrlEncode(row["Publisher"].ToString()));
                w.Write("\" class=\"clicklink\">");
                w.Write(HttpUtility.HtmlEncode(row["Publisher"]));
                w.Write("</a></td>\r\n        <td class=\"lef\" style=\"white-space: nowrap\">");
                // The install date is cast to DateTime and formatted with the current user's
                // DateFormat. DBNull or any other failure is swallowed, which leaves the cell
                // empty instead of aborting the page.
                try
                {
                    w.Write(((DateTime)row["install date"]).ToString(GARTATRO.User.Current().DateFormat));
                }
                catch
                {
                }
                w.Write("</td>\r\n        <td class=\"lef\" style=\"white-space: nowrap\">");
                // Any exception from the CurrentUser lookup or cast, such as a missing column or a
                // value that is not a bool, is swallowed and leaves the cell empty. A true value
                // adds the user icon.
                try
                {
                    if (row["CurrentUser"] != DBNull.Value && (bool)row["CurrentUser"])
                    {
                        w.Write("\r\n          <img src=\"");
                        w.Write(GARTATRO.General.PathPrefix());
                        w.Write("images/user.png\" title=\"User specific software\" hspace=\"1\" />          \r\n          ");
                    }
                }
                catch
                {
                }
                // The closing cell at width 100% takes the spare width, so the nowrap data columns
                // stay compact on the left.
                w.Write("\r\n        </td>\r\n        <td class=\"lef\" width=\"100%\">&nbsp;</td>\r\n      </tr>\r\n      ");
                rowIndex++;
            }
            w.Write("</table></td>\r\n  </table><br />\r\n\r\n");
        }

        private void RenderFeatures(HtmlTextWriter w)
        {
            w.Write("<table width=\"100%\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\">\r\n  <tr>\r\n    <td class=\"tblcap\"><strong><span><img src=\"");
            w.Write(GARTATRO.General.PathPrefix());
            w.Write("images/features.png\" hspace=\"1\" align=\"absbottom\" /></span> Features</strong></td>\r\n  </tr>\r\n  <tr>\r\n    <td><table id=\"tblfeat\" width=\"100%\" border=\"0\" cellpadding=\"2\" cellspacing=\"0\">\r\n        <tr>\r\n          <td></td><td class=\"lef\"><strong>Caption</strong></td><td class=\"lef\"><strong>Name</strong></td>\r\n          <td align=\"right\" class=\"lef\" style=\"white-space: nowrap\"><a href=\"export.aspx?export=xls&amp;det=web50hwfeatures&amp;@assetid=");
            w.Write(HttpUtility.HtmlEncode(Request["assetid"]));
            w.Write("&amp;title=ExportFeaturesXLS\"><img src=\"");
            w.Write(GARTATRO.General.PathPrefix());
            w.Write("images/excel.png\" border=\"0\" align=\"absbottom\" title=\"Export to Excel\" /></a>&nbsp;<a href=\"export.aspx?export=csv&amp;det=web50hwfeatures&amp;@assetid=");
            w.Write(HttpUtility.HtmlEncode(Request["assetid"]));
            w.Write("&amp;title=ExportFeaturesCSV\"><img src=\"");
            w.Write(GARTATRO.General.PathPrefix());
            w.Write("images/csv.png\" border=\"0\" align=\"absbottom\" title=\"Export to CSV\" /></a>&nbsp;<a href=\"export.aspx?export=xml&amp;det=web50hwfeatures&amp;@assetid=");
            w.Write(HttpUtility.HtmlEncode(Request["assetid"]));
            w.Write("&amp;title=ExportFeaturesXML\" ><img src=\"");
            w.Write(GARTATRO.General.PathPrefix());
            w.Write("images/xml.png\" border=\"0\" align=\"absbottom\" title=\"Export to XML\" /></a>&nbsp;&nbsp;</td>\r\n        </tr>\r\n                ");

            // When DsFeatures has rows, each one is written. When it has none, a single "No
            // information found" row is written instead.
            if (DsFeatures.Rows.Count > 0)
            {
                foreach (DataRow feature in DsFeatures.Rows)
                {
                    w.Write("\r\n             <tr>\r\n                 <td class=\"lef\" style=\"white-space: nowrap\"><img src=\"");
                    w.Write(GARTATRO.General.PathPrefix());
                    w.Write("images/feature.png\" alt=\"feature\" width=\"16px\" height=\"16px\"/></td>\r\n                 <td class=\"lef\" style=\"white-space: nowrap\"><a href=\"");
                    w.Write(GARTATRO.General.PathPrefix());
                    // The caption cell shows featureCaption and passes featurename as @feat to the
                    // web50FeaturesRep report. The next cell shows featureName and passes
                    // featureCaption as @feat to web50FeaturesRepCapt.
                    w.Write("Report/report.aspx?det=web50FeaturesRep&amp;@feat=");
                    w.Write(HttpUtility.UrlEncode(feature["featurename"].ToString()));
                    w.Write("&amp;title=Feature report for ");
                    w.Write(HttpUtility.UrlEncode(feature["featureCaption"].ToString()));
                    w.Write("\" class=\"clicklink\">");
                    w.Write(HttpUtility.HtmlEncode(feature["featureCaption"]));
                    w.Write("</a></td>\r\n                 <td class=\"lef\" style=\"white-space: nowrap\"><a href=\"");
                    w.Write(GARTATRO.General.PathPrefix());
                    w.Write("Report/report.aspx?det=web50FeaturesRepCapt&amp;@feat=");
                    w.Write(HttpUtility.UrlEncode(feature["featureCaption"].ToString()));
                    w.Write("&amp;title=Feature report for ");
                    w.Write(HttpUtility.UrlEncode(feature["featurename"].ToString()));
                    w.Write("\" class=\"clicklink\">");
                    w.Write(HttpUtility.HtmlEncode(feature["featureName"]));
                    w.Write("</a></td>\r\n                 <td class=\"lef\" width=\"100%\">&nbsp;</td>\r\n             </tr>\r\n         \r\n            ");
                }
                // These closing tags are written only when rows exist. The final table close is
                // written in both cases.
                w.Write("\r\n            </table></td>\r\n        ");
            }
            else
            {
                w.Write("<tr><td><br /> &nbsp;<b>No information found</b><br /></td></tr>\r\n        ");
            }
            w.Write("\r\n    </table>  \r\n\r\n    ");
        }

        private void RenderLicenses(HtmlTextWriter w)
        {
            w.Write("<table width=\"100%\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\">\r\n  <tr>\r\n    <td class=\"tblcap\"><strong><span><img src=\"");
            w.Write(GARTATRO.General.PathPrefix());
            w.Write("images/key.png\" hspace=\"1\" align=\"absbottom\" /></span> License Keys</strong></td>\r\n  </tr>\r\n  <tr>\r\n    <td><table width=\"100%\" border=\"0\" cellpadding=\"2\" cellspacing=\"0\">\r\n      <tr>\r\n        <td></td><td class=\"lef\"><strong>Product</strong></td><td class=\"lef\"><strong>Product ID</strong></td><td class=\"lef\"><strong>Product key</strong></td><td class=\"lef\"><strong>Last changed</strong></td>\r\n        <td align=\"right\" class=\"lef\" style=\"white-space: nowrap\"><a href=\"export.aspx?export=xls&amp;det=web50hwSerials&amp;@comp=");
            w.Write(HttpUtility.HtmlEncode(Request["assetid"]));
            w.Write("&amp;title=ExportFeaturesXLS\"><img src=\"");
            w.Write(GARTATRO.General.PathPrefix());
            w.Write("images/excel.png\" border=\"0\" align=\"absbottom\" title=\"Export to Excel\" /></a>&nbsp;<a href=\"export.aspx?export=csv&amp;det=web50hwSerials&amp;@comp=");
            w.Write(HttpUtility.HtmlEncode(Request["assetid"]));
            w.Write("&amp;title=ExportFeaturesCSV\"><img src=\"");
            w.Write(GARTATRO.General.PathPrefix());
            w.Write("images/csv.png\" border=\"0\" align=\"absbottom\" title=\"Export to CSV\" /></a>&nbsp;<a href=\"export.aspx?export=xml&amp;det=web50hwSerials&amp;@comp=");
            w.Write(HttpUtility.HtmlEncode(Request["assetid"]));
            w.Write("&amp;title=ExportFeaturesXML\" ><img src=\"");
            w.Write(GARTATRO.General.PathPrefix());
            w.Write("images/xml.png\" border=\"0\" align=\"absbottom\" title=\"Export to XML\" /></a>&nbsp;&nbsp;</td>\r\n      </tr>\r\n      ");

            // Same numbering as the software rows: even rows get class "ne".
            int rowIndex = 1;
            foreach (DataRow serial in DsSerials.Rows)
            {
                w.Write("\r\n      <tr ");
                if (rowIndex % 2 == 0)
                    w.Write("class=\"ne\"");
                w.Write(">\r\n        <td width=\"16\" align=\"center\" valign=\"middle\" class=\"stippel\"><img src=\"");
                w.Write(GARTATRO.General.PathPrefix());
                w.Write("images/key.png\" align=\"absbottom\" /></td>\r\n        <td class=\"stippel\" style=\"white-space: nowrap\">");
                w.Write(HttpUtility.HtmlEncode(serial["Product"]));
                w.Write("&nbsp;</td>\r\n        <td class=\"lef\" style=\"white-space: nowrap\">");
                w.Write(HttpUtility.HtmlEncode(serial["ProductID"]));
                w.Write("&nbsp;</td>\r\n        <td class=\"lef\" style=\"white-space: nowrap\">");
                // Each value is HTML-encoded and followed by &nbsp;, so empty values still give
                // the cell some content.
                w.Write(HttpUtility.HtmlEncode(serial["Productkey"]));
                w.Write("&nbsp;</td>\r\n        <td align=\"right\" class=\"lef\">");
                // If lastchanged is DBNull or not a DateTime, the cast throws before either write.
                // Both the date and its trailing whitespace are then skipped and the cell stays
                // empty.
                try
                {
                    w.Write(((DateTime)serial["lastchanged"]).ToString(GARTATRO.User.Current().DateFormat));
                    w.Write("\r\n          ");
                }
                catch
                {
                }
                w.Write("</td>\r\n        <td width=\"100%\" class=\"lef\">&nbsp;</td>\r\n      </tr>\r\n      ");
                rowIndex++;
            }
            // The note about limited key scanning is written whenever this section renders. Only
            // the "here" link after it depends on the ViewLicenseKeys permission.
            w.Write("\r\n    </table></td>\r\n  </tr>\r\n</table>\r\n<span style=\"font-style: italic;display:inline-block; margin-top:10px;color:rgb(0, 90, 255)\"><img src=\"");
            w.Write(GARTATRO.General.PathPrefix());
            w.Write("images/evinformation.png\" style=\"margin: 0 3px;  vertical-align: bottom;\"/>Only a limited number of keys are scanned by default. You can manually enable scanning of additional keys </span>\r\n");
            if (GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.ViewLicenseKeys))
            {
                w.Write("\r\n      <a href=\"");
                w.Write(GARTATRO.General.PathPrefix());
                w.Write("Software/ProductKeys\" style=\"color:orange; text-decoration: underline;font-style: italic;\">here</a>\r\n");
            }
            w.Write("\r\n<br/>\r\n<br/>\r\n");
        }

        /// <summary>
        /// Writes one antivirus table row with an icon, an HTML-encoded name and a last-changed
        /// date. Both antivirus loops share it, so the two sources produce identical markup. The
        /// caller passes rowIndex so the even-row shading continues across both sources.
        /// </summary>
        private void WriteAntivirusRow(HtmlTextWriter w, int rowIndex, string image, object name, object lastChanged)
        {
            w.Write("\r\n                <tr ");
            if (rowIndex % 2 == 0)
                w.Write("class=\"ne\"");
            w.Write(">\r\n                    <td width=\"16\" align=\"center\" valign=\"middle\" class=\"stippel\"><img src=\"");
            w.Write(GARTATRO.General.PathPrefix());
            w.Write("images/" + image + "\" align=\"absbottom\" /></td>\r\n                    <td class=\"stippel\" style=\"white-space: nowrap\">");
            w.Write(HttpUtility.HtmlEncode(name));
            w.Write("&nbsp;</td>\r\n                    <td align=\"right\" class=\"lef\">");
            try
            {
                // The date is formatted with the current user's DateFormat. DBNull, a value that
                // is not a DateTime, or any other failure leaves the cell empty.
                w.Write(((DateTime)lastChanged).ToString(GARTATRO.User.Current().DateFormat));
                w.Write("\r\n                        ");
            }
            catch
            {
            }
            w.Write("</td>\r\n                    <td width=\"100%\" class=\"lef\">&nbsp;</td>\r\n                </tr>\r\n              ");
        }

        /// <summary>
        /// Writes the antivirus section. When DsAntivirus and DsAntivirusSoftware are both empty,
        /// it writes only a "No antivirus software found." row. Otherwise it writes one table with
        /// the export links, then the DsAntivirus rows with the bug icon, then the
        /// DsAntivirusSoftware rows with the software icon.
        /// </summary>
        private void RenderAntivirus(HtmlTextWriter w)
        {
            w.Write("<table width=\"100%\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\">\r\n  <tr>\r\n    <td class=\"tblcap\"><strong><span><img src=\"");
            w.Write(GARTATRO.General.PathPrefix());
            w.Write("images/bug16.png\" hspace=\"1\" align=\"absbottom\" /></span> Antivirus</strong></td>\r\n  </tr>\r\n  ");
            if (DsAntivirus.Rows.Count == 0 && DsAntivirusSoftware.Rows.Count == 0)
            {
                w.Write("\r\n    <tr><td style=\"padding-left: 15px;\">No antivirus software found.</td></tr>\r\n    ");
            }
            else
            {
                w.Write("\r\n          <tr>\r\n            <td><table width=\"100%\" border=\"0\" cellpadding=\"2\" cellspacing=\"0\">\r\n              <tr>\r\n                <td></td><td class=\"lef\"><strong>Antivirus</strong></td><td class=\"lef\"><strong>Last changed</strong></td>\r\n                <td align=\"right\" class=\"lef\" style=\"white-space: nowrap\"><a href=\"export.aspx?export=xls&amp;det=web50hwantivirus&amp;@assetid=");
                w.Write(HttpUtility.HtmlEncode(Request["assetid"]));
                w.Write("&amp;title=ExportFeaturesXLS\"><img src=\"");
                w.Write(GARTATRO.General.PathPrefix());
                w.Write("images/excel.png\" border=\"0\" align=\"absbottom\" title=\"Export to Excel\" /></a>&nbsp;<a href=\"export.aspx?export=csv&amp;det=web50hwantivirus&amp;@assetid=");
                w.Write(HttpUtility.HtmlEncode(Request["assetid"]));
                w.Write("&amp;title=ExportFeaturesCSV\"><img src=\"");
                w.Write(GARTATRO.General.PathPrefix());
                w.Write("images/csv.png\" border=\"0\" align=\"absbottom\" title=\"Export to CSV\" /></a>&nbsp;<a href=\"export.aspx?export=xml&amp;det=web50hwantivirus&amp;@assetid=");
                w.Write(HttpUtility.HtmlEncode(Request["assetid"]));
                w.Write("&amp;title=ExportFeaturesXML\" ><img src=\"");
                w.Write(GARTATRO.General.PathPrefix());
                w.Write("images/xml.png\" border=\"0\" align=\"absbottom\" title=\"Export to XML\" /></a>&nbsp;&nbsp;</td>\r\n              </tr>\r\n              ");

                // One counter spans both loops. For example, with two DsAntivirus rows and one
                // DsAntivirusSoftware row the indexes are 1, 2 and 3, so only the second detection
                // row is shaded.
                int rowIndex = 1;
                foreach (DataRow antivirus in DsAntivirus.Rows)
                {
                    WriteAntivirusRow(w, rowIndex, "bug16.png", antivirus["DisplayName"], antivirus["LastChanged"]);
                    rowIndex++;
                }
                foreach (DataRow software in DsAntivirusSoftware.Rows)
                {
                    WriteAntivirusRow(w, rowIndex, "software.png", software["SoftwareName"], software["Lastchanged"]);
                    rowIndex++;
                }
                w.Write(" \r\n              \r\n            </table></td>\r\n          </tr>\r\n     ");
            }
            w.Write("\r\n</table>\r\n       \r\n");
        }

        private void WriteSize(HtmlTextWriter w, object value)
        {
            try
            {
                w.Write(HttpUtility.HtmlEncode(Convert.ToDouble(value).ToString("##,#")));
            }
            catch
            {
            }
        }

        /// <summary>
        /// Writes the SQL Server section. A freeware edition or an expired or invalid license key
        /// runs incfreeware.aspx in place of the data. Otherwise each distinct sqlserverid gets a
        /// block of server details, followed by a table of its databases when any of its rows has a
        /// name.
        /// </summary>
        private void RenderSqlServer(HtmlTextWriter w)
        {
            w.Write("<table width=\"100%\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\">\r\n            <tr>\r\n              <td class=\"tblcap\"><strong><img src=\"");
            w.Write(GARTATRO.General.PathPrefix());
            w.Write("images/sqlserver16.png\" alt=\"\" width=\"16\" height=\"16\" hspace=\"1\" align=\"absbottom\" /> SQL Server Information</strong></td>\r\n            </tr>\r\n            <tr>\r\n              <td valign=\"top\">");

            GARTATRO.WebUser user = GARTATRO.User.Current();
            if (user.License.Edition == GARTATRO.LicenseType.Freeware || user.License.Status == GARTATRO.LicenseStatus.ExpiredKey || user.License.Status == GARTATRO.LicenseStatus.InvalidKey)
            {
                // Server.Execute runs the other page within this request, and no server data is
                // written in this branch.
                Server.Execute(GARTATRO.General.PathPrefix() + "incfreeware.aspx");
            }
            else
            {
                w.Write("<table width=\"100%\" border=\"0\" cellpadding=\"2\" cellspacing=\"0\">");
                // With no rows, only this message is written inside the opening table, and the
                // loop below does not run.
                if (DsSqlServer.Rows.Count == 0)
                    w.Write("<br />&nbsp; No SQL server information found");

                // DsSqlServer can repeat a sqlserverid across several rows, one per database.
                // shownServers records the ids already written, so each server's block comes from
                // its first row only. For example, rows (1, master), (1, tempdb) and (2, null)
                // produce two server blocks: server 1 lists master and tempdb, and server 2 lists
                // no databases.
                List<string> shownServers = new List<string>();
                for (int i = 0; i <= DsSqlServer.Rows.Count - 1; i++)
                {
                    DataRow myrow = DsSqlServer.Rows[i];
                    if (shownServers.Contains(myrow["sqlserverid"].ToString()))
                        continue;
                    shownServers.Add(myrow["sqlserverid"].ToString());

                    w.Write("\r\n                <tr>\r\n                  <td valign=\"top\"><table border=\"0\" cellpadding=\"2\" cellspacing=\"0\">\r\n                    <tr>\r\n                      <td align=\"right\"><img src=\"");
                    w.Write(GARTATRO.General.PathPrefix());
                    w.Write("images/sqlserver16.png\" width=\"16\" height=\"16\" /></td>\r\n                      <td class=\"stippel\">");
                    w.Write(HttpUtility.HtmlEncode(myrow["displayversion"]));
                    w.Write(" ");
                    w.Write(HttpUtility.HtmlEncode(myrow["skuname"]));
                    w.Write("</td>\r\n                    </tr>\r\n                    <tr>\r\n                      <td  align=\"right\"><strong>License:&nbsp;</strong></td>\r\n                      <td class=\"stippel\">");
                    w.Write(HttpUtility.HtmlEncode(myrow["skuname"]));
                    w.Write("</td>\r\n                    </tr>\r\n                    <tr>\r\n                      <td  align=\"right\"><strong>Service name:&nbsp;</strong></td>\r\n                      <td class=\"stippel\">");
                    w.Write(HttpUtility.HtmlEncode(myrow["servicename"]));
                    w.Write("</td>\r\n                    </tr>\r\n                    <tr>\r\n                      <td  align=\"right\"><strong>Version:&nbsp;</strong></td>\r\n                      <td class=\"stippel\">");
                    w.Write(HttpUtility.HtmlEncode(myrow["Version"]));
                    w.Write("</td>\r\n                    </tr>\r\n                    ");
                    // Optional fields get a table row only when their text is non-empty. DBNull
                    // turns into an empty string and is skipped.
                    if (!string.IsNullOrEmpty(myrow["fileversion"].ToString()))
                    {
                        w.Write("\r\n                    <tr>\r\n                      <td  align=\"right\"><strong>File version:&nbsp;</strong></td>\r\n                      <td class=\"stippel\">");
                        w.Write(HttpUtility.HtmlEncode(myrow["fileversion"]));
                        w.Write("</td>\r\n                    </tr>");
                    }
                    w.Write("\r\n                    <tr>\r\n                      <td  align=\"right\"><strong>Service Pack:&nbsp;</strong></td>\r\n                      <td class=\"stippel\">");
                    w.Write(HttpUtility.HtmlEncode(myrow["splevel"]));
                    w.Write("</td>\r\n                    </tr> ");
                    if (!string.IsNullOrEmpty(myrow["iswow64"].ToString()))
                    {
                        w.Write("\r\n                    <tr>\r\n                      <td  align=\"right\"><strong>Wow64:&nbsp;</strong></td>\r\n                      <td class=\"stippel\">");
                        // "1" shows True and any other non-empty value shows False.
                        if (myrow["iswow64"].ToString() == "1")
                            w.Write("True\r\n                        ");
                        else
                            w.Write("\r\n                        False\r\n                      ");
                        w.Write("</td>\r\n                    </tr>");
                    }
                    if (!string.IsNullOrEmpty(myrow["language"].ToString()))
                    {
                        w.Write("\r\n                     <tr>\r\n                      <td  align=\"right\"><strong>Language:&nbsp;</strong></td>\r\n                      <td class=\"stippel\">");
                        w.Write(HttpUtility.HtmlEncode(myrow["language"]));
                        w.Write("</td>\r\n                    </tr>");
                    }
                    if (!string.IsNullOrEmpty(myrow["installpath"].ToString()))
                    {
                        w.Write("\r\n                    <tr>\r\n                      <td  align=\"right\"><strong>Install path:&nbsp;</strong></td>\r\n                      <td class=\"stippel\">");
                        w.Write(HttpUtility.HtmlEncode(myrow["installpath"]));
                        w.Write("</td>\r\n                    </tr>");
                    }
                    if (!string.IsNullOrEmpty(myrow["datapath"].ToString()))
                    {
                        w.Write("\r\n                    <tr>\r\n                      <td align=\"right\"><strong>Data path:&nbsp;</strong></td>\r\n                      <td class=\"stippel\">");
                        w.Write(HttpUtility.HtmlEncode(myrow["datapath"]));
                        w.Write("</td>\r\n                    </tr>");
                    }
                    w.Write("\r\n                  </table></td>\r\n                  <td class=\"lef\" style=\"white-space: nowrap\">&nbsp;</td>\r\n                </tr>\r\n                ");

                    // This checks whether any row for this server has a non-null database name
                    // before writing the database table. Both values are unboxed to long, so
                    // sqlserverid must be stored as Int64; any other column type makes the
                    // unboxing throw InvalidCastException.
                    if (DsSqlServer.AsEnumerable().Any(row => (long)row["sqlserverid"] == (long)myrow["sqlserverid"] && row["name"] != DBNull.Value))
                    {
                        w.Write("\r\n                <tr>\r\n                  <td colspan=\"2\"><table border=\"0\" cellpadding=\"2\" cellspacing=\"0\">\r\n                      <tr>\r\n                        <td></td><td><strong>Database</strong></td><td align=\"right\"><strong>Data files (KB)</strong></td><td align=\"right\"><strong>Log files (KB)</strong></td><td align=\"right\"><strong>Log used (KB)</strong></td><td></td>\r\n                      </tr>");
                        // The filter expression is built from the id value, for example
                        // "sqlserverid=5", and selects every row of this server. Rows whose name
                        // is DBNull or empty are skipped, so the server-only row of a server adds
                        // nothing here.
                        foreach (DataRow database in DsSqlServer.Select("sqlserverid=" + myrow["sqlserverid"]))
                        {
                            if (GARTATRO.Strings.IsDBNullOrEmpty(database["name"]))
                                continue;
                            w.Write("\r\n                      <tr>\r\n                        <td><img src=\"");
                            w.Write(GARTATRO.General.PathPrefix());
                            w.Write("images/database_SQL.png\" alt=\"\" width=\"16\" height=\"16\" /></td>\r\n                        <td class=\"stippel\">");
                            w.Write(HttpUtility.HtmlEncode(database["name"]));
                            w.Write("</td>\r\n                        <td class=\"stippel\" align=\"right\">");
                            // Each of the three size columns goes through WriteSize. A missing or
                            // zero size therefore leaves its cell blank.
                            WriteSize(w, database["dataFilesSizeKb"]);
                            w.Write("</td>\r\n                        <td class=\"stippel\" align=\"right\">");
                            WriteSize(w, database["logFilesSizeKb"]);
                            w.Write("</td>\r\n                        <td class=\"stippel\" align=\"right\">");
                            WriteSize(w, database["logFilesUsedSizeKb"]);
                            w.Write("</td>\r\n                        <td width=\"100%\">&nbsp;</td>\r\n                      </tr>\r\n                     ");
                        }
                        w.Write("\r\n    \r\n\r\n                    </table>\r\n                    </td>\r\n                    </tr>\r\n                     ");
                    }
                }
                w.Write("\r\n              </table>");
            }
            w.Write("</td>\r\n            </tr>\r\n    </table>\r\n\r\n");
        }

        /// <summary>
        /// Sets the master page, the UTF-8 response encoding, and turns off view state and event
        /// validation. It then registers the two content templates under the names "assethead" and
        /// "assetdetail", which must match content placeholder ids in the master page.
        /// MasterPageFile may only be set before PreInit ends; FrameworkInitialize runs earlier
        /// than that, so the assignment here is accepted.
        /// </summary>
        private void BuildControlTree(softcomp_aspx page)
        {
            page.MasterPageFile = "~/asset.master";
            page.ResponseEncoding = "utf-8";
            page.EnableViewState = false;
            page.EnableEventValidation = false;
            InitializeCulture();
            AddContentTemplate("assethead", new CompiledTemplateBuilder(new BuildTemplateMethod(BuildHeadContent)));
            AddContentTemplate("assetdetail", new CompiledTemplateBuilder(new BuildTemplateMethod(BuildDetailContent)));
            IParserAccessor parser = page;
            parser.AddParsedSubObject(new LiteralControl("\r\n"));
            parser.AddParsedSubObject(new LiteralControl("\r\n"));
        }

        /// <summary>
        /// The order is required. The base initialisation runs first, then the control tree and
        /// master binding are built, then the cached dependencies are attached. Last, ValidateInput
        /// marks the request collections to be validated when they are first read, which includes
        /// the Request["assetid"] and Request["maindet"] reads during rendering.
        /// </summary>
        protected override void FrameworkInitialize()
        {
            base.FrameworkInitialize();
            BuildControlTree(this);
            AddWrappedFileDependencies(fileDependencies);
            Request.ValidateInput();
        }

        public override int GetTypeHashCode()
        {
            // Constant value returned to the page framework for this type.
            return -208004668;
        }

        /// <summary>
        /// Hands the request to the base Page, which runs the page lifecycle. That lifecycle calls
        /// FrameworkInitialize first and later renders the detail region through RenderDetail.
        /// </summary>
        public override void ProcessRequest(HttpContext context)
        {
            base.ProcessRequest(context);
        }
    }
}
