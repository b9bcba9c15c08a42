using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public class js_configtable_js_aspx : System.Web.UI.Page
{
    protected override void FrameworkInitialize()
    {
        base.FrameworkInitialize();
        ContentType = "text/javascript";
        ResponseEncoding = "utf-8";
        EnableViewState = false;
        EnableEventValidation = false;
    }

    protected override void Render(HtmlTextWriter writer)
    {
        Response.Expires = 7 * 24 * 60;

        writer.Write("// The configuration screens' tables (MakeConfigtablesArray) and their dialogs: popEditForm, popAlertQuestion, popAlertInfo, popAlertError.\r\nvar configtableloading = \"<div style='text-align: center;'><img src='");
        writer.Write(GARTATRO.General.PathPrefix());
        writer.Write("images/loading.gif' alt='' /></div>\";\r\n\r\nfunction popAlert(html) {\r\n    $(\"<div/>\").html(html).dialog({ modal: true, close: function () { $(this).remove(); } });\r\n}\r\n\r\nfunction popAlertError(message) {\r\n    popAlert(\"<img src='");
        writer.Write(GARTATRO.General.PathPrefix());
        writer.Write("images/error.png' alt='' /> \" + message);\r\n}\r\n\r\nfunction popAlertInfo(message) {\r\n    popAlert(\"<img src='");
        writer.Write(GARTATRO.General.PathPrefix());
        writer.Write("images/information.png' alt='' /> \" + message);\r\n}\r\n\r\n// edits a row: the form that url serves, posted to its action (url where it has none or \"#\"); callback gets the answer. A form with a\r\n// target (a file upload) is submitted into that frame of the dialog, whose page is the answer\r\nfunction popEditForm(url, title, callback) {\r\n    var dialog = $(\"<div/>\").html(configtableloading).load(url).dialog({ modal: true, width: 500, title: title, close: function () { $(this).remove(); },\r\n        buttons: { \"Ok\": function () {\r\n            var form = dialog.find(\"form\"), action = form.attr(\"action\");\r\n            if (form.length && !form.valid()) return; // the form's own checks (jQuery Validate's classes: required, email, digits ...)\r\n            var answered = function (data) {\r\n                dialog.dialog(\"close\");\r\n                if (callback) callback(data);\r\n            };\r\n            if (form.attr(\"target\")) {\r\n                dialog.find(\"iframe[name='\" + form.attr(\"target\") + \"']\").on(\"load\", function () { answered($(this).contents().find(\"body\").html()); });\r\n                form.submit();\r\n            } else $.post(action && action != \"#\" ? action : url, form.serialize(), answered);\r\n        } }\r\n    });\r\n}\r\n\r\n// asks before url is requested (a delete); callback gets the answer\r\nfunction popAlertQuestion(url, title, callback) {\r\n    var question = $(\"<div/>\").html(\"<img src='");
        writer.Write(GARTATRO.General.PathPrefix());

        writer.Write("images/help.png' alt='' /> \" + title + \"?\").dialog({\r\n        modal: true,\r\n        title: \"");
        writer.Write(GARTATRO.Tr.Do("Confirmation", GARTATRO.Tr.TranslationEncoding.Javascript, new object[0]));
        writer.Write("\",\r\n        resizable: false,\r\n        draggable: false,\r\n     \r\n        buttons: {\r\n            \"");
        writer.Write(GARTATRO.Tr.Do("Ok", GARTATRO.Tr.TranslationEncoding.Javascript, new object[0]));
        writer.Write("\": function () {\r\n                return true;\r\n\r\n            },\r\n            \"");
        writer.Write(GARTATRO.Tr.Do("Cancel", GARTATRO.Tr.TranslationEncoding.Javascript, new object[0]));
        writer.Write("\": function () {\r\n                $(this).dialog(\"close\");\r\n            }\r\n        },\r\n        close: function () { $(this).remove(); }\r\n    });\r\n    question.parent().find(\".ui-dialog-buttonpane button:first\").click(function () {\r\n        $.post(url, function (data) {\r\n            question.dialog(\"close\");\r\n            if (callback) callback(data);\r\n        });\r\n    });\r\n}\r\n\r\n// the configuration tables of selector, sorted (dataTables, options as JSON); their rows' edit links (a.edit) and delete links\r\n// (a.delete) go to the screen's actions page; callback gets each edit's answer\r\nfunction MakeConfigtablesArray(selector, actions, options, unused, callback) {\r\n    var tables = [];\r\n    $(selector).each(function () {\r\n        tables.push($(this).dataTable(options ? $.parseJSON(options) : {}));\r\n    });\r\n    $(selector).on(\"click\", \"a.edit\", function (e) {\r\n        e.preventDefault();\r\n        popEditForm($(this).attr(\"href\") || actions + \"?action=edit&id=\" + $(this).attr(\"rel\"), $(this).attr(\"title\"), callback);\r\n    });\r\n    $(selector).on(\"click\", \"a.delete\", function (e) {\r\n        e.preventDefault();\r\n        var row = $(this).closest(\"tr\");\r\n        popAlertQuestion($(this).attr(\"href\") || actions + \"?action=delete&id=\" + $(this).attr(\"rel\"), $(this).attr(\"title\"), function () { row.remove(); });\r\n    });\r\n    return tables;\r\n}\r\n");
    }
}
