<%@ page language="C#" autoeventwireup="true" inherits="GlobalActions" codefile="GlobalActions.aspx.cs" enableviewstate="false" enableEventValidation="false" responseencoding="utf-8" %>
<%
    if (Request["action"] == "shortcutinfo")
    { %>
<%
    %>
<form id="shortcutinfofrm" class="frmConfigPopup">
<b><%
            Response.Write(GARTATRO.Tr.Do("Keyboard shortcuts", GARTATRO.Tr.TranslationEncoding.Html)); %>:</b><br class="clear"/>
        <table class="configtable" style="margin-left: 50px;">
            <thead><tr><th><%
            Response.Write(GARTATRO.Tr.Do("Key", GARTATRO.Tr.TranslationEncoding.Html)); %></th><th><%
            Response.Write(GARTATRO.Tr.Do("Purpose", GARTATRO.Tr.TranslationEncoding.Html)); %></th></tr></thead>
            <tbody>
                <%
                        lock (GARTATRO.Controllers.CacheController.GetFromCache(GARTATRO.Enums.CacheItem.HDShortcuts_lock))
                        {
                            foreach (GARTATRO.Models.HDShortcut shortcut in GARTATRO.Controllers.HDShortcutController.GetClonedCachedShortcuts().Values)
                            {
                                if ((shortcut.ShortcutID != 3 &&
                                    shortcut.ShortcutID != 10) ||
                                    GARTATRO.User.Current().IsAgent())
                                {%>
                        <tr><td style="text-align: center;"><%
                            Response.Write(shortcut.Key); %></td><td><%
                            Response.Write(System.Web.HttpUtility.HtmlEncode(shortcut.GetEffectTranslation())); %><%
                            if (shortcut.ShortcutID == 9 || shortcut.ShortcutID == 10)
                            {%> *<%
                            } %></td></tr>
                    <%
                        }}} %>
                <tr><td style="text-align: center;">Ctrl + Enter</td><td><%
                      Response.Write(GARTATRO.Tr.Do("Send note", GARTATRO.Tr.TranslationEncoding.Html)); %> **</td></tr>
            </tbody>
        </table>
        <br class="clear"/>
        <br />
        <i style="font-size: 11px; margin-left: 50px;">* <%
                      Response.Write(GARTATRO.Tr.Do("Only work on single ticket page", GARTATRO.Tr.TranslationEncoding.Html)); %></i>
        <br/>
        <i style="font-size: 11px; margin-left: 50px;">** <%
                      Response.Write(GARTATRO.Tr.Do("Only works on single ticket and new ticket pages", GARTATRO.Tr.TranslationEncoding.Html)); %></i>
    </form>
<%
    } %>
