<%@ page language="C#" autoeventwireup="false" enablesessionstate="false" enableviewstate="false" enableEventValidation="false" responseencoding="utf-8" %>

<table width="100%" border="0" cellspacing="8" cellpadding="2">
  <tr>
    <td><table border="0" cellspacing="0" cellpadding="0">
      <tr>
        <td width="34" valign="top"><img src="<%= LS.General.PathPrefix()  %><% WriteUTF8ResourceString(Response.Output, 1028); %><%= LS.General.PathPrefix() %>images/hand.png" align="absbottom" /> <a href="http://www.ralvorix.com/purchase.aspx?s=t" ><b>Learn more.</b></a></td>
      </tr>
    </table></td>
  </tr>
</table>
