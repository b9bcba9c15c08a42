<%@ Page Language="C#" AutoEventWireup="true" CodeFile="TimeChart.aspx.cs" Inherits="Widgets_TimeChart" ResponseEncoding="utf-8" EnableViewState="false" EnableEventValidation="false" %>
<%@ Import Namespace="System.Linq" %>
<%@ Import Namespace="System.Text" %>
<%@ Import Namespace="GARTATRO" %>
<%@ Import Namespace="GARTATRO.Widgets" %>
<%
    Response.CacheControl = "no-cache";
    Response.AddHeader("Pragma", "no-cache");
    Response.Expires = -1;
%>
<script type="text/javascript" src="<%=General.PathPrefix()%>js/jquery.ui.datepicker-variable.js.aspx?<%: General.GetWebversion(false) %>"></script>
<script type="text/javascript">
    $(document).ready(function () {
        $('#WTitle<%= TabControlID %>', window.top.document).text("<%=Tr.Do("Time Chart", Tr.TranslationEncoding.Javascript)%>");
        
        $("#widget<%=TabControlID %> .txtstartdate").datepicker({
            maxDate: 0,
            dateFormat: '<%=GARTATRO.User.Current().JDateFormat%>',
            onSelect: function(selected) {
                $("#enddate<%=TabControlID%>").datepicker("option", "minDate", selected);
            },
            firstDay: '<%= GARTATRO.User.Current().Firstdayofweek %>',
        });
        
        $("#widget<%=TabControlID %> .txtenddate").datepicker({
            maxDate: 0,
            dateFormat: '<%=GARTATRO.User.Current().JDateFormat%>',
            onSelect: function(selected) {
                $("#startdate<%=TabControlID%>").datepicker("option", "maxDate", selected);
            },
            firstDay: '<%= GARTATRO.User.Current().Firstdayofweek %>'
        });

        $('#widget<%=TabControlID %> label').removeAttr('for');
        $(document).on('click', '#widget<%=TabControlID %> label', function() {
            $(this).prev().trigger('click');
            $(this).prev().trigger('focus');
        });  
        
        <% if (timeRange != TimeChart.TimeRange.Custom) { %>
            $("#standardRangeSelect<%=TabControlID%>").val("<%=(int)timeRange%>");
            $("#startdate<%=TabControlID%>").prop("disabled",true);
            $("#enddate<%=TabControlID%>").prop("disabled",true);
            $("#standardRange<%=TabControlID%>").prop("checked",true);
        <% } else { %>
            $("#customRange<%=TabControlID%>").prop("checked",true);
            $("#standardRangeSelect<%=TabControlID%>").prop("disabled",true);
            <% if (startdate != DateTime.MinValue) { %>
               $("#startdate<%=TabControlID%>").val("<%=startdate.ToString(GARTATRO.User.Current().DateFormat)%>");   
            <% }
               if (enddate != DateTime.MinValue) { %>
               $("#enddate<%=TabControlID%>").val("<%=enddate.ToString(GARTATRO.User.Current().DateFormat)%>");  
            <% }
           } %>
        $(document).on("change", "#customRange<%=TabControlID%>, #standardRange<%=TabControlID%>", function(parameters) {
            $("#startdate<%=TabControlID%>").prop("disabled",true);
            $("#enddate<%=TabControlID%>").prop("disabled",true);
            $("#standardRangeSelect<%=TabControlID%>").prop("disabled",true);
            if($(this).is(":checked")) {
                if($(this).attr("id")=="customRange<%=TabControlID%>") {
                    $("#startdate<%=TabControlID%>").prop("disabled",false);
                    $("#enddate<%=TabControlID%>").prop("disabled",false);
                }else if($(this).attr("id")=="standardRange<%=TabControlID%>") {
                    $("#standardRangeSelect<%=TabControlID%>").prop("disabled",false);
                }
            }
        });
    });
    
  <% if (string.IsNullOrEmpty(Error)) { %>
    $('#WTitle<%= TabControlID %>', window.top.document).text(" <%=Tr.Do("TimeChart", Tr.TranslationEncoding.Javascript)%>: <%=HttpUtility.JavaScriptStringEncode(Title)%>");

        //CHECK height > window
        var winhei = $(window).height() - 70;
        if ($('#timeChart<%= TabControlID %>').height() >= winhei) $('#timeChart<%= TabControlID %>').height(winhei);

        //if window is not too small -> show legend in east. otherwise show in south
        var showlegend = "<%:Legendposition%>";<%
        StringBuilder values = new StringBuilder();
        values.Append("[");
        if (Data.Values.Count != 0 && Data.Values.First().Keys.Count != 0)
        {
            foreach (string serie in Data.Values.First().Keys)
            {
                values.Append("[");
                foreach (string tick in Data.Keys)
                {
                    values.Append(Data[tick][serie].ToString().Replace(',', '.') + ",");
                }
                if (Data.Keys.Count != 0) values.Remove(values.Length - 1, 1);
                values.Append("],");
            }
            if (Data.Values.First().Keys.Count != 0) values.Remove(values.Length - 1, 1);
        }
        else
        {
            values.Append("[null]");
        }
        values.Append("]");

        StringBuilder series = new StringBuilder();
        if (Data.Values.Count != 0)
        {
            foreach (string label in Data.First().Value.Keys)
            {
                series.Append("{label:'" + HttpUtility.JavaScriptStringEncode(label) + "'},");
            }
        }
        else
        {
            series.Append("{label:'Average of Totals'},");
        }
        if (Data.Values.Count != 0)
        {
            if (Data.First().Value.Keys.Count != 0) series.Remove(series.Length - 1, 1);
        }

        StringBuilder ticks = new StringBuilder();
        ticks.Append("[");
        foreach (string tick in Data.Keys)
        {
            ticks.Append("'" + HttpUtility.JavaScriptStringEncode(tick) + "',");
        }
        if (Data.Keys.Count != 0) ticks.Remove(ticks.Length - 1, 1);
        ticks.Append("]");
    %>

    var ticks<%= TabControlID %> = <%=ticks.ToString()%>;
    $(document).ready(function () {
    var plot<%= TabControlID %> = $.jqplot('timeChart<%= TabControlID %>', <%=values.ToString()%>, {
            seriesDefaults: {
                pointLabels: { show: false }<%=Chartoptions%>
            },
            axes: {
            // Use a category axis on the x axis and use our custom ticks.
                xaxis: {
                    renderer: $.jqplot.CategoryAxisRenderer,
                    ticks: ticks<%= TabControlID %>
                },
                yaxis: {
                    min:0,
                    autoscale: true
                }
            },
            series:[
                <%=series%>
            ],
            legend: {
                show: true,
                placement: 'insideGrid',
                show: <% if (Showlegend) { %>true<% } else { %>false<% } %>
            },
            axesDefaults: {
                tickRenderer: <%= Data.Count == 1 ? "$.jqplot.CategoryAxisTickRenderer" : "$.jqplot.CanvasAxisTickRenderer" %>,
                    ticks: ticks<%= TabControlID %>,
                    tickOptions: { angle: <%= LabelAngle %> }
            }
        });

        $("#timeChart<%= TabControlID %>").closest('.drbox').resize(function(event) {
            plot<%= TabControlID %>.replot({ resetAxes: true });
        });

        $("#timeChart<%= TabControlID %>").off("mousemove");
        $("#timeChart<%= TabControlID %>").on("jqplotDataHighlight", function (ev, seriesIndex, pointIndex, data) {
            $(this).attr("title", ticks<%= TabControlID %>[pointIndex] + ": " + data[1]);
        });
    });
  <% } %>

</script>

<div class="dragbox-content" id="widget<%=TabControlID%>" style="padding: 20px;">
  <form id="WidgetForm" runat="server" class="frmwidget" target="frmwidget">
    <div class="editpanel" style="display: none">
      <table width="100%">
        <tr>
          <td width="68"><%=Tr.Do("Chart")%>:</td>
          <td>
              <asp:RadioButtonList ID="charttype" runat="server" RepeatDirection="Horizontal" Width="250px" RepeatColumns="2"></asp:RadioButtonList>
            </td>
        </tr>
        <tr>
          <td><%=Tr.Do("Report")%>:</td>
          <td><asp:DropDownList ID="report" runat="server" style="width: 260px"></asp:DropDownList></td>
        </tr>
        <tr><td></td><td><asp:CheckBox ID="chkAverages" runat="server" CssClass="chkOption" name="option" /></td></tr>
        <tr><td></td><td><asp:CheckBox ID="chkTotals" runat="server" CssClass="chkOption" name="option" /></td></tr>
        <tr>
            <td></td>
          <td><asp:CheckBox ID="chkShowlegend" runat="server" />
          <asp:DropDownList ID="drplegendposition" runat="server" style="width:165px"></asp:DropDownList>
          </td>
        </tr>
        <tr><td style="white-space: nowrap"><%=Tr.Do("Time Range")%>:</td></tr>
        <tr>
            <td></td>
            <td colspan="2">
                <input type="radio" name="rangeType" id="standardRange<%=TabControlID%>" value="standard" style="margin-left: 0px"/>
                <select style="width: 237px; margin-left: -1px;" id="standardRangeSelect<%=TabControlID%>" name="standardTimeRange">
                    <option value="1"><%=Tr.Do("Last 24 Hours")%></option>   
                    <option value="2"><%=Tr.Do("Today")%></option> 
                    <option value="3"><%=Tr.Do("Yesterday")%></option>   
                    <option value="4"><%=Tr.Do("This Week")%></option> 
                    <option value="5"><%=Tr.Do("Last 7 Days")%></option>    
                    <option value="6"><%=Tr.Do("This Month")%></option>    
                    <option value="7"><%=Tr.Do("Last 30 Days")%></option>    
                    <option value="8"><%=Tr.Do("This Year")%></option>    
                    <option value="9"><%=Tr.Do("Last 12 Months")%></option>   
                    <option value="10"><%=Tr.Do("Previous Year")%></option>   
                    <option value="11"><%=Tr.Do("Last 5 years")%></option>     
                </select>
            </td>
        </tr>
        <tr>
            <td></td>
            <td colspan="2">
                <input type="radio" name="rangeType" id="customRange<%=TabControlID%>" value="custom" style="margin-left: 0px"/>
                <input class="txtstartdate" id="startdate<%=TabControlID%>" style="width:112px" name="startdate"/>-<input class="txtenddate" id="enddate<%=TabControlID%>" style="width:112px"  name="enddate"/>
            </td>
        </tr>
        <tr>
          <td><%=Tr.Do("Height")%>:</td>
          <td><asp:TextBox ID="txtheight" runat="server" Width="100%" style="width:40px;"></asp:TextBox>&nbsp;(<%=Tr.Do("auto/px")%>)</td>
        </tr>
        <tr><td></td><td><asp:Button ID="save" runat="server" CssClass="widgetssavebutton" /></td></tr>
      </table>
      </div>
      </form>

  <% if (!string.IsNullOrEmpty(Error)) { %>
  <span class="rred"><%=Error%></span>
  <% } else { %>
    <div id="timeChart<%= TabControlID %>" style="width:100%; height:<%=Height%>px; min-height: 200px;"> </div>   
  <% } %>
  </div>
