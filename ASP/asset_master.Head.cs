/*
 * Renders the head section for the asset pages. It writes the version-stamped script and icon
 * tags, then an inline script of jQuery click handlers for the asset's QR code, location,
 * deployment, rescan, disconnected-device and print actions. The method writes literal text to the
 * writer in order, filling in the path prefix, the web version and values from the request and the
 * DsAsset table. Server-side if blocks decide which script text reaches the browser, and one of
 * them also runs a database count while rendering. It ends by rendering the first child control of
 * the container it is given.
 */
#line 1 "asset.master.cs"
#line 1 "asset.master"
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using GARTATRO;






#line 1 "asset.master.cs"
namespace ASP {
    using System;
    using System.Data;
    using System.Xml.XPath;
    using System.Web;
    using System.Web.Caching;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    
    
#line 139 "asset.master"


    
    #line default
    #line hidden
    
    public partial class asset_master : global::assetmaster {
        
        /// <summary>
        /// Output order is the order of the Write calls, so moving a call moves its text in the
        /// page. The branches that read DsAsset.Rows[0] need the table to be filled with the
        /// current asset before rendering. parameterContainer must have at least one child control.
        /// </summary>
        private void __RenderContent1(global::System.Web.UI.HtmlTextWriter __w, global::System.Web.UI.Control parameterContainer) {
#line 373 "asset.master"
__w.Write("\r\n        <script src=\"js/ConfigTable.js.aspx?");
#line default
#line hidden
#line 419 "asset.master"
// The web version is added to the script URL as a query string, so a changed version gives a
// different URL for the same file.
__w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.General.GetWebversion(false)));

#line default
#line hidden
#line 448 "asset.master"
__w.Write("\" type=\"text/javascript\"></script>\r\n\t    <link href=\"images/");
#line default
#line hidden
#line 508 "asset.master"
// assetimage is written as it stands into the icon path under the images/ folder.
__w.Write(assetimage);

#line default
#line hidden
#line 523 "asset.master"
__w.Write("\" rel=\"shortcut icon\" type=\"image/png\" />\r\n        <script src=\"");

#line default
#line hidden
#line 6235 "asset.master"
// App URLs here and below are built as PathPrefix() followed by a relative path, for example the
// prefix plus "js/JSON2.js".
__w.Write(GARTATRO.General.PathPrefix());

#line default
#line hidden
#line 6260 "asset.master"
__w.Write("js/JSON2.js?");
#line default
#line hidden
#line 6272 "asset.master"
__w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.General.GetWebversion(false)));
#line default
#line hidden
#line 6300 "asset.master"
__w.Write("\" type=\"text/javascript\" language=\"javascript\"></script>\r\n        <script type=\"text/javascript\">\r\n            \r\n            ");
#line default
#line hidden
#line 6425 "asset.master"
 // The QR code, add-to-location and remove-location handlers are written only when the request
 // carries no value named "new". That block closes just before the background-colour line.
 if (this.Request["new"] == null) { 
#line default
#line hidden
#line 6458 "asset.master"
__w.Write("\r\n            $(document).on('click', '#qrcode', function (e) {\r\n                e.preventDefault();\r\n                var tmprow = new Array();\r\n                tmprow.push('");
#line default
#line hidden
#line 6632 "asset.master"
__w.Write(System.Web.HttpUtility.HtmlEncode(System.Web.HttpUtility.JavaScriptStringEncode(this.Request["AssetID"])));
#line default
#line hidden
#line 6655 "asset.master"
__w.Write("');\r\n                window.open('");

#line default
#line hidden
#line 6998 "asset.master"
__w.Write(GARTATRO.General.PathPrefix());

#line default
#line hidden
#line 7023 "asset.master"
__w.Write("AssetActions.aspx?action=getqrcodessingle&assetid=");

#line default
#line hidden
#line 7378 "asset.master"
// The QR click opens AssetActions with action getqrcodessingle for the same request AssetID.
__w.Write(System.Web.HttpUtility.HtmlEncode(System.Web.HttpUtility.JavaScriptStringEncode(this.Request["AssetID"])));
#line default
#line hidden
#line 7403 "asset.master"
__w.Write("');\r\n            });\r\n            $(document).on('click', '#addtolocation', function (e) {\r\n                e.preventDefault();\r\n                var prefix = '");

#line default
#line hidden
#line 7742 "asset.master"
__w.Write(GARTATRO.General.PathPrefix());

#line default
#line hidden
#line 7767 "asset.master"
__w.Write("';\r\n                ");

#line default
#line hidden
#line 8220 "asset.master"
 // Counts assets of type 66 other than this one, once per page request while rendering rather than
 // on each click. If the count is zero, the add-to-location click goes to Map.aspx with new=1 and
 // this asset's id. Otherwise it opens a dialog from AssetActions.
 if (int.Parse(GARTATRO.DB.ExecuteScalar("SELECT count(AssetID) FROM tblAssets WHERE Assettype=66 AND AssetID <> @thisid", new System.Data.IDbDataParameter[]{GARTATRO.DB.NewDBParameter("@thisid", this.Request["assetid"])}).ToString()) == 0) { 
#line default
#line hidden
#line 8405 "asset.master"
__w.Write("\r\n                window.location = '");
#line default
#line hidden
#line 8442 "asset.master"
__w.Write(GARTATRO.General.PathPrefix());

#line default
#line hidden
#line 8468 "asset.master"
__w.Write("Map.aspx?new=1&aid=");
#line default
#line hidden
#line 8487 "asset.master"
// The asset id here comes from row 0, column Assetid, of DsAsset, not from the request.
__w.Write(System.Web.HttpUtility.HtmlEncode(DsAsset.Rows[0]["Assetid"]));
#line default
#line hidden
#line 8520 "asset.master"
__w.Write("';\r\n                ");
#line default
#line hidden
#line 8540 "asset.master"
 } else { 
#line default
#line hidden
#line 8550 "asset.master"
__w.Write("\r\n                StandardDialog('");
#line default
#line hidden
#line default
#line hidden
#line 8584 "asset.master"
__w.Write(GARTATRO.General.PathPrefix());

#line default
#line hidden
#line 8609 "asset.master"
__w.Write("AssetActions.aspx?action=addtolocation&assetid=");
#line default
#line hidden
#line 8656 "asset.master"
__w.Write(System.Web.HttpUtility.HtmlEncode(DsAsset.Rows[0]["Assetid"]));

#line default
#line hidden
#line 8689 "asset.master"
// The function passed as the third argument sends the browser to location.aspx for this asset.
__w.Write("', 'Add to location', function () {\r\n                    {\r\n                        window.location = '");

#line default
#line hidden
#line 8975 "asset.master"
__w.Write(GARTATRO.General.PathPrefix());

#line default
#line hidden
#line 9001 "asset.master"
__w.Write("location.aspx?AssetID=");
#line default
#line hidden
#line 9023 "asset.master"
__w.Write(System.Web.HttpUtility.HtmlEncode(DsAsset.Rows[0]["Assetid"]));

#line default
#line hidden
#line 9056 "asset.master"
__w.Write("';\r\n                    }  \r\n                });\r\n                ");
#line default
#line hidden
#line 9122 "asset.master"
 } 
#line default
#line hidden
#line 9127 "asset.master"
__w.Write("\r\n            });\r\n            $(document).on('click', '#removelocation', function (e) {\r\n                e.preventDefault();\r\n                $.post('");

#line default
#line hidden
#line 9442 "asset.master"
__w.Write(GARTATRO.General.PathPrefix());

#line default
#line hidden
#line 9467 "asset.master"
__w.Write("AssetActions.aspx?action=removelocation&assetid=' + ");
#line default
#line hidden
#line 9519 "asset.master"
// The id is appended outside the quoted literal and joined with +, so the browser builds the final
// URL. The post then sends an empty body.
__w.Write(DsAsset.Rows[0]["Assetid"]);

#line default
#line hidden
#line 9550 "asset.master"
__w.Write(",'', function() {\r\n                            ");
#line default
#line hidden
#line 9597 "asset.master"
 // Currentpage is compared with the location page's type name. Only on that page does the remove
 // callback send the browser back to asset.aspx. The lines after this block run in both cases.
 if (Currentpage == "asp.location_aspx") { 
#line default
#line hidden
#line 9640 "asset.master"
__w.Write("\r\n                                window.location = '");
#line default
#line hidden
#line 9693 "asset.master"
__w.Write(GARTATRO.General.PathPrefix());

#line default
#line hidden
#line 9718 "asset.master"
__w.Write("asset.aspx?AssetID=");
#line default
#line hidden
#line 9737 "asset.master"
__w.Write(System.Web.HttpUtility.HtmlEncode(System.Web.HttpUtility.JavaScriptStringEncode(this.Request["AssetID"])));

#line default
#line hidden
#line 9762 "asset.master"
__w.Write("';\r\n                            ");
#line default
#line hidden
#line 9794 "asset.master"
 } 
#line default
#line hidden
#line 9800 "asset.master"
// After removal, the add-to-location link's container is shown again. The location text is
// replaced with an "Undefined" link to the report of assets without a location, plus a fresh
// add-to-location link.
__w.Write("\r\n                            $('#addtolocation').parent().parent().show();\r\n                            $('#assetlocation').html('<a href=\"");
#line default
#line hidden
#line 9940 "asset.master"
__w.Write(GARTATRO.General.PathPrefix());

#line default
#line hidden
#line 9965 "asset.master"
__w.Write("Report/report.aspx?det=web50nolocation&title=Assets%20without%20a%20location\">Undefined</a>&nbsp;<a id=\"addtolocation\" href=\"");
#line default
#line hidden
#line 10090 "asset.master"
__w.Write(GARTATRO.General.PathPrefix());

#line default
#line hidden
#line 10115 "asset.master"
__w.Write("AssetActions.aspx?action=addtolocation&assetid=");
#line default
#line hidden
#line 10162 "asset.master"
__w.Write(System.Web.HttpUtility.HtmlEncode(DsAsset.Rows[0]["Assetid"]));

#line default
#line hidden
#line 10195 "asset.master"
__w.Write("&icon=");
#line default
#line hidden
#line 10201 "asset.master"
// The add-to-location link also passes the asset type's 16-pixel icon name from DsAsset.
__w.Write(System.Web.HttpUtility.HtmlEncode(DsAsset.Rows[0]["AssetTypeIcon16"]));

#line default
#line hidden
#line 10242 "asset.master"
__w.Write("\"><img class=\"addlocation\" src=\"");
#line default
#line hidden
#line 10274 "asset.master"
__w.Write(GARTATRO.General.PathPrefix());

#line default
#line hidden
#line 10299 "asset.master"
__w.Write("images/addloc.png\" alt=\"Add to location\"/></a>');\r\n                });\r\n            });\r\n            ");

#line default
#line hidden
#line 10646 "asset.master"
 } 
#line default
#line hidden
#line 10651 "asset.master"
// This line is outside every server-side condition, so it is written for every request.
__w.Write("\r\n\r\n            $('html').css({'background-color':'white'});\r\n\r\n            ");
#line default
#line hidden
#line 10727 "asset.master"
 // When not editing, a resize handler sets #assetMenuLeft to the window height minus 54 px, or
 // minus 44 px for type 66 assets. For example, a 900 px window gives 846 px or 856 px. In edit
 // mode no resize handler is written.
 if (!Editing) { 
#line default
#line hidden
#line 10727 "asset.master"
 if (DsAsset.Rows[0]["assettype"].ToString() != "66") { 
#line default
#line hidden
#line 10818 "asset.master"
__w.Write("\r\n            $(window).resize(function() {\r\n                $('#assetMenuLeft').css('height', $(window).height() - 54 + 'px');\r\n            });\r\n            ");
#line default
#line hidden
#line 10976 "asset.master"
 } else { 
#line default
#line hidden
#line 10986 "asset.master"
__w.Write("\r\n\r\n            $(window).resize(function() {\r\n                $('#assetMenuLeft').css('height', $(window).height() - 44 + 'px');\r\n            });\r\n            ");
#line default
#line hidden
#line 11146 "asset.master"
 } } 
#line default
#line hidden
#line 11166 "asset.master"
__w.Write("\r\n");

#line default
#line hidden
#line 14775 "asset.master"
 // The deployment handler is written only when DsAsset has at least one row.
 if (DsAsset.Rows.Count != 0)
{ 
#line default
#line hidden
#line 14807 "asset.master"
__w.Write("\r\n\r\n            $(document).on('click', '.executeNow', function(event) {\r\n                event.preventDefault();\r\n                if(!$(this).is(\".disabledBtn\")) {\r\n                    ");
#line default
#line hidden
#line 14993 "asset.master"
 // A Freeware edition, an expired key or an invalid key each make the click show a licence warning
 // instead of the deployment dialog. The licence is read through User.Current() up to three times
 // during rendering.
 if (GARTATRO.User.Current().License.Edition == GARTATRO.LicenseType.Freeware || GARTATRO.User.Current().License.Status.Equals(GARTATRO.LicenseStatus.ExpiredKey) || GARTATRO.User.Current().License.Status.Equals(GARTATRO.LicenseStatus.InvalidKey)) { 
#line default
#line hidden
#line 15175 "asset.master"
__w.Write("\r\n                    CustomAlert(\"Deployment needs a licence.\", \"Warning\", \"warning\");\r\n");

#line default
#line hidden
#line 15479 "asset.master"
 } else { 
#line default
#line hidden
#line 15489 "asset.master"
__w.Write("\r\n                    if (\"");
#line default
#line hidden
#line 15516 "asset.master"
// The boolean is written into a quoted script string and lowercased there. A .NET True prints as
// "True", so it compares equal to "true" in the browser. When the share details are not filled in,
// the user gets a link to packageshares.aspx instead.
__w.Write(GARTATRO.CF.DeploymentActions.IsShareFilledIn());
#line default
#line hidden
#line 15556 "asset.master"
__w.Write("\".toLowerCase() == \"true\") {\r\n                        StandardDialog(\"");
#line default
#line hidden
#line 15626 "asset.master"
__w.Write(GARTATRO.General.PathPrefix());

#line default
#line hidden
#line 15651 "asset.master"
__w.Write("deployment/ScheduleActions.aspx?action=addConfig&source=asset&AssetID=");
#line default
#line hidden
#line 15721 "asset.master"
// The deployment dialog receives the source "asset" and this asset's id from row 0.
__w.Write(DsAsset.Rows[0]["Assetid"]);

#line default
#line hidden
#line 15752 "asset.master"
__w.Write("\", \"\");\r\n                    } else {\r\n                        CustomAlert(\"Click <a href='");

#line default
#line hidden
#line 16684 "asset.master"
__w.Write(GARTATRO.General.PathPrefix());

#line default
#line hidden
#line 16709 "asset.master"
__w.Write("deployment/packageshares.aspx\'>here</a> to enter the details.\", \"Warning\", \"warning\");\r\n                    }\r\n                    ");
#line default
#line hidden
#line 16840 "asset.master"
 } 
#line default
#line hidden
#line 16846 "asset.master"
__w.Write("\r\n                }\r\n            });\r\n\r\n            ");
#line default
#line hidden
#line 16898 "asset.master"
 } 
#line default
#line hidden
// askrescan (lost with the product's scripts, its only caller is below): asks, then queues the asset through the Rescan link (rescan.aspx) and shows the answer
__w.Write("\r\n            function askrescan(link) {\r\n                CustomConfirm('Rescan this asset?', function (ok) {\r\n                    if (ok) $.getJSON(link.attr('href'), function (r) { CustomAlert(r.Emsg || 'The asset is queued for a rescan.', 'Rescan', r.Emsg ? 'warning' : ''); });\r\n                });\r\n                return false;\r\n            }");
#line 16903 "asset.master"
// The rescan handler cancels the link's default navigation before choosing which branch runs.
__w.Write("\r\n\r\n\r\n            \r\n            $(document).on(\'click\',\'.rescan\',function(event){\r\n                event.preventDefault();\r\n                ");
#line default
#line hidden
#line 17043 "asset.master"
 // AboveAssetLimit is checked with licensedAssets at render time. Over the limit, every rescan
 // click on this page shows the alert with a link to the configuration page. Otherwise the clicked
 // link is passed on.
 if (GARTATRO.User.Current().License.AboveAssetLimit(licensedAssets)) { 
#line default
#line hidden
#line 17127 "asset.master"
__w.Write("\r\n                    CustomAlert(\"<div>Maximum asset count reached. Click <a href='");

#line default
#line hidden
#line 17425 "asset.master"
__w.Write(GARTATRO.General.PathPrefix());

#line default
#line hidden
#line 17450 "asset.master"
__w.Write("configuration/Default.aspx'> here </a></div>\" , 'Maximum asset count', '');    \r\n                ");
#line default
#line hidden
#line 17547 "asset.master"
 } else { 
#line default
#line hidden
#line 17558 "asset.master"
__w.Write("\r\n                    return askrescan($(this));\r\n                ");
#line default
#line hidden
#line 17624 "asset.master"
 } 
#line default
#line hidden
#line 17630 "asset.master"
// The confirm result is wrapped in a one-element array and read through forEach, so the post runs
// at most once and only when the user confirms. When the post succeeds, the page reloads.
__w.Write("\r\n            });\r\n            $(document).on('click', '.removeDisconnected', function(event) {\r\n                event.preventDefault();\r\n                [confirm(\"Remove the disconnected devices of this asset?\")].forEach(function (result) {\r\n                    if (result) {\r\n                        $.post(\"");

#line default
#line hidden
#line 19145 "asset.master"
__w.Write(GARTATRO.General.PathPrefix());

#line default
#line hidden
#line 19170 "asset.master"
__w.Write("AssetActions.aspx?action=removeDisconnected&assetid=");
#line default
#line hidden
#line 19222 "asset.master"
__w.Write(System.Web.HttpUtility.HtmlEncode(System.Web.HttpUtility.JavaScriptStringEncode(this.Request["AssetID"])));

#line default
#line hidden
#line 19245 "asset.master"
__w.Write("\", function() {\r\n                            location.reload();\r\n                        });\r\n                    }\r\n                });\r\n            });      \r\n            \r\n            ");
#line default
#line hidden
#line 19432 "asset.master"
 // The print-location handler is written only when DsAsset has rows.
 if (DsAsset.Rows.Count > 0) { 
#line default
#line hidden
#line 19479 "asset.master"
__w.Write("\r\n                $(document).on(\'click\', \'.printlocation\', function(e)\r\n                {\r\n                    e.preventDefault();\r\n                    ");
#line default
#line hidden
#line 19632 "asset.master"
 // For a type 66 asset viewed outside the location page, the print window is titled with this
 // asset's name. Otherwise the first row of the location table is used. If that table is empty,
 // the click only cancels its default action.
 if ((DsAsset.Rows[0]["assettype"].ToString() == "66") && (Currentpage != "asp.location_aspx")) { 
#line default
#line hidden
#line 19750 "asset.master"
__w.Write("\r\n                        window.open($(this).attr(\'href\'), \'Location&nbsp;-&nbsp;");
#line default
#line hidden
#line 19832 "asset.master"
// Spaces are replaced after the JavaScript escaping and before the HTML encoding, so HtmlEncode
// also encodes the ampersand of each inserted &nbsp;.
__w.Write(System.Web.HttpUtility.HtmlEncode(System.Web.HttpUtility.JavaScriptStringEncode(DsAsset.Rows[0]["AssetName"].ToString()).Replace(" ", "&nbsp;")));

#line default
#line hidden
#line 19937 "asset.master"
__w.Write("\', \"toolbar=yes, scrollbars=yes, resizable=yes,height=768,width=1024\");    \r\n                    ");
#line default
#line hidden
#line 20034 "asset.master"
 } else if (location.Rows.Count > 0) { 
#line default
#line hidden
#line 20097 "asset.master"
__w.Write("\r\n                        window.open($(this).attr(\'href\'), \'Location&nbsp;-&nbsp;");
#line default
#line hidden
#line 20179 "asset.master"
// This uses the same encoding chain as the branch above, applied to the name in the location
// table's first row.
__w.Write(System.Web.HttpUtility.HtmlEncode(System.Web.HttpUtility.JavaScriptStringEncode(location.Rows[0]["AssetName"].ToString()).Replace(" ", "&nbsp;")));

#line default
#line hidden
#line 20285 "asset.master"
__w.Write("\', \"toolbar=yes, scrollbars=yes, resizable=yes,height=768,width=1024\");\r\n                    ");
#line default
#line hidden
#line 20378 "asset.master"
 } 
#line default
#line hidden
#line 20385 "asset.master"
__w.Write("\r\n                });\r\n            ");
#line default
#line hidden
#line 20420 "asset.master"
 } 
#line default
#line hidden
#line 20425 "asset.master"
__w.Write("\r\n        </script>\r\n        ");

#line default
#line hidden
#line 21180 "asset.master"
// The container's first child control is rendered after the closing script tag. If the container
// has no children, the indexer throws.
parameterContainer.Controls[0].RenderControl(__w);

#line default
#line hidden
#line 21180 "asset.master"
__w.Write("\r\n    ");
#line default
#line hidden
#line 21180 "asset.master"
}
#line default
#line hidden
#line default
#line hidden
    }
}
