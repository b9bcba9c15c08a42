<%@ Page Language="C#" MasterPageFile="~/Software/Software.master" AutoEventWireup="true" CodeFile="licensecalcOS.aspx.cs" Inherits="licensecalcos" ContentType="text/html" ResponseEncoding="utf-8" EnableViewState="false" EnableEventValidation="false" %>
<%@ Import Namespace="System.Data" %>


<asp:Content ID="Content1" ContentPlaceHolderID="HeadContent" Runat="Server">
    <title>Operating system license compliance | Software</title>
    <link href="<%=GARTATRO.General.PathPrefix()%>drilldown.css" rel="stylesheet" type="text/css" />
    <script language="javascript" src="<%=GARTATRO.General.PathPrefix()%>forms.js" type="text/javascript"></script>
   
        <script language="javascript" type="text/javascript">
            function click(obj) {
            var tr=$(obj).parent().parent('tr');
            var det = tr.attr('class')=='ne';      
            if (det) {
                tr.attr('class','act').siblings('tr').each(function(index) {
                $(this).attr('class','');
                $('.collapserow', this).attr('src', '<%=GARTATRO.General.PathPrefix()%>images/expand.gif');
                $(this).next().addClass("det_r");
                });
                $('.collapserow', tr).attr('src', '<%=GARTATRO.General.PathPrefix()%>images/collapse.gif');
                $('.expandrow').attr('src', '<%=GARTATRO.General.PathPrefix()%>images/expand.gif');  
            } else {
                tr.attr('class','ne');
                $('.expandrow', tr).attr('src', '<%=GARTATRO.General.PathPrefix()%>images/expand.gif');
                $('.collapserow').attr('src', '<%=GARTATRO.General.PathPrefix()%>images/expand.gif');  
            }

            arrCookies = document.cookie.split(";");
            arrNewCookies = new Array(0);
            for (i = 0; i < arrCookies.length; i++) {
            if (arrCookies[i].replace(/^\s*|\s*$/g,"").indexOf("ComputerDetail") == -1) {
                arrNewCookies.push(arrCookies[i]);
            }
            }
            if (det) arrNewCookies.push("ComputerDetail:" + obj.parentNode.parentNode.rowIndex + ";path=/");
            deleteCookies();
            document.cookie = arrNewCookies;

            }
        </script>
</asp:Content>



<asp:Content ID="Content2" ContentPlaceHolderID="MainContent" Runat="Server">
          <div id="popup" onClick="this.style.display='none';" onContextMenu="this.style.visibility='hidden';" style="FILTER:progid:DXImageTransform.Microsoft.Shadow(color=#999999,direction=135)progid:DXImageTransform.Microsoft.Fade(overlap=1)progid:DXImageTransform.Microsoft.Alpha(opacity=80,finishopacity=0,style=2,startx=1, starty=0,finishx=100, finishy=100)progid:DXImageTransform.Microsoft.RevealTrans(duration=1,transition=12)"></div>
         <div class="huge">
		 <div class="hugetopleft"></div><div class="hugetopright"></div>
		 <h2 class="huge">Software licenses</h2>
		 <div class="hugecontent">
		<div id="filterbox">
          <span id="filter" style="display:none"><input name="filterinput" type="text" id="filterinput" onkeyup="tableFilter(this,'ne', '')" size="30" /><script type="text/javascript" language="javascript" >document.all.filter.style.display='block';document.all.filterinput.focus();</script></span><span id="filterknop"><a class="submenu" href="javascript:void(0);" onclick="javascript:document.all.filter.style.display='block';document.all.filterknop.style.display='none';document.all.filterinput.focus();"><img src="<%=GARTATRO.General.PathPrefix()%>images/filter.png" alt="" width="14" height="14" align="absbottom" class="liicon"/></a></span>
        </div>
 <table  class="table3" style="width:100%;"><tr ><td align="right"><strong></strong></td><td align="center" class="rightalignedtd"><%=dscomputers.Rows.Count%></td><td class="leftalignedtd">
                              </td><td align="right" class="rightalignedtd">
                              <a class="submenu" target="_blank" href="<%=GARTATRO.General.PathPrefix()%>exportlicenses.aspx?type=oslicenses" title="Export to Excel"><img src="<%=GARTATRO.General.PathPrefix()%>images/open.gif"  height="12px" align="top" class="liicon" border="0"/>&nbsp;</a></td></tr></table>
                              <table class="ls-overview" width="100%" border="0" cellspacing="0" cellpadding="0">
                         <tr>
                          <th width="12"><img alt="" src="<%=GARTATRO.General.PathPrefix()%>images/expand.gif"/></th>
                          <th scope="col" style="width: 10px;white-space: nowrap">
                              </th>
                          <th scope="col" style="width: 600px;white-space: nowrap">
                              </th>
                          <th scope="col" style="width: 150px;white-space: nowrap">
                              </th>
                          <th align="right" scope="col" style="width: 70px;white-space: nowrap">
                              </th>
                          <th align="right" scope="col" style="width: 100px;white-space: nowrap">
                              </th>
                          <th align="right" scope="col" style="width: 100px;white-space: nowrap">
                              </th>
                          <th align="left" scope="col" style="width: 100px;white-space: nowrap">
                              </th>
                          <th align="left" scope="col" style="width: 100px;white-space: nowrap">
                              </th>
                          <th align="left" scope="col" style="width: 100px;white-space: nowrap">
                              &nbsp;
                              </th>
                          </tr>
                              <%
    int number = 1;
    int totalmissing = 0;
    decimal totalprice = 0;
    string OSlicenseidid = "0";
    foreach (DataRow dscomputer in dscomputers.Rows)
    {
        if (OSlicenseidid != dscomputer["OSlicenseidid"].ToString())
        {
            %>
                        <tr class="ne">
                          <td><img class="expandrow" alt="" align="absbottom" src="<%=GARTATRO.General.PathPrefix()%>images/expand.gif"/></td>
                          <%
            bool missinglicenses = false;
            %>
                          <td width="10" align="center" valign="middle" class="stippel"><%
            if (string.IsNullOrEmpty(dscomputer["missing"].ToString()))
            {
                %>
                            <img src="<%=GARTATRO.General.PathPrefix()%>images/ok.png" width="10" height="10" hspace="1"/>
                            <%
            } else if (Convert.ToInt32(dscomputer["missing"]) <= 0) {
                    %>
                            <img src="<%=GARTATRO.General.PathPrefix()%>images/ok.png" width="10" height="10" hspace="1"/>
                            <%
            } else {
                    missinglicenses = true;
                %>
                            <img src="<%=GARTATRO.General.PathPrefix()%>images/nok.png" width="10" height="10" hspace="1"/>
                            <%                      
            }
            %></td>
                          <td class="stippel" style="white-space: nowrap"><strong><%if (missinglicenses) { %><span class="rred"><% } %><%: dscomputer["license"] %><%if (missinglicenses) { %></span><% } %></strong></td>
                   
                          <td align="right" class="lef" style="white-space: nowrap">
                            <% if (dscomputer["number in use"].ToString() == "") { %>
                            0
                            <% } else { %>
                            <%: dscomputer["number in use"] %>
                            <% } %></td>
                          <td align="right" class="lef" style="white-space: nowrap"><%: dscomputer["nrlicenses"] %></td>
                          <td align="right" class="lef" style="white-space: nowrap"><%= double.Parse(dscomputer["Priceperlicense"].ToString()).ToString("C") %></td>
                          <td align="right" class="lef" style="white-space: nowrap">
                            <% if (dscomputer["missing"].ToString() == "") { %>0
                            <% } else if (Convert.ToInt32(dscomputer["missing"]) > 0) { %>
                            <font color="#FF0000"><%: dscomputer["missing"] %></font>
                            <% } else { %>
                            <font color="#00CC00"><%: dscomputer["missing"] %></font>
                            <% } %></td>
                          <% if (dscomputer["missing"]!=DBNull.Value && Convert.ToInt32(dscomputer["missing"])>0)
                             {
                                 totalmissing += Convert.ToInt32(dscomputer["missing"]);
                             } %>
                          <td align="right" class="lef" style="white-space: nowrap">
                            <% if (dscomputer["price"].ToString() != "") { %>
                            <font color="#FF0000"><%=double.Parse(dscomputer["price"].ToString()).ToString("C") %></font>
                            <% } else { %>
                            <%=0.ToString("C")%>
                            <% } %></td>
                          <td align="left" class="lef" style="white-space: nowrap"><%: dscomputer["LicenseOwner"] %></td>
                          <td align="left" class="lef" style="white-space: nowrap"><%: dscomputer["LicenseContact"] %></td>
                          <td align="right" class="lef" style="white-space: nowrap">&nbsp;</td>
                          <% if (dscomputer["price"].ToString() != "") totalprice += Convert.ToDecimal(dscomputer["price"]); %>
                        </tr>
                        <% }
            %>
                        <tr style="display: none" class="det_r">
                          <td align="right"></td>
                              <td colspan="8">
                               <table class="ls-overview" width="100%" border="0" cellspacing="0" cellpadding="0">
                               <tr>
                                 <td><img src="<%=GARTATRO.General.PathPrefix()%>images/winsm.gif" width="11" height="10" /></td>
                              <td><% if (dscomputer["OS"].ToString() != "") { %>
                                <a href="<%=GARTATRO.General.PathPrefix()%>Report/report.aspx?det=web50getOSbyDescription&amp;@OS=<%=HttpUtility.UrlEncode(dscomputer["OS"].ToString())%>&amp;title=Operating system : <%=HttpUtility.UrlEncode(dscomputer["OS"].ToString())%>"><%: dscomputer["OS"] %></a> (<%= dscomputer["subtotal"] %>)
                                <% } else { %>
                                <span class="lgr">No installed OS found</span>
                                <% } %></td>
                            </tr>
                          </table></td>
                        </tr>
                        <% number++;
            OSlicenseidid = dscomputer["OSlicenseidid"].ToString();
    } %>
                        
                         <tr class="ls-last-child">
                          <td><br /></td>
                          <th scope="row" >&nbsp;</th>
                          <th align="right" scope="row" class="lef">&nbsp;<br />
                          </th>
                        
                          <td align="right" class="lef"><%if (totalmissing != 0)
                                                              {%>
                            <b><font color="#FF0000"><%: totalmissing %></font></b>
                          <%}
                                                              else
                                                              {%><b>0</b><%} %>
                          </td>
                          <td align="right" class="som" style="white-space: nowrap">
                          <%if (totalprice != 0)
                              {%>
                            <b><font color="#FF0000"><%= double.Parse(totalprice.ToString()).ToString("C") %></font></b>
                            <%}
                                                              else
                                                              { %><b><%= double.Parse(totalprice.ToString()).ToString("C") %></b><%} %>
                          </td>
                          <td width="10" align="center" valign="middle" class="stippel">&nbsp;</td>
                          <td class="som"  style="white-space: nowrap">&nbsp;</td>
                          
                          <td colspan="1" align="right" scope="row" class="lef"></td>
      <th class="lef">&nbsp;</th>
      </tr>
        </table>
        <div id="popuptext"></div>
        
        <br />
        </div><div class="hugebottom"></div>
         </div>
        
</asp:Content>
