<%@ Page Language="C#" AutoEventWireup="true" EnableEventValidation="false"  CodeFile="widgets_eventfilter.aspx.cs" Inherits="Controls_eventfilter"
    ResponseEncoding="utf-8" EnableViewState="false" %>
<%@ Import Namespace="System.Data" %>
<%@ Import Namespace="System.Xml.Linq" %>
<% Response.CacheControl = "no-cache";
   Response.AddHeader("Pragma", "no-cache");
   Response.Expires = -1; %>

<script type="text/javascript">
    

          $(document).ready(function() {

    $('#WTitle<%= TabControlID %>', window.top.document).text(" <%= System.Web.HttpUtility.HtmlEncode(title) %>");
    var teller<%= TabControlID %> =  $("#filtertable<%= TabControlID %> tr").length - 1;    
     

   $(document).off("change", "#filtertable<%= TabControlID %> select.selector");
    $(document).on("change", "#filtertable<%= TabControlID %> select.selector", function (event) {

        var filtername = $(this).closest("tr").find(".filter").attr("name");

        if ($(this).find(":selected").val() == '3') {
            $("<select class='filter' name='" + filtername + "' style='width:135px;'>" +
"<option value='1' >Error</option>" +
"<option value='2' >Warning</option>" +
"<option value='3' >Information</option>" +
"<option value='4' >FailureAudit</option>" +
"<option value='5' >SuccessAudit</option>" +
"</select>").replaceAll($(this).closest("tr").find(".filter"));
        }
        else if ($(this).find(":selected").val() == '4') {
            $("<select class='filter' name='" + filtername + "' style='width:135px;'>" +
"<% foreach (DataRow dr in ntlogfiles.Rows){%><option value='<%: dr["LogfileID"] %>' ><%: dr["Logfile"] %></option><%} %>" +
"</select>").replaceAll($(this).closest("tr").find(".filter"));
        }
        else if ($(this).find(":selected").val() == '5') {
            $("<select class='filter' name='" + filtername + "' style='width:135px;'>" +
"<% foreach (DataRow dr in sources.Rows){%><option value='<%: dr["SourcenameID"] %>' ><%: dr["Sourcename"] %></option><%} %>" +
"</select>").replaceAll($(this).closest("tr").find(".filter"));
        }
        else if ($(this).find(":selected").val() == '9') {
            $("<select class='filter' name='" + filtername + "' style='width:135px;'>" +
"<% foreach (DataRow dr in domainroles.Rows){%><option value='<%: dr["Domainrole"] %>' ><%: dr["Domainrolename"] %></option><%} %>" +
"</select>").replaceAll($(this).closest("tr").find(".filter"));
        }
        else {
            $("<input type='text' class='filter' style='width:135px;' name='" + filtername + "' />").replaceAll($(this).closest("tr").find(".filter"));
        }
    });




    $(document).off("click", "#filtertable<%= TabControlID %> a.table-action-deletelink");
    $(document).on("click", "#filtertable<%= TabControlID %> a.table-action-deletelink",function (event) {
        event.preventDefault();

       
        $(this).closest("tr").remove();

    });





    //ADD

    $(document).off("click", "#Addfilter<%=TabControlID%>");
    $(document).on("click", "#Addfilter<%=TabControlID%>", function (event) {
        event.preventDefault();
        var table = $("#filtertable<%= TabControlID %>");
        teller<%= TabControlID %>++;

        var newrow = $("#filtertable<%= TabControlID %> tr.dummy").clone();
        //adjust ids and classes
        newrow.removeClass("dummy");
        $("select.selector", newrow).attr("name", "selec" + teller<%= TabControlID %>);
        $("select.operator", newrow).attr("name", "oper" + teller<%= TabControlID %>);
        $("input.filter", newrow).attr("name", "filter" + teller<%= TabControlID %>);

        table.append(newrow);


        //set #rows

        $(this).closest("form").find("#nrFilters").attr("value", teller<%= TabControlID %>);

    });
          });

</script>
<form id="WidgetForm" runat="server" target="frmwidget">
<div class="dragbox-content" style="padding: 0;">
    <div class="editpanel" style="display: none;padding:6px;">
        <a href="#" id="Addfilter<%=TabControlID %>" class="btn"><img src="images/plus.png" width="11" height="11" /> Add filter</a>&nbsp;
         <asp:Button ID="save" CssClass="widgetssavebutton" runat="server" />     
        
        
        
        
          <table cellpadding="2" id="filtertable<%= TabControlID %>">
        <tr class="dummy">
                <td>
                    <select name="selec" class="selector">
                        <option value="1">Computer</option>
                        <option value="2">EventID</option>
                        <option value="3">Eventtype</option>
                        <option value="4">Logfile</option>
                        <option value="5">Source</option>
                        <option value="6">User</option>
                        <option value="7">Domain</option>
                        <option value="8">Message</option>
                        <option value="9">Domain role</option>
                    </select>
                </td>
                <td><select name="oper" class="operator">
                        <option value="1">Equal</option>
                        <option value="2">Not Equal</option>
                        <option value="3">Like</option>
                        <option value="4">Not Like</option>
                    </select>
                </td>
                <td style="">
                    <input   name="filter" class="filter" style='width:135px;' />
                </td>
                <td style="text-align: center;"><a href="#" class="table-action-deletelink"><img src="images/delete16.png"></a></td>
        </tr>
            

        <% int i = 0;%>
        <% foreach(XElement f in filters.Elements()){ %>
        <% i++; %>
            
            
               <tr>
                <td>
                    <select name="selec<%=i %>" class="selector">
                        <option value="1" <% if (f.Element("selector").Value == "1"){%>selected="selected"<% } %>>Computer</option>
                        <option value="2" <% if (f.Element("selector").Value == "2"){%>selected="selected"<% } %>>EventID</option>
                        <option value="3" <% if (f.Element("selector").Value == "3"){%>selected="selected"<% } %>>Eventtype</option>
                        <option value="4" <% if (f.Element("selector").Value == "4"){%>selected="selected"<% } %>>Logfile</option>
                        <option value="5" <% if (f.Element("selector").Value == "5"){%>selected="selected"<% } %>>Source</option>
                        <option value="6" <% if (f.Element("selector").Value == "6"){%>selected="selected"<% } %>>User</option>
                        <option value="7" <% if (f.Element("selector").Value == "7"){%>selected="selected"<% } %>>Domain</option>
                        <option value="8" <% if (f.Element("selector").Value == "8"){%>selected="selected"<% } %>>Message</option>
                        <option value="9" <% if (f.Element("selector").Value == "9"){%>selected="selected"<% } %>>Domain role</option>
                    </select>
                </td>
                <td><select name="oper<%=i %>" class="operator">
                        <option value="1" <% if (f.Element("operator").Value == "1"){%>selected="selected"<% } %>>Equal</option>
                        <option value="2" <% if (f.Element("operator").Value == "2"){%>selected="selected"<% } %>>Not Equal</option>
                        <option value="3" <% if (f.Element("operator").Value == "3"){%>selected="selected"<% } %>>Like</option>
                        <option value="4" <% if (f.Element("operator").Value == "4"){%>selected="selected"<% } %>>Not Like</option>
                    </select>
                </td>
                <td style="">
                    <% if (f.Element("selector").Value == "3")
                   {%>
                    <select class='filter' name='filter<%=i %>' style='width:135px;'>
                        <option value='1' <% if (f.Element("filter").Value == "1"){%>selected="selected"<% } %> >Error</option>
                        <option value='2' <% if (f.Element("filter").Value == "2"){%>selected="selected"<% } %> >Warning</option>
                        <option value='3' <% if (f.Element("filter").Value == "3"){%>selected="selected"<% } %> >Information</option>
                        <option value='4' <% if (f.Element("filter").Value == "4"){%>selected="selected"<% } %> >FailureAudit</option>
                        <option value='5' <% if (f.Element("filter").Value == "5"){%>selected="selected"<% } %> >SuccessAudit</option>
                    </select>
                    <%}
                   else if (f.Element("selector").Value == "4")
                   {%>
                        <select class='filter' name='filter<%=i %>' style='width:135px;'>
                        <% foreach (System.Data.DataRow dr in ntlogfiles.Rows){%>
                            <option value='<%: dr["LogfileID"] %>' <% if(f.Element("filter").Value ==   dr["LogfileID"].ToString() ){ %>selected="selected"<% } %> ><%= System.Web.HttpUtility.HtmlEncode(dr["Logfile"]) %></option>
                        <%} %>
                        </select>
                        
                      <%}
                    else if (f.Element("selector").Value == "5")
                    { %>
                       <select class='filter' name='filter<%=i %>' style='width:135px;'>
                        <% foreach (System.Data.DataRow dr in sources.Rows){%>
                            <option value='<%: dr["SourcenameID"] %>' <% if(f.Element("filter").Value ==   dr["SourcenameID"].ToString() ){ %>selected="selected"<% } %> ><%= System.Web.HttpUtility.HtmlEncode(dr["Sourcename"]) %></option>
                        <%} %>
                        </select>
                             
                        <%} 
                    else if (f.Element("selector").Value == "9")
               { %>  
                        <select class='filter' name='filter<%=i %>' style='width:135px;'>
                        <% foreach (System.Data.DataRow dr in domainroles.Rows){%>
                            <option value='<%: dr["Domainrole"] %>' <% if(f.Element("filter").Value ==   dr["Domainrole"].ToString() ){ %>selected="selected"<% } %> ><%= System.Web.HttpUtility.HtmlEncode(dr["Domainrolename"]) %></option>
                        <%} %>
                        </select>
                    <%} 
                    else
                    {%>
                    <input type="text" class="filter" style='width:135px;' name="filter<%=i %>" value="<%= System.Web.HttpUtility.HtmlEncode(f.Element("filter").Value) %>" />
                    <%}%>
                    

                </td>
                <td style="text-align: center;"><a href="#" class="table-action-deletelink"><img src="images/delete16.png"></a></td>
        </tr>
            

<%} %>
        
        

    </table>
        
         <asp:TextBox type="hidden" ID="nrFilters" name="nrFilters" runat="server" />
        
        
    <table cellpadding="2" cellspacing="0">
           <tr>
            <td>Widget title: </td>
            <td><asp:TextBox ID="txttitle" runat="server" Width="100%"></asp:TextBox></td>
        </tr>
        <tr>
            <td>Last X days: </td>
            <td><asp:TextBox ID="txtdays" runat="server" CssClass="digits required" Width="100%" 
                    style="width:40px;"></asp:TextBox></td>
        </tr>

        <tr>
            <td>Height (px): </td>
            <td><asp:TextBox ID="txtheight" runat="server" Width="100%" style="width:40px;"></asp:TextBox></td>
        </tr>   
        <tr>
            <td>Number of rows: </td>
            <td><asp:TextBox ID="txttop" runat="server" CssClass="digits" MaxLength="3" 
                    Width="100%" style="width:40px;"></asp:TextBox></td>
        </tr>  
           
  </table>
         <div class='verror' style='float:left;width: 100%'></div>
    </div>
<% if(result.Rows.Count != 0){ %>

    <div style="height: <%=height %>px;overflow-y: scroll;width:100%;" >
   
    <%int row=0; %>
    <%string assetid = "";
      string source = "";%>
    <% foreach(DataRow dr in result.Rows){ %>
        <%if (assetid != dr["Assetid"].ToString() || source != dr["Sourcename"].ToString())
        {
            row = 0;
        %>
          <div class="eventheader">
            <a class="popup" rel="<%=dr["AssetID"] %>" href="asset.aspx?AssetID=<%=dr["AssetID"] %>"><%=System.Web.HttpUtility.HtmlEncode(dr["AssetName"]) %></a> - <%= System.Web.HttpUtility.HtmlEncode(GARTATRO.General.FixSourcename(dr["Sourcename"].ToString())) %>
          </div>
          <%} %>
          <div class="<% if (row % 2 == 0){%>even<% } %>">
            <div style="float:left;width:12px;padding-top:3px;margin-left:4px;"><img src="images/<%=System.Web.HttpUtility.HtmlEncode(GARTATRO.General.getEventIcon(dr["Eventtype"])) %>" width="10" height="10"/></div>
            <div style="float:left;border-right:1px dotted #999999;padding-right:4px;"><%= ((DateTime)dr["TimeGenerated"]).ToString(GARTATRO.User.Current().DateTimeFormat) %></div>
            <div style="float:left;border-right:1px dotted #999999;padding-left:4px;padding-right:4px;"><%= System.Web.HttpUtility.HtmlEncode(dr["eventcode"]) %></div>
            <div style="float:none;text-overflow:ellipsis;overflow:hidden;white-space:nowrap;height:18px;padding-left:4px;" title="<%= System.Web.HttpUtility.HtmlEncode(dr["Message"]) %>"><%= System.Web.HttpUtility.HtmlEncode(dr["Message"]) %></div>           
            <%row++;
            assetid = dr["AssetID"].ToString();
            source = dr["Sourcename"].ToString();
            %>
        </div>
    <%} %>


    </div>
    
<%}else{ %>
    <div class="Widget_noresults" style="padding:8px;">
        <p>No events found!!!</p>
    </div>
<%} %>
</div>
</form>
