// ~/forms.js, the product's own form helpers, which no file of the first commit holds (lost): written plainly with the members
// that its pages call, the licence compliance reports (Software/licenses/licensecalc.aspx, licensecalcOS.aspx) and the licence lists,
// and the binding of those reports' rows.

// the filter box (onkeyup): shows the rows of class rowClass in the box's page whose text (or, given a column, that cell's text)
// holds the typed text, whatever its case, and hides the others
function tableFilter(input, rowClass, column) {
    var typed = $.trim($(input).val()).toLowerCase();
    $("tr." + rowClass).each(function () {
        var text = column === "" || column == null ? $(this).text() : $(this).children().eq(column).text();
        $(this).toggle(text.toLowerCase().indexOf(typed) > -1);
    });
}

// a compliance row's expand picture opens its licence's versions and publishers (the rows up to the next licence's), its
// collapse picture closes them, one licence open at a time; the page's own click(obj) takes the picture and marks the row
// and the pictures open (act, collapse) or closed (ne, expand), so the row is marked as its picture says first
$(document).on("click", "img.expandrow, img.collapserow", function () {
    var open = $(this).hasClass("expandrow"), tr = $(this).closest("tr").attr("class", open ? "ne" : "act");
    $("img.collapserow").attr("class", "expandrow").closest("tr").nextUntil(":has(img.expandrow), :last-child").hide();
    if (open) tr.nextUntil(":has(img.expandrow), :last-child").show().end().find("img.expandrow").attr("class", "collapserow");
    click(this);
});

// expires the cookies the page's script can see (a row's detail then sets its own again)
function deleteCookies() {
    $.each(document.cookie.split(";"), function (i, cookie) {
        var name = $.trim(cookie.split("=")[0]);
        if (name) document.cookie = name + "=; expires=Thu, 01 Jan 1970 00:00:00 GMT; path=/";
    });
}

// a licence's tabs (tabs: name -> LicenseActions.aspx's action answering its fragment for the licence id) in a dialog of the
// licence lists (Software/licenses/): a tab's Save posts its form (rel) to its href, Cancel reloads it; its tables edited and
// deleted from as the configuration tables are; an add link (a.AddForm, a document's) opens its form and reloads the tab after
// the save; the list reloaded when the dialog closes
function licenseTabs(title, id, tabs) {
    window.tables = window.tables || [];
    var dialog = $("<div><ul></ul></div>"), reload = function (data) {
        if (data && $.parseJSON(data).Error) popAlertError(data); else dialog.tabs("load", dialog.tabs("option", "active"));
    };
    $.each(tabs, function (name, action) {
        $("<li><a></a></li>").appendTo(dialog.children("ul")).children("a").text(name).attr("href", "LicenseActions.aspx?action=" + action + "&id=" + id);
    });
    dialog.tabs({ load: function (e, ui) {
        ui.panel.find("table.tableList[id]").not(".dataTable").each(function () { MakeConfigtablesArray("#" + this.id, "LicenseActions.aspx"); });
    } }).dialog({ modal: true, width: 900, title: title, close: function () { $(this).remove(); location.reload(); } });
    dialog.on("click", "a.savetab, a.canceltab", function (e) {
        e.preventDefault();
        var form = $("#" + $(this).attr("rel"));
        if ($(this).hasClass("canceltab")) reload();
        else if (form.valid()) $.post($(this).attr("href"), form.serialize(), reload);
    }).on("click", "a.AddForm, a[rel^='docstable']", function (e) {
        e.preventDefault();
        e.stopPropagation(); // not the configuration tables' own add, which reloads the page
        ($(this).hasClass("AddForm") ? popEditForm : StandardDialog)($(this).attr("href"), $(this).attr("title"), reload);
    });
}
