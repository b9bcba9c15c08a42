<%@ Page Language="C#" AutoEventWireup="true" CodeFile="CurrentCredentials.aspx.cs" Inherits="Scanning_Credentials_CurrentCredentials" %>

<style type="text/css">
    <% if (!hasherror) { %>
        #CredentialsTable .credentialsTablePasswordHash {
            display: none;
        }
    <% } %>
</style>

<table class="configtable" id="CredentialsTable">
    <thead>
        <tr>
            <th width="16" class="lock"></th>
            <th class="dummy"></th>
            <th style="cursor: pointer" class="credentialssort <% if (Request["credentialssort"] == "2") { %>sorting_<%: Request["credentialsorder"] %><% } %>">Type</th>
            <th style="cursor: pointer" class="credentialssort <% if (Request["credentialssort"] == "3") { %>sorting_<%: Request["credentialsorder"] %><% } %>">Name</th>
            <th style="cursor: pointer" class="credentialssort <% if (Request["credentialssort"] == "4") { %>sorting_<%: Request["credentialsorder"] %><% } %>">Login</th>
            <th></th>
            <th class="credentialsTablePasswordHash"></th>
            <th width="16"></th>
            <th width="16"></th>
        </tr>
        <tr>
            <th></th>
            <th></th>
            <th>
                <select class="filtercol" id="credentialstypefilter">
                    <option value=""></option>
                    <% foreach (GARTATRO.Enums.CredentialType credentialType in System.Enum.GetValues(typeof(GARTATRO.Enums.CredentialType))) { %>
                        <option value="<%= (int)credentialType %>" <% if (Request["credentialstypefilter"] == ((int)credentialType).ToString()) { %>selected<% } %>><%: GARTATRO.Enums.CredentialTypeMethods.GetDescription(credentialType) %></option>
                    <% } %>
                </select>
            </th>
            <th><input type="text" class="filtercol" id="credentialsnamefilter" value="<%: Request["credentialsnamefilter"] %>"></th>
            <th><input type="text" class="filtercol" id="credentialsloginfilter" value="<%: Request["credentialsloginfilter"] %>"></th>
            <th></th>
            <th class="credentialsTablePasswordHash"></th>
            <th width="16"></th>
            <th width="16"></th>
        </tr>
    </thead>
    <tbody>
        <% if (Request["page"] == null || Request["page"] == "0") { foreach (System.Data.DataRow globalRow in globalcredentials.Rows) { %>
		        <tr <% if (globalRow["Username"].ToString() == "") { %> class="problemrow"<% } %> style="background-color: #D1F2FF;">
			        <td width="16" class="credentialType lock" title="<%= globalRow["typename"].ToString().IndexOf("SNMP", System.StringComparison.InvariantCulture) > -1 ? "SNMP" : globalRow["typename"].ToString() %>"></td>
			        <td width="120" class="lock"><%: globalRow["typename"] %></td>
			        <td width="120" class="lock"><%: globalRow["Credname"] %></td>
			        <td class="login lock"><%= CheckLoginAssigned(Server.HtmlEncode(globalRow["Username"].ToString())) %></td>
			        <td width="80" style="text-align: center"><img src="<%= GARTATRO.General.PathPrefix() %>images/online.png" style="margin: 0 auto;" alt="" width="16" height="16"/></td>
			        <td style="text-align: center" class="lock credentialsTablePasswordHash"><% if (globalRow["checkhash"].ToString() == "0") { %><img src="<%= GARTATRO.General.PathPrefix() %>images/online.png" style="margin: 0 auto;"/><% } else { %><img src="<%= GARTATRO.General.PathPrefix() %>images/bugsmall.gif" style="margin: 0 auto;" title="Credential and website hashes don't match." alt="" width="16" height="16"/><% } %></td>
			        <td style="text-align: center;"><a title="Edit Global Windows Credentials" class="editGlobalCred" href="<%= GARTATRO.General.PathPrefix() %>Scanning/Credentials/credentialsactions.aspx?action=editglobal&id=<%= globalRow["typename"].ToString().IndexOf("SNMP", System.StringComparison.InvariantCulture) > -1 ? "SNMP" : globalRow["typename"].ToString() %>"><img alt="edit" src="<%= GARTATRO.General.PathPrefix() %>images/edit.png" alt="" width="16" height="16"/></a></td>
			        <td>
			            <% if (globalRow["Credname"].ToString() == "Global SSH") { %>
                            <a class="clearglob" title="Clear credential" href="<%= GARTATRO.General.PathPrefix() %>Scanning/Credentials/credentialsactions.aspx?action=clearsshcred"><img src="<%= GARTATRO.General.PathPrefix() %>images/delete16.png" /></a>
                        <% } else if (globalRow["Credname"].ToString() == "Global VMWare") { %>
                            <a class="clearglob" title="Clear credential" href="<%= GARTATRO.General.PathPrefix() %>Scanning/Credentials/credentialsactions.aspx?action=clearvmwarecred"><img src="<%= GARTATRO.General.PathPrefix() %>images/delete16.png" /></a>
                        <% } %>
			        </td>
			    </tr>
	        <% } } foreach (System.Data.DataRow credentialRow in credentials.Rows) { if (!(bool)credentialRow["GlobalKey"]) { %>
            <tr id="<%= credentialRow["CredID"] %>">
  	            <td width="16" class="credentialType lock" title="<%= credentialRow["typename"].ToString().IndexOf("SNMP", System.StringComparison.InvariantCulture) > -1 ? "SNMP" : credentialRow["typename"].ToString() %>"></td>
                <td width="120" class="lock"><%: credentialRow["typename"] %></td>
                <td width="120" class="lock"><%: credentialRow["Credname"] %></td>
                <td width="120" class="lock"><%: credentialRow["Username"] %></td>
                <td width="80" style="text-align: center" class="lock">
                    <% if ((bool)credentialRow["inuse"]) { %>
                    <img src="<%= GARTATRO.General.PathPrefix() %>images/online.png" style="margin: 0 auto;" alt="" width="16" height="16"/>
                    <% } else { %>
                            <span class="rred">Not mapped</span>
                    <% } %>
               
                </td>
                <td style="text-align: center" class="lock credentialsTablePasswordHash"><% if (credentialRow["checkhash"].ToString() == "0") { %><img src="<%= GARTATRO.General.PathPrefix() %>images/online.png" style="margin: 0 auto;" alt="" width="16" height="16"/><% } else { %><img src="<%= GARTATRO.General.PathPrefix() %>images/bugsmall.gif" style="margin: 0 auto;" title="Credential and website hashes don't match." alt="" width="16" height="16"/><% } %></td>
                <td style="text-align: center;"><a class="editcred" title="Edit credential" href="<%= GARTATRO.General.PathPrefix() %>Scanning/Credentials/credentialsactions.aspx?action=editcred"><img src="<%= GARTATRO.General.PathPrefix() %>images/edit.png" alt="" width="16" height="16"/></a></td>
                <td style="text-align: center;"><a class="table-action-deletelink" href="<%= GARTATRO.General.PathPrefix() %>Scanning/Credentials/credentialsactions.aspx?action=delcred" title="Delete credential"><img src="<%= GARTATRO.General.PathPrefix() %>images/delete16.png" alt="" width="16" height="16"/></a></td>
                </tr>
        <% } } %>
    </tbody>
</table>
<p style="display: none;" id="countcredentials"><%= amount %></p>
