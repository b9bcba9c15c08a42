<%@ Page Language="C#" AutoEventWireup="true" CodeFile="Emailactions.aspx.cs" EnableViewState="false" EnableEventValidation="false" Inherits="Configuration_Emailalerts_Emailactions" ResponseEncoding="utf-8" %>

<% Response.CacheControl = "no-cache";
   Response.AddHeader("Pragma", "no-cache");
   Response.Expires = -1; %>

<% if (!IsPostBack && Request["action"] == "addmailgroup")
 {%>
<form runat="server" class="frmConfigPopup">
    <label style="width:90px;">Group name:</label>
    <asp:TextBox runat="server" ID="Mailgroup" style="width:350px;" CssClass="required"></asp:TextBox>
    <br class="clear"/>
    <label style="width:90px;">Members:</label>
    <asp:TextBox runat="server" ID="Members" style="width:350px;" CssClass="required emailgroup"></asp:TextBox>
</form>

<br class="clear"/><br />
If you need to assign multiple e-mail addresses to a group use ";" as a separator.<br />
<strong>Example:</strong>
mail@domain.com;mail2@domain.com
<% } 
   else if (!IsPostBack && Request["action"] == "addmailreport")
   { %>
<form runat="server" id="frmaddmailreport" class="frmConfigPopup">
    <div>
    <input type="hidden" name="Reportquery" id="Reportquery"/>
    <input type="hidden" name="Reporttitle" id="Reporttitle"/>
</div>
</form>
 <asp:ListView runat="server" ID="lstreports">
        <LayoutTemplate>
            <table id="reportstable" class="selecttable configtable">
                <tbody>
                     <asp:PlaceHolder runat="server" ID="Itemplaceholder" />
                </tbody>
               
            </table>
        </LayoutTemplate>
        <ItemTemplate>
            <tr id="<%# System.Web.HttpUtility.HtmlEncode(Convert.ToString(Eval("Reportquery"))) %>" title="<%# System.Web.HttpUtility.HtmlEncode(Convert.ToString(Eval("Reporttitle"))) %>" >
                <td><img src="../../images/rep.png" /></td>
                <td><%# System.Web.HttpUtility.HtmlEncode(Convert.ToString(Eval("Reporttitle"))) %></td>
                <td style="text-align: center;"><a href="Emailactions.aspx" rel="edittsysreports" class="table-action-push"><img src="../../images/add.png" /></a></td>
            </tr>
        </ItemTemplate>
    </asp:ListView>
    <div id="reportdetails"></div>

<% }
   else if (!IsPostBack && Request["action"] == "addeventalert")
     { %>
     
    <fieldset>
        <ul id="persondd" class="dropdown">
          <li>
          Predefined Email Alerts

            <ul>
                <a href="<% =GARTATRO.General.PathPrefix() %>Configuration/Emailalerts/Emailactions.aspx?action=addeventalert&Alert=Critical">
                    <li><img src="../../Images/decision.png" class="icon" alt="" /> 
                    Event Critical</li>
                </a>
                <a href="<% =GARTATRO.General.PathPrefix() %>Configuration/Emailalerts/Emailactions.aspx?action=addeventalert&Alert=Error">
                    <li><img src="../../Images/decision.png" class="icon" alt="" /> 
                     Event Error</li>
                </a>
                <a href="<% =GARTATRO.General.PathPrefix() %>Configuration/Emailalerts/Emailactions.aspx?action=addeventalert&Alert=Warning">
                    <li><img src="../../Images/decision.png" class="icon" alt="" /> 
                    Event Warning</li>
                </a>
                <a href="<% =GARTATRO.General.PathPrefix() %>Configuration/Emailalerts/Emailactions.aspx?action=addeventalert&Alert=PowerState">
                    <li><img src="../../Images/decision.png" class="icon" alt="" /> 
                     Asset PowerState</li>
                </a>
                <a href="<% =GARTATRO.General.PathPrefix() %>Configuration/Emailalerts/Emailactions.aspx?action=addeventalert&Alert=None">
                    <li> <img src="../../Images/decision.png" class="icon" alt=""  />
                    None</li>
                </a>

            </ul>
        </li>
    </ul>
    </fieldset>
    
    <form runat="server" id="frmAddeventlogalert" class="frmConfigPopup">
        <input id="EventID"  name="EventID" style="position: fixed; left: -9999px;" class="nospecialsigns"/>
        <input id="Sourcename" name="Sourcename" style="position: fixed; left: -9999px;" class="nospecialsigns verror"/>
        <input id="SourcenameID" name="SourcenameID" style="position: fixed; left: -9999px;" class="nospecialsigns"/>
    </form>

    <div id="eventtypeswrap">
            <table id="eventtypestable" class="selecttable configtable">
                <thead><tr><th></th><th>Source</th><th>EventID</th><th>Total</th><th class="dummy"></th></tr></thead>
                <tbody>
                <% 
                foreach (System.Data.DataRow row in Result.Rows)
                  {%>
    
        <tr title="<%: row["Sourcename"] %>" id="<%: row["Eventcode"] %>">
            <td><img src="../../images/<%=GARTATRO.General.getEventIcon(row["Eventtype"])%>" /></td>
            <td><%: row["Sourcename"] %></td>
            <td><%: row["Eventcode"] %></td>
            <td style="text-align:right"><%=row["total"]%></td>
              <td class="dummy"><%: row["SourcenameID"] %></td>
        </tr>
  <% }%>
         </tbody>
            </table>
            
    </div>
    
   
    
    
  <% }
    else if (!IsPostBack && Request["action"] == "getalertdetails")
     { %>
    <fieldset>
    New Email Action
				<ul>
                    <li><a href="<% =GARTATRO.General.PathPrefix() %>Configuration/Emailalerts/Emailactions.aspx?action=addFilter&alertid=<%: int.Parse(AlertID.ToString()) %>" class="btn"><img src="../../images/plus.png" width="11" height="11" style="padding-top:2px"/>&nbsp;Add Filter</a>
     
     <br class="clear"/> <br/>
     <asp:ListView runat="server" ID="lstAlertDetails">
        <LayoutTemplate>
            <table  id="tblAlertDetails" class="configtable"> 
                <thead>
                    <tr>
                        <th class="dummy">FilterID</th>
                        <th>Compare</th>
                        <th>Operator</th>
                        <th>Filter</th>
                        <th></th>
                    </tr>
                </thead>
                <tbody>
                     <asp:PlaceHolder runat="server" ID="Itemplaceholder" />
               <tr class="dummy">
               
                <td>
                    <select title="Compare">
                        <option value="1" >computer</option>
                        <option value="2">EventID</option>
                        <option value="3">Eventtype</option>
                        <option value="4">Logfile</option>
                        <option value="5">Source</option>
                        <option value="6" >User</option>
                        <option value="7" >Domain</option>
                        <option value="8">Message</option>
                    </select>
                </td>
                <td><select title="Operator">
                        <option value="1" >Equal</option>
                        <option value="2">Not Equal</option>
                        <option value="3">Like</option>
                        <option value="4">Not Like</option>
                    </select>
                </td>
                    <td axis="FilterID" class="dummy"></td>

                <td ><%# System.Web.HttpUtility.HtmlEncode(Convert.ToString(Eval("Comparevalue"))) %></td>
                <td style="text-align: center;"><a href="Emailactions.aspx" rel="delalertdetails" class="table-action-deletelink"><img src="../../images/delete16.png" /></a></td>
            </tr>
                </tbody>
               
            </table>
        </LayoutTemplate>
        <ItemTemplate>
            <tr>
              
                <td>
                    <select title="Compare">
                        <option value="1" <%# GARTATRO.CF.Emailactions.CompareSelected(Eval("Compare").ToString(), "1") %>>Computer</option>
                        <option value="2" <%# GARTATRO.CF.Emailactions.CompareSelected(Eval("Compare").ToString(),"2") %>>EventID</option>
                        <option value="3" <%# GARTATRO.CF.Emailactions.CompareSelected(Eval("Compare").ToString(),"3") %>>Eventtype</option>
                        <option value="4" <%# GARTATRO.CF.Emailactions.CompareSelected(Eval("Compare").ToString(), "4") %>>Logfile</option>
                        <option value="5" <%# GARTATRO.CF.Emailactions.CompareSelected(Eval("Compare").ToString(), "5") %>>Source</option>
                        <option value="6" <%# GARTATRO.CF.Emailactions.CompareSelected(Eval("Compare").ToString(), "6") %>>User</option>
                        <option value="7" <%# GARTATRO.CF.Emailactions.CompareSelected(Eval("Compare").ToString(), "7") %>>Domain</option>
                        <option value="8" <%# GARTATRO.CF.Emailactions.CompareSelected(Eval("Compare").ToString(), "8") %>>Message</option>
                    </select>
                </td>
                <td>
                    <select title="Operator">
                        <option value="1" <%# GARTATRO.CF.Emailactions.CompareSelected(Eval("Operator").ToString(), "1") %>>Equal</option>
                        <option value="2" <%# GARTATRO.CF.Emailactions.CompareSelected(Eval("Operator").ToString(), "2") %>>Not Equal</option>
                        <option value="3" <%# GARTATRO.CF.Emailactions.CompareSelected(Eval("Operator").ToString(), "3") %>>Like</option>
                        <option value="4" <%# GARTATRO.CF.Emailactions.CompareSelected(Eval("Operator").ToString(), "4") %>>Not Like</option>
                    </select>
                </td>
                  <td axis="FilterID" class="dummy"><%# Convert.ToString(Eval("FilterID")) %></td>
                <td><%# System.Web.HttpUtility.HtmlEncode(Convert.ToString(GARTATRO.CF.Emailactions.Selectortext(Eval("Comparevalue").ToString(), Eval("Compare").ToString())))%></td>
               
                <td style="text-align: center;"><a href="Emailactions.aspx" rel="delalertdetails" class="table-action-deletelink"><img src="../../images/delete16.png" /></a></td>
            </tr>
        </ItemTemplate>
    </asp:ListView>
    
    <br class="clear"/> <br />

<%}
  else if (!IsPostBack && Request["action"] == "addFilter")
    { %>
<form runat="server" id="frmAddfilter" class="frmConfigPopup">
    <label>Compare:</label>
                 <select id="Compare" name="compare" title="Compare" style="width:120px;">
                        <option value="1">Computer</option>
                        <option value="2">EventID</option>
                        <option value="3">Eventtype</option>
                        <option value="4">Logfile</option>
                        <option value="5">Source</option>
                        <option value="6">User</option>
                        <option value="7">Domain</option>
                        <option value="8">Message</option>
                    </select>
    
    

    <br class="clear"/>
    <label>Operator:</label>
    <select title="Operator" id="Operator" name="Operator" style="width:120px;">
        <option value="1">Equal</option>
        <option value="2">Not Equal</option>
        <option value="3">Like</option>
        <option value="4">Not Like</option>
    </select>

    <br class="clear"/>
    <label>Filter:</label>
    <asp:TextBox runat="server" ID="Filter" style="border:1px solid #CCCCCC;width:120;" CssClass="required"></asp:TextBox>
    

</form>
<% }

 if (Request["action"].ToLower() == "addtimeschedules" && !IsPostBack)
 {%>
    <fieldset>
        New Email Action
		<ul>
			<li><a href="Configuration/Emailalerts/Emailactions.aspx?action=addeventalert&reportquery=<%: Request["reportquery"] %>"> <img class="icon" src="../../images/decision.png"/> 
                Add Event
           </a><a title="<% =GARTATRO.Tr.Do("Add Event",GARTATRO.Tr.TranslationEncoding.Html)%>" href="<% =GARTATRO.General.PathPrefix() %>deployment/deploymentSchedules.aspx"> <img class="icon" src="<% =GARTATRO.General.PathPrefix() %>Images\clock.png"/>
            Create smart time schedules!</a>
           </li>
		</ul>
        </fieldset>
    
    <form id="Form1" runat="server">
    <div id="tblTimeSchedulewrap" style="height: 376px; width: 370px;max-width: 390px; overflow-x:hidden;">
        <input type="hidden" id="tempSelectedTimeSchedules"/>
        <table id="addTimeScheduletable" class="selecttable" style="width: 320px;">
            <thead>
                <tr>
                    <th class="focusedElement"></th>
                    <th>Time schedules</th>
                </tr>
                <tr>
                    <th></th>
                    <th style="padding-right: 4px"><input type="text" id="search_1" class="colsearch" style="width: 320px" /></th>
                </tr>
                
            </thead>
            <tbody></tbody>
       </table>
        
    </div>

      </form>
<% } %>
