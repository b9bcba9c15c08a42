<%@ Page Language="C#" MasterPageFile="~/asset.master" AutoEventWireup="false" ResponseEncoding="utf-8" EnableViewState="false" EnableEventValidation="false" %>

<asp:Content ID="Content1" ContentPlaceHolderID="assethead" Runat="Server">
    <style>
        #softtbl a 
        {
            color: #0084b4;
        }
        #softtbl a:hover 
        {
            color: #ff6600;   
        }
    </style>
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="assetdetail" Runat="Server">
    <%
GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.AccessAssetManagement);
System.Data.DataTable dt = GARTATRO.DB.ExecuteObject("web50softwaremac", true, GARTATRO.DB.NewDBParameter("@assetid", Request["AssetID"]));
if (dt.Rows.Count == 0)
{
%>
 <div style="padding:8px">No information found</div>
 <%
} else {%>
  <table width="100%" border="0" cellspacing="0" cellpadding="0" class="grid" id="softtbl">
    <tr class="grid">
        <td valign="middle" class="tblcell"></td>
        <td valign="middle" class="tblcell"></td>
        <td valign="middle" class="tblcell">Software</td>
        <td valign="middle" class="tblcell">Version</td>
        <td valign="middle" class="tblcell">Installed</td>
        <td valign="middle" class="tblcell"></td>
        <td align="right" valign="middle" class="tblcell">&nbsp;<a href="export.aspx?export=xls&amp;det=web50softwaremac&amp;@assetid=<%:Request["assetid"] %>"><img src="<% =GARTATRO.General.PathPrefix() %>images/excel.png" border="0" align="absbottom" title="Export to Excel" /></a>&nbsp;<a href="export.aspx?export=csv&amp;det=web50softwaremac&amp;@assetid=<%:Request["assetid"] %>"><img src="<% =GARTATRO.General.PathPrefix() %>images/csv.png" border="0" align="absbottom" title="Export to CSV" /></a>&nbsp;<a href="export.aspx?export=xml&amp;det=web50softwaremac&amp;@assetid=<%:Request["assetid"] %>" ><img src="<% =GARTATRO.General.PathPrefix() %>images/xml.png" border="0" align="absbottom" title="Export to XML" /></a>&nbsp;&nbsp;</td>
    </tr>
      <%
      int i = 1;
      foreach (System.Data.DataRow r in dt.Rows)
      {
      %>
      <tr <% if (i % 2 == 0) { %>class="ne"<% } %>>
        <td width="10" align="center" valign="middle" class="stippel"><%
          if (r["approved"].ToString() == "0") {
          %>
          <img src="<% =GARTATRO.General.PathPrefix() %>images/neutral.png" title="Unrated" hspace="1" vspace="2" />
          <%
          } else if (r["approved"].ToString() == "1") { %>
          <img src="<% =GARTATRO.General.PathPrefix() %>images/ok.png" title="Approved" hspace="1" vspace="2" />
          <%
          } else {
          %>
          <img src="<% =GARTATRO.General.PathPrefix() %>images/nok.png" title="Not approved"  hspace="1" vspace="2"/>
          <%
          }
          %>
        </td>
        <td width="10" align="center" valign="middle" class="stippel"><img src="<% =GARTATRO.General.PathPrefix() %>images/disc-blue.png" hspace="1" /></td>
        <td class="stippel" style="white-space: nowrap"><a href="<% =GARTATRO.General.PathPrefix() %>Report/report.aspx?det=Web50FindsoftwareFullMac&amp;@soft=<%=Server.UrlEncode(r["software"].ToString())%>&amp;title=Software report for <%=Server.UrlEncode(r["software"].ToString())%>" class="clicklink"><%=HttpUtility.HtmlEncode(r["Software"])%></a></td>
        <td class="lef" style="white-space: nowrap"><a href="<% =GARTATRO.General.PathPrefix() %>Report/report.aspx?det=Web50FindsoftwareFullMacVersion&amp;@soft=<%=Server.UrlEncode(r["software"].ToString())%>&amp;@v=<%=Server.UrlEncode(r["version"].ToString())%>&amp;title=Software report for <%=Server.UrlEncode(r["software"].ToString())%> <%=Server.UrlEncode(r["Version"].ToString())%>" class="clicklink"><%=HttpUtility.HtmlEncode(r["Version"])%></a></td>
        <td class="lef" style="white-space: nowrap"><%
           try
           {            
            if (r["installdate"] != System.DBNull.Value) {%><%=((DateTime)r["installdate"]).ToString(GARTATRO.User.Current().DateFormat)%><%
            }
           } catch {}
        %></td>
        <td width="10" align="center" valign="middle" class="stippel"><a href="http://www.google.com/search?q=<%=Server.UrlEncode(r["software"].ToString())%>" target="_blank"><img src="<% =GARTATRO.General.PathPrefix() %>images/google10.png" title="Google software" border="0" /></a></td>
        <td class="lef" width="100%">&nbsp;</td>
      </tr>
      <%
      i++;
      }
      %>
  </table><%
}
%>
</asp:Content>
