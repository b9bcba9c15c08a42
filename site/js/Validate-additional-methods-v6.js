// The product's own Validate-additional-methods-v6.js (linked by the main master) is lost; written plainly with what the pages call:
// form, the forms that a page checks with jQuery Validate (js/jquery.validate_1-11-1.js.aspx) before it posts them, and the check "emailgroup" that a form's field names in its class.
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

// "emailgroup" (a mail group's members, the e-mail alerts' Emailactions.aspx): e-mail addresses separated by ";", each one jQuery Validate's email
$.validator.addMethod("emailgroup", function (value, element) {
    var validator = this;
    return this.optional(element) || $.grep(value.split(";"), function (address) {
        return !$.validator.methods.email.call(validator, $.trim(address), element);
    }).length == 0;
}, "Please enter valid e-mail addresses.");
