using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace ASP
{
    public partial class scanning_scanningmethods_scanningserveractions_aspx : global::Scanning_ScanningMethods_ScanningServerActions, IHttpHandler
    {
        #region Rendering

        private void __RenderForm6(HtmlTextWriter writer, Control parameterContainer)
        {
            DataTable servers;
            DataTable eventSources;

            writer.Write("\r\n    ");
            servers = GARTATRO.DB.ExecuteDataset("SELECT Servername FROM tsysASServers ORDER BY Servername", new IDbDataParameter[0]);
            WriteUTF8ResourceString(writer, 79760, 1873, true);
            WriteUTF8ResourceString(writer, 81633, 288, true);
            writer.Write("\r\n        <tr id=\"IpAddressExclusions\" style=\"display:none\">\r\n            <td>Ip Address / Range <img align=\"absmiddle\" class=\"infoImageBalloon\" style=\"cursor: help;\" src=\"");
            writer.Write(GARTATRO.General.PathPrefix());
            WriteUTF8ResourceString(writer, 81921, 427, true);
            writer.Write("\r\n        <tr id=\"WindowsExclusions\">\r\n            <td><label for=\"excludewindows\">Computer Netbios Name </label></td>\r\n            <td>");
            parameterContainer.Controls[0].RenderControl(writer);
            WriteUTF8ResourceString(writer, 82348, 264, true);
            WriteUTF8ResourceString(writer, 82612, 361, true);

            foreach (DataRow assetType in AssetTypes.Rows)
            {
                if (assetType["AssetType"].ToString().Equals("-1"))
                {
                    continue;
                }
                writer.Write("\r\n                                <tr>\r\n                                    <td>\r\n                                        <label><input type=\"checkbox\" class=\"chkbxTypeExclusion\" value=\"");
                writer.Write(HttpUtility.HtmlEncode(assetType["AssetType"]));
                writer.Write("\">\r\n                                        <img alt=\"\" width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
                writer.Write(GARTATRO.General.PathPrefix());
                writer.Write("images/");
                writer.Write(assetType["AssetTypeIcon16"]);
                writer.Write("\"/>&nbsp;");
                writer.Write(HttpUtility.HtmlEncode(assetType["AssetTypename"]));
                writer.Write("</label>\r\n                                    </td>\r\n                                    <td><input type=\"hidden\" id=\"excludedTypes\" name=\"excludedTypes\" value=\"\"></td>\r\n                                </tr>\r\n                            ");
            }

            writer.Write("\r\n                    </table>\r\n                </div>\r\n            </td>\r\n        </tr>\r\n        <tr>\r\n            <td colspan=\"2\">\r\n                ");
            WriteUTF8ResourceString(writer, 82973, 1735, true);

            eventSources = GARTATRO.DB.ExecuteDataset("SELECT DISTINCT tblNtlogSource.SourcenameID, tblNtlogSource.Sourcename, tblNtlog.Eventcode,tblNtlog.Eventtype, COUNT(tblNtlog.EventlogID) AS total FROM tblNtlog INNER JOIN tblNtlogSource ON tblNtlog.SourcenameID = tblNtlogSource.SourcenameID GROUP BY tblNtlogSource.SourcenameID, tblNtlogSource.Sourcename,tblNtlog.Eventtype, tblNtlog.Eventcode ORDER BY total DESC", new IDbDataParameter[0]);
            foreach (DataRow source in eventSources.Rows)
            {
                writer.Write("\r\n    \r\n                    <tr title=\"");
                writer.Write(HttpUtility.HtmlEncode(source["Sourcename"]));
                writer.Write("\" id=\"");
                writer.Write(HttpUtility.HtmlEncode(source["Eventcode"]));
                writer.Write("\">\r\n                        <td><img src=\"");
                writer.Write(GARTATRO.General.PathPrefix());
                writer.Write("images/");
                writer.Write(GARTATRO.General.getEventIcon(source["Eventtype"]));
                writer.Write("\" /></td>\r\n                        <td>");
                writer.Write(HttpUtility.HtmlEncode(source["Sourcename"]));
                writer.Write("</td>\r\n                        <td>");
                writer.Write(HttpUtility.HtmlEncode(source["Eventcode"]));
                writer.Write("</td>\r\n                        <td style=\"text-align:right\">");
                writer.Write(HttpUtility.HtmlEncode(source["total"]));
                writer.Write("</td>\r\n                        <td class=\"dummy\">");
                writer.Write(HttpUtility.HtmlEncode(source["SourcenameID"]));
                writer.Write("</td>\r\n                    </tr>\r\n    \r\n\r\n  \r\n                ");
            }
            WriteUTF8ResourceString(writer, 84708, 680, true);
            writer.Write("\r\n    ");

            if (servers.Rows.Count > 1)
            {
                WriteUTF8ResourceString(writer, 85388, 897, true);
                foreach (DataRow server in servers.Rows)
                {
                    bool isRequested = server["Servername"].ToString() == Request["Servername"];

                    writer.Write("\r\n                                <tr ");
                    if (isRequested)
                    {
                        writer.Write("style=\"background: lightblue;\"");
                    }
                    writer.Write(">\r\n                                    <td style=\"vertical-align: top;\">\r\n                                        <input type=\"checkbox\" name=\"server");
                    writer.Write(HttpUtility.HtmlEncode(server["Servername"]));
                    writer.Write("\" id=\"server");
                    writer.Write(HttpUtility.HtmlEncode(server["Servername"]));
                    writer.Write("\" style=\"margin-top: 2px;\" ");
                    if (isRequested)
                    {
                        writer.Write("checked=\"checked\"");
                    }
                    writer.Write("/>\r\n                                    </td>\r\n                                    <td style=\"vertical-align: top;\"><label for=\"server");
                    writer.Write(HttpUtility.HtmlEncode(server["Servername"]));
                    writer.Write("\">");
                    writer.Write(HttpUtility.HtmlEncode(server["Servername"]));
                    writer.Write("</label></td>\r\n                                </tr>\r\n                            ");
                }
                writer.Write("\r\n                        </table>\r\n                    </div>\r\n                </td>\r\n            </tr>\r\n        </table>\r\n    ");
            }
            else
            {
                writer.Write("\r\n        <input type=\"hidden\" value=\"on\" name=\"server");
                writer.Write(HttpUtility.HtmlEncode(Request["Servername"]));
                writer.Write("\" id=\"server");
                writer.Write(HttpUtility.HtmlEncode(Request["Servername"]));
                writer.Write("\"/>\r\n    ");
            }
        }

        #endregion

        #region Control Builders

        [System.Diagnostics.DebuggerNonUserCode]
        private TextBox __BuildControlTarget()
        {
            TextBox valTarget = new TextBox();
            Target = valTarget;
            valTarget.ApplyStyleSheetSkin(this);
            valTarget.CssClass = "required";
            valTarget.ID = "Target";
            valTarget.Attributes.Add("style", "width: 230px;");
            return valTarget;
        }

        [System.Diagnostics.DebuggerNonUserCode]
        private TextBox __BuildControlDomDNS()
        {
            TextBox valDomDNS = new TextBox();
            DomDNS = valDomDNS;
            valDomDNS.ApplyStyleSheetSkin(this);
            valDomDNS.CssClass = "required dns";
            valDomDNS.ID = "DomDNS";
            valDomDNS.Attributes.Add("style", "width: 230px;");
            return valDomDNS;
        }

        #endregion
    }
}
