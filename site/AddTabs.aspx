<%@ Page Language="C#" ResponseEncoding="utf-8" EnableViewState="false" EnableEventValidation="false" EnableSessionState="ReadOnly" AutoEventWireup="true" CodeFile="addtabs.aspx.cs" Inherits="AddTabs" %><%
    Response.CacheControl = "no-cache";
    Response.AddHeader("Pragma", "no-cache");
    Response.Expires = -1;
    GARTATRO.General.CheckWebsiteAccess();
    if (!IsPostBack)
    { %><form id="form1" runat="server">
    <div>
            
       <asp:Label runat="server" Text="Tab name:"></asp:Label>
                  
       <asp:TextBox ID="txtTabs" runat="server" CssClass="txtTabs required"></asp:TextBox>
       <input type="hidden" id="chksm" name="chksm" value="" />
       <script type="text/javascript">
           // the checksum of the tab's name, as General.ValidChecksum makes it
           $('#form1').submit(function () {
               var value = $('#txtTabs').val() || '', digits = '';
               for (var i = 0; i < value.length; i++) digits += value.charCodeAt(i);
               var number = parseFloat(digits) / 15;
               var sum = (isFinite(number) ? String(number).toUpperCase() : digits).replace(/[.,]/g, '');
               $('#chksm').val(sum.length > 10 ? sum.substring(0, 10) : sum);
           });
       </script>
       <br />
       <br />
       <asp:Panel ID="globalConfig" runat="server" Visible="false"><label><asp:CheckBox ID="isGlobal" runat="server" name="isGlobal" />Global</label></asp:Panel>
       <br /> <br />
    </div>
    </form>

    <% } %>
