<%@ Page Language="C#" MasterPageFile="Deployment.master" AutoEventWireup="true" CodeFile="PackageShares.aspx.cs"
    Inherits="deployment_PackageShares" ResponseEncoding="utf-8" EnableViewState="false"
    EnableEventValidation="false" %>

<asp:Content ID="Content2" ContentPlaceHolderID="HeadContent" runat="Server">
    <title>Deployment | PackageShares</title>
</asp:Content>
<asp:Content ID="Content1" ContentPlaceHolderID="MainContent" runat="Server">
    <style type="text/css">
        <% if (!hasherror)
        { %>
             #iprangelocations .iprangelocationsPasswordHash {
                display: none;
             } 
        <% } %>
    </style>
    <% if (Request["action"] == null)
    { %>
    <script type="text/javascript" src="<%:ResolveUrl("~/")%>scripts/deployment_packageshares.js"></script>
    <link rel="stylesheet" href="<%:ResolveUrl("~/")%>styles/deployment_packageshares.css" type="text/css" />
    
    <form action="PackageShares.aspx" method="post" novalidate name="sharesform">
    <%=GARTATRO.General.PathPrefix()%>
    <%:ResolveUrl("~/")%>
    <%:ResolveUrl("~/")%>
    <%=GARTATRO.General.PathPrefix()%>
        <input type="radio" name="defaultRunType" id="localRbtn" value="1" <%: Settings["DeploymentRunMode"].ToString() == "1" || Settings["DeploymentRunMode"] == (object)DBNull.Value ? "checked" : "" %>/>
        <label for="localRbtn">System Account</label>
        <input type="radio" name="defaultRunType" id="systemRbtn" value="2" style="margin-left: 10px" <%: Settings["DeploymentRunMode"].ToString() == "2" ? "checked" : "" %>/>
        <label for="systemRbtn">Scanning Credentials</label>
        <input type="radio" name="defaultRunType" id="systemRbtn" value="3" style="margin-left: 10px" <%: Settings["DeploymentRunMode"].ToString() == "3" ? "checked" : "" %>/>
        <label for="systemRbtn">Currently Logged On</label>
        <img class="info" src="<%:ResolveUrl("~/")%>images/info.png" />
    <div id="helpbar"><a href="https://help.example/support/packagedeployment.html" target="_blank" style="display: inline-block;margin-right: 5px;"><img src="<%=GARTATRO.General.PathPrefix() %>images/linkext.png" width="15" height="10" style="padding-right:2px;"/>Online Help</a></div>
    <div class="content">
        <% if (!GARTATRO.CF.DeploymentActions.IsShareFilledIn())
           { %>
            <span id="emptyShareWarning" style="border: 1px solid rgb(196, 196, 196);display: inline-block;border-radius: 3px;padding: 7px;margin-bottom: 10px;">
                <img src="<%: GARTATRO.General.PathPrefix() %>images/emptyfolder.png" style="width: 16px;margin-right: 10px;margin-top: -2px;vertical-align: top;"/>未配置软件安装包目录。参考图标了解信息（<img src="images/info.png" style="width: 16px;vertical-align: bottom;margin-right: 7px !important;">）。
            </span>
        <% }
           else
           { %>
            <span id="emptyShareWarning" style="border: 1px solid rgb(196, 196, 196);display: inline-block;border-radius: 3px;padding: 7px;margin-bottom: 10px;">
                <img src="<%: GARTATRO.General.PathPrefix() %>images/tick.png" style="width: 16px;margin-right: 10px;margin-top: -2px;vertical-align: top;"/>您已配置好软件安装包文件夹。 <a href="NetworkScanningCredentials.aspx" style="margin-left: 2px; text-decoration: underline;">点击此处，</a>配置扫描用户名
            </span>    
        <% } %>
        <table id="defaultShareTbl" cellspacing="0">
            <tr>
                <td><label>Default Package Share</label></td>
                <td style="text-align: right"><label id="shareLbl"><%=HttpUtility.HtmlEncode(HttpUtility.HtmlEncode(PackageShare["DefaultPackageShare"])) %></label></td>
            </tr>
            <tr>
                <td><label>Share Username</label></td>
                <td style="text-align: right"><label id="usernameLbl"><%=HttpUtility.HtmlEncode(HttpUtility.HtmlEncode(PackageShare["DefaultShareUsername"])) %></label></td>
            </tr>
            <% if (PackageShare["DefaultSharePassword"].ToString() != "")
               { 
                if (PackageShare["DefaultShareKeyHash"].ToString() != ((GARTATRO.CredentialEncryption)Application["CredentialEncryption"]).credentialEncryptionHash.ToString())
                {%>
                <tr>
                    <td><label>Password Hash</label></td>
                    <td style="text-align: right">
                        <label id="passhashlbl">
                            <img src="<%=GARTATRO.General.PathPrefix() %>images/bugsmall.gif" style="margin: 0 auto;" title="Packet share password and website hashes don't match."/>  
                        </label>
                    </td>
                </tr>
            <% } } %>
            <tr>
                <td></td>
                <td style="text-align: right"><a href="#" id="editDefaultShare" class="btn"><img src="<%: GARTATRO.General.PathPrefix() %>images/edit.png" width="16" height="16" style="margin-top: -2px;"/>&nbsp;Edit</a>
                </td>
            </tr>
        </table>
    </div>
    <% if (GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.EditConfiguration))
       { %>
    <div class="configbar">IP Address Range locations</div>
    <div class="content">
        <div style="border: 1px solid rgb(196, 196, 196);display: inline-block;border-radius: 3px;padding: 7px;margin-bottom: 10px;">
        <img src="<%: GARTATRO.General.PathPrefix() %>images/webconfig.png" style="height: 24px;vertical-align: bottom;margin-right: 10px;"/><a href="ConfigDeployment_RemotePacket.aspx">机器人设置 > 包安装</a>  （IP详细信息请参阅cyneVio设置 > Sweep页面）
        <a href="https://help.example/support/packagedeployment.html" target="_blank"><img src="<%=GARTATRO.General.PathPrefix() %>images/linkext.png" width="15" height="10" style="padding-right:2px;" />在线帮助</a>
    　　</div>
        <table id="iprangelocations" cellspacing="0">
            <thead>
                <tr>
                    <th style="width: 20px;"></th>
                    <th>位置（名称）</th>
                    <th>起始IP 地址</th>
                    <th>结束IP 地址</th>
                    <th>分享</th>
                    <th>用户名</th>
                    <th class="iprangelocationsPasswordHash" style="text-align: center;">密码哈希值</th>
                    <th style="text-align: center;"></th>
                    <th style="text-align: center;"></th>
                </tr>
            </thead>
            <tbody>
                <% foreach (System.Data.DataRow row in this.IprangeLocations.Rows)
                { %>
                <tr>
                    <td><img src="<%: GARTATRO.General.PathPrefix() %>images/network.gif" width="16" height="16" /></td>
                    <td axis="IPLocation"><%=HttpUtility.HtmlEncode(HttpUtility.HtmlEncode(row["IPLocation"].ToString()))%></td>
                    <td axis="Realstart" class="ipv4 required startip lock"><%=HttpUtility.HtmlEncode(HttpUtility.HtmlEncode(row["Realstart"].ToString())) %></td>
                    <td axis="Realend" class="ipv4 required endip lock"><%=HttpUtility.HtmlEncode(HttpUtility.HtmlEncode(row["Realend"].ToString())) %></td>
                    <td axis="PackageShare" class="lock"><%=HttpUtility.HtmlEncode(HttpUtility.HtmlEncode(row["PackageShare"].ToString())) %></td>
                    <td axis="ShareUsername" class="lock"><%=HttpUtility.HtmlEncode(HttpUtility.HtmlEncode(row["ShareUsername"].ToString()))%></td>
                    <td class="lock iprangelocationsPasswordHash" style="text-align: center"><% if (row["SharePassword"].ToString() == "")
                            { %><img src="<%=GARTATRO.General.PathPrefix() %>images/online.png" style="margin: 0 auto;"/><% }
                            else
                            { %><img src="<%=GARTATRO.General.PathPrefix() %>images/bugsmall.gif" style="margin: 0 auto;" title="Packet share password and website hashes don't match."/><% } %></td>
                    <td style="text-align: center;" class="lock"></td>
                    <td style="text-align: center;" class="lock"><a href="#" rel="deliplocation" class="table-action-deletelink"><img src="<%=GARTATRO.General.PathPrefix() %>images/delete16.png" /></a></td>
                </tr>
                <% } %>
                <tr class="dummy">
                    <td><img src="<%=GARTATRO.General.PathPrefix() %>images/network.gif" width="16" height="16" /></td>
                    <td axis="IPLocation">Static Address</td>
                    <td axis="Realstart" class="ipv4 required startip lock">255.255.255.0</td>
                    <td axis="Realend" class="ipv4 required endip lock">255.255.255.255</td>
                    <td axis="PackageShare" class="lock">\\Domain.local\Department\distr-packages\</td>
                    <td axis="ShareUsername" class="lock">Lansweeper</td>
                    <td class="lock iprangelocationsPasswordHash" style="text-align: center"><img src="images/bugsmall.gif" style="margin: 0 auto;" title="Packet share password and website hashes don&#39;t match."/></td>
                    <td style="text-align: center;" class="lock"></td>
                    <td style="text-align: center;" class="lock"><a href="#" rel="deliplocation" class="table-action-deletelink"><img src="<%=GARTATRO.General.PathPrefix() %>images/delete16.png" /></a></td>
                </tr>
            </tbody>
        </table>
    </div>    
    <% 
       }
    }
    %>
</asp:Content>
