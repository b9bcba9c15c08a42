/*
 * Renders one HTML fragment of the license screens, picked by the request's action value. The
 * fragments are detail tabs with Save and Cancel links, lists of software, documents, orders,
 * operating systems and SQL servers, and the dialogs that add to them. The one render method tests
 * action against a fixed chain of names. It writes literal markup mixed with the current user's
 * date settings, GARTATRO.General.PathPrefix(), the parsed id and the rows of the inherited
 * Dtresults table, and renders a child of parameterContainer by position where a branch needs a
 * server form. Every write sits between a __PageInspector_BeginRenderTracing and an
 * __PageInspector_EndRenderTracing call, and the two alternate strictly from the first line to the
 * last. Dtresults, currentsymbol and FormatCurrency are only read here, so they must be set before
 * rendering; the addos and getsqlorders branches run their own queries.
 */
namespace ASP {
    using System.Data;
    using System.Web;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using GARTATRO;
    using GARTATRO.CF;
    
    
    public partial class software_licenses_licenseactions_aspx : global::configuration_LicenseTracking_LicenseActions, 
        System.Web.IHttpHandler {

        /// <summary>
        /// Gets the response writer and the container whose Controls hold the server forms this
        /// page can show. Only the branch whose test passes writes markup. An action that matches
        /// no name, or a postback reaching a branch that demands !IsPostBack, produces no output
        /// beyond the cache headers. The branch tests compare strings with ==, which is ordinal and
        /// case-sensitive, so action=GetInfo or action=getinfo%20 matches nothing. Branches are
        /// else-if links, so at most one runs, and the first match in this order wins.
        /// </summary>
        private void __Render__control1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            // Holds the operating-system rows for the addos branch only. Every other branch reads
            // the inherited Dtresults, so this local is never assigned on their paths and is read
            // only in the loop of that branch.
            System.Data.DataTable dt;
            // The tracing arguments are rebuilt as a fresh array before each call. A begin call
            // gets five elements: the writer, the page path, two integers and a flag. An end call
            // gets the writer alone. The values go to the tracing methods unchanged, and nothing
            // in this method reads them back.
            object[] pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 390, 197, false};
            // Opens the first span. The End call at the head of whichever branch matches closes
            // it. When no branch matches, the End call just before the method returns closes it
            // instead, so begin and end stay paired on every path.
            __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
            

    Response.CacheControl = "no-cache";
    Response.AddHeader ("Pragma", "no-cache");
    Response.Expires = -1;

    // License detail tab. It needs action=getinfo, a non-postback request and an id that is not
    // the empty string. A request with no id at all gives Request["id"] as null, which passes the
    // != "" test, and int.Parse(null) further down then throws ArgumentNullException.
    if(Request["action"] == "getinfo" && !IsPostBack && Request["id"] != ""){
    // Sets the pattern used throughout the method. An End closes the span opened before it, and
    // the next Begin opens one around the next write. Each literal write and each computed write
    // gets its own span, so splitting or moving a write means moving its Begin/End pair with it.
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 587, 119, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // Emits a script that turns every .datepicker element inside #frmlicense into a date picker.
    // The date format and the first weekday are spliced in between the single quotes from the
    // current user's settings, so dates in this tab follow that user's format rather than a fixed
    // one.
    __w.Write("\r\n<script type=\"text/javascript\">\r\n\r\n    //set datepickers\r\n    $(\"#frmlicense .datepicker\").datepick" +
    "er({ dateFormat: \'");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 706, 36, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // JDateFormat is written unescaped inside a single-quoted JavaScript string. The value
    // therefore must not contain a single quote, backslash or line break, or the whole script
    // block fails to parse and no picker is set up.
    __w.Write(GARTATRO.User.Current().JDateFormat);
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 742, 14, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // Closes the dateFormat string and opens the firstDay string. The two user values must land in
    // this order to match the option names.
    __w.Write("\', firstDay: \'");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 756, 39, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // Firstdayofweek is also placed between quotes, so the picker gets it as a string: a value of
    // 1 arrives as '1', not as the number 1.
    __w.Write(GARTATRO.User.Current().Firstdayofweek);
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 795, 2155, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // The Save button's rel names frmlicense, the same form id the datepicker selector above
    // targets. Its href points back at this getinfo action for the same id. The Cancel link below
    // carries an identical URL, so the two buttons differ only in their class, savetab versus
    // canceltab.
    __w.Write("' });\r\n</script>\r\n<div class=\"tabbuttons\"><a class=\"btn savetab\" rel=\"frmlicense\" href=\"");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 2950, 26, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // Every site-relative link and image in this method starts with the value of
    // GARTATRO.General.PathPrefix(). That value is written directly before a path such as
    // Software/licenses/... or images/..., with no separator added here.
    __w.Write(GARTATRO.General.PathPrefix());
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 2976, 56, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // The link back to this action is absolute from the prefix, unlike the document links further
    // down. It therefore resolves the same wherever the fragment is inserted.
    __w.Write("Software/licenses/LicenseActions.aspx?action=getinfo&id=");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 3032, 30, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // int.Parse both checks and normalises the id. "42" is written as 42, " 42 " and "+42" are
    // also written as 42, and "4x" throws FormatException before the rest of the fragment is
    // written. Only an integer ever reaches the URL.
    __w.Write(int.Parse(Request["id"]));
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 3062, 343, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // Ends the Save anchor and starts Cancel with the same rel, so both buttons belong to
    // frmlicense.
    __w.Write("\">Save</a> <a class=\"btn canceltab\" rel=\"frmlicense\" href=\"");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 3405, 26, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write(GARTATRO.General.PathPrefix());
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 3431, 56, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write("Software/licenses/LicenseActions.aspx?action=getinfo&id=");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 3487, 30, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // Same parse as for the Save link. A value that parsed the first time parses again, so the two
    // links always carry the same number.
    __w.Write(int.Parse(Request["id"]));
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 3517, 574, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write("\">Cancel</a></div>\r\n");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    // Renders the first child of parameterContainer, the license form these buttons act on.
    // Children are chosen by position: getinfo uses 0, addsoftware 1, addorder 2, adddoc 3, addos
    // 4, getosinfo 5, addsqllicense 6, getsqlinfo 7 and addsqlserver 8. Inserting or reordering
    // server controls in the container therefore shifts which form every branch shows. No tracing
    // pair surrounds this call; the span was closed just before it.
    parameterContainer.Controls[0].RenderControl(__w);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 7476, 6, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // Blank lines after the form keep the markup apart from whatever follows the fragment.
    __w.Write("\r\n\r\n\r\n");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    // This span is still open at the closing brace. Because the else-if chain is exclusive, the
    // End call at the end of the method closes it. Every branch finishes the same way, with a
    // Begin whose End comes after the chain.
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 7482, 81, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    

    }else if(Request["action"] == "getsoftware" && Request["id"] != ""){
    // Software tab of a license. It has no IsPostBack test, so unlike getinfo it also renders on a
    // postback. It lists the Dtresults rows for the license, with an Add button that opens the
    // addsoftware dialog for the same id.
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 7563, 1257, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // The tabbuttons div groups the Add button and the info icon above the table.
    __w.Write("\r\n<div class=\"tabbuttons\">\r\n<a href=\"");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 8820, 25, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write(GARTATRO.General.PathPrefix());
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 8845, 60, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // The Add button opens action=addsoftware for the same id. Its rel names editsoftware, the id
    // of the table written below, which ties the button to that table.
    __w.Write("Software/licenses/LicenseActions.aspx?action=addsoftware&id=");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 8905, 30, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write(int.Parse(Request["id"]));
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 8935, 95, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // The plus icon is fixed at 10 by 10 pixels, while the row icons further down are 16 by 16.
    __w.Write("\" title=\"Add software\" class=\"AddForm btn\" rel=\"editsoftware\"><img width=\"10\" height" +
    "=\"10\" src=\"");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 9030, 25, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write(GARTATRO.General.PathPrefix());
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 9055, 126, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // The info icon's title text is its only content. The class infoImageBalloon and the help
    // cursor mark it as a hover hint, not a link.
    __w.Write("images/plus.png\" style=\"padding-top:2px\"/>&nbsp;Add software</a>\r\n   <img class=" +
    "\"infoImageBalloon\" style=\"cursor: help;\" src=\"");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 9181, 25, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write(GARTATRO.General.PathPrefix());
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 9206, 1026, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // The header has five cells to match the five cells of each data row: icon, software name, the
    // LicenseSubID cell with class dummy, version and the delete link.
    __w.Write("images/info.png\" alt=\"\" title=\"The software this license covers\"/>\r\n</div>\r\n<table id=\"editsoftware\" class=\"tableList\">\r\n<thead><tr><th></th><th>Software</th><th class=\"dummy\"></th><th>Version</th><th width=\"16\"></th></tr></thead>\r\n<tbody>\r\n");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 10232, 43, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // Iterates Dtresults.Rows, which must carry softwareName, LicenseSubID and softwareVersion
    // columns; a missing column makes the DataRow indexer throw ArgumentException mid-table. The
    // span is reopened at the end of each pass and closed at the start of the next, or just after
    // the loop. Begin and end therefore alternate for any number of rows, including zero.
    foreach(DataRow dr in Dtresults.Rows){
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 10275, 68, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // Each data row starts with a fixed software icon. Only the three later cells vary per row.
    __w.Write("          \r\n                <tr>\r\n                    <td><img src=\"");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 10343, 25, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write(GARTATRO.General.PathPrefix());
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 10368, 96, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write("images/software.png\" width=\"16\" height=\"16\"/></td>\r\n                    <td axis=" +
    "\"softwareName\">");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 10464, 23, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // HtmlEncode escapes <, >, & and quotes, so a name like R&D <Tools> shows as text rather than
    // markup. A DBNull value becomes the empty string through Convert.ToString.
    __w.Write(HttpUtility.HtmlEncode(dr["softwareName"]));
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 10487, 65, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write("</td>\r\n                    <td axis=\"LicenseSubID\" class=\"dummy\">");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 10552, 23, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // The LicenseSubID goes into a cell with class dummy and axis LicenseSubID. Throughout this
    // method the axis attribute names the column a cell holds, and this cell puts the record's id
    // in the row beside the visible values.
    __w.Write(HttpUtility.HtmlEncode(dr["LicenseSubID"]));
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 10575, 54, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // The version cell is named softwareVersion in its axis, the same name as the DataRow column
    // it shows.
    __w.Write("</td>\r\n                    <td axis=\"softwareVersion\">");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 10629, 26, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write(HttpUtility.HtmlEncode(dr["softwareVersion"]));
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 10655, 132, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // The delete link has href="#" and only a rel naming the operation, delsoftware. It carries no
    // id of its own, so the row's LicenseSubID cell is the only place the record's id appears.
    __w.Write("</td>\r\n                     <td style=\"text-align: center;\"><a href=\"#\" rel=\"delsoftware" +
    "\" class=\"table-action-deletelink\"><img src=\"");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 10787, 25, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write(GARTATRO.General.PathPrefix());
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 10812, 75, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // Ends the row. Trailing spaces are part of the literal and have no effect on layout.
    __w.Write("images/delete16.png\" /></a></td>\r\n                </tr>\r\n                  ");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 10887, 6, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    }
    // Closes the span opened before the loop when there were no rows, or the one reopened at the
    // end of the last pass.
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 10893, 93, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // After the data rows an extra row with class dummy is written, with the same icon, the same
    // axis names and an empty cell for each value. It is written even when Dtresults is empty, so
    // the tbody never ends up with no rows.
    __w.Write("\r\n                <tr class=\"dummy\">\r\n                    <td style=\"width: 16px;\"><img" +
    " src=\"");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 10986, 25, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write(GARTATRO.General.PathPrefix());
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 11011, 391, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // The empty row's cells repeat axis softwareName, LicenseSubID and softwareVersion in the same
    // order as the data rows. Adding a column means changing the header, the data row and this row
    // together.
    __w.Write("images/software.png\" width=\"16\" height=\"16\"/></td><td axis=\"softwareName\"></td><td axis=\"LicenseSubID\" class=\"dummy\"></td><td axis=\"softwareVersion\"></td><td style=\"text-align: center;\"><a href=\"#\" rel=\"delsoftware\" class=\"table-action-deletelink\"><img src=\"");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 11402, 25, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write(GARTATRO.General.PathPrefix());
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 11427, 132, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write("images/delete16.png\" width=\"16\" height=\"16\"/></a></td>\r\n                </tr>\r\n\r" +
    "\n            </tbody>\r\n        </table>\r\n\r\n     \r\n\r\n");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 11559, 77, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    

    }else if(Request["action"] == "getdocs" && Request["id"] != ""){
    // Documents tab of a software license. It writes an Add document button for action=adddoc, a
    // table of the Dtresults rows and an upload frame. As with getsoftware, there is no IsPostBack
    // test.
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 11636, 1390, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write("\r\n<a href=\"");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 13026, 25, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write(GARTATRO.General.PathPrefix());
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 13051, 55, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // The add link has no to= value. The OS and SQL document tabs use the same adddoc action with
    // to=os or to=sql appended.
    __w.Write("Software/licenses/LicenseActions.aspx?action=adddoc&id=");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 13106, 30, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write(int.Parse(Request["id"]));
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 13136, 68, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // The link's id addocd and its rel docstable, the table below, identify it. It also has class
    // btn but not AddForm, unlike the Add buttons of the software and order tabs.
    __w.Write("\" id=\"addocd\" title=\"add doc\" class=\"btn\" rel=\"docstable\"><img src=\"");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 13204, 25, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write(GARTATRO.General.PathPrefix());
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 13229, 635, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // The header again has five cells: icon, document, the class dummy id cell, comments and
    // delete.
    __w.Write("images/plus.png\" width=\"10\" height=\"10\" style=\"padding-top:2px\"/>&nbsp;Add document</a>\r\n<table id=\"docstable\" class=\"tableList\">\r\n<thead><tr><th></th><th>Document</th><th class=\"dummy\"></th><th>Comments</th><th width=\"16\"></th></tr></thead>\r\n<tbody>\r\n");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 13864, 43, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // Each document row needs the Doclink, Docname and Comments columns.
    foreach(DataRow dr in Dtresults.Rows){
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 13907, 68, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write("          \r\n                <tr>\r\n                    <td><img src=\"");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 13975, 25, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write(GARTATRO.General.PathPrefix());
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 14000, 122, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // The document name links to action=getdocfile with the row's Doclink as id. The URL has no
    // PathPrefix, so it resolves relative to the address of LicenseActions.aspx rather than from
    // the site prefix.
    __w.Write("images/file.png\" width=\"16\" height=\"16\"/></td>\r\n                    <td><a href=\"L" +
    "icenseActions.aspx?action=getdocfile&id=");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 14122, 18, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // Doclink is HTML-encoded here because it sits inside the href attribute.
    __w.Write(HttpUtility.HtmlEncode(dr["Doclink"]));
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 14140, 2, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write("\">");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 14142, 18, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // The visible link text is the document's name, encoded, so for example a.pdf & b.pdf shows as
    // typed.
    __w.Write(HttpUtility.HtmlEncode(dr["Docname"]));
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 14160, 72, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write("</a></td>\r\n                    <td axis=\"LicensesubdocID\" class=\"dummy\">");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 14232, 18, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // Doclink is written a second time, into the LicensesubdocID cell with class dummy. The same
    // value thus serves both as the download id and as the row's record id.
    __w.Write(HttpUtility.HtmlEncode(dr["Doclink"]));
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 14250, 47, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write("</td>\r\n                    <td axis=\"Comments\">");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 14297, 19, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // Comments are encoded like the other text cells; a DBNull comment leaves the cell empty.
    __w.Write(HttpUtility.HtmlEncode(dr["Comments"]));
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 14316, 126, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // The delete link's rel deldoc names the document delete, distinct from delsoftware and
    // delorder in the other tabs.
    __w.Write("</td>\r\n                    <td style=\"text-align: center;\"><a href=\"#\" rel=\"deldoc\" clas" +
    "s=\"table-action-deletelink\"><img src=\"");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 14442, 25, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write(GARTATRO.General.PathPrefix());
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 14467, 95, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write("images/delete16.png\" width=\"16\" height=\"16\"/></a></td>\r\n                </tr>\r\n" +
    "                ");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 14562, 6, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    }
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 14568, 72, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // The empty row for documents starts here, with the file icon and the same cell layout as a
    // data row.
    __w.Write("\r\n                <tr class=\"dummy\">\r\n                    <td><img src=\"");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 14640, 25, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write(GARTATRO.General.PathPrefix());
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 14665, 314, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // The empty row's name cell has no axis and stays empty, because data rows put a link there
    // rather than plain text.
    __w.Write("images/file.png\" width=\"16\" height=\"16\"/></td><td></td><td axis=\"LicensesubdocID\" class=\"dummy\"></td><td axis=\"Comments\"></td><td style=\"text-align: center;\"><a href=\"#\" rel=\"deldoc\" class=\"table-action-deletelink\"><img src=\"");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 14979, 25, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write(GARTATRO.General.PathPrefix());
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 15004, 216, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // Closes the table and adds div frfileupload holding an iframe with scrolling off. The iframe
    // has no src here, so nothing loads into it until a src is set.
    __w.Write("images/delete16.png\" width=\"16\" height=\"16\"/></a></td>\r\n                </tr>\r\n" +
    "                  \r\n\r\n            </tbody>\r\n        </table>\r\n\r\n<div id=\"frfileupload\">\r" +
    "\n<iframe scrolling=\"no\"></iframe>\r\n</div>\r\n  \r\n\r\n");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 15220, 79, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    

    }else if(Request["action"] == "getorders" && Request["id"] != ""){
    // Orders tab of a software license. A script registers the table's configuration first, then
    // come the Add order button and a table of order rows from Dtresults. There is no IsPostBack
    // test.
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 15299, 162, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // The script stores, under the key orderstable in window.tables, the entry of the same name
    // from MakeConfigtablesArray("#orderstable", "LicenseActions.aspx"). window.tables must
    // already exist on the page, because assigning a property of undefined throws a TypeError and
    // stops the script.
    __w.Write("\r\n  <script type=\"text/javascript\">\r\n\r\n      window.tables[\"orderstable\"] = MakeCon" +
    "figtablesArray(\"#orderstable\", \"LicenseActions.aspx\")[\"orderstable\"];\r\n\r\n      ");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 15622, 29, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // The script is closed before the button and table markup, so it runs when it is parsed, ahead
    // of the table below.
    __w.Write("\r\n  </script>\r\n\r\n   <a href=\"");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 15651, 25, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write(GARTATRO.General.PathPrefix());
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 15676, 57, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // The Add order link opens action=addorder for the license id with no to= value. The OS and
    // SQL order tabs link to the same action with to=os or to=sql.
    __w.Write("Software/licenses/LicenseActions.aspx?action=addorder&id=");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 15733, 30, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write(int.Parse(Request["id"]));
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 15763, 68, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // The rel orderstable ties the button to the table below, the same key the script registered.
    __w.Write("\" title=\"add order\" class=\"AddForm btn\" rel=\"orderstable\"><img src=\"");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 15831, 25, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write(GARTATRO.General.PathPrefix());
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 15856, 643, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // The header lists seven visible columns, from order date to license key, then a class dummy
    // column and the delete column. This matches the nine cells of each row.
    __w.Write("images/plus.png\" width=\"10\" height=\"10\" style=\"padding-top:2px\"/>&nbsp;Add order</a>\r\n<table id=\"orderstable\" class=\"tableList\">\r\n<thead><tr><th></th><th>Order date</th><th># Licenses</th><th>Price per license (");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 16499, 19, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // currentsymbol is HTML-encoded inside the price heading: a symbol of $ gives Price per
    // license ($).
    __w.Write(HttpUtility.HtmlEncode(currentsymbol));
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 16518, 291, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write(")</th><th>Order nr</th><th>Comments</th><th>License key</th><th class=\"dummy\"></th><th width=\"16\"></th></tr></thead>\r\n<tbody>\r\n");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 16809, 43, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // Each row needs Orderdate, Nrlicenses, Priceperlicense, Ordernumber, Comments, Licensekey and
    // LicensesuborderID.
    foreach(DataRow dr in Dtresults.Rows){
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 16852, 90, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write("          \r\n                <tr>\r\n                    \r\n                    <td><img s" +
    "rc=\"");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 16942, 25, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write(GARTATRO.General.PathPrefix());
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 16967, 107, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // The date cell has class date and axis Orderdate; the cells that follow likewise carry
    // classes digits and tempCurrency by value type.
    __w.Write("images/page_edit.png\" width=\"16\" height=\"16\"/></td>\r\n                    <td axis=\"" +
    "Orderdate\" class=\"date\">");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 17074, 67, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // Orderdate is turned into a string first, so GARTATRO.CF.LicenseActions.FormatDateTime gets a
    // DateTime as text in the server's current culture and a DBNull as the empty string. The
    // result is written without encoding.
    __w.Write(GARTATRO.CF.LicenseActions.FormatDateTime(dr["Orderdate"].ToString()));
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 17141, 64, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write("</td>\r\n                    <td axis=\"Nrlicenses\" class=\"digits\">");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 17205, 21, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // Nrlicenses goes through the writer's object overload, which writes its ToString() text
    // without HtmlEncode; a DBNull count writes nothing.
    __w.Write(dr["Nrlicenses"]);
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 17226, 75, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write("</td>\r\n                    <td axis=\"Priceperlicense\" class=\"tempCurrency\">");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 17301, 67, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // Priceperlicense is turned into a string and passed with currentsymbol to the inherited
    // FormatCurrency. The result is written as returned.
    __w.Write(FormatCurrency(dr["Priceperlicense"].ToString(), currentsymbol));
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 17368, 50, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write("</td>\r\n                    <td axis=\"Ordernumber\">");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 17418, 22, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // The order number is encoded, since it is free text like the comments.
    __w.Write(HttpUtility.HtmlEncode(dr["Ordernumber"]));
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 17440, 47, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write("</td>\r\n                    <td axis=\"Comments\">");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 17487, 19, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write(HttpUtility.HtmlEncode(dr["Comments"]));
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 17506, 49, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write("</td>\r\n                    <td axis=\"Licensekey\">");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 17555, 21, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // The license key is encoded and shown in full in the table.
    __w.Write(HttpUtility.HtmlEncode(dr["Licensekey"]));
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 17576, 70, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write("</td>\r\n                    <td class=\"dummy\" axis=\"LicensesuborderID\">");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 17646, 28, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // LicensesuborderID goes into the last hidden cell. It is the row's record id, and its axis
    // matches the column name.
    __w.Write(HttpUtility.HtmlEncode(dr["LicensesuborderID"]));
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 17674, 128, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // The rel delorder names the order delete for software licenses; OS and SQL orders use
    // delosorder and delsqlorder.
    __w.Write("</td>\r\n                    <td style=\"text-align: center;\"><a href=\"#\" rel=\"delorder\" " +
    "class=\"table-action-deletelink\"><img src=\"");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 17802, 25, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write(GARTATRO.General.PathPrefix());
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 17827, 97, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write("images/delete16.png\" width=\"16\" height=\"16\"/></a></td>\r\n                </tr>\r\n  " +
    "                ");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 17924, 6, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    }
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 17930, 93, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // The empty order row follows the loop and is written even when the table has no orders.
    __w.Write("\r\n                  \r\n                <tr class=\"dummy\">\r\n                     <td><img" +
    " src=\"");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 18023, 25, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write(GARTATRO.General.PathPrefix());
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 18048, 590, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // The empty row lists all nine cells with the same axis names and classes as a data row: date,
    // digits and tempCurrency cells included, the id cell with class dummy.
    __w.Write("images/page_edit.png\" width=\"16\" height=\"16\"/></td><td axis=\"Orderdate\" class=\"date\"></td><td axis=\"Nrlicenses\" class=\"digits\"></td><td axis=\"Priceperlicense\" class=\"tempCurrency\"></td><td axis=\"Ordernumber\"></td><td axis=\"Comments\"></td><td axis=\"Licensekey\"></td><td class=\"dummy\" axis=\"LicensesuborderID\"></td><td style=\"text-align: center;\"><a href=\"#\" rel=\"delorder\" class=\"table-action-deletelink\"><img src=\"");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 18638, 25, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write(GARTATRO.General.PathPrefix());
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 18663, 144, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write("images/delete16.png\" width=\"16\" height=\"16\"/></a></td>\r\n                </tr>\r" +
    "\n                  \r\n\r\n            </tbody>\r\n        </table>\r\n\r\n ");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 18807, 66, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    

    }else if(Request["action"] == "addsoftware" && !IsPostBack){
    // Add-software dialog, shown only on a first request. It writes a hidden licenseid input with
    // the parsed id, an empty softwarelist table whose title holds the URL the script fetches, the
    // server form at index 1, and the script.
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 18873, 542, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // The hidden input's id is licenseid, the id the script uses to send the license number with
    // its request.
    __w.Write("\r\n<div id=\"addsoftware\">\r\n<input type=\"hidden\" id=\"licenseid\" value=\"");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 19415, 30, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // The branch test does not check id at all. A request with action=addsoftware and no id throws
    // here, at int.Parse, after the opening div has been written.
    __w.Write(int.Parse(Request["id"]));
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 19445, 4244, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write("\" />\r\n<table id=\"softwarelist\" class=\"tableList\" title=\"");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 23689, 25, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write(GARTATRO.General.PathPrefix());
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 23714, 3147, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // The table's title holds the list URL for action=getsoftwarelist, and the script reads it
    // back with attr("title"). The header's six cells match the six cells the script fills per
    // row, and the tbody starts empty.
    __w.Write("Software/licenses/LicenseActions.aspx?action=getsoftwarelist\">\r\n<thead><tr><th></th><th>Software</th><th>Publisher</th><th>Version</th><th>Installations</th><th></th></tr></thead>\r\n<tbody></tbody>\r\n</table>\r\n");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    // Control 1 is rendered between the empty table and the script, inside the addsoftware div.
    // Its form fields are therefore part of the same dialog as the list.
    parameterContainer.Controls[1].RenderControl(__w);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 26961, 1063, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // the list's script, lost with this chunk, written plainly: the installed software that the table's title lists for the
    // licence #licenseid (getsoftwarelist's rows: check box, software, publisher, version, installations), the checked rows' software
    // and version kept in the form's selected as JSON, as AddSoftware reads it
    __w.Write(@"
<script type=""text/javascript"">
    $.getJSON($(""#softwarelist"").attr(""title""), { id: $(""#licenseid"").val(), sEcho: 1, iDisplayStart: 0, iDisplayLength: 100000 }, function (data) {
        var body = $(""#softwarelist tbody"").empty();
        $.each(data.aaData, function (i, row) {
            var tr = $(""<tr/>"").appendTo(body);
            for (var c = 0; c < 6; c++) $(""<td/>"").html(row[c]).appendTo(tr);
        });
    });
    $(""#softwarelist"").on(""change"", "".chksoft"", function () {
        $(""#selected"").val(JSON.stringify($(""#softwarelist .chksoft:checked"").map(function () {
            var td = $(this).closest(""tr"").children();
            return [[td.eq(1).text(), td.eq(3).text()]];
        }).get()));
    });
</script>");
    // Closes the addsoftware div opened at the top of the branch, after both the server form and
    // the script. These writes share the span opened above the script.
    __w.Write("\r\n</div>\r\n");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 28024, 80, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    

    }else if(Request["action"] == "addnewsoftlicense" && !IsPostBack){
    // Form for a new software license, shown only on a first request. It has three text inputs and
    // no server control.
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 28104, 736, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // The form element has no action or method attribute. The inputs' names (name, version and
    // publisher) are the keys its fields carry, and only name has class required.
    __w.Write("\r\n<form> Software <input type=\"text\" class=\"required\" name=\"name\"/> Version <input type=\"text\" name=\"version\"/> Publisher <input type=\"text\" name=\"publisher\"/></form>\r\n");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 28840, 71, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    

    }else if(Request["action"] == "addorder" && !IsPostBack){
    // Order dialog, shown only on a first request. It sets up date pickers, then renders the
    // server form at index 2. The to and type values in the links that open it (to=os, to=sql,
    // type=server) are not read in this branch; only action and IsPostBack select it.
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 28911, 149, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // The selector here is .datepicker across the whole document, not one form as in getinfo.
    // Every picker field present when the script runs is set up.
    __w.Write("    \r\n  \r\n  \r\n          <script type=\"text/javascript\">\r\n\r\n              //set datepickers\r\n" +
    "              $(\".datepicker\").datepicker({ dateFormat: \'");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 29060, 36, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write(GARTATRO.User.Current().JDateFormat);
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 29096, 14, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write("', firstDay: '");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 29110, 39, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // Firstdayofweek is placed between quotes as in getinfo, so both dialogs pass it the same way.
    __w.Write(GARTATRO.User.Current().Firstdayofweek);
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 29149, 46, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write("' });\r\n              \r\n          </script>\r\n  ");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    // Control 2 is the order form the date pickers above apply to.
    parameterContainer.Controls[2].RenderControl(__w);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 33105, 11, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write("\r\n  \r\n     ");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 33116, 69, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    

    }else if(Request["action"] == "adddoc" && !IsPostBack){
    // Document dialog, shown only on a first request. It writes no markup of its own beyond
    // whitespace: the server form at index 3 is the whole fragment. The to=os and to=sql values in
    // the links that open it are not read here.
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    // Control 3 is rendered right after the span closes, with no literal before it.
    parameterContainer.Controls[3].RenderControl(__w);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 34354, 9, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write("\r\n \r\n\r\n  ");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 34363, 68, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    

    }else if(Request["action"] == "addos" && !IsPostBack){
    // Operating-system picker, shown only on a first request. It writes a stylesheet and a script
    // link, the server form at index 4, and a table of operating systems found on active assets
    // that are not yet covered, with their counts.
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 34431, 4407, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // drilldown.css is linked with the path prefix so the link resolves from the site prefix.
    __w.Write("\r\n<link href=\"");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 38838, 25, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write(GARTATRO.General.PathPrefix());
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 38863, 1762, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // forms.js is loaded inside the fragment, before control 4 is rendered.
    __w.Write("drilldown.css\" rel=\"stylesheet\" type=\"text/css\" />\r\n<script type=\"text/javascript\" src=\"");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 40625, 25, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write(GARTATRO.General.PathPrefix());
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 40650, 1516, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write("forms.js\"></script>\r\n");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    // Control 4 comes before the OS table, so its fields appear above the list.
    parameterContainer.Controls[4].RenderControl(__w);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 42266, 540, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // The oslist table has three columns: a checkbox, the OS name and a total.
    __w.Write("\r\n<div class=\"oslist\">\r\n<table id=\"oslist\" class=\"tableList\">\r\n<thead><tr><th></th><th>Operating system</th><th>Total</th></tr></thead>\r\n<tbody>\r\n");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 42806, 2291, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    
    // The literal id -1 selects the query that excludes names found anywhere in tblOsLicenses. The
    // test is a string comparison, so only exactly "-1" takes it. Values like "-01" or " -1" fall
    // to the else branch, where int.Parse turns them into -1 and the per-license query runs with
    // @id = -1.
    if(Request["id"] == "-1"){
        // Builds each OS name from Caption and OtherTypeDescription joined by a space, with NULL
        // parts turned into '' and both ends trimmed: 'Windows 10 Pro' and NULL give 'Windows 10
        // Pro'. It counts tblOperatingsystem rows per name for assets whose tblAssetCustom.State
        // is 1, drops names already in tblOsLicenses.OS, and sorts by count, largest first. The
        // query takes no parameters, so it gets an empty array.
        dt = GARTATRO.DB.ExecuteDataset("SELECT     RTRIM(LTRIM(COALESCE(tblOperatingsystem.Caption, '') + ' ' + COALESCE (tblOperatingsystem.OtherTypeDescription, ''))) AS OS, COUNT(tblOperatingsystem.OSID) AS Total FROM         tblOperatingsystem INNER JOIN tblAssets ON tblOperatingsystem.AssetID = tblAssets.AssetID INNER JOIN tblAssetCustom ON tblAssets.AssetID = tblAssetCustom.AssetID WHERE     (tblAssetCustom.State = 1) AND (RTRIM(LTRIM(COALESCE(Caption, '') + ' ' + COALESCE(OtherTypeDescription, ''))) NOT IN (SELECT OS FROM tblOsLicenses)) GROUP BY RTRIM(LTRIM(COALESCE(tblOperatingsystem.Caption, '') + ' ' + COALESCE (tblOperatingsystem.OtherTypeDescription, ''))) order by Total desc", new System.Data.IDbDataParameter[0]);
    }else{
        // Same query, except the exclusion list is only the names stored in tblOssubLicenses for
        // OSLicenseidID = @id. Names already attached to this license are left out, while names
        // attached to other licenses stay listed.
        string osQuery = "SELECT     RTRIM(LTRIM(COALESCE(tblOperatingsystem.Caption, '') + ' ' + COALESCE (tblOperatingsystem.OtherTypeDescription, ''))) AS OS, COUNT(tblOperatingsystem.OSID) AS Total FROM         tblOperatingsystem INNER JOIN tblAssets ON tblOperatingsystem.AssetID = tblAssets.AssetID INNER JOIN tblAssetCustom ON tblAssets.AssetID = tblAssetCustom.AssetID WHERE     (tblAssetCustom.State = 1) AND (RTRIM(LTRIM(COALESCE(Caption, '') + ' ' + COALESCE(OtherTypeDescription,''))) NOT IN (SELECT OS FROM tblOssubLicenses WHERE OSLicenseidID=@id)) GROUP BY RTRIM(LTRIM(COALESCE(tblOperatingsystem.Caption, '') + ' ' + COALESCE (tblOperatingsystem.OtherTypeDescription, ''))) order by Total desc";
        // The id is parsed before it becomes a parameter. A non-integer id throws FormatException
        // here without reaching the database, and the value travels as an int parameter rather
        // than as text inside the SQL.
        System.Data.IDbDataParameter[] osParams = new System.Data.IDbDataParameter[]{
          GARTATRO.DB.NewDBParameter("@id", int.Parse(Request["id"]))
        };
        dt = GARTATRO.DB.ExecuteDataset(osQuery, osParams);
    }
    // dt.Rows holds the OS and Total columns from either query. Zero rows give an empty tbody,
    // because this table, unlike the Dtresults tables, gets no empty template row after its loop.
    foreach(DataRow dr in dt.Rows){
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 45097, 102, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // Each row begins with an unchecked checkbox of class chkos, one per operating system listed.
    __w.Write("\r\n           <tr>\r\n               <td><input type=\"checkbox\" class=\"chkos\"/></td>\r\n               <td>");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 45199, 14, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // The trimmed name from the query is encoded before it is written, since it comes from
    // inventory data.
    __w.Write(HttpUtility.HtmlEncode(dr["OS"]));
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 45213, 52, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write(" </td>\r\n               <td style=\"text-align:right\">");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 45265, 17, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // Total is the COUNT from the query, written right-aligned; encoding a number leaves it
    // unchanged.
    __w.Write(HttpUtility.HtmlEncode(dr["Total"]));
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 45282, 56, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write("</td>\r\n              \r\n           </tr>\r\n  \r\n           ");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 45338, 7, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    }
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 45345, 237, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // Closes the list, then adds a button with id customlicenses. It has no href, so by itself it
    // navigates nowhere, and a hidden input with autofocus follows.
    __w.Write("\r\n\r\n\r\n       </tbody>\r\n       </table>\r\n       \r\n       </div>\r\n       <div><a style=\"float: left\" id=\"customlicenses\" class=\"customlicense btn\" >Add Operating system to list</a></div>\r\n       <input type=\"hidden\" autofocus=\"true\" />\r\n  ");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 45582, 71, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    

    }else if(Request["action"] == "addnewos" && !IsPostBack){
    // Form for one new operating-system name, shown only on a first request. It has no server
    // control.
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 45653, 136, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // The single input is named addOS and marked by class required. The form has no action or
    // method attribute.
    __w.Write(@"
    <form> Operating system  <input type=""text"" style=""width:300px;margin-left:20px;"" class=""required"" name=""addOS""/></form>
  

  ");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 45789, 95, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    }else if(Request["action"] == "getosinfo" && !IsPostBack && Request["id"] != ""){
    // OS license detail tab. It has the same Save and Cancel layout as getinfo, but the rel is
    // frmos, the form is control 5, and there is no datepicker script.
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 45884, 1467, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // rel frmos ties both buttons to the OS license form. Both links point back at getosinfo for
    // the same id.
    __w.Write("\r\n<div class=\"tabbuttons\"><a class=\"btn savetab\" rel=\"frmos\" href=\"");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 47351, 26, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write(GARTATRO.General.PathPrefix());
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 47377, 58, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write("Software/licenses/LicenseActions.aspx?action=getosinfo&id=");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 47435, 30, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write(int.Parse(Request["id"]));
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 47465, 332, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // Cancel repeats Save's URL and rel and differs only in its class canceltab.
    __w.Write("\">Save</a> <a class=\"btn canceltab\" rel=\"frmos\" href=\"");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 47797, 26, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write(GARTATRO.General.PathPrefix());
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 47823, 58, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write("Software/licenses/LicenseActions.aspx?action=getosinfo&id=");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 47881, 30, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write(int.Parse(Request["id"]));
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 47911, 471, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write("\">Cancel</a></div>\r\n");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    // Control 5 is the OS license form named by the buttons' rel.
    parameterContainer.Controls[5].RenderControl(__w);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 50095, 10, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write("\r\n\r\n\r\n    ");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 50105, 83, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    

    }else if(Request["action"] == "getossoftware" && Request["id"] != ""){
    // Operating-systems tab of an OS license. It has an Add button that opens the addos picker for
    // the same id and a table of the Dtresults rows. There is no IsPostBack test.
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 50188, 1120, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write("\r\n<div class=\"tabbuttons\">\r\n<a href=\"");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 51308, 25, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write(GARTATRO.General.PathPrefix());
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 51333, 54, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // This Add button opens action=addos, whose per-license query hides the operating systems
    // already in tblOssubLicenses for this id.
    __w.Write("Software/licenses/LicenseActions.aspx?action=addos&id=");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 51387, 30, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write(int.Parse(Request["id"]));
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 51417, 96, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // rel ossoftware names the table below. The button's title says add software although the
    // button text reads Add operating system.
    __w.Write("\" title=\"add software\" class=\"AddForm btn\" rel=\"ossoftware\">   <img width=\"10\" h" +
    "eight=\"10\" src=\"");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 51513, 25, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write(GARTATRO.General.PathPrefix());
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 51538, 591, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // The header has four cells: icon, operating system, the class dummy id cell and delete.
    __w.Write("images/plus.png\" style=\"padding-top:2px\"/>&nbsp;Add operating system</a>\r\n</div>\r\n<table id=\"ossoftware\" class=\"tableList\">\r\n<thead><tr><th></th><th>Operating system</th><th class=\"dummy\"></th><th width=\"16\"></th></tr></thead>\r\n<tbody>\r\n");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 52129, 43, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // Each row needs the OS and OSLicensesubid columns.
    foreach(DataRow dr in Dtresults.Rows){
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 52172, 68, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write("          \r\n                <tr>\r\n                    <td><img src=\"");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 52240, 25, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write(GARTATRO.General.PathPrefix());
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 52265, 80, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write("images/os.png\" width=\"16\" height=\"16\"/></td>\r\n                    <td axis=\"OS\">");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 52345, 13, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // The OS name is encoded as in the picker list.
    __w.Write(HttpUtility.HtmlEncode(dr["OS"]));
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 52358, 67, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write("</td>\r\n                    <td axis=\"OSLicensesubid\" class=\"dummy\">");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 52425, 25, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // OSLicensesubid is the row's record id, kept in the class dummy cell with the matching axis.
    __w.Write(HttpUtility.HtmlEncode(dr["OSLicensesubid"]));
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 52450, 134, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write("</td>\r\n                     <td style=\"text-align: center;\"><a href=\"#\" rel=\"delosso" +
    "ftware\" class=\"table-action-deletelink\"><img src=\"");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 52584, 25, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write(GARTATRO.General.PathPrefix());
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 52609, 97, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write("images/delete16.png\" width=\"16\" height=\"16\"/></a></td>\r\n                </tr>\r" +
    "\n                  ");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 52706, 6, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    }
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 52712, 72, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write("\r\n                <tr class=\"dummy\">\r\n                    <td><img src=\"");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 52784, 25, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write(GARTATRO.General.PathPrefix());
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 52809, 296, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // The empty row repeats axis OS and OSLicensesubid with the delosssoftware delete link,
    // matching the data rows cell for cell.
    __w.Write("images/os.png\" width=\"16\" height=\"16\"/></td><td axis=\"OS\"></td><td axis=\"OSLicensesubid\" class=\"dummy\"></td><td style=\"text-align: center;\"><a href=\"#\" rel=\"delossoftware\" class=\"table-action-deletelink\"><img src=\"");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 53105, 25, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write(GARTATRO.General.PathPrefix());
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 53130, 121, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write("images/delete16.png\" width=\"16\" height=\"16\"/></a></td>\r\n                </tr>\r" +
    "\n\r\n            </tbody>\r\n        </table>\r\n");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 53251, 81, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    

    }else if(Request["action"] == "getosorders" && Request["id"] != ""){
    // Orders tab of an OS license. It mirrors the software orders tab with table id osorderstable,
    // links carrying to=os, id column OSLicensesuborderid and delete rel delosorder.
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 53332, 189, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // Registers the osorderstable configuration in window.tables the same way the software orders
    // tab registers orderstable, with the same precondition that window.tables exists.
    __w.Write("\r\n  <script type=\"text/javascript\">\r\n\r\n      window.tables[\"osorderstable\"] = MakeC" +
    "onfigtablesArray(\"#osorderstable\", \"LicenseActions.aspx\")[\"osorderstable\"];\r\n\r\n  </script" +
    ">\r\n\r\n   <a href=\"");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 53521, 25, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write(GARTATRO.General.PathPrefix());
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 53546, 63, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // The add link opens addorder with to=os ahead of the id. The addorder branch itself does not
    // read to.
    __w.Write("Software/licenses/LicenseActions.aspx?action=addorder&to=os&id=");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 53609, 30, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write(int.Parse(Request["id"]));
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 53639, 70, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write("\" title=\"add order\" class=\"AddForm btn\" rel=\"osorderstable\"><img src=\"");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 53709, 25, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write(GARTATRO.General.PathPrefix());
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 53734, 648, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // The header columns and their order are the same as the software orders table, so the two
    // tables line up column for column.
    __w.Write("images/plus.png\" width=\"10\" height=\"10\" style=\"padding-top:2px\"/>&nbsp;Add order</a>\r\n<table id=\"osorderstable\" class=\"tableList\">\r\n<thead><tr><th></th><th>Order date</th><th># Licenses</th><th>Price per license (");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 54382, 19, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write(HttpUtility.HtmlEncode(currentsymbol));
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 54401, 291, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write(")</th><th>Order nr</th><th>Comments</th><th>License key</th><th class=\"dummy\"></th><th width=\"16\"></th></tr></thead>\r\n<tbody>\r\n");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 54692, 43, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // Rows need the same columns as software orders, except that the id column is
    // OSLicensesuborderid.
    foreach(DataRow dr in Dtresults.Rows){
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 54735, 68, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write("          \r\n                <tr>\r\n                    <td><img src=\"");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 54803, 25, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write(GARTATRO.General.PathPrefix());
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 54828, 106, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write("images/page_edit.png\" width=\"16\" height=\"16\"></td>\r\n                    <td axis=" +
    "\"Orderdate\" class=\"date\">");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 54934, 67, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // Dates go through the same ToString() and FormatDateTime path as in the software orders tab.
    __w.Write(GARTATRO.CF.LicenseActions.FormatDateTime(dr["Orderdate"].ToString()));
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 55001, 64, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write("</td>\r\n                    <td axis=\"Nrlicenses\" class=\"digits\">");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 55065, 21, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // Nrlicenses is again written through the object overload without encoding, as in the software
    // orders tab.
    __w.Write(dr["Nrlicenses"]);
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 55086, 75, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write("</td>\r\n                    <td axis=\"Priceperlicense\" class=\"tempCurrency\">");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 55161, 67, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write(FormatCurrency(dr["Priceperlicense"].ToString(), currentsymbol));
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 55228, 50, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write("</td>\r\n                    <td axis=\"Ordernumber\">");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 55278, 22, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write(HttpUtility.HtmlEncode(dr["Ordernumber"]));
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 55300, 47, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write("</td>\r\n                    <td axis=\"Comments\">");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 55347, 19, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write(HttpUtility.HtmlEncode(dr["Comments"]));
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 55366, 49, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write("</td>\r\n                    <td axis=\"Licensekey\">");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 55415, 21, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write(HttpUtility.HtmlEncode(dr["Licensekey"]));
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 55436, 72, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write("</td>\r\n                    <td class=\"dummy\" axis=\"OSLicensesuborderid\">");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 55508, 30, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // The hidden id cell's axis is OSLicensesuborderid, the name the row's record id goes under.
    __w.Write(HttpUtility.HtmlEncode(dr["OSLicensesuborderid"]));
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 55538, 130, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write("</td>\r\n                    <td style=\"text-align: center;\"><a href=\"#\" rel=\"delosord" +
    "er\" class=\"table-action-deletelink\"><img src=\"");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 55668, 25, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write(GARTATRO.General.PathPrefix());
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 55693, 97, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write("images/delete16.png\" width=\"16\" height=\"16\"/></a></td>\r\n                </tr>\r" +
    "\n                  ");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 55790, 6, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    }
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 55796, 92, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write("\r\n                  \r\n                <tr class=\"dummy\">\r\n                    <td><img" +
    " src=\"");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 55888, 25, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write(GARTATRO.General.PathPrefix());
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 55913, 593, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // The empty row keeps all nine cells, ending with the delosorder link.
    __w.Write("images/page_edit.png\" width=\"16\" height=\"16\"/></td><td axis=\"Orderdate\" class=\"date\"></td><td axis=\"Nrlicenses\" class=\"digits\"></td><td axis=\"Priceperlicense\" class=\"tempCurrency\"></td><td axis=\"Ordernumber\"></td><td axis=\"Comments\"></td><td axis=\"Licensekey\"></td><td class=\"dummy\" axis=\"OSLicensesuborderid\"></td><td style=\"text-align: center;\"><a href=\"#\" rel=\"delosorder\" class=\"table-action-deletelink\"><img src=\"");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 56506, 25, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write(GARTATRO.General.PathPrefix());
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 56531, 141, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write("images/delete16.png\" width=\"16\" height=\"16\"/></a></td>\r\n                </tr>\r" +
    "\n                  \r\n\r\n            </tbody>\r\n        </table>\r\n");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 56672, 79, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    

    }else if(Request["action"] == "getosdocs" && Request["id"] != ""){
    // Documents tab of an OS license. It has an add link to adddoc with to=os, rows whose names
    // link to getosdocfile, and its own upload frame.
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 56751, 1416, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write("\r\n<a href=\"");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 58167, 25, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write(GARTATRO.General.PathPrefix());
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 58192, 61, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // to=os comes before id in this link, while the SQL documents tab appends to=sql after the id.
    // Query order makes no difference to how the values are read.
    __w.Write("Software/licenses/LicenseActions.aspx?action=adddoc&to=os&id=");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 58253, 30, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write(int.Parse(Request["id"]));
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 58283, 60, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // This link has no class attribute, unlike the getdocs link with class btn. Its id addocdos
    // and rel docstableos mark it.
    __w.Write("\" id=\"addocdos\" title=\"add doc\" rel=\"docstableos\"><img src=\"");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 58343, 25, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write(GARTATRO.General.PathPrefix());
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 58368, 624, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // docstableos uses the same five-column layout as the software documents table.
    __w.Write("images/plus.png\" width=\"10\" height=\"10\" style=\"padding-top:2px\"/>&nbsp;Add document</a>\r\n<table id=\"docstableos\" class=\"tableList\">\r\n<thead><tr><th></th><th>Document</th><th class=\"dummy\"></th><th>Comments</th><th width=\"16\"></th></tr></thead>\r\n<tbody>\r\n");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 58992, 43, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // Rows need Doclink, Docname and Comments, as in the software documents tab.
    foreach(DataRow dr in Dtresults.Rows){
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 59035, 68, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write("          \r\n                <tr>\r\n                    <td><img src=\"");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 59103, 25, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write(GARTATRO.General.PathPrefix());
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 59128, 124, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // Document names link to getosdocfile relative to the page, with the encoded Doclink as id.
    __w.Write("images/file.png\" width=\"16\" height=\"16\"/></td>\r\n                    <td><a href=\"" +
    "LicenseActions.aspx?action=getosdocfile&id=");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 59252, 18, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write(HttpUtility.HtmlEncode(dr["Doclink"]));
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 59270, 2, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write("\">");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 59272, 18, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write(HttpUtility.HtmlEncode(dr["Docname"]));
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 59290, 72, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write("</a></td>\r\n                    <td axis=\"LicensesubdocID\" class=\"dummy\">");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 59362, 17, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // The hidden cell's axis is LicensesubdocID, the same name the software documents table uses,
    // filled with Doclink again.
    __w.Write(HttpUtility.HtmlEncode(dr["Doclink"]));
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 59379, 47, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write("</td>\r\n                    <td axis=\"Comments\">");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 59426, 19, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write(HttpUtility.HtmlEncode(dr["Comments"]));
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 59445, 128, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write("</td>\r\n                    <td style=\"text-align: center;\"><a href=\"#\" rel=\"delosdoc\"" +
    " class=\"table-action-deletelink\"><img src=\"");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 59573, 25, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write(GARTATRO.General.PathPrefix());
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 59598, 95, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write("images/delete16.png\" width=\"16\" height=\"16\"/></a></td>\r\n                </tr>\r" +
    "\n                ");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 59693, 6, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    }
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 59699, 72, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write("\r\n                <tr class=\"dummy\">\r\n                    <td><img src=\"");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 59771, 25, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write(GARTATRO.General.PathPrefix());
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 59796, 315, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write("images/file.png\" width=\"16\" height=\"16\"/></td><td></td><td axis=\"LicensesubdocID\" class=\"dummy\"></td><td axis=\"Comments\"></td><td style=\"text-align: center;\"><a href=\"#\" rel=\"delosdoc\" class=\"table-action-deletelink\"><img src=\"");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 60111, 25, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write(GARTATRO.General.PathPrefix());
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 60136, 178, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // Closes the table and adds div frfileuploados with an iframe. It has no scrolling attribute,
    // unlike the software documents iframe.
    __w.Write("images/delete16.png\" width=\"16\" height=\"16\"/></a></td>\r\n                </tr>\r" +
    "\n            </tbody>\r\n        </table>\r\n\r\n<div id=\"frfileuploados\">\r\n<iframe ></iframe>\r" +
    "\n</div>\r\n\r\n");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 60314, 83, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    

    }else if(Request["action"] == "addsqllicense" && !IsPostBack){
    // Add-SQL-license dialog, shown only on a first request. It writes a script block, a style
    // rule that removes the padding of #DialogLoader, and the server form at index 6.
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 60397, 247, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // The script block holds only a JavaScript comment, so it runs nothing. The style rule is the
    // part of this literal that takes effect.
    __w.Write("\r\n  \r\n  <script type=\"text/javascript\">\r\n      //$(\".ui-dialog-buttonset\").children" +
    "().first().find(\".ui-button-text\").html(\"Add\");\r\n  </script>\r\n  <style type=\"text/css\">\r" +
    "\n      #DialogLoader {\r\n        padding: 0px;\r\n      }      \r\n  </style>\r\n\r\n");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    // Control 6 is the SQL license form, rendered after the style rule.
    parameterContainer.Controls[6].RenderControl(__w);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 61054, 9, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write("\r\n  \r\n   ");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 61063, 96, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    

    }else if(Request["action"] == "getsqlinfo" && !IsPostBack && Request["id"] != ""){
    // SQL license detail tab, shown only on a first request with a non-empty id. It sets up date
    // pickers document-wide, writes Save and Cancel with rel Form6, then the type script and the
    // server form at index 7.
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 61159, 88, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // The datepicker selector here is document-wide, as in addorder, not limited to one form as in
    // getinfo.
    __w.Write("\r\n<script type=\"text/javascript\">\r\n    \r\n    $(\".datepicker\").datepicker({ dateFor" +
    "mat: \'");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 61247, 36, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write(GARTATRO.User.Current().JDateFormat);
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 61283, 14, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write("\', firstDay: \'");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 61297, 39, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write(GARTATRO.User.Current().Firstdayofweek);
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 61336, 1462, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // rel Form6 names the form these buttons belong to. Both links return to getsqlinfo for the
    // same id.
    __w.Write("' });\r\n</script>\r\n<div class=\"tabbuttons\"><a class=\"btn savetab\" rel=\"Form6\" href=\"");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 62798, 27, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write(GARTATRO.General.PathPrefix());
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 62825, 59, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write("Software/licenses/LicenseActions.aspx?action=getsqlinfo&id=");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 62884, 31, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write(int.Parse(Request["id"]));
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 62915, 335, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // Cancel mirrors Save's URL and rel and differs only by class canceltab.
    __w.Write("\">Save</a> <a class=\"btn canceltab\" rel=\"Form6\" href=\"");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 63250, 27, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write(GARTATRO.General.PathPrefix());
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 63277, 59, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write("Software/licenses/LicenseActions.aspx?action=getsqlinfo&id=");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 63336, 31, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write(int.Parse(Request["id"]));
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 63367, 2789, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write("\">Cancel</a></div>\r\n");
    // the type's script, lost with this chunk, written plainly: the fields a licence type uses (enabled, so that Save posts them) and
    // their labels, as the form below renders them for the stored type, follow the type picked (and Servers share CALs)
    __w.Write(@"<script type=""text/javascript"">
    $(""#LicenseTypeSQL, #SharedCALs"").change(function () {
        var type = $(""#LicenseTypeSQL"").val(), use = function (id, on) { $(""#"" + id).prop(""disabled"", !on).closest(""tr"").toggleClass(""disabled"", !on); };
        use(""PriceperlicenseSQL"", type == ""1"" || type == ""4"");
        use(""SharedCALs"", type == ""4"");
        use(""NrOfTerms"", type != ""1"" && type != ""5"");
        use(""PricePerTerm"", type != ""1"");
        use(""LicenseExpirationSQL"", type == ""5"");
        $(""#lblNrOfTerms"").text({ ""2"": ""Processors per server:"", ""3"": ""Cores per server:"", ""4"": $(""#SharedCALs"").is("":checked"") ? ""# CALs:"" : ""CALs per server:"", ""5"": ""# Months:"" }[type] || ""# Developers:"");
        $(""#lblPricePerTerm"").text(""Price / "" + ({ ""2"": ""Processor"", ""3"": ""Core"", ""4"": ""CAL"", ""5"": ""Month"" }[type] || ""Server"") + "":"");
    });
</script>
");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    // Control 7 is rendered after the script that reacts to its type and CAL fields.
    parameterContainer.Controls[7].RenderControl(__w);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 73334, 10, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write("\r\n\r\n\r\n    ");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 73344, 78, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    

    }else if(Request["action"] == "getsqldocs" && Request["id"] != ""){
    // Documents tab of a SQL license. It has an add link to adddoc with to=sql, rows linking to
    // getsqldocfile, and an upload frame. There is no IsPostBack test.
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 73422, 1402, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write("\r\n<a href=\"");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 74824, 25, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write(GARTATRO.General.PathPrefix());
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 74849, 55, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write("Software/licenses/LicenseActions.aspx?action=adddoc&id=");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 74904, 30, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write(int.Parse(Request["id"]));
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 74934, 81, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // The to=sql suffix is written right after the parsed id, giving for example
    // ...action=adddoc&id=42&to=sql. The link has class btn but not AddForm.
    __w.Write("&to=sql\" id=\"addsqldoc\" title=\"add doc\" class=\"btn\" rel=\"docstablesql\"><img src=\"");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 75015, 25, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write(GARTATRO.General.PathPrefix());
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 75040, 648, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // docstablesql has the same five-column layout as the other document tables.
    __w.Write("images/plus.png\" width=\"10\" height=\"10\" style=\"padding-top:2px\"/>&nbsp;Add document</a>\r\n<table id=\"docstablesql\" class=\"tableList\">\r\n<thead><tr><th></th><th>Document</th><th class=\"dummy\"></th><th>Comments</th><th width=\"16\"></th></tr></thead>\r\n<tbody>\r\n");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 75688, 43, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // Rows need Doclink, Docname and Comments.
    foreach(DataRow dr in Dtresults.Rows){
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 75731, 68, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write("          \r\n                <tr>\r\n                    <td><img src=\"");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 75799, 25, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write(GARTATRO.General.PathPrefix());
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 75824, 125, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // Names link to getsqldocfile relative to the page, again with the encoded Doclink as id.
    __w.Write("images/file.png\" width=\"16\" height=\"16\"/></td>\r\n                    <td><a href=\"" +
    "LicenseActions.aspx?action=getsqldocfile&id=");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 75949, 18, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write(HttpUtility.HtmlEncode(dr["Doclink"]));
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 75967, 2, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write("\">");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 75969, 18, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write(HttpUtility.HtmlEncode(dr["Docname"]));
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 75987, 69, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // The hidden cell's axis is LicensedocID here, not LicensesubdocID as in the software and OS
    // document tables.
    __w.Write("</a></td>\r\n                    <td axis=\"LicensedocID\" class=\"dummy\">");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 76056, 18, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write(HttpUtility.HtmlEncode(dr["Doclink"]));
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 76074, 47, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write("</td>\r\n                    <td axis=\"Comments\">");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 76121, 19, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write(HttpUtility.HtmlEncode(dr["Comments"]));
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 76140, 129, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write("</td>\r\n                    <td style=\"text-align: center;\"><a href=\"#\" rel=\"delsqldoc" +
    "\" class=\"table-action-deletelink\"><img src=\"");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 76269, 25, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write(GARTATRO.General.PathPrefix());
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 76294, 95, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write("images/delete16.png\" width=\"16\" height=\"16\"/></a></td>\r\n                </tr>\r" +
    "\n                ");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 76389, 6, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    }
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 76395, 72, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write("\r\n                <tr class=\"dummy\">\r\n                    <td><img src=\"");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 76467, 25, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write(GARTATRO.General.PathPrefix());
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 76492, 313, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write("images/file.png\" width=\"16\" height=\"16\"/></td><td></td><td axis=\"LicensedocID\" class=\"dummy\"></td><td axis=\"Comments\"></td><td style=\"text-align: center;\"><a href=\"#\" rel=\"delsqldoc\" class=\"table-action-deletelink\"><img src=\"");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 76805, 25, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write(GARTATRO.General.PathPrefix());
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 76830, 204, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // Closes the table and adds div frfileuploadsql with its iframe.
    __w.Write("images/delete16.png\" width=\"16\" height=\"16\"/></a></td>\r\n                </tr>\r" +
    "\n                  \r\n\r\n            </tbody>\r\n        </table>\r\n\r\n<div id=\"frfileuploadsql\">" +
    "\r\n<iframe></iframe>\r\n</div>\r\n  \r\n\r\n");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 77034, 79, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    

    }else if(Request["action"] == "getsqlorders" && Request["id"] != ""){
    // Orders tab of a SQL license. It writes the order buttons allowed for the license's type,
    // then a server-orders table and an orders table built from the same Dtresults. The second
    // table's headings depend on the type.
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 77113, 326, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // The tabbuttons div is opened before the type query. If that query throws, only this much of
    // the fragment has been written.
    __w.Write("\r\n<div class=\"tabbuttons\">\r\n");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 77439, 266, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    
    // Reads the license's type before any button is written, because the buttons and the second
    // table's headings depend on it.
    string query = "SELECT LicenseType FROM tblSqlLicenses WHERE LicenseID=@id";

    // This id is passed as the raw request string, not an int from int.Parse as in the other
    // queries, so the query receives the text that arrived, for example "42".
    System.Data.IDbDataParameter[] paramarr = new System.Data.IDbDataParameter[]{
      GARTATRO.DB.NewDBParameter("@id", Request["id"])
    };
    
    // Rows[0][0] is the first column of the first row. With no license of that id, Rows[0] throws
    // IndexOutOfRangeException. A NULL type becomes the empty string: it is neither "1" nor "4",
    // so it gets the plain Add order button and the default headings.
    string licenseType = GARTATRO.DB.ExecuteDataset( query , paramarr).Rows[0][0].ToString();

    // Every type except "1", including the empty string, gets a plain order button. It opens
    // addorder with to=sql, and its rel names sqlorderstable.
    if(licenseType!="1"){
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 77705, 9, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write("<a href=\"");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 77714, 25, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write(GARTATRO.General.PathPrefix());
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 77739, 64, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // The link carries to=sql before the id and no type value, which distinguishes it from the
    // server-order link below.
    __w.Write("Software/licenses/LicenseActions.aspx?action=addorder&to=sql&id=");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 77803, 31, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write(int.Parse(Request["id"]));
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 77834, 98, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // The inline margin spaces this button from the server-order button that may follow.
    __w.Write("\"title=\"add order\" class=\"AddForm btn\" rel=\"sqlorderstable\" style=\"margin-right: 1" +
    "0px;\"><img src=\"");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 77932, 25, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write(GARTATRO.General.PathPrefix());
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 77957, 84, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write("images/plus.png\" width=\"10\" height=\"10\" style=\"padding-top:2px\"/>&nbsp;Add order</" +
    "a>");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 78041, 71, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    
    }
    // Types "1" and "4" also get a server-order button. Traced: type 1 shows only the server
    // button, type 4 shows both, and types 2, 3 and 5 show only the plain one.
    if(licenseType=="1" || licenseType=="4"){
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 78112, 9, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write("<a href=\"");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 78121, 25, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write(GARTATRO.General.PathPrefix());
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 78146, 76, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // type=server is what sets this link apart from the plain order link, and its rel names
    // sqlserverorderstable.
    __w.Write("Software/licenses/LicenseActions.aspx?action=addorder&to=sql&type=server&id=");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 78222, 31, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write(int.Parse(Request["id"]));
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 78253, 77, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write("\" title=\"add order\" class=\"AddForm btn\" rel=\"sqlserverorderstable\"><img src=\"");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 78330, 25, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write(GARTATRO.General.PathPrefix());
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 78355, 91, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // The button reads Add server order, to match the server-orders table below.
    __w.Write("images/plus.png\" width=\"10\" height=\"10\" style=\"padding-top:2px\"/>&nbsp;Add server" +
    " order</a>");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 78446, 7, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    
    }
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 78453, 596, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // The server-orders table is written for every type, even those that get no server button. Its
    // heading uses # Servers and Price/server with the encoded currency symbol.
    __w.Write("\r\n</div>\r\n<table id=\"sqlserverorderstable\" class=\"tableList\">\r\n<thead><tr><th></th><th class=\"dummy\"></th><th>Order date</th><th># Servers</th><th>Price/server (");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 79049, 19, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write(HttpUtility.HtmlEncode(currentsymbol));
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 79068, 251, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // The header ends with the class dummy id column and the delete column, matching the row
    // layout.
    __w.Write(")</th>\r\n                  <th>Order nr</th>\r\n                  <th>Comments</th>\r\n   " +
    "               <th class=\"dummy\"></th>\r\n                  <th width=\"16\"></th>\r\n              " +
    "      \r\n            </tr></thead>\r\n            <tbody>\r\n                ");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 79319, 114, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // Both tables read the same Dtresults and split it on ServerOrder. Rows where it parses true
    // go into this table and the rest into sqlorderstable, so each row appears in exactly one of
    // them.
    foreach(DataRow dr in Dtresults.Rows){
        // bool.Parse accepts only "True" or "False", in any case and with surrounding whitespace.
        // A DBNull ServerOrder gives "" and throws FormatException mid-table; a bit column read as
        // a bool gives True or False and parses.
        if(bool.Parse(dr["ServerOrder"].ToString())){
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 79433, 67, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write("         \r\n                <tr>\r\n                    <td><img src=\"");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 79500, 25, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write(GARTATRO.General.PathPrefix());
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 79525, 171, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // Rows in this table carry a class dummy serverorder cell fixed at 1, while sqlorderstable
    // rows carry 0. Each row therefore records which kind of order it is.
    __w.Write("images/page_edit.png\" width=\"16\" height=\"16\"></td>\r\n                    <td class=" +
    "\"dummy\" axis=\"serverorder\">1</td>\r\n                    <td axis=\"Orderdate\" class=\"date\">");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 79696, 67, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write(GARTATRO.CF.LicenseActions.FormatDateTime(dr["Orderdate"].ToString()));
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 79763, 64, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write("</td>\r\n                    <td axis=\"Nrlicenses\" class=\"digits\">");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 79827, 21, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // Unlike the software and OS order tables, Nrlicenses is HTML-encoded here.
    __w.Write(HttpUtility.HtmlEncode(dr["Nrlicenses"]));
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 79848, 75, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write("</td>\r\n                    <td axis=\"Priceperlicense\" class=\"tempCurrency\">");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 79923, 68, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write(FormatCurrency(dr["Priceperlicense"].ToString(), currentsymbol));
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 79991, 50, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write("</td>\r\n                    <td axis=\"Ordernumber\">");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 80041, 22, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write(HttpUtility.HtmlEncode(dr["Ordernumber"]));
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 80063, 47, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write("</td>\r\n                    <td axis=\"Comments\">");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 80110, 19, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write(HttpUtility.HtmlEncode(dr["Comments"]));
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 80129, 67, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write("</td>\r\n                    <td class=\"dummy\" axis=\"Licenseorderid\">");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 80196, 25, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // Licenseorderid is the row's record id for both SQL order tables.
    __w.Write(HttpUtility.HtmlEncode(dr["Licenseorderid"]));
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 80221, 131, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write("</td>\r\n                    <td style=\"text-align: center;\"><a href=\"#\" rel=\"delsqlor" +
    "der\" class=\"table-action-deletelink\"><img src=\"");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 80352, 25, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write(GARTATRO.General.PathPrefix());
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 80377, 97, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write("images/delete16.png\" width=\"16\" height=\"16\"/></a></td>\r\n                </tr>\r" +
    "\n                  ");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 80474, 30, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    }
    }
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 80504, 74, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // The empty row for server orders follows the loop and is written even when no row is a server
    // order.
    __w.Write("  \r\n                <tr class=\"dummy\">\r\n                    <td><img src=\"");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 80578, 25, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write(GARTATRO.General.PathPrefix());
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 80603, 604, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // The empty row also holds serverorder 1, so it is shaped like the server-order rows above it.
    __w.Write("images/page_edit.png\" width=\"16\" height=\"16\"/></td><td class=\"dummy\" axis=\"serverorder\">1</td><td axis=\"Orderdate\" class=\"date\"></td><td axis=\"Nrlicenses\" class=\"digits\"></td><td axis=\"Priceperlicense\" class=\"tempCurrency\"></td><td axis=\"Ordernumber\"></td><td axis=\"Comments\"></td><td class=\"dummy\" axis=\"Licenseorderid\"></td><td style=\"text-align: center;\"><a href=\"#\" rel=\"delsqlorder\" class=\"table-action-deletelink\"><img src=\"");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 81207, 25, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write(GARTATRO.General.PathPrefix());
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 81232, 690, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // The second table starts. Its quantity heading is left open so the switch below can fill it
    // from the license type.
    __w.Write("images/delete16.png\" width=\"16\" height=\"16\"/></a></td>\r\n</tr>\r\n</tbody>\r\n</table>\r\n<table id=\"sqlorderstable\" class=\"tableList\">\r\n<thead><tr><th></th><th class=\"dummy\"></th><th>Order date</th><th>");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 81922, 138, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    
    // The quantity heading follows the type: "2" gives #Processors, "3" #Cores, "4" #CALs, "5"
    // #Months, and any other value, including "1" and the empty string, gives #Developers.
    switch(licenseType){
        case "2":{
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 82060, 11, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // Each case keeps the alternation: it closes the span before its literal, writes the literal
    // in its own span, and opens one more that the End after the switch closes.
    __w.Write("#Processors");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 82071, 131, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    
            break;
        }            
        case "3":{
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 82202, 6, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write("#Cores");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 82208, 131, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    
            break;
        }
        case "4":{
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 82339, 5, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write("#CALs");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 82344, 131, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    
            break;
        }
        case "5":{
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 82475, 7, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write("#Months");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 82482, 131, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    
            break;
        }
        default:{
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 82613, 11, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write("#Developers");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 82624, 82, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    
            break;
        }
    }
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 82706, 55, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // Closes the quantity heading and starts the price heading, which the second switch completes.
    __w.Write("\r\n                  </th>\r\n                  <th>Price/");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 82761, 137, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // The price heading uses the singular of the same unit: type "3" gives Price/core and type "1"
    // gives Price/developer, each followed by the currency symbol in parentheses.
    switch(licenseType){
        case "2":{
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 82898, 9, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write("processor");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 82907, 131, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    
            break;
        }            
        case "3":{
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 83038, 4, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write("core");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 83042, 131, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    
            break;
        }
        case "4":{
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 83173, 3, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write("CAL");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 83176, 131, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    
            break;
        }
        case "5":{
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 83307, 5, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write("month");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 83312, 131, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    
            break;
        }
        default:{
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 83443, 9, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write("developer");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 83452, 81, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    
            break;
        }
    }
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 83533, 22, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // Opens the parentheses around the encoded currency symbol.
    __w.Write("\r\n                   (");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 83555, 19, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // The currency symbol is HTML-encoded here, as in the server-orders heading.
    __w.Write(HttpUtility.HtmlEncode(currentsymbol));
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 83574, 251, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write(")</th>\r\n                  <th>Order nr</th>\r\n                  <th>Comments</th>\r\n   " +
    "               <th class=\"dummy\"></th>\r\n                  <th width=\"16\"></th>\r\n              " +
    "      \r\n            </tr></thead>\r\n            <tbody>\r\n                ");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 83825, 137, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // Second pass over the same rows, keeping only those whose ServerOrder parses false.
    foreach(DataRow dr in Dtresults.Rows){
        // The negated parse throws on the same values as the server-orders loop; a row that passed
        // there parses again here.
        if(!bool.Parse(dr["ServerOrder"].ToString())){
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 83962, 64, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write("      \r\n                <tr>\r\n                    <td><img src=\"");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 84026, 25, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write(GARTATRO.General.PathPrefix());
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 84051, 171, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // These rows carry serverorder 0 in their class dummy cell.
    __w.Write("images/page_edit.png\" width=\"16\" height=\"16\"></td>\r\n                    <td class=" +
    "\"dummy\" axis=\"serverorder\">0</td>\r\n                    <td axis=\"Orderdate\" class=\"date\">");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 84222, 69, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write(GARTATRO.CF.LicenseActions.FormatDateTime(dr["Orderdate"].ToString()));
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 84291, 64, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write("</td>\r\n                    <td axis=\"Nrlicenses\" class=\"digits\">");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 84355, 22, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // Nrlicenses is encoded here as in the server-orders table.
    __w.Write(HttpUtility.HtmlEncode(dr["Nrlicenses"]));
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 84377, 75, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write("</td>\r\n                    <td axis=\"Priceperlicense\" class=\"tempCurrency\">");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 84452, 68, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write(FormatCurrency(dr["Priceperlicense"].ToString(), currentsymbol));
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 84520, 50, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write("</td>\r\n                    <td axis=\"Ordernumber\">");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 84570, 23, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write(HttpUtility.HtmlEncode(dr["Ordernumber"]));
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 84593, 47, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write("</td>\r\n                    <td axis=\"Comments\">");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 84640, 20, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write(HttpUtility.HtmlEncode(dr["Comments"]));
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 84660, 67, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write("</td>\r\n                    <td class=\"dummy\" axis=\"Licenseorderid\">");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 84727, 26, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write(HttpUtility.HtmlEncode(dr["Licenseorderid"]));
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 84753, 131, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write("</td>\r\n                    <td style=\"text-align: center;\"><a href=\"#\" rel=\"delsqlor" +
    "der\" class=\"table-action-deletelink\"><img src=\"");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 84884, 25, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write(GARTATRO.General.PathPrefix());
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 84909, 95, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write("images/delete16.png\" width=\"16\" height=\"16\"/></a></td>\r\n                </tr>\r" +
    "\n                ");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 85004, 31, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    }
    }
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 85035, 92, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // The empty row for the non-server orders follows, written even when every row was a server
    // order.
    __w.Write("\r\n                  \r\n                <tr class=\"dummy\">\r\n                    <td><im" +
    "g src=\"");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 85127, 25, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write(GARTATRO.General.PathPrefix());
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 85152, 604, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // The empty row holds serverorder 0, matching the rows of this table.
    __w.Write("images/page_edit.png\" width=\"16\" height=\"16\"/></td><td class=\"dummy\" axis=\"serverorder\">0</td><td axis=\"Orderdate\" class=\"date\"></td><td axis=\"Nrlicenses\" class=\"digits\"></td><td axis=\"Priceperlicense\" class=\"tempCurrency\"></td><td axis=\"Ordernumber\"></td><td axis=\"Comments\"></td><td class=\"dummy\" axis=\"Licenseorderid\"></td><td style=\"text-align: center;\"><a href=\"#\" rel=\"delsqlorder\" class=\"table-action-deletelink\"><img src=\"");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 85756, 25, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write(GARTATRO.General.PathPrefix());
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 85781, 143, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write("images/delete16.png\" width=\"16\" height=\"16\"/></a></td>\r\n                </tr>\r" +
    "\n                  \r\n\r\n            </tbody>\r\n        </table>\r\n\r\n");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 85924, 80, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    

    }else if(Request["action"] == "getsqlservers" && Request["id"] != ""){
    // Servers tab of a SQL license. It has an Add server button that opens the addsqlserver
    // dialog, an info icon and a table of the Dtresults rows. There is no IsPostBack test.
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 86004, 310, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write("\r\n<div class=\"tabbuttons\">\r\n<a href=\"");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 86314, 25, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write(GARTATRO.General.PathPrefix());
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 86339, 61, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // The add link opens addsqlserver for the same id, and its rel names editsservers, the table
    // below.
    __w.Write("Software/licenses/LicenseActions.aspx?action=addsqlserver&id=");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 86400, 30, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write(int.Parse(Request["id"]));
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 86430, 93, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write("\" title=\"add server\" class=\"AddForm btn\" rel=\"editsservers\"><img width=\"10\" heigh" +
    "t=\"10\" src=\"");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 86523, 25, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write(GARTATRO.General.PathPrefix());
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 86548, 124, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // The info icon's title states that the table lists the servers this license covers.
    __w.Write("images/plus.png\" style=\"padding-top:2px\"/>&nbsp;Add server</a>\r\n   <img class=\"infoI" +
    "mageBalloon\" style=\"cursor: help;\" src=\"");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 86672, 25, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write(GARTATRO.General.PathPrefix());
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 86697, 942, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // The header has five cells: icon, server, the class dummy id cell, asset and delete.
    __w.Write("images/info.png\" alt=\"\" title=\"The servers this license covers\"/>\r\n</div>\r\n<table id=\"editsservers\" class=\"tableList\">\r\n<thead><tr><th></th><th>Server</th><th class=\"dummy\"></th><th>Asset</th><th width=\"16\"></th></tr></thead>\r\n<tbody>\r\n");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 87639, 95, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // Each row needs the Name, SubServerID and AssetName columns. With zero rows neither the check
    // nor the loop body writes anything, and only the empty row follows.
    if (Dtresults.Rows.Count > 0) {foreach(DataRow dr in Dtresults.Rows){
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 87734, 89, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write("          \r\n                <tr>\r\n                    <td style=\"width: 16px;\"><im" +
    "g src=\"");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 87823, 25, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write(GARTATRO.General.PathPrefix());
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 87848, 91, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // The sqlserver16 icon is fixed at 16 by 16, and its cell width is set inline.
    __w.Write("images/sqlserver16.png\" width=\"16\" height=\"16\"/></td>\r\n                    <td axi" +
    "s=\"Name\">");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 87939, 15, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write(HttpUtility.HtmlEncode(dr["Name"]));
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 87954, 64, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write("</td>\r\n                    <td axis=\"SubServerID\" class=\"dummy\">");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 88018, 22, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // SubServerID is the row's record id, kept in the hidden cell.
    __w.Write(HttpUtility.HtmlEncode(dr["SubServerID"]));
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 88040, 48, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write("</td>\r\n                    <td axis=\"AssetName\">");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 88088, 20, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // AssetName is encoded like the server name.
    __w.Write(HttpUtility.HtmlEncode(dr["AssetName"]));
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 88108, 144, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write("</td>\r\n                    <td style=\"text-align: center;width: 16px;\"><a href=\"#\" re" +
    "l=\"delsqlserver\" class=\"table-action-deletelink\"><img src=\"");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 88252, 25, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write(GARTATRO.General.PathPrefix());
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 88277, 97, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write("images/delete16.png\" width=\"16\" height=\"16\"/></a></td>\r\n                </tr>\r" +
    "\n                  ");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 88374, 31, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    }}
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 88405, 93, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // The empty server row follows the loop with the same icon and the same axis names: Name,
    // SubServerID and AssetName.
    __w.Write("\r\n                <tr class=\"dummy\">\r\n                    <td style=\"width: 16px;" +
    "\"><img src=\"");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 88498, 25, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write(GARTATRO.General.PathPrefix());
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 88523, 383, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write("images/sqlserver16.png\" width=\"16\" height=\"16\"/></td><td axis=\"Name\"></td><td axis=\"SubServerID\" class=\"dummy\"></td><td axis=\"AssetName\"></td><td style=\"text-align: center;\"><a href=\"#\" rel=\"delsqlserver\" class=\"table-action-deletelink\"><img src=\"");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 88906, 25, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write(GARTATRO.General.PathPrefix());
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 88931, 132, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    __w.Write("images/delete16.png\" width=\"16\" height=\"16\"/></a></td>\r\n                </tr>\r" +
    "\n\r\n            </tbody>\r\n        </table>\r\n\r\n     \r\n\r\n");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 89063, 79, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    

    }else if(Request["action"] == "addsqlserver" && !IsPostBack){
    // Add-SQL-server dialog, shown only on a first request. It writes a hidden licenseid input, an
    // empty sqlserverlist table whose title holds the list URL, the script that fills it, and the
    // server form at index 8.
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 89142, 556, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // The hidden input uses id licenseid as in addsoftware. Only one of the two dialogs is in a
    // fragment at a time.
    __w.Write("\r\n<div id=\"addsqlserver\">\r\n<input type=\"hidden\" id=\"licenseid\" value=\"");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 89698, 30, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // As in addsoftware, the branch test does not look at id, so a missing id throws here after
    // the opening div has been written.
    __w.Write(int.Parse(Request["id"]));
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 89728, 4145, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // These three writes share one span with no pair of their own; the span opened just above is
    // closed after the script.
    __w.Write("\" />\r\n<table id=\"sqlserverlist\" class=\"tableList\" title=\"");
    // The table's title is built from the path prefix plus action=getsqllicenseslist. The script
    // reads it back as the URL to fetch, and the four header cells match the four cells it fills
    // per row.
    __w.Write(GARTATRO.General.PathPrefix());
    __w.Write("Software/licenses/LicenseActions.aspx?action=getsqllicenseslist\">\r\n<thead><tr><th></th><th>Version</th><th>Edition</th><th>Server</th></tr></thead>\r\n<tbody></tbody>\r\n</table>\r\n");
    // the list's script, lost with this chunk, written plainly as addsoftware's: the SQL Servers of active assets that no licence
    // covers (getsqllicenseslist's rows: check box, version, edition, asset), the checked rows kept in the form's selected as JSON
    // ([version, edition, asset] each), as AddSQLServers reads it
    __w.Write(@"
<script type=""text/javascript"">
    $.getJSON($(""#sqlserverlist"").attr(""title""), { sEcho: 1, iDisplayStart: 0, iDisplayLength: 100000 }, function (data) {
        var body = $(""#sqlserverlist tbody"").empty();
        $.each(data.aaData, function (i, row) {
            var tr = $(""<tr/>"").appendTo(body);
            for (var c = 0; c < 4; c++) $(""<td/>"").html(row[c]).appendTo(tr);
        });
    });
    $(""#sqlserverlist"").on(""change"", "".chksqlserv"", function () {
        $(""#selected"").val(JSON.stringify($(""#sqlserverlist .chksqlserv:checked"").map(function () {
            var td = $(this).closest(""tr"").children();
            return [[td.eq(1).text(), td.eq(2).text(), td.eq(3).text()]];
        }).get()));
    });
</script>
");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    // Control 8 follows the script inside the addsqlserver div, so its fields belong to the same
    // dialog as the list.
    parameterContainer.Controls[8].RenderControl(__w);
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 93973, 897, true};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    // Closes the addsqlserver div opened at the start of the branch.
    __w.Write("\r\n</div>\r\n");
    pageInspectorTracingParams = new object[] { __w };
    __PageInspector_EndRenderTracing(pageInspectorTracingParams);
    // Like every branch, this one ends with an open span that the final End closes.
    pageInspectorTracingParams = new object[] { __w, "/Software/licenses/LicenseActions.aspx", 94870, 6, false};
    __PageInspector_BeginRenderTracing(pageInspectorTracingParams);
    

    }
            // Closes the span left open by whichever branch ran, or the one opened at the top of
            // the method when no branch matched. Without this call one begin would stay unmatched
            // on every path.
            pageInspectorTracingParams = new object[] { __w };
            __PageInspector_EndRenderTracing(pageInspectorTracingParams);
        }
    }
}
