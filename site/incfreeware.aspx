<%@ page language="C#" autoeventwireup="false" enablesessionstate="false" enableviewstate="false" enableEventValidation="false" responseencoding="utf-8" %>

<table width="100%" border="0" cellspacing="8" cellpadding="2">
  <tr>
    <td><table border="0" cellspacing="0" cellpadding="0">
      <tr>
        <td width="34" valign="top"><img src="<%= GARTATRO.General.PathPrefix()  %>images/key.png" /></td>
        <td valign="top">This information is not available in the freeware edition.<br /><img src="<%= GARTATRO.General.PathPrefix() %>images/hand.png" align="absbottom" /> <a href="http://www.ralvorix.com/purchase.aspx?s=t" ><b>Learn more.</b></a></td>
      </tr>
    </table></td>
  </tr>
</table>
