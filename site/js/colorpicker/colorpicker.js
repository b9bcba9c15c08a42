// Eyecon's colour picker, which no registry serves: written plainly with the member that the pages call (the ticket states' and
// priorities' colours on Ticket content, the teams' on Helpdesk users). $(inputs).ColorPicker({ onSubmit: function (hsb, hex, rgb, el) })
// opens div.colorpicker beneath an input clicked, the input's colour in a colour field and as its six hex digits (without '#', as
// eyecon's hands them); OK hands them to onSubmit (hsb and rgb, which no page reads, left null) and closes it, as a click elsewhere
// does. A hex that is not six hex digits is marked and not handed on.
(function ($) {
    // the input's background, as the page styles it or the browser computes it ("#rrggbb" or "rgb(r, g, b)"), as six hex digits
    function hex(color) {
        var rgb = /(\d+)\D+(\d+)\D+(\d+)/.exec(color);
        return rgb ? $.map(rgb.slice(1), function (c) { return ("0" + (+c).toString(16)).slice(-2); }).join("") : String(color || "").replace("#", "");
    }
    $(document).on("mousedown", function (e) {
        if (!$(e.target).closest(".colorpicker").length) $(".colorpicker").remove();
    });
    $.fn.ColorPicker = function (options) {
        return this.on("click", function () {
            var el = this;
            $(".colorpicker").remove();
            // beside the input (beneath it, where it stands in a dialog too, whose modal focus keeps to its own elements)
            var picker = $('<div class="colorpicker"><input type="color" class="colorpicker_color"/> # <input type="text" class="colorpicker_hex" maxlength="6"/> ' +
                '<a href="#" class="colorpicker_submit">OK</a></div>').insertAfter(el);
            var color = picker.find(".colorpicker_color"), field = picker.find(".colorpicker_hex").val(hex($(el).css("background-color")));
            color.val("#" + field.val());
            color.on("input change", function () { field.val(this.value.substring(1)).removeClass("colorpicker_error"); });
            field.on("input", function () { if (/^[0-9a-f]{6}$/i.test(this.value)) color.val("#" + this.value); });
            picker.find(".colorpicker_submit").on("click", function (e) {
                e.preventDefault();
                if (!/^[0-9a-f]{6}$/i.test(field.val())) return field.addClass("colorpicker_error").focus();
                picker.remove();
                options.onSubmit(null, field.val().toLowerCase(), null, el);
            });
        });
    };
})(jQuery);
