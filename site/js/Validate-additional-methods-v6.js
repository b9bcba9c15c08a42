// The product's own Validate-additional-methods-v6.js (linked by the main master) is lost; written plainly with what the pages call:
// form, the forms that a page checks with jQuery Validate (js/jquery.validate_1-11-1.js.aspx) before it posts them, and the checks that forms' fields name in their
// classes: emailgroup, ipv4, startip, endip, nospecialsigns, netbios, netbiosvalid, tempCurrency and dns.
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

// "ipv4" (an IP address: an IP range's start and end in scanning targets, the first-run wizard and asset groups' IP locations, a credential mapping's
// address): four numbers 0-255 separated by dots, as the server's RegexValidation.IPs reads them
var ipv4range = {
    pattern: /^(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)(\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)){3}$/,
    // the other end of an IP range: the field of that class (startip, endip) in the same form
    partner: function (element, name) {
        var field = element.form.querySelector("." + name);
        return field ? field.value : "";
    },
    // true unless both are addresses and start is above end (a field that is no address is refused by ipv4 or required)
    inOrder: function (start, end) {
        var number = function (ip) {
            return ip.split(".").map(function (part) { return ("00" + parseInt(part, 10)).slice(-3); }).join("");
        };
        return !ipv4range.pattern.test(start) || !ipv4range.pattern.test(end) || number(start) <= number(end);
    }
};
$.validator.addMethod("ipv4", function (value, element) {
    return this.optional(element) || ipv4range.pattern.test(value);
}, "Please enter a valid IPv4 address.");

// "startip" and "endip" (the start and the end of an IP range in one form): the start is not above the end
$.validator.addMethod("startip", function (value, element) {
    return ipv4range.inOrder(value, ipv4range.partner(element, "endip"));
}, "The start IP address must not be above the end IP address.");
$.validator.addMethod("endip", function (value, element) {
    return ipv4range.inOrder(ipv4range.partner(element, "startip"), value);
}, "The end IP address must not be below the start IP address.");

// "nospecialsigns" (a helpdesk user's fields, a scanning exclusion's comment, a Windows login, an event log alert's source): no < or >
$.validator.addMethod("nospecialsigns", function (value, element) {
    return this.optional(element) || !/[<>]/.test(value);
}, "Please don't use the signs < and >.");

// "netbios" (a computer's, domain's or workgroup's NetBIOS name; "Domain\Computername" where the form asks for it): none of the signs that
// the scanning exclusions refuse in a name (= | : ; " < > ,), the backslash aside
$.validator.addMethod("netbios", function (value, element) {
    return this.optional(element) || !/[=|:;"<>,]/.test(value);
}, "A NetBIOS name can't hold = | : ; \" < > ,");

// "netbiosvalid" (a domain's NetBIOS name beside its DNS name): one name of at most 15 characters, with no dot (not the DNS name) or backslash
$.validator.addMethod("netbiosvalid", function (value, element) {
    return this.optional(element) || /^[^.\\]{1,15}$/.test(value);
}, "Please enter the domain's NetBIOS name (at most 15 characters, no dots), not its DNS name.");

// "tempCurrency" (a licence's price): a positive amount, digits with the currency's thousand and decimal separators (. , ' \u2019 or a space),
// no sign or currency symbol, as the server's StringToDecimalConverter.ConvertPositivePrice reads it
$.validator.addMethod("tempCurrency", function (value, element) {
    return this.optional(element) || /^[0-9]+([.,'\u2019 ][0-9]+)*$/.test($.trim(value));
}, "Please enter a price: a positive number, without a currency symbol.");

// "dns" (an Active Directory domain's DNS name: corp.example.com): labels of letters, digits and hyphens separated by dots, each of 1 to 63
// characters that neither starts nor ends with a hyphen, at most 253 characters in all
$.validator.addMethod("dns", function (value, element) {
    return this.optional(element) || (value.length <= 253 && /^[a-z0-9]([a-z0-9-]{0,61}[a-z0-9])?(\.[a-z0-9]([a-z0-9-]{0,61}[a-z0-9])?)*$/i.test(value));
}, "Please enter a valid DNS name.");
