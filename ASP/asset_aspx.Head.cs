/*
 * Renders the asset page's head content: a compatibility meta tag, script and stylesheet includes,
 * then one inline jQuery ready block. When the master page's asset has type "66", the block builds
 * one absolutely positioned pin per usable coordinate row and appends it to #map. Each pin can
 * list a last logged-on user and related users. Click handlers for editing custom fields and
 * adding comments follow, plus an edit-port-name handler that is written only for users with the
 * EditData permission. All data comes from the master page's DsAsset and coordinates tables, so
 * these must be filled before rendering.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Data;

using GARTATRO;
using GARTATRO.Enums;
using GARTATRO.WS;

namespace ASP
{
    public partial class asset_aspx : global::asset, IHttpHandler
    {
        private void __RenderContent1(HtmlTextWriter writer, Control container)
        {
            writer.Write("\r\n    <meta http-equiv=\"X-UA-Compatible\" content=\"IE=EmulateIE7\" />");
            // Each include URL takes the HTML-encoded result of General.GetWebversion(false) as
            // its query string, so the URL changes whenever that value changes.
            writer.Write("\r\n    <script src=\"" + General.PathPrefix() + "js/jquery.smooth-scroll.min.js?" + HttpUtility.HtmlEncode(General.GetWebversion(false)) + "\" type=\"text/javascript\"></script>");
            writer.Write("\r\n    <script src=\"" + General.PathPrefix() + "js/lightbox.js?" + HttpUtility.HtmlEncode(General.GetWebversion(false)) + "\"  type=\"text/javascript\"></script>");
            writer.Write("\r\n    <link href=\"" + General.PathPrefix() + "css/lightbox.css?" + HttpUtility.HtmlEncode(General.GetWebversion(false)) + "\" rel=\"stylesheet\" />");
            writer.Write("\r\n    <script src=\"" + General.PathPrefix() + "js/sorttable.js?" + HttpUtility.HtmlEncode(General.GetWebversion(false)));
            // Closes the sorttable tag begun above and opens the ready function; every later write
            // adds statements inside it until the final write closes it.
            writer.Write("\" type=\"text/javascript\"></script>\r\n    <script type=\"text/javascript\">\r\n        $(document).ready(function () {\r\n");

            // The cast throws if the page runs under another master. Rows[0] here and below needs
            // DsAsset to hold at least one row.
            var assetMaster = (global::assetmaster)Master;

            #region map
            if (assetMaster.DsAsset.Rows[0]["assettype"].ToString() == "66") //asset is location - Determine pins on the map
            {
                int position;
                foreach (DataRow row in assetMaster.coordinates.Rows)
                {
                    // position only receives the parse results and is never read. Both values must
                    // be integers, and posX is parsed again and must be at least 0. So posX "-1"
                    // skips the row, while posX "10" with posY "-5" still yields a pin.
                    if (int.TryParse(row["posX"].ToString(), out position) && int.TryParse(row["posY"].ToString(), out position) && int.Parse(row["posX"].ToString()) > -1)
                    {
                        writer.Write("\r\n                            var selectedclass = '");
                        // Any exception here is swallowed, and selectedclass stays empty. The JS
                        // string is still closed by the next write.
                        try
                        {
                            // A pin whose RelationID equals the rid request value gets the
                            // positionedasset class.
                            writer.Write(row["RelationID"].ToString() == Request["rid"] ? "positionedasset" : "");
                        }
                        catch { }

                        // Opens the pin div, which stays open until the closing write after the
                        // relations loop. Coordinates are written both as data attributes and as
                        // inline left/top pixels, and every row value is HTML-encoded before being
                        // placed in the single-quoted JS string.
                        writer.Write("';\r\n                            var childhtml = '<div data-left=\"" + HttpUtility.HtmlEncode(row["posX"]) + "\" data-top=\"" + HttpUtility.HtmlEncode(row["posY"]) + "\" style=\"position: absolute; left: " + HttpUtility.HtmlEncode(row["posX"]) + "px; top: " + HttpUtility.HtmlEncode(row["posY"]) + "px;\" class=\"ui-draggable ui-widget-content draggable stippel assetpin ' + selectedclass + '\" data-relation=\"" + HttpUtility.HtmlEncode(row["RelationID"]) + "\" title=\"" + HttpUtility.HtmlEncode(row["AssetName"]) + "\"><img class=\"dragimg\" src=\"" + General.PathPrefix() + "images/" + HttpUtility.HtmlEncode(row["Icon"]) + "\" width=\"16\" height=\"16\"/><span><a class=\"popup\" href=\"asset.aspx?AssetID=" + HttpUtility.HtmlEncode(row["AssetID"]) + "\" rel=\"" + HttpUtility.HtmlEncode(row["AssetID"]) + "\">" + HttpUtility.HtmlEncode(row["AssetName"]) + "</a></span>';\r\n                            ");

                        // The last-logon block needs both domain and username to be non-empty.
                        if (row["userdomain"].ToString() != "" && row["username"].ToString() != "")
                        {
                            // '#' and ':' are removed from the username before it goes into the
                            // thumbnail URL. The image version string follows the size parameter.
                            writer.Write("\r\n                                childhtml += '<br class=\"clear\"/><div class=\"lastlogon\" style=\"margin-top: 2px;\"><img src=\"" + General.PathPrefix() + "thumbnail.aspx?user=" + HttpUtility.HtmlEncode(row["username"].ToString().Replace("#", "").Replace(":", "")) + "&domain=" + HttpUtility.HtmlEncode(row["userdomain"]) + "&size=16" + HelpdeskActions.GetUserImageVersion("", row["userdomain"].ToString(), row["username"].ToString()) + "\" alt=\"\" width=\"16\" height=\"16\" style=\"float: left; border-radius: 2px;\"/>';\r\n                                ");

                            // Only the exact pair domain ".." and user "Unauthenticated" gets the
                            // Built-in Admin label. Any other pair gets a user.aspx link whose rel
                            // has the form u||domain||username.
                            if (row["userdomain"].ToString() != ".." || row["username"].ToString() != "Unauthenticated")
                            {
                                writer.Write("\r\n                                    childhtml += '<a style=\"float: left;\" href=\"" + General.PathPrefix() + "user.aspx?username=" + HttpUtility.HtmlEncode(row["username"].ToString()) + "&userdomain=" + HttpUtility.HtmlEncode(row["userdomain"].ToString()) + "\" class=\"popup\" rel=\"u||" + HttpUtility.HtmlEncode(row["userdomain"].ToString()) + "||" + HttpUtility.HtmlEncode(row["username"].ToString()) + "\">" + HttpUtility.HtmlEncode(row["Displayname"]) + "</a></div>';\r\n                                ");
                            }
                            else //Built-in Admin
                            {
                                writer.Write("\r\n                                    childhtml += '<span>Built-in Admin</span></div>';\r\n                                ");
                            }
                        }

                        // row["relations"] must hold a DataTable, or the cast throws. Each related
                        // user gets the same markup as the last-logon block under class
                        // locrelation, without the non-empty check.
                        foreach (DataRow relation in ((DataTable)row["relations"]).Rows)
                        {
                            writer.Write("\r\n                                    childhtml += '<br class=\"clear\"/><div class=\"locrelation\" style=\"margin-top: 2px;\"><img src=\"" + General.PathPrefix() + "thumbnail.aspx?user=" + HttpUtility.HtmlEncode(relation["username"].ToString().Replace("#", "").Replace(":", "")) + "&domain=" + HttpUtility.HtmlEncode(relation["userdomain"]) + "&size=16" + HelpdeskActions.GetUserImageVersion("", relation["userdomain"].ToString(), relation["username"].ToString()) + "\" alt=\"\" width=\"16\" height=\"16\" style=\"float: left; border-radius: 2px;\"/>';\r\n                                ");

                            if (relation["userdomain"].ToString() != ".." || relation["username"].ToString() != "Unauthenticated")
                            {
                                writer.Write("\r\n                                    childhtml += '<a style=\"float: left;\" href=\"" + General.PathPrefix() + "user.aspx?username=" + HttpUtility.HtmlEncode(relation["username"].ToString()) + "&userdomain=" + HttpUtility.HtmlEncode(relation["userdomain"].ToString()) + "\" class=\"popup\" rel=\"u||" + HttpUtility.HtmlEncode(relation["userdomain"].ToString()) + "||" + HttpUtility.HtmlEncode(relation["username"].ToString()) + "\">" + HttpUtility.HtmlEncode(relation["Displayname"]) + "</a></div>';  \r\n                                ");
                            }
                            else //Built-in Admin
                            {
                                writer.Write("\r\n                                    childhtml += '<span>Built-in Admin</span></div>';\r\n                                ");
                            }
                        }

                        // Closes the pin div and appends it, so #map receives one append per row
                        // that passed the coordinate check.
                        writer.Write("\r\n                            childhtml += '</div>';\r\n                            $('#map').append(childhtml);\r\n                        ");
                    }
                }
            }
            #endregion

            // The handlers are bound on document, so matching elements added later also respond.
            // editcustomfield posts JSON with assetid, field, type and the value of the element
            // whose id is the field name plus "value", then reloads the page.
            writer.Write("\r\n            $(document).on('click', '.editcustomfield', function (e) {\r\n                e.preventDefault();\r\n                var f = $(this);\r\n                $.post('");
            writer.Write(General.PathPrefix());
            writer.Write("AssetActions.aspx?action=editcustomfield', { data: JSON.stringify({ assetid: f.data('assetid'), field: f.data('field'), type: f.data('type'), data: $('#' + f.data('field') + 'value').val() }) }, function () { location.reload(); });\r\n            });\r\n            $(document).on('click', '.addcomment', function (e) {\r\n                e.preventDefault();\r\n                window.location = '");
            writer.Write(General.PathPrefix());
            writer.Write("AssetComments.aspx?AssetID=' + $(this).data('assetid');\r\n            });\r\n");

            // The permission check runs on the server, so users without EditData never receive
            // this handler.
            if (GARTATRO.User.Current().IsInRole(Permission.EditData))
            {
                writer.Write("\r\n            $(document).on('click', '.editportname', function (e) {\r\n                e.preventDefault();\r\n                StandardDialog('");
                // The assetid comes from DsAsset's first row, and the port is appended in the
                // browser from the clicked element's data-port.
                writer.Write(General.PathPrefix() + "AssetActions.aspx?action=editportname&assetid=" + HttpUtility.HtmlEncode(assetMaster.DsAsset.Rows[0]["AssetID"]));
                writer.Write("&port=' + $(this).data('port'), 'Edit port name');\r\n            });\r\n");
            }

            // Closes the ready function and the inline script opened after the sorttable include.
            writer.Write("\r\n        });\r\n    </script>\r\n");
        }
    }
}
