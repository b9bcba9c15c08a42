<%@ Page Language="C#" AutoEventWireup="true" CodeFile="AssetpagesActions.aspx.cs" Inherits="Configuration_AssetPages_AssetpagesActions" ResponseEncoding="utf-8" EnableViewState="false" EnableEventValidation="false" %>
<%
    Response.CacheControl = "no-cache";
    Response.AddHeader("Pragma", "no-cache");
    Response.Expires = -1;
    if (!IsPostBack && Request["action"] == "addtsysassetlinks")
    {
%><form runat="server" class="frmConfigPopup">
    <label  style="width:90px;">Vendor:</label>
    <asp:TextBox ID="vendor" runat="server" CssClass="required" style="width:320px;"></asp:TextBox>
    <br class="clear"/>
    <label  style="width:90px;">Support link:</label>
    <asp:TextBox ID="assetlink" runat="server" CssClass="required" style="width:320px;"></asp:TextBox>
    <br class="clear"/>
</form>

<%
    }
    else if (!IsPostBack && Request["action"] == "addassetaction")
    {
%><form runat="server" class="frmConfigPopup">
    <label  style="width:80px;">Description:</label>
    <asp:TextBox ID="description" runat="server" CssClass="required" style="width:320px;"></asp:TextBox>
    <br class="clear"/>
    <label  style="width:80px;">Action:</label>
    <asp:TextBox ID="action" runat="server" CssClass="required" style="width:320px;"></asp:TextBox>
    <br class="clear"/>
    
     <label  style="width:80px;">Icon: </label>
    <select title="Icon" name="Icon" style="width:320px;" ><%
        System.IO.DirectoryInfo actionFolder = new System.IO.DirectoryInfo(Server.MapPath("~/actions"));
        System.IO.FileInfo[] actionFiles = actionFolder.GetFiles();
        foreach (System.IO.FileInfo actionFile in actionFiles)
        {
            if (actionFile.Name == "Thumbs.db")
                continue;
    %><option value="<%: actionFile.Name %>"  <% if (actionFile.Name == "action.gif") { %> selected="selected" <% } %>  ><%: actionFile.Name %></option><%
        }
    %></select><br class="clear" />
    
    <label  style="width:80px;">Sortorder:</label>
    <asp:TextBox ID="sortorder" runat="server" Text="1000" CssClass="required digits" style="width:60px;"></asp:TextBox>
    <br class="clear"/>
    
    <asp:CheckBox ID="enabled" runat="server" Text="Enabled" Checked="true" />
    <br class="clear" />    
    <asp:CheckBox ID="Confirmation" runat="server" Text="Ask for confirmation" />
    <br class="clear" />    
    <asp:CheckBox ID="advanced" runat="server" Text="Advanced action" />
    <br class="clear" />    
    <asp:CheckBox ID="ishyperlink" runat="server" Text="Render as Hyperlink" />
</form>
  
  <%
    }
    else if (!IsPostBack && Request["action"] == "addassetstate")
    {
%><form id="frmAddAssetState" runat="server" class="frmConfigPopup">
        <label  style="width:80px;">State name:</label>
        <asp:TextBox ID="statename" runat="server" CssClass="required" style="width:320px;"></asp:TextBox>
    </form>
<%
    }
%>
