<%@ Page Language="C#" AutoEventWireup="true" Inherits="Controls_onereport" ResponseEncoding="utf-8" EnableViewState="false" EnableEventValidation="false" Codebehind="onereport.aspx.cs" %>
<%
    Response.CacheControl = "no-cache";
    Response.AddHeader("Pragma", "no-cache");
    Response.Expires = -1;
    if (State != null)
    {
%>

<script type="text/javascript">
    $(document).ready(function() {
        $('#WTitle<%= TabControlID %>', window.top.document).text("<%: title %>");


        //scroll ??
        <% int tmp;
           if (int.TryParse(height, out tmp))
           { %>

        $("#reptablewrapper<%= TabControlID %>").css("height", <%: tmp %>);
        $("#reptablewrapper<%= TabControlID %>").css("overflow", "scroll");
        $("#reptablewrapper<%= TabControlID %>").css("min-height", "70px");

        <% } %>
        $("#drbox<%= TabControlID %>  #reptablewrapper<%= TabControlID %>").show();


        $("#reptablewrapper<%= TabControlID %>").scroll(function() {
            $('#fixedhead<%= TabControlID %>').css({ 'margin-left': 0 - $(this).scrollLeft() });
        });
        $("#drbox<%= TabControlID %>").closest("div.dragbox ").css("padding-left", "0px");




        $("#drbox<%= TabControlID %>").off("click", "#fixedhead<%= TabControlID %> thead tr:first th:not(:last-child)");
        $("#drbox<%= TabControlID %>").on("click", "#fixedhead<%= TabControlID %> thead tr:first th:not(:last-child)", function(event) {
             var d = $(this);
            if (d.hasClass("sorting_asc")) {
                $("#fixedhead<%= TabControlID %> th").removeClass("sorting_desc");
                $("#fixedhead<%= TabControlID %> th").removeClass("sorting_asc");
                d.addClass("sorting_desc");
            }
            else {
                $("#fixedhead<%= TabControlID %> th").removeClass("sorting_desc");
                $("#fixedhead<%= TabControlID %> th").removeClass("sorting_asc");
                d.addClass("sorting_asc");
            }
            Getreport<%= TabControlID %>();
        });

      $("#drbox<%= TabControlID %>").off("keyup", ".filtercol");
      $("#drbox<%= TabControlID %>").on("keyup",".filtercol" , function (event) {
            //clear current page
            clearTimeout(window.timeout<%= TabControlID %>);
            window.timeout<%= TabControlID %> = setTimeout(function () {  Getreport<%= TabControlID %>(); }, 600);
        });
        Getreport<%= TabControlID %>();
    });

    function Getreport<%= TabControlID %>() {
        var table = $("#reptable<%= TabControlID %>");
        var empty = table.hasClass("empty");
        table.removeClass("empty");

         //search fields
        var search = new Object();
        $("#fixedhead<%= TabControlID %> thead tr input").each(function() {
            if(this.value != "") {
                search[this.name] = this.value;
            }
        });
        //get sort
        var sort = "";
        var th = $("#fixedhead<%= TabControlID %> tr:first-child th");
        $('#fixedhead<%= TabControlID %> tr:first-child th').off("click");

        
        var url = "<%= GARTATRO.General.PathPrefix() %>ReportJson.aspx?det=<%: report.SelectedValue %>&top=<%: top %>&page=1" + sort;
        $.post(url, search, function(ret) {
            var data = $.parseJSON(ret);
            if (data.Error) {
                $("#fixedhead<%= TabControlID %>").remove();
                $("#reptablewrapper<%= TabControlID %>").remove();
                $("#drbox<%= TabControlID %> .dragbox-content").append("<p style='color:red; margin-left:15px'>"+data.Emsg+"</p>");
            } else {
                if ( <%: top %> < data.Emsg) $('#WTitle<%= TabControlID %>', window.top.document).text("<%: title %> (<%: top %>/" + data.Emsg + ")");
                else $('#WTitle<%= TabControlID %>', window.top.document).text("<%: title %>");
                if (!$("#fixedhead<%= TabControlID %>").length) { // the header once, from the report's columns: its boxes keep what is typed
                $("#reptablewrapper<%= TabControlID %>").before("<table id=\"fixedhead<%= TabControlID %>\" class=\"reporttable\" >" +
                    "<thead><tr></tr></thead></table>");
                $.each(data.Columns, function(key, val) {
                    table.parent().prev().find("thead tr").append("<th class=\"filtercol\">" + val + "<br /><input type=\"text\" value=\"\" id=\"col"+ key + "\" size=\"8\" name=\"" + val + "\" placeholder=\"" + val + "\" autocomplete=\"off\" /></th>");
                });
                table.parent().prev().find("thead tr").append("<th></th>");
                }
                $("tbody", table).html($.map(data.AddedRows, function(row) { return "<tr><td>" + row.join("</td><td>") + "</td></tr>"; }).join(""));
                changeCulumnNames('reptable<%= TabControlID %>');
                changeCulumnNames('fixedhead<%= TabControlID %>');

                //calc colmn width
                $("#fixedhead<%= TabControlID %> thead tr:first th:not(:last-child)").each(function(key, obj) {
                    var w = $("tbody tr:first td:nth-child(" + (key + 1) + ")", table).width();
                    var minw = $(this).width(); // the column's name and filter box
                    if (w < minw) {
                        $("tbody tr:first td:nth-child(" + (key + 1) + ")", table).css("min-width", minw);
                        $(this).width(minw);
                        $(this).css("width", minw);

                    } else {                       
                        $(this).width(w);
                        $(this).css("width", w);
                    }
                });
            }
        });
    }
</script>
<%
    }
%>

<style>
    #fixedhead<%= TabControlID %> tr th:not(:last-child)
    {
        float: left;
        border-left: none;         
    }
    
    #fixedhead<%= TabControlID %>
    {
        float: left;
        border-left: none;         
    }
    #reptablewrapper<%= TabControlID %>
    {
        clear: left;
    }
    
    #reptable<%= TabControlID %> tbody tr:nth-child(even)
    {
        background-color: #F6F6F6;
    }
    #fixedhead<%= TabControlID %> tbody tr:nth-child(odd),
    #reptable<%= TabControlID %> tbody tr:nth-child(odd)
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
    <td>Report:</td>
    <td>
      <asp:DropDownList runat="server" id="report" />
    </td>
  </tr>
  <tr>
    <td>Height:</td>
    <td><asp:TextBox runat="server" id="txtheight" />      
    </td>
  </tr>  
  <tr>
    <td>Limit results:</td>
    <td><asp:TextBox runat="server" id="txtTop"  />      
    </td>
  </tr>
  <tr>
    <td>&nbsp;</td>
    <td>
      <asp:Button CssClass="widgetssavebutton" runat="server" ID="save" />      
    </td>
  </tr>
</table>
    </div>
    <div id="reptablewrapper<%= TabControlID %>" >
<table id="reptable<%= TabControlID %>" class="reporttable empty"  cellpadding="0" cellspacing="0" >
    <thead id="reptablehead"></thead>
   <tbody></tbody>
   </table></div>

    </div>
</form>
