<%@ Page Language="C#" ContentType="text/javascript" ResponseEncoding="utf-8" EnableViewState="false" EnableEventValidation="false" AutoEventWireup="false" %>
<%-- The general script that ~/main.master links first (?<webversion>&lang=&dateformat=), held by no file of the first commit: written
     plainly with what the script pages call as they load. --%>

// the text as HTML (the translations the scripts show are written into the page as markup)
function htmlEncode(value) {
    return $("<div/>").text(value).html();
}

// the text that HTML-encoded text stands for (the RSS widget's feed titles and descriptions): read as a text area's content, whose
// tags stay text
function htmlDecode(value) {
    var box = document.createElement("textarea");
    box.innerHTML = value == null ? "" : value;
    return box.value;
}

// the texts that the widgets' scripts show, translated (the event summary's chart title)
var LS_Strings = { Events: "<%= GARTATRO.Tr.Do("Events", GARTATRO.Tr.TranslationEncoding.Javascript) %>" };
