// ~/forms.js, the product's own form helpers, which no file of the first commit holds (lost): written plainly with the members
// that its pages call, the licence compliance reports (Software/licenses/licensecalc.aspx, licensecalcOS.aspx).

// the filter box (onkeyup): shows the rows of class rowClass in the box's page whose text (or, given a column, that cell's text)
// holds the typed text, whatever its case, and hides the others
function tableFilter(input, rowClass, column) {
    var typed = $.trim($(input).val()).toLowerCase();
    $("tr." + rowClass).each(function () {
        var text = column === "" || column == null ? $(this).text() : $(this).children().eq(column).text();
        $(this).toggle(text.toLowerCase().indexOf(typed) > -1);
    });
}

// expires the cookies the page's script can see (a row's detail then sets its own again)
function deleteCookies() {
    $.each(document.cookie.split(";"), function (i, cookie) {
        var name = $.trim(cookie.split("=")[0]);
        if (name) document.cookie = name + "=; expires=Thu, 01 Jan 1970 00:00:00 GMT; path=/";
    });
}
