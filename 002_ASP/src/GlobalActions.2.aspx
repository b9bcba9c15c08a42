<%@ page language="C#" autoeventwireup="true" inherits="GlobalActions" codefile="GlobalActions.aspx.cs" enableviewstate="false" enableEventValidation="false" responseencoding="utf-8" %>
<%
    if (Request["action"] == "shortcutinfo")
    { %>
<%
    WriteUTF8ResourceString(Response.Output, 1026); %>
<b><%
            Response.Write(GARTATRO.Tr.Do("Keyboard shortcuts", GARTATRO.Tr.TranslationEncoding.HTML)); %>:</b><br class="clear"/>
        <table class="configtable" style="margin-left: 50px;">
            <thead><tr><th><%
            Response.Write(GARTATRO.Tr.Do("Key", GARTATRO.Tr.TranslationEncoding.HTML)); %></th><th><%
            Response.Write(GARTATRO.Tr.Do("Purpose", GARTATRO.Tr.TranslationEncoding.HTML)); %></th></tr></thead>
            <tbody>
                <%
                        lock (GARTATRO.Controllers.CacheController.GetFromCache(GARTATRO.Enums.CacheItem.ClonedShortcuts))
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
                      Response.Write(GARTATRO.Tr.Do("Send note", GARTATRO.Tr.TranslationEncoding.HTML)); %> **</td></tr>
            </tbody>
        </table>
        <br class="clear"/>
        <br />
        <i style="font-size: 11px; margin-left: 50px;">* <%
                      Response.Write(GARTATRO.Tr.Do("Only work on single ticket page", GARTATRO.Tr.TranslationEncoding.HTML)); %></i>
        <br/>
        <i style="font-size: 11px; margin-left: 50px;">** <%
                      Response.Write(GARTATRO.Tr.Do("Only works on single ticket and new ticket pages", GARTATRO.Tr.TranslationEncoding.HTML)); %></i>
    </form>
<%
    } %>
