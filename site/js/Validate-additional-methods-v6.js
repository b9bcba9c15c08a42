// The product's own Validate-additional-methods-v6.js (linked by the main master) is lost; written plainly with what the pages call:
// form, the forms that a page checks with jQuery Validate (js/jquery.validate_1-11-1.js.aspx) before it posts them.
var form = {
    ids: [],
    // adds the form of this id (once)
    addField: function (id) {
        if ($.inArray(id, this.ids) < 0) this.ids.push(id);
    },
    // sets jQuery Validate up on the forms, with these options
    validate: function (options) {
        $.each(this.ids, function (i, id) { $("#" + id).validate(options); });
    },
    // checks every field of the forms (the errors are shown); true when all are valid
    valid: function () {
        var valid = true;
        $.each(this.ids, function (i, id) { if ($("#" + id).length && !$("#" + id).valid()) valid = false; });
        return valid;
    }
};
