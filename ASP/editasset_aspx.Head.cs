/*
 * Renders the head content of the asset edit page: no-cache response headers, then script and
 * stylesheet tags, then one inline script block whose shape depends on server-side state. When the
 * request value "new" is anything but "1", the page edits an existing asset and writes its AssetID
 * (from the first row of the master page's DsAsset) into the script; otherwise it prepares a new
 * asset identified by a temporary id from the hidden tempid input. The script checks the asset's
 * unique name through AssetActions.aspx before saving. It also encodes relations added in the
 * browser as hidden fields the save reads, fills the manufacturer and model autocompletes,
 * configures datepickers from the current user's settings, and handles the asset picture upload
 * and delete.
 */
using ASP;
namespace ASP {
    #line 1 "/editasset.aspx"
    using System;

    #line default
    #line hidden
    
    #line 2 "/editasset.aspx"

    #line default
    #line hidden
    
    #line 4 "/editasset.aspx"
    using System.Web;

    #line default
    #line hidden
    
    #line 3 "/editasset.aspx"
    using System.Web.Profile;

    #line default
    #line hidden
    
    #line 5 "/editasset.aspx"
    using System.Web.Security;

    #line default
    #line hidden
    
    #line 6 "/editasset.aspx"
    using System.Web.UI;

    #line default
    #line hidden
    
    #line 7 "/editasset.aspx"
    using System.Web.UI.HtmlControls;

    #line default
    #line hidden
    
    #line 8 "/editasset.aspx"
    using System.Web.UI.WebControls;

    #line default
    #line hidden
    
    #line 1 "/editasset.aspx"
    using LS = GARTATRO;

    #line default
    #line hidden
    
    public partial class editasset_aspx : global::editasset, System.Web.IHttpHandler {
        /// <summary>
        /// Writes the head markup to __w strictly in document order. Each piece of output sits
        /// between a Begin/EndRenderTracing pair that tags it with an offset and length in
        /// /editasset.aspx, and with true for literal markup or false for server code. Any write
        /// added or moved needs its own matching pair, or the tracing ranges no longer line up with
        /// the output.
        /// </summary>
        private void __RenderContent1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 630, 6, true);
__w.Write("\r\n    ");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 636, 119, false);
            Response.CacheControl = "no-cache";
            Response.AddHeader("Pragma", "no-cache");
            Response.Expires = -1;
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 755, 19, true);
__w.Write("\r\n    <script src=\"");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 774, 25, false);
// Every script, stylesheet, image and action URL on the page begins with the string
// LS.General.PathPrefix() returns, written as is, not encoded.
__w.Write(LS.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 799, 31, true);
__w.Write("js/jquery.smooth-scroll.min.js?");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 830, 29, false);
// The version string is appended as a query string, HTML-encoded because it sits inside an
// attribute. A new value gives the file a new URL, so browsers fetch a fresh copy instead of a
// cached one.
__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.GetWebversion(false)));
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 859, 53, true);
__w.Write("\" type=\"text/javascript\"></script>\r\n    <script src=\"");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 912, 25, false);
__w.Write(LS.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 937, 15, true);
__w.Write("js/lightbox.js?");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 952, 29, false);
__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.GetWebversion(false)));
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 981, 52, true);
// The lightbox script and stylesheet, and then globalize.js, follow the same pattern: prefix, file
// name, then the encoded version as the query string.
__w.Write("\" type=\"text/javascript\"></script>\r\n    <link href=\"");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 1033, 25, false);
__w.Write(LS.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 1058, 17, true);
__w.Write("css/lightbox.css?");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 1075, 29, false);
__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.GetWebversion(false)));
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 1104, 40, true);
__w.Write("\" rel=\"stylesheet\" />\r\n    <script src=\"");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 1144, 25, false);
__w.Write(LS.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 1169, 16, true);
__w.Write("js/globalize.js?");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 1185, 29, false);
__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.GetWebversion(false)));
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 1214, 1312, true);
// tempid starts empty in the browser and is filled below in one of two ways. For an existing asset
// the server writes the asset's id; for a new asset it is read from the form when the page is
// ready.
__w.Write("\" type=\"text/javascript\"></script>\r\n    <script type=\"text/javascript\">\r\n    var tempid = '';\r\n   ");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 2526, 31, false);
 // Request["new"] looks the name up across the query string, form, cookies and server variables.
 // Any value other than "1", including an absent one, counts as editing an existing asset, and
 // that case needs DsAsset to hold at least one row.
 if(Request["new"] != "1"){ 
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 2557, 11, true);
__w.Write(" tempid = '");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 2568, 38, false);
// The AssetID is HTML-encoded and placed inside a single-quoted JavaScript string. For asset 42,
// the output is tempid = '42';
__w.Write(System.Web.HttpUtility.HtmlEncode(((assetmaster)Master).DsAsset.Rows[0]["AssetID"]));
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 2606, 2, true);
__w.Write("';");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 2608, 7, false);
 
 }
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 2615, 332, true);
// This runs first in the ready handler. A new asset has no id yet, so it takes the value of the
// hidden tempid input, and the picture upload below is keyed to that value.
__w.Write("\r\n    $(function () {\r\n        if (tempid == '') tempid = $('input[name=\"tempid\"]').val();\r\n            ");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 2947, 39, false);
// With exactly one row in DsScanservers, the scan server field's table row is hidden in the
// browser. With zero rows, or two or more, the row stays visible.
if (DsScanservers.Rows.Count == 1) {
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 2986, 66, true);
__w.Write("\r\n            $(\"#scanserver\").closest(\"tr\").hide();\r\n            ");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 3052, 47, false);
 
                } if(Request["new"] != "1") { 
            // For an existing asset the script gets a delete handler. For a new asset it instead
            // gets the upload link fix in the else branch.
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 3099, 576, true);
// The asset id is fixed into the handler when the page is rendered. The jump to Assets.aspx sits
// in the post's success callback, so a failed post leaves the page showing the loading message.
__w.Write("\r\n        // Delete: the asset is removed (AssetActions.aspx?action=delete) and the assets list opens\r\n        $('#deleteasset').click(function (e) {\r\n            e.preventDefault();\r\n            CustomConfirm('Delete this asset?', function (ok) {\r\n                if (!ok) return;\r\n                var id = '");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 3675, 40, false);
__w.Write(System.Web.HttpUtility.HtmlEncode(((assetmaster)Master).DsAsset.Rows[0]["AssetID"]));
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 3715, 588, true);
__w.Write("';\r\n                $('#editassettable').before(\"<div><img style='float:left;' src='");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 4303, 26, false);
__w.Write(LS.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 4329, 127, true);
__w.Write("images/loading.gif\' /><div style=\'float:left;\'>Removing asset from database...</div></" +
"div>\");\r\n                        $.post(\"");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 4456, 26, false);
__w.Write(LS.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 4482, 550, true);
__w.Write("AssetActions.aspx?action=delete\", { assetid: id }, function () {\r\n                    window.location.href = \"");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 5032, 26, false);
__w.Write(LS.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 5058, 454, true);
__w.Write("Assets.aspx\";\r\n                });\r\n            });\r\n        });\r\n        ");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 5512, 21, false);
 } else{ 
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 5533, 94, true);
// This runs after tempid has been read from the hidden input, so #imgUpload's href ends with the
// temporary id. The upload dialog opened from that link therefore stores the picture under that
// id.
__w.Write("\r\n            $(\'#imgUpload\').attr(\'href\', $(\'#imgUpload\').attr(\'href\') + tempid);   \r\n" +
"       ");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 5627, 5, false);
 }
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 5632, 287, true);
__w.Write("\r\n        // Save: the asset's unique name is checked on the server (AssetActions.aspx?action=checkAssetValidity), which\r\n        // answers its checksum, before the form is sent\r\n        $(\"#");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 5919, 24, false);
// Page.Form.ClientID gives the id the server form actually renders with, so the selector finds the
// form even when its id is not the declared one.
__w.Write(this.Page.Form.ClientID);
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 5943, 1279, true);
__w.Write("\").submit(function (e) {\r\n            var form = this, assetType = $('#Assettype').val(), mac = $('#macaddress').val();\r\n            // the unique name the save gives the asset (EditAsset.GetUniqueAssetSystemID), which no other asset may hold\r\n            var assetunique = assetType == '-1' ? $('#domain').val() + '\\\\' + $('#AssetName').val() + '\\\\1' : mac != '' ? mac.toUpperCase() : $('#IPAddress').val() + '\\\\1';\r\n            if (assetunique == '') assetunique = '$$$$';\r\n            e.preventDefault();\r\n            ");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 7222, 51, false);
 // An existing asset sends its own id with the check. The save is then done by posting the
 // serialized form back to the current URL in the background, and the browser is sent to the
 // asset's page only when that post succeeds.
 if(Request["new"] != "1") {
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 7273, 649, true);
__w.Write("\r\n                $.post(\"");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 7922, 26, false);
__w.Write(LS.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 7948, 104, true);
__w.Write("AssetActions.aspx?action=checkAssetValidity\", {assettype: assetType, assetunique: a" +
"ssetunique, assetid: ");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 8052, 40, false);
// The check's answer arrives as text and is parsed with JSON.parse. Any answer with a truthy Error
// field goes to setErrors, and the form is not posted.
__w.Write(System.Web.HttpUtility.HtmlEncode(((assetmaster)Master).DsAsset.Rows[0]["AssetID"]));
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 8092, 773, true);
__w.Write(", mac: mac }, function (data) {\r\n                        data = JSON.parse(data);\r\n                        if (!data.Error) {\r\n                            // the save checks the checksum of the stored unique name, which the form's onsubmit sets\r\n                            $.post(window.location.href, $(form).serialize(), function () {\r\n                                window.location.href = \"");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 8865, 26, false);
__w.Write(LS.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 8891, 19, true);
__w.Write("asset.aspx?assetid=");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 8910, 40, false);
// The redirect target is this asset's view page, built from the same first row of DsAsset.
__w.Write(((assetmaster)Master).DsAsset.Rows[0]["AssetID"]);
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 8950, 233, true);
__w.Write("\";\r\n                            });\r\n                        }\r\n                        " +
"else {\r\n                            setErrors(data);\r\n                        }  \r\n" +
"                    });\r\n                   \r\n                ");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 9183, 32, false);
 } else { 
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 9215, 77, true);
// For a new asset the checksum from ReturnValues.Checksum is copied into #chksm before submitting.
// Calling the DOM form.submit() does not fire the jQuery submit handler again, so the check does
// not loop, and the page then navigates with the normal form post.
__w.Write("\r\n                             //Validate on server\r\n                $.post(\"");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 9292, 26, false);
__w.Write(LS.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 9318, 1197, true);
__w.Write("AssetActions.aspx?action=checkAssetValidity\", { assettype: assetType, assetunique: assetunique, mac: mac }, function (data) {\r\n                    data = JSON.parse(data);\r\n                    if (!data.Error) {\r\n                        $('#chksm').val(data.ReturnValues.Checksum);\r\n                        form.submit();\r\n                    }\r\n                    else setErrors(data);\r\n                });\r\n            ");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 10515, 7, false);
 }
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 10522, 1015, true);
// setErrors first removes any earlier #errors label, so at most one message shows above the table.
// For ErrorType MacExisting the message links to the asset that holds the MAC, using
// data.ReturnValue as its id. Every other error type reports the typed asset name as already in
// use, with the same kind of link.
__w.Write("\r\n        });\r\n        function setErrors(data) {\r\n            $('#errors').remove();\r\n            if (data.ErrorType == 'MacExisting') $('#editassettable').before('<label id=\"errors\" class=\"error\">This MAC address is <a href=\"");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 11537, 27, false);
__w.Write(LS.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 11564, 911, true);
__w.Write("asset.aspx?AssetID=' + data.ReturnValue + '\">already in use</a>.</label>');\r\n            else {\r\n                $('#editassettable').before(\"<label id=\\\"errors\\\" class=\\\"error\\\">\" + ($('#AssetName').val() + \" is \" + (\"<a href='");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 12475, 27, false);
__w.Write(LS.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 12502, 175, true);
__w.Write("asset.aspx?AssetID=\" + data.ReturnValue + \"\'>already in use</a>\")) + \".</lab" +
"el>\");\r\n                }\r\n            } \r\n\r\n            //onchange set checkboxes\r\n       " +
"    $(\"#");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 12677, 24, false);
__w.Write(this.Page.Form.ClientID);
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 12701, 428, true);
// Editing a text box, text area or select ticks the checkbox in the same parent element, so the
// checkbox marks the fields the user has changed.
__w.Write("\").find(\"input:text, textarea, select\").on(\"change\", function () {\r\n                $(this).parent().find(\"input:checkbox\").prop(\"checked\", true);\r\n            });\r\n            $(\"#");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 13129, 24, false);
__w.Write(this.Page.Form.ClientID);
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 13153, 307, true);
// The focus handler below records the value in data-lastval, and blur compares against it. A field
// is marked only when its value differs from the one it had on focus; leaving it unchanged ticks
// nothing.
__w.Write("\").find(\"input:text, textarea\").on(\"blur\", function () {\r\n                if ($(this).val() != $(this).attr('data-lastval')) $(this).parent().find(\"input:checkbox\").prop(\"checked\", true);\r\n            });\r\n            $(\"#");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 13460, 24, false);
__w.Write(this.Page.Form.ClientID);
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 13484, 231, true);
// Focus runs before blur for any field, so data-lastval always holds the value from the start of
// the current edit.
__w.Write("\").find(\"input:text, textarea\").on(\"focus\", function (event) {\r\n               " +
" $(this).attr(\'data-lastval\', $(this).val());\r\n            });\r\n\r\n            //set da" +
"tepickers\r\n            $(\".datepicker\").datepicker({ dateFormat: \'");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 13715, 36, false);
// The format and first day of week come from LS.User.Current() and are written into each
// datepicker's options, so all calendars show dates as the current user's settings say.
__w.Write(LS.User.Current().JDateFormat);
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 13751, 14, true);
__w.Write("\', firstDay: \'");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 13765, 39, false);
__w.Write(LS.User.Current().Firstdayofweek);
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 13804, 253, true);
// A date picked in a .datepicker field sets checked on every input in the same parent, which ticks
// that row's checkbox just as the change handler above does.
__w.Write("\' });\r\n            $(\".datepicker\").on(\"change\", function(event) {\r\n                $" +
"(this).parent().find(\"input\").prop(\"checked\", true);\r\n            });\r\n            \r\n" +
"\r\n              $(\".startdateinput\").datepicker({ \r\n                  dateFormat: \'");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 14057, 36, false);
__w.Write(LS.User.Current().JDateFormat);
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 14093, 33, true);
__w.Write("\',\r\n                  firstDay: \'");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 14126, 39, false);
__w.Write(LS.User.Current().Firstdayofweek);
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 14165, 4299, true);
// .enddateinput gets only the date format, so its calendar uses the datepicker's default first day
// of the week.
__w.Write("' });\r\n              $(\".enddateinput\").datepicker({ dateFormat: '");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 18464, 35, false);
__w.Write(LS.User.Current().JDateFormat);
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 18499, 304, true);
__w.Write("' });\r\n              $(\".relationstartdate\").datepicker({\r\n                  dateFormat: '");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 18803, 36, false);
__w.Write(LS.User.Current().JDateFormat);
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 18839, 33, true);
__w.Write("\',\r\n                  firstDay: \'");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 18872, 39, false);
__w.Write(LS.User.Current().Firstdayofweek);
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 18911, 1061, true);
__w.Write("' });\r\n              $(\".relationenddate\").datepicker({\r\n                  dateFormat: '");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 19972, 36, false);
__w.Write(LS.User.Current().JDateFormat);
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 20008, 33, true);
__w.Write("\',\r\n                  firstDay: \'");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 20041, 39, false);
__w.Write(LS.User.Current().Firstdayofweek);
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 20080, 1628, true);
// newRelations counts the relations added in the browser and gives each one its key. In
// addRelationRow, child true means the selected asset becomes the parent and this asset the child,
// and the type cell shows the option's text. With child false the roles are reversed and the cell
// shows the option's data-reverse text.
__w.Write("' });\r\n    });\r\n    // a relation added in the form: a row of the relations' table (child: this asset is the relation's child)\r\n    var newRelations = 0;\r\n    function addRelationRow(child) {\r\n        var tr = '<tr><td>' + (child ? '<img width=\"16\" height=\"16\" valign=\"top\" style=\"margin-top:2px\" src=\"");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 21708, 25, false);
__w.Write(LS.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 21733, 99, true);
__w.Write("images/hand-point.png\"/>\' : (\'<img width=\"16\" height=\"16\" valign=\"top\" style=\"m" +
"argin-top:2px\" src=\"");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 21832, 25, false);
__w.Write(LS.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 21857, 544, true);
// The selected asset's icon file name comes from #addAssetRelationHiddenIcon. The hand-point image
// stands for this asset, and the two images swap places depending on child.
__w.Write("images/' + $('#addAssetRelationHiddenIcon').val() + '\"/>')) + '<\\/td>';\r\n        tr += '<td>' + (child ? $('#addAssetRelationTypeSelect option:selected').text() : $('#addAssetRelationTypeSelect option:selected').attr('data-reverse')) + '<\\/td>';\r\n        tr += '<td>' + (child ? '<img width=\"16\" height=\"16\" valign=\"top\" style=\"margin-top:2px\" src=\"");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 22401, 25, false);
__w.Write(LS.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 22426, 487, true);
__w.Write("images/hand-point.png\"/>' : '') + '<\\/td>';\r\n        tr += '<td><img width=\"16\" height=\"16\" src=\"");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 22913, 25, false);
__w.Write(LS.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 22938, 600, true);
__w.Write("images/relationalmapping.png\"/><\\/td>';\r\n        tr += '<td>' + (!child ? ('<img width=\"16\" height=\"16\" valign=\"top\" style=\"margin-top:2px\" src=\"");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 23538, 25, false);
__w.Write(LS.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 23563, 131, true);
__w.Write("images/\' + $(\'#addAssetRelationHiddenIcon\').val() + \'\"/>\') : \'<img width=\"16" +
"\" height=\"16\" valign=\"top\" style=\"margin-top:2px\" src=\"");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 23694, 25, false);
__w.Write(LS.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 23719, 201, true);
__w.Write("images/hand-point.png\"/>\') + \'<\\/td>\';\r\n                tr += \'<td class=\"le" +
"f\">\' + (child ? (\'<a style=\"white-space: normal;\" class=\"popup\" rel=\"\' + $(\'#addAss" +
"etRelationParentSelect\').val() + \'\" href=\"");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 23920, 25, false);
__w.Write(LS.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 23945, 666, true);
// The selected asset's name is passed through a detached div's text() and html(), which
// HTML-escapes it before it is placed in the link. Only the child-true link gets the popup class
// and the rel attribute holding the asset id.
__w.Write("asset.aspx?AssetID=' + $('#addAssetRelationParentSelect').val() + '\">' + $('<div/>').text($('#addAssetRelationParentName').val()).html() + '</a>') : ('<a href=\"");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 24611, 25, false);
__w.Write(LS.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 24636, 1386, true);
// relation is [selected, 0] when child is true and [0, selected] otherwise, where 0 stands for
// this asset. Example: the first addition is keyed new1, the comment box is named commentsnew1,
// and with selected asset 42 and type value 3 the hidden value is new1;42;0;3 followed by today's
// date.
__w.Write("asset.aspx?AssetID=' + $('#addAssetRelationParentSelect').val() + '\">' + $('<div/>').text($('#addAssetRelationParentName').val()).html() + '</a>')) + '<\\/td>';\r\n        addRelationCells(tr, 'newAssetRelations', child ? [$('#addAssetRelationParentSelect').val(), 0] : [0, $('#addAssetRelationParentSelect').val()], 'comments');\r\n    }\r\n    // the row's start date, comment and remove link, and the field the save reads: key;parent;child (0: this asset) or key;user;domain, then type;date\r\n    function addRelationCells(tr, name, relation, comments) {\r\n        var key = 'new' + (++newRelations), date = $.datepicker.formatDate('");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 26022, 36, false);
__w.Write(LS.User.Current().JDateFormat);
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 26058, 565, true);
// The date cell shows today's date in the user's format. This is the same string stored in the
// hidden field, so the save receives exactly what the row displays.
__w.Write("', new Date());\r\n        tr += '<td>' + date + '<\\/td><td><input type=\"text\" name=\"' + comments + key + '\"/><\\/td><td><a href=\"#\" class=\"removeRelation\"><img src=\"");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 26623, 25, false);
__w.Write(LS.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 26648, 903, true);
// The hidden field is placed in the row's last cell, so removing a new row also removes its field
// from the post. Several rows share the name newAssetRelations or newUserRelations, and the form
// posts each value under that name.
__w.Write("images/delete.png\"/></a><\\/td></tr>';\r\n        $(tr).appendTo('#relationsTable').children('td:last').append($('<input type=\"hidden\"/>').attr('name', name).val([key].concat(relation, $('#addAssetRelationTypeSelect').val(), date).join(';')));\r\n    }\r\n    $(document).on('click', '.removeRelation', function (e) {\r\n        e.preventDefault();\r\n        if ($(this).data('name')) $('<input type=\"hidden\"/>').attr('name', $(this).data('name')).val($(this).data('id')).insertBefore('#relationsTable');\r\n        $(this).closest('tr').remove();\r\n    });\r\n    $(document).on('change', '#addAssetRelationTypeSelect', function () {\r\n        $('#addAssetRelationTypeIcon').attr('src', '");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 27551, 25, false);
__w.Write(LS.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 27576, 471, true);
// A remove link with a data-name value adds a hidden input with that name and its data-id value
// before the table, recording a relation to drop, before the row goes. Links without data-name,
// like those built here, only lose their row.
__w.Write("images/relationalmapping.png');\r\n    });\r\n    $(document).on('click', '#addAssetRelationClear', function (e) {\r\n        e.preventDefault();\r\n        $('#addAssetRelationParentName').val('');\r\n        $('#addAssetRelationIcon').attr('src', '");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 28047, 25, false);
__w.Write(LS.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 28072, 893, true);
// Clearing resets the name field and the icon to hand-point, but leaves
// #addAssetRelationParentSelect and the hidden icon unchanged.
__w.Write("images/hand-point.png');\r\n    });\r\n    $(document).on('click', '#addAssetRelationUserSelect', function (e) {\r\n        e.preventDefault();\r\n        StandardDialog('");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 28965, 25, false);
__w.Write(LS.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 28990, 1107, true);
// The user dialog answers a JSON array of username, name and domain. The row stores username and
// domain in the relation slots, giving key;user;domain;type;date under newUserRelations, with its
// comment box named usercomments plus the key.
__w.Write("AssetActions.aspx?action=selectuser', 'Select user', function (data) {\r\n            var dat = JSON.parse(data); // username, name, domain\r\n            $('#addAssetRelationParentName').val(dat[1]);\r\n            addRelationCells('<tr><td><\\/td><td>' + $('#addAssetRelationTypeSelect option:selected').text() + '<\\/td><td colspan=\"4\" class=\"lef\">' + dat[1] + '<\\/td>', 'newUserRelations', [dat[0], dat[2]], 'usercomments');\r\n        });\r\n    });\r\n    $(document).on('click', '#addParentRelation', function (e) {\r\n        e.preventDefault();\r\n        StandardDialog('");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 30097, 25, false);
__w.Write(LS.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 30122, 186, true);
__w.Write("AssetActions.aspx?action=selectasset&type=relation\', \'Select asset\', function(d" +
"ata) {\r\n                            var dat = JSON.parse(data);\r\n                            " +
"if(dat[0] == \'");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 30308, 10, false);
// Reading the row sits in a try block. When it throws, as it can when DsAsset has no row, nothing
// is written, and the script compares the picked id with an empty string.
try {
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 30318, 40, false);
__w.Write(((assetmaster)Master).DsAsset.Rows[0]["AssetID"]);
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 30358, 14, false);
} catch { }
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 30372, 1130, true);
// When the picked asset's id equals this asset's id, an alert is shown and nothing is added.
// Otherwise the id, name and icon go into the shared fields that addRelationRow reads, and
// addRelationRow(true) makes the picked asset the parent.
__w.Write("') { CustomAlert('An asset can not be related to itself.', 'Relation', 'warning'); return; }\r\n                            $('#addAssetRelationParentSelect').val(dat[0]);\r\n                            $('#addAssetRelationParentName').val(dat[1]);\r\n                            $('#addAssetRelationHiddenIcon').val(dat[2]);\r\n                            addRelationRow(true);\r\n        });\r\n    });\r\n    $(document).on('click', '#addChildRelation', function (e) {\r\n        e.preventDefault();\r\n        StandardDialog('");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 31502, 25, false);
__w.Write(LS.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 31527, 186, true);
__w.Write("AssetActions.aspx?action=selectasset&type=relation\', \'Select asset\', function(d" +
"ata) {\r\n                            var dat = JSON.parse(data);\r\n                            " +
"if(dat[0] == \'");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 31713, 10, false);
try {
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 31723, 40, false);
__w.Write(((assetmaster)Master).DsAsset.Rows[0]["AssetID"]);
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 31763, 14, false);
} catch { }
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 31777, 943, true);
// Same picker as the parent case. addRelationRow(false) makes the picked asset the child of this
// asset.
__w.Write("') { CustomAlert('An asset can not be related to itself.', 'Relation', 'warning'); return; }\r\n                            $('#addAssetRelationParentSelect').val(dat[0]);\r\n                            $('#addAssetRelationParentName').val(dat[1]);\r\n                            $('#addAssetRelationHiddenIcon').val(dat[2]);\r\n                            addRelationRow(false);\r\n        });\r\n    });\r\n    var loadingImage = '");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 32720, 25, false);
__w.Write(LS.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 32745, 4824, true);
__w.Write("images/loading.gif';\r\n        function setManufacturerSuggestions() {\r\n            var list = new Array();\r\n            ");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 37569, 59, false);
// Each manufacturer in DsManufacturers becomes one list.push call. JavaScriptStringEncode escapes
// quotes, backslashes and line breaks, so any value stays inside the single-quoted literal. An
// empty collection yields an empty suggestion list.
foreach (string m in DsManufacturers) { 
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 37628, 29, true);
__w.Write("\r\n                list.push(\'");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 37657, 44, false);
__w.Write(System.Web.HttpUtility.JavaScriptStringEncode(m));
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 37701, 17, true);
__w.Write("\');\r\n            ");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 37718, 7, false);
                } 
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 37725, 208, true);
__w.Write("\r\n            $( \"#manufacturer\" ).autocomplete({\r\n              source: list\r\n          " +
"  });\r\n        }\r\n        \r\n        function setModelSuggestions() {\r\n            var li" +
"st = new Array();\r\n            ");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 37933, 38, false);
// Model suggestions are built the same way from DsModels, one encoded push per entry.
foreach (string h in DsModels) { 
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 37971, 29, true);
__w.Write("\r\n                list.push(\'");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 38000, 44, false);
__w.Write(System.Web.HttpUtility.JavaScriptStringEncode(h));
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 38044, 17, true);
__w.Write("\');\r\n            ");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 38061, 7, false);
                } 
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 38068, 317, true);
// This second ready handler fills both autocompletes and sets up the .lastdate datepickers with
// the user's date format only.
__w.Write("\r\n            $(\"#model\").autocomplete({\r\n              source: list\r\n            });\r\n        }\r\n    $(function () {\r\n        setManufacturerSuggestions();\r\n        setModelSuggestions();\r\n        $(\".lastdate\").datepicker({ dateFormat: '");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 38385, 36, false);
__w.Write(LS.User.Current().JDateFormat);
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 38421, 3986, true);
// pictureUploaded swaps the delete link in and first shows the loading image. It then loads the
// 100-pixel thumbnail of the temporary picture, and makes the enclosing link open the 400-pixel
// version. The ddd value, a random whole number from 0 to 10000, changes the URL so the browser
// does not reuse an earlier thumbnail. Writing tempid back into the hidden input tells the save
// which temporary picture belongs to the asset.
__w.Write("' });\r\n    });\r\n    // the asset's picture: uploaded in the dialog of #imgUpload, shown, deleted\r\n    function pictureUploaded() {\r\n                $('#assetPictureDelete').html('<a href=\"#\" class=\"deletePicture\"><img src=\"");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 42407, 25, false);
__w.Write(LS.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 42432, 77, true);
__w.Write("images/delete.png\"/></a>\');\r\n                $(\'#assetPicture\').attr(\'src\', \'" +
"");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 42509, 25, false);
__w.Write(LS.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 42534, 226, true);
__w.Write("images/loading.gif\');\r\n                $(\'#assetPicture\').attr(\'src\', \'Thumbnail.a" +
"spx?assetid=\' + tempid + \'&size=100&temp=1&ddd=\' + Math.round(Math.random()*10000));\r\n    " +
"            $(\'#assetPicture\').parent().attr(\'href\', \'");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 42760, 25, false);
__w.Write(LS.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 42785, 593, true);
// The dialog's Upload button clicks the submit button inside the frame. Reaching into the frame
// with contents() works only when the frame's page comes from the same origin. Closing removes the
// iframe, so each click builds a fresh frame and only one #frfileupload exists at a time.
__w.Write("Thumbnail.aspx?assetid=' + tempid + '&size=400&temp=1');\r\n        $('input[name=\"tempid\"]').val(tempid);\r\n    }\r\n    // the upload form opens in a frame: a stored picture's answer calls closeIframe, a refused file's shows the form again with its error\r\n    $(document).on('click', '#imgUpload', function (e) {\r\n        e.preventDefault();\r\n        $('<iframe id=\"frfileupload\" frameborder=\"0\" style=\"width: 100%; height: 140px;\"/>').attr('src', this.href).dialog({ modal: true, width: 460, title: 'Picture',\r\n            buttons: { Upload: function () { $(this).contents().find('input[type=submit]').click(); } }, close: function () { $(this).remove(); } });\r\n    });\r\n    function closeIframe() {\r\n        $('#frfileupload').dialog('close');\r\n        pictureUploaded();\r\n    }\r\n    $(document).on('click', '.deletePicture', function (e) {\r\n        e.preventDefault();\r\n        $('#assetPicture').attr('src', '");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 43378, 25, false);
__w.Write(LS.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 43403, 1598, true);
// Deleting shows the placeholder image and replaces the delete link with a hidden delimg=1 field
// that the save receives. It also clears tempid, so no uploaded temporary picture is sent with the
// form.
__w.Write("images/nopicture.png');\r\n        $('#assetPictureDelete').html('<input type=\"hidden\" name=\"delimg\" value=\"1\"/>');\r\n        $('input[name=\"tempid\"]').val('');\r\n        $('#assetPicture').parent().attr('href', '");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 45001, 25, false);
__w.Write(LS.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 45026, 306, true);
// On load an empty picture src is replaced by the placeholder image. Any other src is kept.
__w.Write("images/nopicture.png');\r\n    });\r\n    $(function () {\r\n        if ($('#assetPicture').attr('src') == '') $('#assetPicture').attr('src', '");
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 45332, 25, false);
__w.Write(LS.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            __PageInspector_BeginRenderTracing(__w, "/editasset.aspx", 45357, 3004, true);
// The inline script ends here. All handlers above are bound on the document or in ready handlers,
// so they also apply to elements added after load, such as relation rows and the picture delete
// link.
__w.Write("images/nopicture.png');\r\n    });\r\n    </script>\r\n");
            __PageInspector_EndRenderTracing(__w);
        }
    }
}
