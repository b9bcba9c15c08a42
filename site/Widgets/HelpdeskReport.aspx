<%@ Page Language="C#" AutoEventWireup="true"  CodeFile="HelpdeskReport.aspx.cs" Inherits="Widgets_HelpdeskReport" EnableViewState="false" EnableEventValidation="false" ResponseEncoding="utf-8" %>
<%@ Import Namespace="System.Linq.Expressions" %>
<%
    Response.CacheControl = "no-cache";
    Response.AddHeader("Pragma", "no-cache");
    Response.Expires = -1;
    if(State!=null){
%>

<script type="text/javascript">
    $(document).ready(function() {
        $('#WTitle<%=TabControlID%>', window.top.document).html("<%=title%>");
        //scroll ??
        <%
        int h;
        if (int.TryParse(height,out h)) { 
        %>


        $("#reptablewrapper<%=TabControlID%>").css("height", <%=HttpUtility.HtmlEncode(h)%>);
        $("#reptablewrapper<%=TabControlID%>").css("overflow", "scroll");
        $("#reptablewrapper<%=TabControlID%>").css("min-height", "70px");


        <%} %>
        $("#drbox<%=TabControlID%>  #reptablewrapper<%=TabControlID%>").show();

        $("#reptablewrapper<%=TabControlID%>").scroll(function() {
            $('#fixedhead<%=TabControlID%>').css({ 'margin-left': 0 - $(this).scrollLeft() });
        });
        $("#drbox<%=TabControlID%>").closest("div.dragbox ").css("padding-left", "0px");
        $("#drbox<%=TabControlID%>").off("click", "#fixedhead<%=TabControlID%> thead tr:first th:not(:last-child)");
        $("#drbox<%=TabControlID%>").on("click", "#fixedhead<%=TabControlID%> thead tr:first th:not(:last-child)", function(event) {
             var d = $(this);
            if (d.hasClass("sorting_asc")) {
                $("#fixedhead<%=TabControlID%> th").removeClass("sorting_desc");
                $("#fixedhead<%=TabControlID%> th").removeClass("sorting_asc");
                d.addClass("sorting_desc");
            }
            else {
                $("#fixedhead<%=TabControlID%> th").removeClass("sorting_desc");
                $("#fixedhead<%=TabControlID%> th").removeClass("sorting_asc");
                d.addClass("sorting_asc");
            }
            Getreport<%=TabControlID%>();
        });

      $("#drbox<%=TabControlID%>").off("keyup", ".filtercol");
      $("#drbox<%=TabControlID%>").on("keyup",".filtercol" , function (event) {
            //clear current page
            clearTimeout(window.timeout<%=TabControlID%>);
            window.timeout<%=TabControlID%> = setTimeout(function () {  Getreport<%=TabControlID%>(); }, 600);
        });
        Getreport<%=TabControlID%>();
    });

    function Getreport<%=TabControlID%>() {
        var table = $("#reptable<%=TabControlID%>");
        var empty = table.hasClass("empty");
        table.removeClass("empty");

        //get search + sort

         //search fields
        var search = new Object();
        $("#fixedhead<%=TabControlID%> thead th").filter(":not(:last-child)").find("input").each(function(key, obj) {
            var input = $(obj);
            var haskey = input.data("filtercol");
            if (haskey) {
                search[haskey] = input.val();
            }
        });
        $("#fixedhead<%=TabControlID%> thead tr:first th").off("click");

        //order fields
        var sort = "";
        var order = $("#fixedhead<%=TabControlID%> tr:first-child th").filter(function(key, obj) { return ($(obj).hasClass("sorting_asc") || $(obj).hasClass("sorting_desc")); }),
        n = order.length;
        if (n>0) {
            sort += "&orderby="+encodeURIComponent(order.eq(0).data("column"))+"&order="+ ((order.eq(0).hasClass("sorting_desc")) ? "desc" : "asc");
        }
        $('#fixedhead<%=TabControlID%> tr:first-child th').off("click");


        var url = "<%=GARTATRO.General.PathPrefix() %>ReportJson.aspx?hd=1&det=<%=HttpUtility.HtmlEncode(report.SelectedValue)%>&top=<%=HttpUtility.HtmlEncode(top)%>&HDReportWidget=true&page=1" + sort;
        $.post(url, search,function(ret) {
            var data = $.parseJSON(ret);
            if (data.Error) {
                $("#fixedhead<%=TabControlID%>").remove();
                $("#reptablewrapper<%=TabControlID%>").remove();
                $("#drbox<%=TabControlID%> .dragbox-content").append("<p style='color:red; margin-left:15px'>"+data.Emsg+"</p>");
            }else {
                
                if(<%=HttpUtility.HtmlEncode(top)%> < data.Emsg) $('#WTitle<%=TabControlID%>', window.top.document).html("<%=title%> (<%=HttpUtility.HtmlEncode(top)%>/"+data.Emsg+")");
                else $('#WTitle<%=TabControlID%>', window.top.document).html("<%=title%>"+("<%=title%>" ? "" : "</p><p style='color: red'>Preconfigured report has been deleted or moved, edit this widget or select another preconfigured report</p>"));
                if (!$("#fixedhead<%=TabControlID%>").length) { // the header once, from the report's columns: its filter boxes keep what is typed
                var HDHtml = "", SearchFiledHtml = "";
                $.each(data.Columns, function(key, val) {
                    HDHtml += "<th data-column=\"" + val + "\">" + val + "</th>";
                    SearchFiledHtml += "<th class=\"filtercol\"><input type=\"text\" style=\"width: 90%;\" data-filtercol=\"" + val + "\" placeholder=\"" + val + "\" autocomplete=\"off\" /></th>";
                });
                $("#reptablewrapper<%=TabControlID%>").before("<table id=\"fixedhead<%=TabControlID%>\" class=\"reporttable dataTable\" cellpadding=\"0\" cellspacing=\"0\"><thead><tr>"+HDHtml+"<th></th></tr><tr>"+SearchFiledHtml+"<th></th></tr></thead></table>");
                }
                $("tbody", table).html($.map(data.AddedRows, function(row) { return "<tr><td>" + row.join("</td><td>") + "</td></tr>"; }).join(""));
            changeCulumnNames('reptable<%=TabControlID%>');
            changeCulumnNames('fixedhead<%=TabControlID%>');

            //calc colmn width
             $("#fixedhead<%=TabControlID%> thead tr:first th:not(:last-child)").each(function(key, obj) {
               
                var w = $("tbody tr:first td:nth-child(" + (key+1) + ")",table).width();
                var minw = $("#fixedhead<%=TabControlID%>").width();
                    if(key==0)$("#fixedhead<%=TabControlID%>").css({ width: minw });
                $(".trsearch",$("#fixedhead<%=TabControlID%> thead")).css({ width: minw });
                if (w) {
                    $(this).css("width",w);
                    $(this).closest("th").css("width",w);
                }
                });
            
            }
        });
    } 
</script>
<% }%> 
  <style type="text/css">
      
  .sorting_asc {
       background: url("<%=GARTATRO.General.PathPrefix() %>images/sort_desc.png") no-repeat scroll right center transparent;       
    }
    .sorting_desc {
        
         background: url("<%=GARTATRO.General.PathPrefix() %>images/sort_asc.png") no-repeat scroll right center transparent;
    }
        #fixedhead<%=TabControlID%>,#reptablehead {
            table-layout: fixed;
            cursor: pointer;                   
            background: url(<%=GARTATRO.General.PathPrefix() %>images/bg_table_head.png) repeat-x left top transparent;
        }
        #reptablewrapper<%=TabControlID%> {
            clear: left;
        }
        #fixedhead<%=TabControlID%> {
            float: left;
            border-left: none;         

        
           
        }
        #reptable<%=TabControlID%> th input {
            background: url("<%=GARTATRO.General.PathPrefix() %>images/search.png") no-repeat right;
        }
        #reptitle {
            
            width: 100%;           
            background-image: url("<%=GARTATRO.General.PathPrefix() %>images/bg_table_head.png");
        }
        #reptable<%=TabControlID%> tbody tr:nth-child(odd)
        {
            background-color: #F6F6F6;
        }
        
        .uneven 
        {
            background-color: #f6f6f6;   
        }
  </style>

<form id="WidgetForm" runat="server" target="frmwidget">
    <div class="dragbox-content"  style="padding: 0;">
    <div class="editpanel" style="display: none">
<table border="0" cellspacing="2" cellpadding="2">
  <tr>
    <td><%=GARTATRO.Tr.Do("Report", GARTATRO.Tr.TranslationEncoding.Html) %>:</td>
    <td>
      <asp:DropDownList runat="server" ID="report" />
    </td>
  </tr>
  <tr>
    <td><%=GARTATRO.Tr.Do("Height", GARTATRO.Tr.TranslationEncoding.Html) %>:</td>
    <td>      
      <asp:TextBox runat="server" ID="txtheight" />
    </td>
  </tr>  
  <tr>
    <td><%=GARTATRO.Tr.Do("Limit results", GARTATRO.Tr.TranslationEncoding.Html) %>:</td>
    <td>      
      <asp:TextBox runat="server" ID="txtTop" />
    </td>
  </tr>
  
  
  

  <tr>
    <td>&nbsp;</td>
    <td>
      <asp:Button CssClass="widgetssavebutton" ID="save" runat="server" />      
    </td>
  </tr>
</table>
    </div>



    
    
    <div id="reptablewrapper<%=TabControlID%>" >
<table id="reptable<%=TabControlID%>" class="reporttable empty"  cellpadding="0" cellspacing="0" >
    <thead id="reptablehead"></thead>
   <tbody></tbody>
   </table></div>

    </div>
</form>
