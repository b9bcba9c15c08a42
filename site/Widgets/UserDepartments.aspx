<%@ Page language="C#" ResponseEncoding="utf-8" EnableViewState="false" EnableEventValidation="false" Inherits="GARTATRO.BaseControl" %>
<%@ Import Namespace="System.Data" %>
<%@ Import Namespace="GARTATRO" %>
<%
    Response.CacheControl = "no-cache";
    Response.AddHeader("Pragma", "no-cache");
    Response.Expires = -1;

    GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.WebsiteAccess);    

    int row = 0;

    DataTable deps = new DataTable();
    DataTable dtCompanies = DB.ExecuteObject("web50companytotal", true);    
%>
<script type="text/javascript">
    $(document).on('click', '#userdepwidget<%=TabControlID %> .userdepwidgetexpander', function () {
        if ($(this).attr('data-collapsed') != '0') {
            $(this).attr('data-collapsed', '0');
            $(this).find('img:first-child').attr('src', '<%=GARTATRO.General.PathPrefix()%>images/collapse.gif');
            $(this).parent().next().find('> table').show();
        }
        else {
            $(this).attr('data-collapsed', '1');
            $(this).find('img:first-child').attr('src', '<%=GARTATRO.General.PathPrefix()%>images/expand.gif');
            $(this).parent().next().find('> table').hide();
        }
    });

    $(document).ready(function () {
        if ($('#userdepwidget<%=TabControlID %>').width() > $('#userdepwidget<%=TabControlID %>').parent().width()) {
            var rows = '';

            $('#userdepwidget<%=TabControlID %> > tbody > .userdepwidgetrow > td').each(function () {
                rows += '<tr>' + $(this).parent().html() + '</tr>';
            });

            $('#userdepwidget<%=TabControlID %> > tbody').append(rows);
        }
    });

    $(document).on('click', '#userdepwidgetshow<%=TabControlID %>', function (e) {
        e.preventDefault();
        if ($(this).html() == 'Show all') {
            $('#userdepwidget<%=TabControlID %> .userdepwidgetexpander').each(function () {
                if ($(this).attr('data-collapsed') != '0') $(this).trigger('click');
            });
            $(this).html('Hide all');
        }
        else {
            $('#userdepwidget<%=TabControlID%> .userdepwidgetexpander').each(function () {
                if ($(this).attr('data-collapsed') == '0') $(this).trigger('click');
            });
            $(this).html('Show all');
        }
    });
</script>

<div>

    <a id="userdepwidgetshow<%=TabControlID %>" href="#" style="float: right; margin-right: 5px;">Show all</a>
    <table width="100%" border="0" cellpadding="1" cellspacing="1"  id="userdepwidget<%=TabControlID %>" style="margin-top: 5px;">
        <% row = 0;
           foreach (DataRow rowttf in dtCompanies.Rows)
           {
               if (row % 2 == 0) { %>
        <tr class="userdepwidgetrow">
            <% } %>
            <td width="10" align="left" valign="top">
                <div class="userdepwidgetexpander" style="width: 35px;">
                    <img height="9" width="9" style="padding-top:4px" src="<%=GARTATRO.General.PathPrefix()%>images/expand.gif" align="top"> 
                    <img src="<%=GARTATRO.General.PathPrefix()%>images/company.png" width="16" height="16" />
                </div> 
            </td>
            <td align="left" valign="top">
                <span class="bigt"><a href="<%=GARTATRO.General.PathPrefix()%>Report/report.aspx?det=web50findbycompany&amp;title=Users in company <%=HttpUtility.UrlEncode(rowttf["company"].ToString())%>&amp;@company=<%=HttpUtility.UrlEncode(rowttf["company"].ToString())%>">
                    <% if (rowttf["company"].ToString() == "") { %>
                    Blank company
                    <% } else { %>
                    <%=HttpUtility.HtmlEncode(rowttf["company"])%>
                    <% } %>
                </a><span class="lg">(<%=rowttf["total"]%>)</span></span><br />
                <%
                   deps.Reset();
                   try { deps = DB.ExecuteObject("web50getdepartments", true, DB.NewDBParameter("@company", rowttf["company"].ToString())); } catch { } %>
                <table border="0" cellspacing="0" cellpadding="1"  style="display: none;">
                    <% foreach (DataRow dep in deps.Rows)
                       { %>
                    <tr>
                        <td>
                            <img src="<%=GARTATRO.General.PathPrefix()%>images/department.png" width="16" height="16" />
                        </td>
                        <td>
                            <a href="<%=GARTATRO.General.PathPrefix()%>Report/report.aspx?det=web50findbycompanyanddepartment&amp;title=Users in <%=HttpUtility.UrlEncode(rowttf["company"].ToString())%> <%=HttpUtility.UrlEncode(dep["department"].ToString())%>&amp;@company=<%=HttpUtility.UrlEncode(rowttf["company"].ToString())%>&amp;@department=<%=HttpUtility.UrlEncode(dep["department"].ToString())%>">
                                <% if (dep["department"].ToString() == "") { %>
                                Blank department
                                <% } else { %>
                                <%=HttpUtility.HtmlEncode(dep["department"])%>
                                <% } %>
                            </a><span class="lg">(<%=HttpUtility.HtmlEncode(dep["total"])%>)</span>
                        </td>
                    </tr>
                    <% } %>
                </table>
                <br />
            </td>
            <% if (row % 2 == 1) { %>
        </tr>
        <% } %>
        <%
               row++;
           } %>
    </table>
</div>
<%
    deps = null;
    dtCompanies = null;
%>
