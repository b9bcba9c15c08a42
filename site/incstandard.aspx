<%@Page EnableViewState="False" EnableEventValidation="False" AutoEventWireup="False" ResponseEncoding="utf-8" Language="C#"%>
<table width="100%" border="0" cellspacing="8" cellpadding="2">
  <tr>
    <td><table border="0" cellspacing="0" cellpadding="0">
      <tr>
        <td width="34" valign="top"><img src="<%=GARTATRO.General.PathPrefix() %>images/information.gif" border="0" hspace="3" /></td>
        <td valign="top"><font style="font-size: 11px">
        
This information is not available in the standard edition.

   
        </font>
          </td>
      </tr>
    </table></td>
  </tr>
</table>
