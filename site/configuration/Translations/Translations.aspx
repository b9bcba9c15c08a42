<%@ Page Title="" Language="C#" MasterPageFile="~/configuration/Config.master" Inherits="configuration_Translations_Default" ResponseEncoding="utf-8" EnableViewState="false" EnableEventValidation="false" %>
<asp:Content ContentPlaceHolderID="HeadContent" runat="server">
<script type="text/javascript">
    var translationactions = '<%=GARTATRO.General.PathPrefix()%>configuration/Translations/TranslationsActions.aspx';
    function showtranslations(code) {
        $.getJSON(translationactions, { action: 'getTranslation', selectedLanguageCode: code }, function (rows) {
            if (!$.isArray(rows)) { popAlertError(rows.Value); return; } // the action's error answer: {"Key":"Error","Value":message}
            var body = $('#tbltranslations tbody').empty();
            $('#tbltranslations').attr('rel', code);
            $.each(rows, function (i, r) { body.append($('<tr/>').attr('rel', r.Key).append($('<td/>').text(decodeURIComponent(r.Key.replace(/\+/g, ' '))), $('<td/>').html(r.Value), $('<td class="translation"/>').html(r.Translation))); });
        });
    }
    $(document).ready(function () {
        $.getJSON(translationactions, { action: 'getDefaultLanguage' }, function (lang) { $('#defaultlanguage').val(lang.Code); });
        $('#defaultlanguage').change(function () { $.get(translationactions, { action: 'updateDefaultLanguage', selectedLanguageCode: $(this).val() }); });
        $('#tbllanguages').on('change', 'input[type=checkbox]', function () {
            $.get(translationactions, { action: 'enableLanguage', selectedLanguageCode: $(this).closest('tr').attr('rel'), languageEnabled: this.checked }, function () { location.reload(); });
        });
        $('#tbllanguages').on('click', '.showtranslations', function () { showtranslations($(this).closest('tr').attr('rel')); return false; });
        $('#tbltranslations').on('click', '.translation', function () {
            var cell = $(this), value = prompt('Translation', cell.text());
            if (value == null) return;
            $.getJSON(translationactions, { action: 'tblTranslations', selectedLanguageCode: $('#tbltranslations').attr('rel'), key: cell.closest('tr').attr('rel'), value: value, originalvalue: cell.text() }, function (ret) {
                if (ret.Error) alert(ret.Emsg);
                cell.text(ret.AddedRows[0][0]);
            });
        });
    });
</script>
</asp:Content>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <div class="configbartop">Translations</div>
    <table id="tbllanguages" class="configtable">
        <thead><tr><th>Language</th><th>English name</th><th>Code</th><th>Enabled</th><th></th></tr></thead>
        <tbody>
        <% foreach (GARTATRO.Models.LanguageModel language in Languages.Values) { %>
            <tr rel="<%: language.Code %>"><td><%: language.Name %></td><td><%: language.EnglishName %></td><td><%: language.Code %></td>
                <td><input type="checkbox" title="Enabled" <%= language.Enabled ? "checked=\"checked\"" : "" %>/></td>
                <td><a href="#" class="showtranslations">Translations</a></td></tr>
        <% } %>
        </tbody>
    </table>
    <br class="clear"/>
    <label for="defaultlanguage">Default language:</label>
    <select id="defaultlanguage">
        <% foreach (GARTATRO.Models.LanguageModel language in Languages.Values) { if (language.Enabled) { %>
            <option value="<%: language.Code %>"><%: language.Name %></option>
        <% } } %>
    </select>
    <br class="clear"/><br/>
    <table id="tbltranslations" class="configtable">
        <thead><tr><th>Key</th><th>English</th><th>Translation</th></tr></thead>
        <tbody></tbody>
    </table>
</asp:Content>
