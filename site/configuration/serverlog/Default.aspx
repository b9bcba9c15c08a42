<%@ Page Title="" Language="C#" MasterPageFile="~/configuration/Config.master" AutoEventWireup="true" CodeFile="Default.aspx.cs" Inherits="configuration_SystemErrors_Default"  EnableViewState="false" EnableEventValidation="false" ResponseEncoding="utf-8" %>

<asp:Content ID="Content1" ContentPlaceHolderID="HeadContent" Runat="Server">
    <title>System log (<%=Result.Rows.Count %>)</title>
    
    <script src="<%= ResolveUrl("~/js/sorttable.js?" + GARTATRO.General.GetWebversion(false)) %>" type="text/javascript"></script>
    
    <script type="text/javascript">

        $(document).ready(function() {
              <% if (Servers.Rows.Count > 1)
                 {%>
            $('#thissewrap').insertBefore('#main');
            $('#thissewrap').css('position', 'absolute').css('z-index', '250').css('padding-left', '4px');
            $('#sidebarinner').css('position', 'absolute');
            $(".mainContent").css('margin-left', '181px');
              <%} %>
            $("#reptablehead th").each(function(i) {
                var header = $(this);
                var widthtest = $(this).attr('width');
                if (widthtest != 'undefined') {
                    header.width($('#reptablehead tbody tr:first td:nth-child(' + (i + 1) + ')').width() + 4);
                }

            });
            $("#reptablehead th").removeAttr("width");

            $(window).resize(function() {
                $("#reptablehead th").each(function(i) {
                    var header = $(this);
                    var widthtest = $(this).attr('width');
                    if (widthtest != 'undefined') {
                        header.width($('#reptablehead tbody tr:first td:nth-child(' + (i) + ')').width());
                    }
                });
            });

            if($("#loading").length == 0){
                $("body").append("<div id='loading'><span>loading ...</span></div>");}
            $('#loading').hide();
            <% if(Request["det"]=="all"){ %>
                gettotals();
            <% } %>
        });
        </script>
    <style>
    .sorting_asc {
        background: url("<%=GARTATRO.General.PathPrefix() %>images/sort_desc.png") no-repeat scroll right center transparent;
    }
    .sorting_desc {
        
         background: url("<%=GARTATRO.General.PathPrefix() %>images/sort_asc.png") no-repeat scroll right center transparent;
    }



        #newhead,#reptablehead {
            table-layout: fixed;
            cursor: pointer;
            margin-left: 175px;           
            background: url("<%=GARTATRO.General.PathPrefix() %>images/table_header_gradient_1.png");
            top: <% if (Servers.Rows.Count > 1) { %>138px<% } else { %>98px<% } %>;
            border-right: 1px solid #7B8D8C;
            border-bottom: 1px solid #C5C9CA;
        }

        #thissewrap {
            top: <% if (Servers.Rows.Count > 1) { %>69px<% } else { %>28px<% } %>;
        }

        #reptablehead thead th {
            background: url("<%=GARTATRO.General.PathPrefix() %>images/table_header_gradient_1.png");
        }

        #loading {
            top: <% if (Servers.Rows.Count > 1) { %>110px<% } else { %>70px<% } %>;
        }
        
        </style>
</asp:Content>

<asp:Content ID="Content2" ContentPlaceHolderID="MainContent" Runat="Server">
    
    <div id="loading"><span>Loading ...</span></div>
    
    <%
    if (!IsPostBack)
    {%>
        <% if (Servers.Rows.Count > 1) {%>

            <div id="thissewrap" style='position:relative;z-index:999;vertical-align: top; float: left;height:438px;overflow-y: scroll; width:190px;padding-top:2px;'>
                            
                
                        <%foreach (System.Data.DataRow dataRow in Servers.Rows)
                          {
                              if(dataRow["Servername"].ToString() == Scanserver)
                              { %>
                                        <div style="float: left; margin-bottom: 2px;">
                                                            <div style="float: left; margin-left: 4px;"><img src="<%=GARTATRO.General.PathPrefix() %>images/tablw.png" style="border-bottom: 1px solid #FFFFFF;" height="21" width="3"></div>
                                            <div style="float:left;height:18px;background-image:url(<%=GARTATRO.General.PathPrefix() %>images/tabbackw.png);border-bottom:1px solid #FFFFFF;padding:3px 5px 0px 5px;">
                                                <a style="cursor: pointer; margin-left: 2px;margin-right:2px;" xml:lang="60" class="selected" href="Default.aspx?server=<%= HttpUtility.HtmlEncode(dataRow["Servername"])%>" rel="<%= HttpUtility.HtmlEncode(dataRow["Servername"])%>">
                                                            <span lang="default.aspx?tabID=60"><%= HttpUtility.HtmlEncode(dataRow["Servername"])%></span> </a>
                        
                                            </div>
                                            <div style="float: left;"><img src="<%=GARTATRO.General.PathPrefix() %>images/tabrw.png" style="border-bottom: 1px solid #FFFFFF;"></div>
              
                                        </div>
                                        <%
                              }
                              else
                              {%>
                                        <div style="float: left;margin-bottom: 2px;">
                
                                            <div style="float: left; margin-left: 4px;"><img src="<%=GARTATRO.General.PathPrefix() %>images/tabl.png" style="border-bottom: 1px solid #cccccc;" height="21" width="3"></div>
                                            <div style="float:left;height:18px;background-image:url(<%=GARTATRO.General.PathPrefix() %>images/tabback.png);border-bottom:1px solid #cccccc;padding:3px 5px 0px 5px;">
                                                    <a style="cursor: pointer; margin-left: 2px;margin-right:2px;" xml:lang="63" class="mnu"  href="Default.aspx?server=<%= HttpUtility.HtmlEncode(dataRow["Servername"])%>" rel="<%= HttpUtility.HtmlEncode(dataRow["Servername"])%>">
                                                <span lang="default.aspx?tabID=63"><%= HttpUtility.HtmlEncode(dataRow["Servername"])%></span> 
                                            </a>
                                            </div>
                                            <div style="float: left;"><img src="<%=GARTATRO.General.PathPrefix() %>images/tabr.png" style="border-bottom: 1px solid #cccccc;"></div>
                                        </div>
                                        <%}%>
                                <%}%>
            </div>
        <%}%>
            <div>
                                <div >
                                <table id="reptablehead" cellspacing="0" border="0" cellpadding="0" class="sortable default" width="100%" style="table-layout:fixed !important;">
                     <thead> 
                        <tr  style="cursor:default;background-color:#3D76F0;height:19px;color:#FFFFFF;">
                            <%  if (!Result.Columns.Contains("icon"))
                              { %><th width="10" style="padding:2px;"></th><%  }
                              foreach (System.Data.DataColumn dataColumn in Result.Columns)
                              {
                                  if (dataColumn.ColumnName.ToLower() == "icon")
                                  {
                            %>
                                    <th></th>
                                    <% }
                                  else
                                  {
                            %><th><%: dataColumn.ColumnName%></th><% }
                              }
                            %>

                            <th></th>
                            <th width="100%"></th>
                        </tr>
                        <tr>
                            <%  if (!Result.Columns.Contains("icon"))
                              { %><th width="10" style="padding:2px;margin-top:2px"></th><%  }
                              foreach (System.Data.DataColumn dataColumn2 in Result.Columns)
                              {
                                  if (dataColumn2.ColumnName.ToLower() == "icon")
                                  {
                            %>
                                        <th></th>
                                    <% }
                                  else
                                  {
                            %>
                
                                        <th><input class='filtercol reportsearchfield stylish' type='text'/></th>
                                    <% }
                              }
                              if (Request["det"] == "all")
                              {%><th></th><% }%>
                            <th width="100%"></th>
                        </tr>
                    </thead>
   
                    <tbody>
                    <% if (Result.Rows.Count == 0)
                       {%>
                        <tr class="rred">
                            <td>No results found. </td>
                            <% foreach (System.Data.DataColumn dataColumn in Result.Columns)
                               { %>
                                <td></td>
                            <%} %>
                            <td></td>
                        </tr>
                    <%} %>
                    <%int i = 0;
                       foreach (System.Data.DataRow dataRow in Result.Rows)
                       { %>

                        <tr class="<% if ((i++) % 2 == 0) { %>even <% } %>">
     
                            <%  if (!Result.Columns.Contains("icon"))
                              { %>
                                <td width="10" style="padding:2px" valign="top"><img width='10' style='margin-top:2px' height='10' src='<%= GARTATRO.General.PathPrefix() %>images/repsm.gif' /></td>
                            <%  }
                              foreach (System.Data.DataColumn dataColumn in Result.Columns)
                              {
                                  string myvalue = "";
                                  try
                                  {
                                      if (dataColumn.ColumnName.ToLower() == "icon")
                                      {
                                          myvalue = "<img width='10' height='10' valign='top' style='margin-top:2px' src='" + GARTATRO.General.PathPrefix() + "images/" + dataRow[dataColumn.ColumnName] + "' />";
                                      }
                                      else
                                      {
                                          myvalue = Server.HtmlEncode(dataRow[dataColumn.ColumnName].ToString());
                                      }
                                  }
                                  catch (Exception)
                                  {
                                      myvalue = Server.HtmlEncode(dataRow[dataColumn.ColumnName].ToString());
                                  }
                                  if (dataColumn.DataType == Type.GetType("System.DateTime"))
                                  {
                                      try
                                      {
                                          myvalue = ((DateTime)dataRow[dataColumn.ColumnName]).ToString(GARTATRO.User.Current().DateTimeFormat);
                                      }
                                      catch
                                      {}
                                  }
                                  if (myvalue == "")
                                      myvalue = "&nbsp;";
                                  if ((dataColumn.ColumnName.ToLower() != "assetid") && (dataColumn.ColumnName.ToLower() != "reportquery") && (dataColumn.ColumnName.ToLower() != "thestate"))
                                  {
                                      if (dataColumn.ColumnName.ToLower() == "icon")
                                      {
                            %>
                            
                                        <td width="10" style="padding:2px;" valign="top"><%= myvalue%></td>
                                    <% }
                                      else
                                      {
                            %>
                                        <td valign="top" <% if (ExtensionMethods.MyExtensions.IsNumeric(dataColumn)) { %>align="right"<% } %>><%= myvalue %></td>
                                    <% }
                                  }
                              } %>

                                <td><% if (Request["det"] == "all" && GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.EditConfiguration))
                                     { %>
                                        <a href="#" title="delete report" class="delreport" id="<%= HttpUtility.HtmlEncode(dataRow["reportquery"]) %>"><img src="<%=GARTATRO.General.PathPrefix() %>images/delete.png"/></a><% }
                                     else if (Request["det"] == "all")
                                     { %><span class="delreport" id="<%= HttpUtility.HtmlEncode(dataRow["reportquery"]) %>"></span>
                                    <% } %></td>
                            <td width="100%"></td>
                        </tr>
        
                    <%} %>

                    </tbody>
                </table>
            </div>
    
      
    
    </div>

<%}%>
</asp:Content>
