// The product's colour widget, lost: written plainly for the page that links it, Helpdesk look (with eyecon's css). Each input.colorSelect
// opens eyecon's colour picker (js/colorpicker/colorpicker.js, beside this script's folder); the colour picked becomes the box's value
// (its six hex digits) and colour, and the box's change goes to the page, which saves it.
$(function () {
    var src = $('script[src*="LsColorPickerWidget.js"]').attr("src");
    $.getScript(src.replace("javascript/LsColorPickerWidget.js", "js/colorpicker/colorpicker.js"), function () {
        $("input.colorSelect").ColorPicker({ onSubmit: function (hsb, hex, rgb, el) { $(el).val(hex).css({ "background-color": "#" + hex, color: "#" + hex }).change(); } });
    });
});
