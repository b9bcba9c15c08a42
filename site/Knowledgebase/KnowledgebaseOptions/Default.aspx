<%@ Page Language="C#" MasterPageFile="~/Knowledgebase/KnowledgebaseOptions/KnowledgebaseOptions.master" AutoEventWireup="true" EnableViewState="false" Inherits="Knowledgebase_Knowledgebase_Default" Title="Knowledgebase" %>
<asp:Content ID="Head" ContentPlaceHolderID="HeadContent" runat="server">
<link rel="stylesheet" media="screen" type="text/css" href="<%=GARTATRO.General.PathPrefix()%>css/colorpicker/colorpicker.css" />
<script type="text/javascript" src="<%=GARTATRO.General.PathPrefix()%>js/colorpicker/colorpicker.js"></script>
<script type="text/javascript">
    $(function () {
        var actions = 'KnowledgebaseActions.aspx?action=';
        function answer(row, after) {
            return function (data) {
                data = JSON.parse(data);
                if (data.Error) alert(data.Emsg); else after();
            };
        }
        // a new category: the actions' form in a dialog, sent with the checksum of its title that the save checks (General.ValidChecksum)
        $(document).on('click', '#addcat', function (e) {
            e.preventDefault();
            var dialog = StandardDialog(actions + 'addkbcategory', $(this).text(), answer(null, function () { location.reload(); }));
            dialog[0].addEventListener('submit', function (e) {
                var v = $(e.target).find('[name=title]').val(), d = '';
                for (var i = 0; i < v.length; i++) d += v.charCodeAt(i);
                var s = String(parseFloat(d) / 15).toUpperCase().replace(/[.,]/g, '');
                $('<input type="hidden" name="chksm"/>').val(s.length > 10 ? s.substring(0, 10) : s).appendTo(e.target);
            }, true);
        });
        // a category's colour (changekbcolor: id, color) and the new category's (its dialog's box #colorSelect into its form's color, as the dialog comes)
        $('#kbcategories input.colorSelect').ColorPicker({ onSubmit: function (hsb, hex, rgb, el) {
            $.post(actions + 'changekbcolor', { id: $(el).closest('tr').data('id'), color: '#' + hex }, answer(null, function () { $(el).css('background-color', '#' + hex); }));
        } });
        $(document).ajaxComplete(function (e, xhr, settings) {
            if (/action=addkbcategory/.test(settings.url)) $('#colorSelect').ColorPicker({ onSubmit: function (hsb, hex, rgb, el) { $(el).css({ 'background-color': '#' + hex, color: '#' + hex }); $('#color').val('#' + hex); } });
        });
        $(document).on('click', '.renamecat', function (e) {
            e.preventDefault();
            var row = $(this).closest('tr'), cell = row.find('.catname'), name = prompt('Name', cell.text());
            if (name) $.post(actions + 'editcategories', { categoryid: row.data('id'), value: name, originalvalue: cell.text() }, answer(row, function () { cell.text(name); }));
        });
        $(document).on('click', '.delcat', function (e) {
            e.preventDefault();
            var row = $(this).closest('tr');
            $.post(actions + 'delCat&categoryid=' + row.data('id'), {}, answer(row, function () { row.remove(); }));
        });
        // a category's articles: getkbcategory's article table
        $(document).on('click', '#kbcategories a.articles', function (e) {
            e.preventDefault();
            $('#kbarticles').load(actions + 'getkbcategory&id=' + $(this).closest('tr').data('id') + ' #articlestable');
        });
        // a category or an article moved up or down (a.up, a.down, as the actions' rows draw them): the ids in their new order, catsort or artsort
        $(document).on('click', '#kbcategories a.up, #kbcategories a.down, #kbarticles a.up, #kbarticles a.down', function (e) {
            e.preventDefault();
            var row = $(this).closest('tr'), up = $(this).hasClass('up'), other = up ? row.prev('tr:not(.dummy)') : row.next('tr:not(.dummy)'), cats = row.closest('#kbcategories').length;
            if (!other.length) return;
            var ids = row.parent().children('tr:not(.dummy)').map(function () {
                var r = this == row[0] ? other : this == other[0] ? row : $(this);
                return cats ? r.data('id') : r.children('td[axis=kbid]').text();
            }).get();
            $.post(actions + (cats ? 'catsort' : 'artsort'), { ids: ids.join(',') }, answer(row, function () { if (up) row.insertBefore(other); else row.insertAfter(other); }));
        });
        $(document).on('change', '.useraccess', function () {
            var row = $(this).closest('tr');
            $.post(actions + 'CHKeditcategories', { categoryid: row.data('id'), useraccess: this.checked ? 1 : 0 }, answer(row, function () { }));
        });
    });
</script>
</asp:Content>
<asp:Content ID="Main" ContentPlaceHolderID="MainContent" runat="server">
    <h1>Knowledgebase categories</h1>
    <p>Articles shown per category: <%= maxkbarticles %></p>
    <p><a href="#" id="addcat">Add category</a></p>
    <table class="tablesorter" id="kbcategories">
        <thead><tr><th>Category</th><th>Color</th><th>Articles</th><th>User access</th><th>Teams</th><th></th><th></th><th></th></tr></thead>
        <tbody>
        <% foreach (var c in kbcategories.Values) { %>
            <tr data-id="<%= c.KBCatergoryID %>">
                <td class="catname"><%= System.Web.HttpUtility.HtmlEncode(c.Name) %></td>
                <td><input type="text" class="colorSelect" style="background-color: <%= System.Web.HttpUtility.HtmlAttributeEncode(c.Color) %>; width: 23px;"/></td>
                <td class="amount"><a href="#" class="articles" title="Articles"><%= c.ArticleCount %></a></td>
                <td><input type="checkbox" class="useraccess"<%= c.UserAccess ? " checked=\"checked\"" : "" %>/></td>
                <td><%= c.TeamAccess.Count %></td>
                <td><a href="#" class="alteritemlanguages" data-type="kbcategory" data-id="<%= c.KBCatergoryID %>"><img alt="lang" src="<%= GARTATRO.General.PathPrefix() %>images/translate.png" /></a></td>
                <td><a href="#" class="down"><img src="<%= GARTATRO.General.PathPrefix() %>img/ContextMenu/arrow_down.png" width="16" height="16"/></a><a href="#" class="up"><img src="<%= GARTATRO.General.PathPrefix() %>img/ContextMenu/arrow_up.png" width="16" height="16"/></a></td>
                <td><a href="#" class="renamecat">Rename</a> <a href="#" class="delcat">Delete</a></td>
            </tr>
        <% } %>
        </tbody>
    </table>
    <div id="kbarticles"></div>
</asp:Content>
