<%@ Page Title="" Language="C#" MasterPageFile="~/asset.master" AutoEventWireup="False" EnableEventValidation="false" EnableSessionState="ReadOnly" Debug="true" ValidateRequest="true" EnableViewState="False"%>

<asp:Content ID="Content1" ContentPlaceholderID="assethead" runat="server">
</asp:Content>
<asp:Content ID="Content2" ContentPlaceholderID="assetdetail" runat="server">
 <%GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.AccessAssetManagement);
 System.Data.DataTable Data = GARTATRO.DB.ExecuteObject("web50comphistory", true, GARTATRO.DB.NewDBParameter("@comp", Request["AssetID"]));
 System.Data.DataTable Item = new System.Data.DataTable();
 DateTime currenthour = DateTime.Now.AddYears(-50);
 %>
<table width="100%" border="0" cellpadding="1" cellspacing="0">
  <%foreach (System.Data.DataRow row in Data.Rows)
        {
            if (currenthour != (DateTime)row["byhour"])
            {%>
  <tr>
    <td><table width="100%" border="0" cellspacing="0" cellpadding="0" class="compmenu" style="border-bottom:1px solid #CCCCCC;margin-bottom:2px;">
      <tr>
        <td><img src="<%=GARTATRO.General.PathPrefix()%>images/history10.png" width="10" height="10" vspace="2"  align="absbottom"/> <%try
        {%><%=((DateTime)row["byhour"]).ToString(GARTATRO.User.Current().DateFormat)%> <%=((DateTime)row["byhour"]).ToString("HH")%>h<%}catch{;}%></td>
      </tr>
    </table></td>
  </tr>
  <%}%>
  <tr>
    <td>   
      <%Item.Reset();
      Item.Clear();
      switch (row["item"].ToString().ToLowerInvariant())
      {
          case "firstseen":
              %>
              <img src="<%=GARTATRO.General.PathPrefix()%>images/history.png" width="16" height="16" hspace="2" align="absbottom" /> First added
              <%break;
          case "software":
              Item=GARTATRO.DB.ExecuteDataset(@"SELECT tblSoftwareHist.AssetID, tblSoftwareHist.softwareVersion, tblSoftwareHist.Installdate, tblSoftwareHist.Action,tblSoftwareuni.softwarename, tblSoftwareuni.SoftwarePublisher
FROM tblSoftwareHist INNER JOIN
         tblSoftwareuni ON tblSoftwareHist.softid = tblSoftwareuni.SoftID
WHERE(tblSoftwareHist.Trackercode = @trackercode)",true,GARTATRO.DB.NewDBParameter("@trackercode",row["trackercode"]));
              if(Item.Rows.Count > 0){
              %>
                  <img src="<%=GARTATRO.General.PathPrefix()%>images/software.png" hspace="2"  align="absbottom" title="software"/>
                  <%if (Item.Rows[0]["action"].ToString() == "1")
                    { %>
                    <img src="<%=GARTATRO.General.PathPrefix()%>images/add.png" />
                  <%}else{ %>
                    <img src="<%=GARTATRO.General.PathPrefix()%>images/delete.png" />
                  <%} %>
                  <%=System.Web.HttpUtility.HtmlEncode(Item.Rows[0]["Softwarename"].ToString())%>
                  <%if (Item.Rows[0]["softwareversion"].ToString() != ""){ %>
                        - <%=System.Web.HttpUtility.HtmlEncode(Item.Rows[0]["softwareversion"].ToString())%>
                  <%}if (Item.Rows[0]["softwarepublisher"].ToString() != ""){ %>
                        - <%=System.Web.HttpUtility.HtmlEncode(Item.Rows[0]["softwarepublisher"].ToString())%>
                  <%}if (Item.Rows[0]["installdate"].ToString() != "")
                    {try
                        {%>
                            - Installed on <%=((DateTime)Item.Rows[0]["installdate"]).ToString(GARTATRO.User.Current().DateFormat)%> 
                        <%}catch{;}}
              }
              break;
          case "usersingroup":
              Item=GARTATRO.DB.ExecuteDataset("select * from tblusersingrouphist where trackercode=@trackercode",true,GARTATRO.DB.NewDBParameter("@trackercode",row["trackercode"]));
                  if(Item.Rows.Count > 0){
              %>
                  <img src="<%=GARTATRO.General.PathPrefix()%>images/useringroups.png" hspace="2"  align="absbottom" title="users in groups"/>
                  <%if (Item.Rows[0]["action"].ToString() == "1")
                    { %>
                    <img src="<%=GARTATRO.General.PathPrefix()%>images/add.png" />
                  <%}else{ %>
                    <img src="<%=GARTATRO.General.PathPrefix()%>images/delete.png" />
                  <%} %>
                  <%=System.Web.HttpUtility.HtmlEncode(Item.Rows[0]["domainname"].ToString())%>\<%=System.Web.HttpUtility.HtmlEncode(Item.Rows[0]["username"].ToString())%> from group <%=System.Web.HttpUtility.HtmlEncode(Item.Rows[0]["groupname"].ToString())%>
              <%}
              break;
          case "quickfixengineering":
              Item=GARTATRO.DB.ExecuteDataset(@"Select              
tblQuickFixEngineeringhist.AssetID,              
tblQuickFixEngineeringuni.Description,              
tblQuickFixEngineeringuni.HotFixID,              
tblQuickFixEngineeringhist.Action From              
tblQuickFixEngineeringhist Inner Join              
tblQuickFixEngineeringuni On              
tblQuickFixEngineeringhist.QFEID =              
tblQuickFixEngineeringuni.QFEID Where              
tblQuickFixEngineeringhist.Trackercode =              
@trackercode",true,GARTATRO.DB.NewDBParameter("@trackercode",row["trackercode"]));
                  if(Item.Rows.Count > 0){
              %>
                  <img src="<%=GARTATRO.General.PathPrefix()%>images/quickfix.png" hspace="2"  align="absbottom" title="Updates"/>
                  <%if (Item.Rows[0]["action"].ToString() == "1")
                    { %>
                    <img src="<%=GARTATRO.General.PathPrefix()%>images/add.png" />
                  <%}else{ %>
                    <img src="<%=GARTATRO.General.PathPrefix()%>images/delete.png" />
                  <%} %>
                  <%=System.Web.HttpUtility.HtmlEncode(Item.Rows[0]["description"].ToString())%>
                  <%if (GARTATRO.Strings.InStr(Item.Rows[0]["description"].ToString(),Item.Rows[0]["hotfixid"].ToString())==-1){ %>
                        <%=System.Web.HttpUtility.HtmlEncode(Item.Rows[0]["hotfixid"].ToString())%>
                  <%}
              }               
              break;
          case "ieactivex":
              Item=GARTATRO.DB.ExecuteDataset("select * from tblieactivexhist where trackercode=@trackercode",true,GARTATRO.DB.NewDBParameter("@trackercode",row["trackercode"]));
                  if(Item.Rows.Count > 0){
              %>
                  <img src="<%=GARTATRO.General.PathPrefix()%>images/ieextensions.png" hspace="2"  align="absbottom" title="Active-x controls"/>
                  <%if (Item.Rows[0]["action"].ToString() == "1")
                    { %>
                    <img src="<%=GARTATRO.General.PathPrefix()%>images/add.png" />
                  <%}else{ %>
                    <img src="<%=GARTATRO.General.PathPrefix()%>images/delete.png" />
                  <%} %>
                  <%=System.Web.HttpUtility.HtmlEncode(Item.Rows[0]["codebase"].ToString())%>
              <%}break;
          case "ieextensions":
              Item=GARTATRO.DB.ExecuteDataset("select * from tblIEExtensionshist where trackercode=@trackercode",true,GARTATRO.DB.NewDBParameter("@trackercode",row["trackercode"]));
                  if(Item.Rows.Count > 0){
              %>
                <img src="<%=GARTATRO.General.PathPrefix()%>images/ieextensions.png" hspace="2"  align="absbottom" title="IE Extensions"/>
                <%if (Item.Rows[0]["action"].ToString() == "1")
                    { %>
                    <img src="<%=GARTATRO.General.PathPrefix()%>images/add.png" />
                <%}else{ %>
                    <img src="<%=GARTATRO.General.PathPrefix()%>images/delete.png" />
                <%} %>
                <%=System.Web.HttpUtility.HtmlEncode(Item.Rows[0]["control"].ToString())%> <%=System.Web.HttpUtility.HtmlEncode(Item.Rows[0]["Buttontext"].ToString())%>
              <%}break;
          case "autorun":
              Item = GARTATRO.DB.ExecuteDataset(@"SELECT tblAutorunhist.AssetID, tblAutorunhist.Lastchanged, tblAutorunhist.Action,tblAutorunUni.Caption,tblAutorunUni.Command
FROM tblAutorunhist JOIN tblAutorunUni ON tblAutorunhist.AutorunUNI = tblAutorunUni.AutorunUNI
WHERE  (tblAutorunhist.Trackercode = @trackercode)", true, GARTATRO.DB.NewDBParameter("@trackercode", row["trackercode"]));
              if (Item.Rows.Count > 0)
              {
                  %>
                <img src="<%=GARTATRO.General.PathPrefix()%>images/autorun.png" hspace="2"  align="absbottom" title="Autorun"/>
                  <%if (Item.Rows[0]["action"].ToString() == "1")
                    { %>
                    <img src="<%=GARTATRO.General.PathPrefix()%>images/add.png" />
                  <%}else{ %>
                    <img src="<%=GARTATRO.General.PathPrefix()%>images/delete.png" />
                  <%} %>
                  <%=System.Web.HttpUtility.HtmlEncode(Item.Rows[0]["caption"].ToString())%> <%=System.Web.HttpUtility.HtmlEncode(Item.Rows[0]["Command"].ToString())%>
              <%}
              break;
          case "shares":
              Item=GARTATRO.DB.ExecuteDataset(@"SELECT      tblSharesHist.AssetID, tblSharesHist.Lastchanged,
                         tblSharesHist.Action, tblSharesUni.Caption, tblSharesUni.Name,tblSharesUni.Path,
                         tblSharesUni.Type
FROM            tblSharesHist INNER JOIN
                         tblSharesUni ON tblSharesHist.ShareUniqueID = tblSharesUni.ShareUniqueID
WHERE        (tblSharesHist.Trackercode = @trackercode)",true,GARTATRO.DB.NewDBParameter("@trackercode",row["trackercode"]));
                  if(Item.Rows.Count > 0){
              %>
                  <img src="<%=GARTATRO.General.PathPrefix()%>images/shares.png" hspace="2"  align="absbottom" title="Shares"/>
                  <%if (Item.Rows[0]["action"].ToString() == "1")
                    { %>
                    <img src="<%=GARTATRO.General.PathPrefix()%>images/add.png" />
                  <%}else{ %>
                    <img src="<%=GARTATRO.General.PathPrefix()%>images/delete.png" />
                  <%} %>
                  <%=System.Web.HttpUtility.HtmlEncode(Item.Rows[0]["name"].ToString())%> <%=System.Web.HttpUtility.HtmlEncode(Item.Rows[0]["path"].ToString())%>
              <%}
              break;
          case "groups":
              Item = GARTATRO.DB.ExecuteDataset(@"SELECT        tblGroupUni.Name AS Username, tblGroupsHist.Lastchanged, tblGroupsHist.Action
FROM            tblGroupsHist JOIN
                         tblGroupUni ON tblGroupsHist.GroupID = tblGroupUni.GroupID
WHERE        (tblGroupsHist.Trackercode = @trackercode)", true, GARTATRO.DB.NewDBParameter("@trackercode", row["trackercode"]));
            if (Item.Rows.Count > 0)
            {
                  %>
                  <img src="<%=GARTATRO.General.PathPrefix()%>images/groups.png" hspace="2"  align="absbottom" title="Groups"/>
                  <%if (Item.Rows[0]["action"].ToString() == "1")
                    { %>
                    <img src="<%=GARTATRO.General.PathPrefix()%>images/add.png" />
                  <%}else{ %>
                    <img src="<%=GARTATRO.General.PathPrefix()%>images/delete.png" />
                  <%} %>
                  <%=System.Web.HttpUtility.HtmlEncode(Item.Rows[0]["Username"].ToString())%>
              <%}
              break;
          case "monitor":
              Item=GARTATRO.DB.ExecuteDataset("select * from tblmonitorhist where trackercode=@trackercode",true,GARTATRO.DB.NewDBParameter("@trackercode",row["trackercode"]));
                  if(Item.Rows.Count > 0){
              %>
                  <img src="<%=GARTATRO.General.PathPrefix()%>images/monitor.png" hspace="2"  align="absbottom" title="Monitor"/>
                  <%if (Item.Rows[0]["action"].ToString() == "1")
                    { %>
                    <img src="<%=GARTATRO.General.PathPrefix()%>images/add.png" />
                  <%}else{ %>
                    <img src="<%=GARTATRO.General.PathPrefix()%>images/delete.png" />
                  <%} %>
                  <%=System.Web.HttpUtility.HtmlEncode(Item.Rows[0]["monitormodel"].ToString())%> <%=System.Web.HttpUtility.HtmlEncode(Item.Rows[0]["monitormanufacturer"].ToString())%>
              <%}
              break;
          case "idecontroller":
              Item=GARTATRO.DB.ExecuteDataset("select * from tblidecontrollerhist where trackercode=@trackercode",true,GARTATRO.DB.NewDBParameter("@trackercode",row["trackercode"]));
                  if(Item.Rows.Count > 0){
              %>
                  <img src="<%=GARTATRO.General.PathPrefix()%>images/ide.png" hspace="2"  align="absbottom" title="IDE Controller"/>
                  <%if (Item.Rows[0]["action"].ToString() == "1")
                    { %>
                    <img src="<%=GARTATRO.General.PathPrefix()%>images/add.png" />
                  <%}else{ %>
                    <img src="<%=GARTATRO.General.PathPrefix()%>images/delete.png" />
                  <%} %>
                  <%=System.Web.HttpUtility.HtmlEncode(Item.Rows[0]["caption"].ToString())%>
              <%}
              break;
          case "physicalmemory":
              Item=GARTATRO.DB.ExecuteDataset("select * from tblphysicalmemoryhist where trackercode=@trackercode",true,GARTATRO.DB.NewDBParameter("@trackercode",row["trackercode"]));
              if(Item.Rows.Count > 0){
              %>
              <img src="<%=GARTATRO.General.PathPrefix()%>images/memory.png" hspace="2"  align="absbottom" title="Memory"/>
                  <%if (Item.Rows[0]["action"].ToString() == "1")
                    { %>
                    <img src="<%=GARTATRO.General.PathPrefix()%>images/add.png" />
                  <%}else{ %>
                    <img src="<%=GARTATRO.General.PathPrefix()%>images/delete.png" />
                  <%} %>
                  <%=System.Web.HttpUtility.HtmlEncode(Item.Rows[0]["DeviceLocator"].ToString())%> <%try{%><%=Math.Truncate((double)Item.Rows[0]["Capacity"]/(double)1024/(double)1024)%> MB<%}catch{;}%>
              <%}
              break;
          case "physicalmemoryarray":
              Item=GARTATRO.DB.ExecuteDataset("select * from tblphysicalmemoryarrayhist where trackercode=@trackercode",true,GARTATRO.DB.NewDBParameter("@trackercode",row["trackercode"]));
              if(Item.Rows.Count > 0){
              %>
                  <img src="<%=GARTATRO.General.PathPrefix()%>images/memory.png" hspace="2"  align="absbottom" title="Memory array"/>
                  <%if (Item.Rows[0]["action"].ToString() == "1")
                    { %>
                    <img src="<%=GARTATRO.General.PathPrefix()%>images/add.png" />
                  <%}else{ %>
                  <img src="<%=GARTATRO.General.PathPrefix()%>images/delete.png" />
                  <%} %>
                  Devices: <%=System.Web.HttpUtility.HtmlEncode(Item.Rows[0]["Memorydevices"].ToString())%> <%try
                  {
                      if (Item.Rows[0]["MaxCapacity"] != System.DBNull.Value)
                      {%>- MaxCapacity: <%=Math.Truncate((decimal)Item.Rows[0]["MaxCapacity"] / (decimal)1024 / (decimal)1024)%> MB<%}
                  }catch{;}%>
              <%}break;
          case "iebho":
              Item=GARTATRO.DB.ExecuteDataset("select * from tblIEbhohist where trackercode=@trackercode",true,GARTATRO.DB.NewDBParameter("@trackercode",row["trackercode"]));
                  if(Item.Rows.Count > 0){
              %>
              <img src="<%=GARTATRO.General.PathPrefix()%>images/activex.png" hspace="2"  align="absbottom" title="BHO"/>
              <%if (Item.Rows[0]["action"].ToString() == "1")
                    { %>
                <img src="<%=GARTATRO.General.PathPrefix()%>images/add.png" />
              <%}else{ %>
                <img src="<%=GARTATRO.General.PathPrefix()%>images/delete.png" />
              <%} %>
                <%=System.Web.HttpUtility.HtmlEncode(Item.Rows[0]["control"].ToString())%>
              <%}break;
          case "iebars":
              Item=GARTATRO.DB.ExecuteDataset("select * from tblIEbarshist where trackercode=@trackercode",true,GARTATRO.DB.NewDBParameter("@trackercode",row["trackercode"]));
                  if(Item.Rows.Count > 0){
              %>
                  <img src="<%=GARTATRO.General.PathPrefix()%>images/activex.png" hspace="2"  align="absbottom" title="IEBAR"/>
                  <%if (Item.Rows[0]["action"].ToString() == "1")
                    { %>
                    <img src="<%=GARTATRO.General.PathPrefix()%>images/add.png" /> 
                  <%}else{ %>
                    <img src="<%=GARTATRO.General.PathPrefix()%>images/delete.png" />
                  <%} %>
                  <%=System.Web.HttpUtility.HtmlEncode(Item.Rows[0]["control"].ToString())%>
                <%}break;
          case "processor":%>
              <img src="<%=GARTATRO.General.PathPrefix()%>images/processor.png" hspace="2"  align="absbottom" title="Processor"/>
              <%if (row["action"].ToString() == "1")
                { %>
                <img src="<%=GARTATRO.General.PathPrefix()%>images/add.png" /> Added
              <%}else{ %>
                <img src="<%=GARTATRO.General.PathPrefix()%>images/delete.png" /> Removed
              <%} %>
              <%=System.Web.HttpUtility.HtmlEncode(row["item"].ToString().ToLowerInvariant())%> <%=System.Web.HttpUtility.HtmlEncode(row["lastchanged"])%>
           <%break;
           default:
               if (row["action"].ToString() == "1")
                    { %>
                <img src="<%=GARTATRO.General.PathPrefix()%>images/add.png" />
              <%}else{ %>
                <img src="<%=GARTATRO.General.PathPrefix()%>images/delete.png" />
              <%} %>
                <%=System.Web.HttpUtility.HtmlEncode(row["item"])%> <%=System.Web.HttpUtility.HtmlEncode(row["lastchanged"])%>
              <%break;
      }%> - <%=System.Web.HttpUtility.HtmlEncode(((DateTime)row["lastchanged"]).ToString(GARTATRO.User.Current().DateTimeFormat))%></td>
  </tr>
  <%currenthour = (DateTime)row["byhour"];
  }%>
</table>
</asp:Content>
