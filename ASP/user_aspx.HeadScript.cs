/*
 * Writes the user page's head markup: an icon link always, and the script, styles and jQuery
 * client code for viewing and editing a user only when the request carries a non-empty username.
 * Fixed markup chunks alternate with server values spliced between them: the path prefix, the
 * URL-encoded user name and domain from the first row of dsuser, the form's client id, and the
 * current user's date format and first weekday. The editing field decides whether edit-only styles
 * and in-place relation handlers are written. The edit request value decides whether the relations
 * table is made sortable. Each write sits between a matching __PageInspector_BeginRenderTracing
 * and __PageInspector_EndRenderTracing call on the same writer.
 */
using System.Collections.Generic;

namespace ASP {
    public partial class user_aspx : global::user, System.Web.IHttpHandler {
            /// <summary>
            /// All markup goes to __w in write order, so each JavaScript string or HTML attribute
            /// split across several writes is only well formed once every piece has been written in
            /// sequence. The two imageversion suffixes are the exception: they go through
            /// Response.Write.
            /// </summary>
            private void __RenderHeadContent1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
                // The tracing arguments are the writer, the page path, two numbers and a flag. The
                // flag is true around spans that write fixed markup and false around spans that
                // write server expressions or hold control statements.
                object[] __pi_parameters = new object[] {__w, "/user.aspx", 527, 72, true};
                __PageInspector_BeginRenderTracing(__pi_parameters);
                // Written before any condition, so even a request without a username gets the icon
                // link.
                __w.Write("\r\n    <link href=\"images/user3.png\" rel=\"icon\" type=\"image/png\" />\r\n    ");
                object[] __pi_return_parameters = new object[] {__w};
                __PageInspector_EndRenderTracing(__pi_return_parameters);
                
                // This span stays open across the condition. The End inside the branch closes it
                // when the branch runs; otherwise the final End after the branch closes it, so
                // Begin and End stay paired either way.
                __pi_parameters = new object[] {__w, "/user.aspx", 599, 60, false};
                __PageInspector_BeginRenderTracing(__pi_parameters);
                

                // Both an absent value (null) and an empty one skip all of the following. For
                // example, "?username=" renders only the icon link.
                if (!string.IsNullOrEmpty(Request["username"]))
                {


                    __pi_return_parameters = new object[] {__w};
                    __PageInspector_EndRenderTracing(__pi_return_parameters);
                    // The script tag is split over three writes: this literal opens the src
                    // attribute, the next span fills it, and the span after that closes the quote
                    // and the tag.
                    __pi_parameters = new object[] {__w, "/user.aspx", 659, 25, true};
                    __PageInspector_BeginRenderTracing(__pi_parameters);
                    __w.Write("\r\n    \r\n    <script src=\"");
                    __pi_return_parameters = new object[] {__w};
                    __PageInspector_EndRenderTracing(__pi_return_parameters);
                    
                    __pi_parameters = new object[] {__w, "/user.aspx", 684, 61, false};
                    __PageInspector_BeginRenderTracing(__pi_parameters);
                    // ResolveUrl turns the "~/" prefix into a path from the application root. The
                    // version from GetWebversion is appended after "?" as the script URL's query
                    // string.
                    __w.Write(ResolveUrl("~/js/sorttable.js?" + GARTATRO.General.GetWebversion(false)));
                    __pi_return_parameters = new object[] {__w};
                    __PageInspector_EndRenderTracing(__pi_return_parameters);
                    
                    // The style block opened here stays open across the optional edit styles and
                    // is closed by the literal that follows them.
                    __pi_parameters = new object[] {__w, "/user.aspx", 745, 1187, true};
                    __PageInspector_BeginRenderTracing(__pi_parameters);
                    // The quote at the start of this literal ends the src attribute that the
                    // previous span left open.
                    __w.Write(@""" type=""text/javascript""></script>
    <style type=""text/css"">
        #userdetails td { padding: 2px 8px 2px 0; vertical-align: top; }
        .userblock { margin: 12px 0; }
        ");
                    __pi_return_parameters = new object[] {__w};
                    __PageInspector_EndRenderTracing(__pi_return_parameters);
                    
                    // Another span held open across a condition; the End inside the branch closes
                    // it, or the End after the closing brace when editing is false.
                    __pi_parameters = new object[] {__w, "/user.aspx", 1932, 29, false};
                    __PageInspector_BeginRenderTracing(__pi_parameters);
                    // When editing is false, the hover cursor on the picture and the edit-arrow
                    // background on date and comment cells are not written, so those elements show
                    // no edit cue.
                    if (editing)
                    {
                    
                    __pi_return_parameters = new object[] {__w};
                    __PageInspector_EndRenderTracing(__pi_return_parameters);
                    __pi_parameters = new object[] {__w, "/user.aspx", 1961, 204, true};
                    __PageInspector_BeginRenderTracing(__pi_parameters);
                    // The CSS url(" is left open here; the path prefix and then the image path
                    // complete it, so these three writes must stay in this order.
                    __w.Write(" \r\n            #userPicture:hover \r\n            {\r\n                cursor: pointer;   \r\n            }\r\n            \r\n            .reldate, .changeComment \r\n            {\r\n                background: url(\"");
                    __pi_return_parameters = new object[] {__w};
                    __PageInspector_EndRenderTracing(__pi_return_parameters);
                    
                    __pi_parameters = new object[] {__w, "/user.aspx", 2165, 25, false};
                    __PageInspector_BeginRenderTracing(__pi_parameters);
                    // PathPrefix is always written directly before a relative path such as
                    // "images/...", so its return value becomes the start of that URL. Every later
                    // PathPrefix write follows the same pattern.
                    __w.Write(GARTATRO.General.PathPrefix());
                    __pi_return_parameters = new object[] {__w};
                    __PageInspector_EndRenderTracing(__pi_return_parameters);
                    
                    __pi_parameters = new object[] {__w, "/user.aspx", 2190, 98, true};
                    __PageInspector_BeginRenderTracing(__pi_parameters);
                    __w.Write("images/editArrow.png\") no-repeat scroll right bottom rgba(0, 0, 0, 0);   \r\n            }\r\n        ");
                    __pi_return_parameters = new object[] {__w};
                    __PageInspector_EndRenderTracing(__pi_return_parameters);
                    
                    // This span holds only the closing brace. It is closed by the End after the
                    // brace, which also closes the span opened before the if when editing is
                    // false.
                    __pi_parameters = new object[] {__w, "/user.aspx", 2288, 7, false};
                    __PageInspector_BeginRenderTracing(__pi_parameters);
                    }
                    
                    __pi_return_parameters = new object[] {__w};
                    __PageInspector_EndRenderTracing(__pi_return_parameters);
                    // This literal closes the style block in both cases of editing. It then
                    // defines confirmAction, which the delete handler below uses, and opens the
                    // document-ready function that the rest of the script fills.
                    __pi_parameters = new object[] {__w, "/user.aspx", 2295, 986, true};
                    __PageInspector_BeginRenderTracing(__pi_parameters);
                    __w.Write(@"
    </style>
    <script type=""text/javascript"">
        // asks, then posts back the form that the user actions serve at url (their postback does the work) and calls done with the answer;
        // a refusal's text is shown
        function confirmAction(url, title, done) {
            if (confirm(title + '?')) $.get(url, function (page) {
                $.post(url, $('<div/>').html(page).find('form').serialize(), done).fail(function (xhr) { CustomAlert(xhr.responseText, title, 'warning'); });
            });
        }
        $(function () {
            // sorttable.js sets the date pattern that makeSortable's guess of a column's type reads in its init, run at DOMContentLoaded
            // after this function: run first, the relations' text columns were taken for dates and their first sort failed
            sorttable.init();
            ");
                    __pi_return_parameters = new object[] {__w};
                    __PageInspector_EndRenderTracing(__pi_return_parameters);
                    
                    __pi_parameters = new object[] {__w, "/user.aspx", 3281, 62, false};
                    __PageInspector_BeginRenderTracing(__pi_parameters);
                    // This tests the raw edit request value, not the editing field. Only when that
                    // value is absent or empty is the relations table made sortable.
                    if (Request["edit"] == null || Request["edit"] == "")
                    {
                    
                    __pi_return_parameters = new object[] {__w};
                    __PageInspector_EndRenderTracing(__pi_return_parameters);
                    __pi_parameters = new object[] {__w, "/user.aspx", 3343, 72, true};
                    __PageInspector_BeginRenderTracing(__pi_parameters);
                    // The try/catch swallows any error from makeSortable, for example when
                    // #assetUserRelations is not on the page, so the rest of the ready function
                    // still runs.
                    __w.Write("try { sorttable.makeSortable($(\"#assetUserRelations\")[0]); } catch(e){} ");
                    __pi_return_parameters = new object[] {__w};
                    __PageInspector_EndRenderTracing(__pi_return_parameters);
                    
                    __pi_parameters = new object[] {__w, "/user.aspx", 3415, 5, false};
                    __PageInspector_BeginRenderTracing(__pi_parameters);
                    }
                    
                    __pi_return_parameters = new object[] {__w};
                    __PageInspector_EndRenderTracing(__pi_return_parameters);
                    // Each added row gets a key from a counter that is never reset on the page:
                    // two adds give new1 and new2. For asset id 42 and a type option whose value
                    // is 3, the row's hidden newUserRelations input holds "new1;42;3".
                    __pi_parameters = new object[] {__w, "/user.aspx", 3420, 948, true};
                    __PageInspector_BeginRenderTracing(__pi_parameters);
                    // The dialog's answer is parsed as a JSON array: index 0 is the asset id, 1
                    // its name, 2 its icon. The id and icon go into hidden fields that the
                    // row-building code reads back.
                    __w.Write(@"
            // edit mode: Select asset (AssetActions' dialog answers id, name, icon) adds a relation row of the type, start date and comment
            // chosen, posted with the user as saveuser reads it: newUserRelations = key;asset;type, its start date and comment in startdate<key>
            // and usercomments<key> (in its cells, as a saved row's); a deleted row's relation in removeUserRelations
            var newRelations = 0;
            $('#addUserRelationButton').click(function (e) {
                e.preventDefault();
                StandardDialog('AssetActions.aspx?action=selectasset&type=relation', 'Select asset', function (data) {
                    var dat = JSON.parse(data);
                    $('#addUserRelationAssetSelect').val(dat[0]);
                    $('#addUserRelationHiddenAssetIcon').val(dat[2]);
                    var type = $('#addUserRelationTypeSelect option:selected'), key = 'new' + (++newRelations);
                    var tr = '<tr><td><img src=""");
                    __pi_return_parameters = new object[] {__w};
                    __PageInspector_EndRenderTracing(__pi_return_parameters);
                    
                    __pi_parameters = new object[] {__w, "/user.aspx", 4368, 25, false};
                    __PageInspector_BeginRenderTracing(__pi_parameters);
                    // The type's data-icon attribute is appended after this prefix and "images/",
                    // so the option must carry that attribute for the icon to resolve.
                    __w.Write(GARTATRO.General.PathPrefix());
                    __pi_return_parameters = new object[] {__w};
                    __PageInspector_EndRenderTracing(__pi_return_parameters);
                    
                    __pi_parameters = new object[] {__w, "/user.aspx", 4393, 1457, true};
                    __PageInspector_BeginRenderTracing(__pi_parameters);
                    // The "<\/" sequences keep the browser from reading a closing tag inside the
                    // inline script while the string is being built.
                    __w.Write(@"images/' + type.attr('data-icon') + '""/><\/td>';
                    tr += '<td>' + type.text() + '<\/td>';
                    var loading = '");
                    __pi_return_parameters = new object[] {__w};
                    __PageInspector_EndRenderTracing(__pi_return_parameters);
                    
                    __pi_parameters = new object[] {__w, "/user.aspx", 5850, 25, false};
                    __PageInspector_BeginRenderTracing(__pi_parameters);
                    // Prefix for the loading image path assigned in the client-side variable
                    // above.
                    __w.Write(GARTATRO.General.PathPrefix());
                    __pi_return_parameters = new object[] {__w};
                    __PageInspector_EndRenderTracing(__pi_return_parameters);
                    
                    __pi_parameters = new object[] {__w, "/user.aspx", 5875, 1038, true};
                    __PageInspector_BeginRenderTracing(__pi_parameters);
                    __w.Write(@"images/loading.gif';
                    tr += '<td><img src=""");
                    __pi_return_parameters = new object[] {__w};
                    __PageInspector_EndRenderTracing(__pi_return_parameters);
                    
                    __pi_parameters = new object[] {__w, "/user.aspx", 6913, 25, false};
                    __PageInspector_BeginRenderTracing(__pi_parameters);
                    // The asset icon saved by the dialog callback is appended after this prefix
                    // and "images/".
                    __w.Write(GARTATRO.General.PathPrefix());
                    __pi_return_parameters = new object[] {__w};
                    __PageInspector_EndRenderTracing(__pi_return_parameters);
                    
                    __pi_parameters = new object[] {__w, "/user.aspx", 6938, 239, true};
                    __PageInspector_BeginRenderTracing(__pi_parameters);
                    // The literal ends inside the anchor's double-quoted href, so the asset page
                    // path written next becomes the start of that link. The asset id appears both
                    // in rel and in the href's AssetID.
                    __w.Write("images/\' + $(\'#addUserRelationHiddenAssetIcon\').val() + \'\"/><\\/td>\';\r\n                    tr += \'<td class=\"lef\"><a style=\"white-space: nowrap; padding-right: 30px;\" class=\"popup\" rel=\"\' + $(\'#addUserRelationAssetSelect\').val() + \'\" href=\"");
                    __pi_return_parameters = new object[] {__w};
                    __PageInspector_EndRenderTracing(__pi_return_parameters);
                    
                    __pi_parameters = new object[] {__w, "/user.aspx", 7177, 25, false};
                    __PageInspector_BeginRenderTracing(__pi_parameters);
                    // Prefix of the asset link inside the new relation row.
                    __w.Write(GARTATRO.General.PathPrefix());
                    __pi_return_parameters = new object[] {__w};
                    __PageInspector_EndRenderTracing(__pi_return_parameters);
                    
                    __pi_parameters = new object[] {__w, "/user.aspx", 7202, 491, true};
                    __PageInspector_BeginRenderTracing(__pi_parameters);
                    // The asset name is passed through a div's text() and read back with html(),
                    // so any markup in the name is shown as text rather than parsed. The date and
                    // comment cells get inputs named startdate<key> and usercomments<key>, as a
                    // saved row has.
                    __w.Write(@"asset.aspx?AssetID=' + $('#addUserRelationAssetSelect').val() + '"">' + $('<div/>').text(dat[1]).html() + '<\/a><\/td>';
                    tr += '<td class=""reldate""><\/td><td class=""changeComment""><span><\/span><input type=""text"" style=""display:none""/><\/td>';
                    tr += '<td><img class=""deleteRelation"" src=""");
                    __pi_return_parameters = new object[] {__w};
                    __PageInspector_EndRenderTracing(__pi_return_parameters);
                    
                    __pi_parameters = new object[] {__w, "/user.aspx", 7693, 25, false};
                    __PageInspector_BeginRenderTracing(__pi_parameters);
                    // Prefix of the delete icon in the new row; the delegated deleteRelation
                    // handler below also covers rows added later.
                    __w.Write(GARTATRO.General.PathPrefix());
                    __pi_return_parameters = new object[] {__w};
                    __PageInspector_EndRenderTracing(__pi_return_parameters);
                    
                    __pi_parameters = new object[] {__w, "/user.aspx", 7718, 819, true};
                    __PageInspector_BeginRenderTracing(__pi_parameters);
                    // A row is queued in removeUserRelations only when it has a sibling input
                    // named relation. New rows carry no such input, so deleting an unsaved row
                    // just drops it and its hidden inputs, and nothing is sent for it.
                    __w.Write(@"images/delete.png""/><\/td><\/tr>';
                    var row = $(tr).appendTo('#assetUserRelations');
                    row.children('.reldate').text($('#addUserRelationDate').val()).append($('<input type=""hidden""/>').attr('name', 'startdate' + key).val($('#addUserRelationDate').val()));
                    row.find('.changeComment span').text($('#addUserRelationComment').val()).next().attr('name', 'usercomments' + key).val($('#addUserRelationComment').val());
                    row.children('td:last').append($('<input type=""hidden"" name=""newUserRelations""/>').val([key, $('#addUserRelationAssetSelect').val(), type.val()].join(';')));
                });
            });
            $(document).on('click', '.deleteRelation', function () {
                var relation = $(this).siblings('input[name=relation]').val();
                if (relation) $('<input type=""hidden"" name=""removeUserRelations""/>').val(relation).appendTo('#assetUserRelations');
                $(this).closest('tr').remove();
            });
            // save: posts the form (and makehd) to the user actions, then shows the user again; a refusal's Emsg is shown
            $('#saveUser').click(function (e) {
                e.preventDefault();
                var form = $(""#");
                    __pi_return_parameters = new object[] {__w};
                    __PageInspector_EndRenderTracing(__pi_return_parameters);
                    
                    __pi_parameters = new object[] {__w, "/user.aspx", 8537, 24, false};
                    __PageInspector_BeginRenderTracing(__pi_parameters);
                    // The server form's client id is written into a jQuery "#id" selector. This
                    // needs Page.Form to be non-null, that is, a server-side form on the page;
                    // otherwise reading ClientID throws.
                    __w.Write(this.Page.Form.ClientID);
                    __pi_return_parameters = new object[] {__w};
                    __PageInspector_EndRenderTracing(__pi_return_parameters);
                    
                    __pi_parameters = new object[] {__w, "/user.aspx", 8561, 92, true};
                    __PageInspector_BeginRenderTracing(__pi_parameters);
                    // The AJAX url is built from the prefix, the saveuser action path, and the
                    // encoded user name and domain, written in that order into a single-quoted
                    // string.
                    __w.Write("\");\r\n                $.ajax({\r\n                    type: \"POST\",\r\n                    url: \'");
                    __pi_return_parameters = new object[] {__w};
                    __PageInspector_EndRenderTracing(__pi_return_parameters);
                    
                    __pi_parameters = new object[] {__w, "/user.aspx", 8653, 26, false};
                    __PageInspector_BeginRenderTracing(__pi_parameters);
                    __w.Write(GARTATRO.General.PathPrefix());
                    __pi_return_parameters = new object[] {__w};
                    __PageInspector_EndRenderTracing(__pi_return_parameters);
                    
                    __pi_parameters = new object[] {__w, "/user.aspx", 8679, 42, true};
                    __PageInspector_BeginRenderTracing(__pi_parameters);
                    __w.Write("UserActions.aspx?action=saveuser&username=");
                    __pi_return_parameters = new object[] {__w};
                    __PageInspector_EndRenderTracing(__pi_return_parameters);
                    
                    __pi_parameters = new object[] {__w, "/user.aspx", 8721, 67, false};
                    __PageInspector_BeginRenderTracing(__pi_parameters);
                    // Rows[0] requires dsuser to hold at least one row whenever a username is
                    // given, or this throws during rendering. UrlEncode turns "a b&c" into
                    // "a+b%26c", so the name cannot break the query string or the quoted
                    // JavaScript.
                    __w.Write(System.Web.HttpUtility.UrlEncode(dsuser.Rows[0]["username"].ToString()));
                    __pi_return_parameters = new object[] {__w};
                    __PageInspector_EndRenderTracing(__pi_return_parameters);
                    
                    __pi_parameters = new object[] {__w, "/user.aspx", 8788, 12, true};
                    __PageInspector_BeginRenderTracing(__pi_parameters);
                    __w.Write("&userdomain=");
                    __pi_return_parameters = new object[] {__w};
                    __PageInspector_EndRenderTracing(__pi_return_parameters);
                    
                    __pi_parameters = new object[] {__w, "/user.aspx", 8800, 69, false};
                    __PageInspector_BeginRenderTracing(__pi_parameters);
                    // The domain is encoded the same way; the same pair of values appears in every
                    // user-action and thumbnail URL written below.
                    __w.Write(System.Web.HttpUtility.UrlEncode(dsuser.Rows[0]["userdomain"].ToString()));
                    __pi_return_parameters = new object[] {__w};
                    __PageInspector_EndRenderTracing(__pi_return_parameters);
                    
                    __pi_parameters = new object[] {__w, "/user.aspx", 8869, 271, true};
                    __PageInspector_BeginRenderTracing(__pi_parameters);
                    // makehd is appended explicitly as 1 or 0 because jQuery's serialize leaves
                    // unchecked checkboxes out. On a truthy Error, Emsg is shown and the handler
                    // returns. Otherwise onbeforeunload is cleared so that navigating does not
                    // trigger a leave prompt, and the page reloads for the same user.
                    __w.Write(@"',
                    data: form.serialize() + '&makehd=' + ($('#makehd').is(':checked') ? 1 : 0),
                    success: function (data) {
                        var json = $.parseJSON(data);
                        if (json.Error) return CustomAlert(json.Emsg, 'Save', 'warning');
                        window.onbeforeunload = null;
                        window.location = '");
                    __pi_return_parameters = new object[] {__w};
                    __PageInspector_EndRenderTracing(__pi_return_parameters);
                    
                    __pi_parameters = new object[] {__w, "/user.aspx", 9140, 26, false};
                    __PageInspector_BeginRenderTracing(__pi_parameters);
                    __w.Write(GARTATRO.General.PathPrefix());
                    __pi_return_parameters = new object[] {__w};
                    __PageInspector_EndRenderTracing(__pi_return_parameters);
                    
                    __pi_parameters = new object[] {__w, "/user.aspx", 9166, 19, true};
                    __PageInspector_BeginRenderTracing(__pi_parameters);
                    // The redirect after a successful save targets this page again, with the same
                    // encoded name and domain that were posted.
                    __w.Write("user.aspx?username=");
                    __pi_return_parameters = new object[] {__w};
                    __PageInspector_EndRenderTracing(__pi_return_parameters);
                    
                    __pi_parameters = new object[] {__w, "/user.aspx", 9185, 67, false};
                    __PageInspector_BeginRenderTracing(__pi_parameters);
                    __w.Write(System.Web.HttpUtility.UrlEncode(dsuser.Rows[0]["username"].ToString()));
                    __pi_return_parameters = new object[] {__w};
                    __PageInspector_EndRenderTracing(__pi_return_parameters);
                    
                    __pi_parameters = new object[] {__w, "/user.aspx", 9252, 12, true};
                    __PageInspector_BeginRenderTracing(__pi_parameters);
                    __w.Write("&userdomain=");
                    __pi_return_parameters = new object[] {__w};
                    __PageInspector_EndRenderTracing(__pi_return_parameters);
                    
                    __pi_parameters = new object[] {__w, "/user.aspx", 9264, 69, false};
                    __PageInspector_BeginRenderTracing(__pi_parameters);
                    __w.Write(System.Web.HttpUtility.UrlEncode(dsuser.Rows[0]["userdomain"].ToString()));
                    __pi_return_parameters = new object[] {__w};
                    __PageInspector_EndRenderTracing(__pi_return_parameters);
                    
                    __pi_parameters = new object[] {__w, "/user.aspx", 9333, 352, true};
                    __PageInspector_BeginRenderTracing(__pi_parameters);
                    // The delete handler goes through confirmAction, which asks first, fetches the
                    // action page, and posts back its form before calling the callback.
                    __w.Write(@"';
                    }
                });
            });
            // delete: asks, then the user actions delete the user
            $('#deleteUser').click(function (e) {
                e.preventDefault();
                confirmAction('");
                    __pi_return_parameters = new object[] {__w};
                    __PageInspector_EndRenderTracing(__pi_return_parameters);
                    
                    __pi_parameters = new object[] {__w, "/user.aspx", 9685, 25, false};
                    __PageInspector_BeginRenderTracing(__pi_parameters);
                    __w.Write(GARTATRO.General.PathPrefix());
                    __pi_return_parameters = new object[] {__w};
                    __PageInspector_EndRenderTracing(__pi_return_parameters);
                    
                    __pi_parameters = new object[] {__w, "/user.aspx", 9710, 44, true};
                    __PageInspector_BeginRenderTracing(__pi_parameters);
                    // The deleteuser URL carries the same encoded name and domain as the save URL.
                    __w.Write("UserActions.aspx?action=deleteuser&username=");
                    __pi_return_parameters = new object[] {__w};
                    __PageInspector_EndRenderTracing(__pi_return_parameters);
                    
                    __pi_parameters = new object[] {__w, "/user.aspx", 9754, 67, false};
                    __PageInspector_BeginRenderTracing(__pi_parameters);
                    __w.Write(System.Web.HttpUtility.UrlEncode(dsuser.Rows[0]["username"].ToString()));
                    __pi_return_parameters = new object[] {__w};
                    __PageInspector_EndRenderTracing(__pi_return_parameters);
                    
                    __pi_parameters = new object[] {__w, "/user.aspx", 9821, 12, true};
                    __PageInspector_BeginRenderTracing(__pi_parameters);
                    __w.Write("&userdomain=");
                    __pi_return_parameters = new object[] {__w};
                    __PageInspector_EndRenderTracing(__pi_return_parameters);
                    
                    __pi_parameters = new object[] {__w, "/user.aspx", 9833, 69, false};
                    __PageInspector_BeginRenderTracing(__pi_parameters);
                    __w.Write(System.Web.HttpUtility.UrlEncode(dsuser.Rows[0]["userdomain"].ToString()));
                    __pi_return_parameters = new object[] {__w};
                    __PageInspector_EndRenderTracing(__pi_return_parameters);
                    
                    __pi_parameters = new object[] {__w, "/user.aspx", 9902, 130, true};
                    __PageInspector_BeginRenderTracing(__pi_parameters);
                    // After the delete succeeds, the leave prompt is cleared and the browser goes
                    // to Default.aspx under the path prefix.
                    __w.Write("\', \'Deleting a user\', function(data) {\r\n                    window.onbeforeunload = null;\r\n                    window.location = \'");
                    __pi_return_parameters = new object[] {__w};
                    __PageInspector_EndRenderTracing(__pi_return_parameters);
                    
                    __pi_parameters = new object[] {__w, "/user.aspx", 10032, 25, false};
                    __PageInspector_BeginRenderTracing(__pi_parameters);
                    __w.Write(GARTATRO.General.PathPrefix());
                    __pi_return_parameters = new object[] {__w};
                    __PageInspector_EndRenderTracing(__pi_return_parameters);
                    
                    __pi_parameters = new object[] {__w, "/user.aspx", 10057, 3759, true};
                    __PageInspector_BeginRenderTracing(__pi_parameters);
                    // The date picker for a new relation's start date; its format and first
                    // weekday come from the current user's settings written next.
                    __w.Write(@"Default.aspx';
                });
            });
            $('#addUserRelationDate').datepicker({ dateFormat: '");
                    __pi_return_parameters = new object[] {__w};
                    __PageInspector_EndRenderTracing(__pi_return_parameters);
                    
                    __pi_parameters = new object[] {__w, "/user.aspx", 13816, 36, false};
                    __PageInspector_BeginRenderTracing(__pi_parameters);
                    // JDateFormat is placed inside a single-quoted JavaScript string, so it must
                    // contain no single quote or line break, or the script fails to parse.
                    __w.Write(GARTATRO.User.Current().JDateFormat);
                    __pi_return_parameters = new object[] {__w};
                    __PageInspector_EndRenderTracing(__pi_return_parameters);
                    
                    __pi_parameters = new object[] {__w, "/user.aspx", 13852, 14, true};
                    __PageInspector_BeginRenderTracing(__pi_parameters);
                    __w.Write("\', firstDay: \'");
                    __pi_return_parameters = new object[] {__w};
                    __PageInspector_EndRenderTracing(__pi_return_parameters);
                    
                    __pi_parameters = new object[] {__w, "/user.aspx", 13866, 39, false};
                    __PageInspector_BeginRenderTracing(__pi_parameters);
                    // firstDay is passed as a quoted string rather than a number, inside the same
                    // single-quoted context as the date format.
                    __w.Write(GARTATRO.User.Current().Firstdayofweek);
                    __pi_return_parameters = new object[] {__w};
                    __PageInspector_EndRenderTracing(__pi_return_parameters);
                    
                    // The click handler binds only to #userPicture carrying a data-upload
                    // attribute, whose value becomes the frame's src. closeIframe is put on window
                    // so the page loaded in the frame can reach it.
                    __pi_parameters = new object[] {__w, "/user.aspx", 13905, 1618, true};
                    __PageInspector_BeginRenderTracing(__pi_parameters);
                    // The dialog's Upload button clicks the submit input inside the frame's
                    // document. On close, the frame element is removed, so each click builds a
                    // fresh frame.
                    __w.Write(@"' });
            // the picture, clicked in edit mode: the user actions' upload form (imgupload) in a frame, whose answer calls closeIframe (a refused
            // file's shows the form again with its error); the temporary picture is shown, which Save keeps; reset shows the default one (the AD
            // picture, else the initials) and marks delimg, so that Save deletes the saved picture; a new upload unmarks it
            $('#userPicture[data-upload]').click(function () {
                $('<iframe id=""frfileupload"" frameborder=""0"" style=""width: 100%; height: 100px;""/>').attr('src', $(this).data('upload')).dialog({ modal: true, width: 460, title: 'Picture',
                    buttons: { Upload: function () { $(this).contents().find('input[type=submit]').click(); } }, close: function () { $(this).remove(); } });
            });
            window.closeIframe = function () {
                $('#frfileupload').dialog('close');
                $('#delimg').val(0);
                $('#userPicture').attr('src', '");
                    __pi_return_parameters = new object[] {__w};
                    __PageInspector_EndRenderTracing(__pi_return_parameters);
                    
                    __pi_parameters = new object[] {__w, "/user.aspx", 15523, 25, false};
                    __PageInspector_BeginRenderTracing(__pi_parameters);
                    // The loading image is set first, so it shows while the thumbnail that
                    // replaces it is still loading.
                    __w.Write(GARTATRO.General.PathPrefix());
                    __pi_return_parameters = new object[] {__w};
                    __PageInspector_EndRenderTracing(__pi_return_parameters);
                    
                    __pi_parameters = new object[] {__w, "/user.aspx", 15548, 90, true};
                    __PageInspector_BeginRenderTracing(__pi_parameters);
                    // closeIframe asks Thumbnail.aspx for the temporary picture (temp=1) at size
                    // 100, after setting delimg back to 0.
                    __w.Write("images/loading.gif\');\r\n                $(\'#userPicture\').attr(\'src\', \'Thumbnail.aspx?user=");
                    __pi_return_parameters = new object[] {__w};
                    __PageInspector_EndRenderTracing(__pi_return_parameters);
                    
                    __pi_parameters = new object[] {__w, "/user.aspx", 15638, 67, false};
                    __PageInspector_BeginRenderTracing(__pi_parameters);
                    __w.Write(System.Web.HttpUtility.UrlEncode(dsuser.Rows[0]["username"].ToString()));
                    __pi_return_parameters = new object[] {__w};
                    __PageInspector_EndRenderTracing(__pi_return_parameters);
                    
                    __pi_parameters = new object[] {__w, "/user.aspx", 15705, 8, true};
                    __PageInspector_BeginRenderTracing(__pi_parameters);
                    __w.Write("&domain=");
                    __pi_return_parameters = new object[] {__w};
                    __PageInspector_EndRenderTracing(__pi_return_parameters);
                    
                    __pi_parameters = new object[] {__w, "/user.aspx", 15713, 69, false};
                    __PageInspector_BeginRenderTracing(__pi_parameters);
                    __w.Write(System.Web.HttpUtility.UrlEncode(dsuser.Rows[0]["userdomain"].ToString()));
                    __pi_return_parameters = new object[] {__w};
                    __PageInspector_EndRenderTracing(__pi_return_parameters);
                    
                    __pi_parameters = new object[] {__w, "/user.aspx", 15782, 60, true};
                    __PageInspector_BeginRenderTracing(__pi_parameters);
                    // ddd is a random integer from 0 to 10000, so repeated uploads usually give a
                    // different URL and the browser fetches the new image instead of reusing a
                    // cached one.
                    __w.Write("&size=100&temp=1&ddd=\' + Math.round(Math.random()*10000) + \'");
                    __pi_return_parameters = new object[] {__w};
                    __PageInspector_EndRenderTracing(__pi_return_parameters);
                    
                    __pi_parameters = new object[] {__w, "/user.aspx", 15842, 359, false};
                    __PageInspector_BeginRenderTracing(__pi_parameters);
                    if (Application["UserThumbnailVersions"] != null && ((Dictionary<string, int>)Application["UserThumbnailVersions"]).ContainsKey(dsuser.Rows[0]["userdomain"] + @"\" + dsuser.Rows[0]["username"])) { Response.Write("&imageversion=" + ((Dictionary<string, int>)Application["UserThumbnailVersions"])[dsuser.Rows[0]["userdomain"] + @"\" + dsuser.Rows[0]["username"]]); }
                    __pi_return_parameters = new object[] {__w};
                    __PageInspector_EndRenderTracing(__pi_return_parameters);
                    
                    __pi_parameters = new object[] {__w, "/user.aspx", 16201, 482, true};
                    __PageInspector_BeginRenderTracing(__pi_parameters);
                    // The reset handler marks delimg as 1 so that Save deletes the saved picture.
                    // Declining the confirm returns false.
                    __w.Write(@"');
            };
            $('#userPictureReset').click(function () {
                if (confirm('Reset picture?')) {
                    $('#delimg').val(1);
                    $('#userPicture').attr('src', '");
                    __pi_return_parameters = new object[] {__w};
                    __PageInspector_EndRenderTracing(__pi_return_parameters);
                    
                    __pi_parameters = new object[] {__w, "/user.aspx", 16683, 25, false};
                    __PageInspector_BeginRenderTracing(__pi_parameters);
                    __w.Write(GARTATRO.General.PathPrefix());
                    __pi_return_parameters = new object[] {__w};
                    __PageInspector_EndRenderTracing(__pi_return_parameters);
                    
                    __pi_parameters = new object[] {__w, "/user.aspx", 16708, 94, true};
                    __PageInspector_BeginRenderTracing(__pi_parameters);
                    // Reset requests the saved picture (temp=0) with the same name, domain, size
                    // and random suffix as the upload path.
                    __w.Write("images/loading.gif\');\r\n                    $(\'#userPicture\').attr(\'src\', \'Thumbnail.aspx?user=");
                    __pi_return_parameters = new object[] {__w};
                    __PageInspector_EndRenderTracing(__pi_return_parameters);
                    
                    __pi_parameters = new object[] {__w, "/user.aspx", 16802, 67, false};
                    __PageInspector_BeginRenderTracing(__pi_parameters);
                    __w.Write(System.Web.HttpUtility.UrlEncode(dsuser.Rows[0]["username"].ToString()));
                    __pi_return_parameters = new object[] {__w};
                    __PageInspector_EndRenderTracing(__pi_return_parameters);
                    
                    __pi_parameters = new object[] {__w, "/user.aspx", 16869, 8, true};
                    __PageInspector_BeginRenderTracing(__pi_parameters);
                    __w.Write("&domain=");
                    __pi_return_parameters = new object[] {__w};
                    __PageInspector_EndRenderTracing(__pi_return_parameters);
                    
                    __pi_parameters = new object[] {__w, "/user.aspx", 16877, 69, false};
                    __PageInspector_BeginRenderTracing(__pi_parameters);
                    __w.Write(System.Web.HttpUtility.UrlEncode(dsuser.Rows[0]["userdomain"].ToString()));
                    __pi_return_parameters = new object[] {__w};
                    __PageInspector_EndRenderTracing(__pi_return_parameters);
                    
                    __pi_parameters = new object[] {__w, "/user.aspx", 16946, 60, true};
                    __PageInspector_BeginRenderTracing(__pi_parameters);
                    // Same URL shape as the upload thumbnail, differing only in the temp flag.
                    __w.Write("&size=100&temp=0&ddd=\' + Math.round(Math.random()*10000) + \'");
                    __pi_return_parameters = new object[] {__w};
                    __PageInspector_EndRenderTracing(__pi_return_parameters);
                    
                    __pi_parameters = new object[] {__w, "/user.aspx", 17006, 359, false};
                    __PageInspector_BeginRenderTracing(__pi_parameters);
                    // The same optional imageversion suffix, computed from the same dictionary key
                    // as for the uploaded thumbnail.
                    if (Application["UserThumbnailVersions"] != null && ((Dictionary<string, int>)Application["UserThumbnailVersions"]).ContainsKey(dsuser.Rows[0]["userdomain"] + @"\" + dsuser.Rows[0]["username"])) { Response.Write("&imageversion=" + ((Dictionary<string, int>)Application["UserThumbnailVersions"])[dsuser.Rows[0]["userdomain"] + @"\" + dsuser.Rows[0]["username"]]); }
                    __pi_return_parameters = new object[] {__w};
                    __PageInspector_EndRenderTracing(__pi_return_parameters);
                    
                    __pi_parameters = new object[] {__w, "/user.aspx", 17365, 25, true};
                    __PageInspector_BeginRenderTracing(__pi_parameters);
                    __w.Write("\');\r\n                    ");
                    __pi_return_parameters = new object[] {__w};
                    __PageInspector_EndRenderTracing(__pi_return_parameters);
                    
                    __pi_parameters = new object[] {__w, "/user.aspx", 17390, 94, false};
                    __PageInspector_BeginRenderTracing(__pi_parameters);
                    // ToString on a DBNull picture gives "", so a null Picture column counts as
                    // empty. The hide call is written only for a user in the database with a
                    // stored picture.
                    if (existsInDatabase && dsuser.Rows[0]["Picture"].ToString() != "")
                    {
                    
                    __pi_return_parameters = new object[] {__w};
                    __PageInspector_EndRenderTracing(__pi_return_parameters);
                    __pi_parameters = new object[] {__w, "/user.aspx", 17484, 78, true};
                    __PageInspector_BeginRenderTracing(__pi_parameters);
                    // When written, resetting also hides every .customdefaultimg element on the
                    // page.
                    __w.Write("\r\n                        $(\'.customdefaultimg\').hide();\r\n                    ");
                    __pi_return_parameters = new object[] {__w};
                    __PageInspector_EndRenderTracing(__pi_return_parameters);
                    
                    __pi_parameters = new object[] {__w, "/user.aspx", 17562, 7, false};
                    __PageInspector_BeginRenderTracing(__pi_parameters);
                    }
                    
                    __pi_return_parameters = new object[] {__w};
                    __PageInspector_EndRenderTracing(__pi_return_parameters);
                    __pi_parameters = new object[] {__w, "/user.aspx", 17569, 105, true};
                    __PageInspector_BeginRenderTracing(__pi_parameters);
                    // This literal closes the if in the reset handler, the handler itself, and the
                    // document-ready function opened earlier, whichever conditional pieces were
                    // written between them.
                    __w.Write("\r\n                }\r\n                else return false;\r\n            });\r\n        });\r\n        \r\n        ");
                    __pi_return_parameters = new object[] {__w};
                    __PageInspector_EndRenderTracing(__pi_return_parameters);
                    
                    __pi_parameters = new object[] {__w, "/user.aspx", 17674, 28, false};
                    __PageInspector_BeginRenderTracing(__pi_parameters);
                    // The second editing gate: the in-place date and comment handlers are written
                    // only in edit mode and are bound with delegation on document, so they also
                    // cover rows added later.
                    if (editing)
                    {
                    
                    __pi_return_parameters = new object[] {__w};
                    __PageInspector_EndRenderTracing(__pi_return_parameters);
                    // Clicking a date or comment cell enables the row's disabled inputs, because
                    // browsers do not submit disabled inputs. Saved rows' values reach saveuser
                    // only once that row has been touched.
                    __pi_parameters = new object[] {__w, "/user.aspx", 17702, 534, true};
                    __PageInspector_BeginRenderTracing(__pi_parameters);
                    // Clicking the comment cell hides its span and shows and focuses the text
                    // input that saveuser reads.
                    __w.Write(@"
        // edit mode: a relation's start date is picked in place, its comment typed in place; the row's inputs that saveuser reads are then
        // posted (startdate<id>, usercomments<id>: the unchanged one holds the row's own value)
        $(document).on('click', '.changeComment', function () {
            $(this).closest('tr').find('input:disabled').prop('disabled', false);
            $(this).children('span').hide().next().show().focus();
        });
        $(document).on('click', '.reldate', function () {
            $(this).closest('tr').find('input:disabled').prop('disabled', false);
            if (!$(this).find('.datepicker').length) {
                $('<input type=""text"" class=""datepicker"" style=""display:none""/>').val($(this).children('input').val()).appendTo(this);
                $(this).find('.datepicker').datepicker({
                    dateFormat: '");
                    // The date picker input is created once per cell; the length check skips
                    // creation on later clicks. It is seeded from the cell's existing input value.
                    __pi_return_parameters = new object[] {__w};
                    __PageInspector_EndRenderTracing(__pi_return_parameters);
                        
                        __pi_parameters = new object[] {__w, "/user.aspx", 18236, 36, false};
                        __PageInspector_BeginRenderTracing(__pi_parameters);
                        __w.Write(GARTATRO.User.Current().JDateFormat);
                        __pi_return_parameters = new object[] {__w};
                        __PageInspector_EndRenderTracing(__pi_return_parameters);
                        
                        __pi_parameters = new object[] {__w, "/user.aspx", 18272, 194, true};
                        __PageInspector_BeginRenderTracing(__pi_parameters);
                        // onClose copies the picked date into every input in the cell, including
                        // the hidden one whose name saveuser reads.
                        __w.Write("\',\r\n                        onClose: function() {\r\n                            $(this).parent().find(\'input\').val($(this).val());\r\n                        },\r\n                        firstDay: \'");
                        __pi_return_parameters = new object[] {__w};
                        __PageInspector_EndRenderTracing(__pi_return_parameters);
                        
                        __pi_parameters = new object[] {__w, "/user.aspx", 18466, 39, false};
                        __PageInspector_BeginRenderTracing(__pi_parameters);
                        // The in-place picker uses the same first weekday as the new-relation
                        // picker.
                        __w.Write(GARTATRO.User.Current().Firstdayofweek);
                        __pi_return_parameters = new object[] {__w};
                        __PageInspector_EndRenderTracing(__pi_return_parameters);
                        
                        __pi_parameters = new object[] {__w, "/user.aspx", 18505, 190, true};
                        __PageInspector_BeginRenderTracing(__pi_parameters);
                        // The datepicker input is shown and opened on every click, including
                        // clicks after the first, which reuse the picker created earlier.
                        __w.Write("\'\r\n                    });\r\n                }\r\n                $(this).find(\'.datepicker\').show();\r\n                $(this).find(\'.datepicker\').datepicker(\'show\');\r\n            });\r\n        ");
                        __pi_return_parameters = new object[] {__w};
                        __PageInspector_EndRenderTracing(__pi_return_parameters);
                        
                        __pi_parameters = new object[] {__w, "/user.aspx", 18695, 7, false};
                        __PageInspector_BeginRenderTracing(__pi_parameters);
                    }
                    
                    __pi_return_parameters = new object[] {__w};
                    __PageInspector_EndRenderTracing(__pi_return_parameters);
                    __pi_parameters = new object[] {__w, "/user.aspx", 18702, 3281, true};
                    __PageInspector_BeginRenderTracing(__pi_parameters);
                    // This literal closes the script element in every case of the editing and edit
                    // gates.
                    __w.Write(@"
    </script>
");
                    __pi_return_parameters = new object[] {__w};
                    __PageInspector_EndRenderTracing(__pi_return_parameters);
                    
                    __pi_parameters = new object[] {__w, "/user.aspx", 21983, 7, false};
                    __PageInspector_BeginRenderTracing(__pi_parameters);
                }
                
                // This final End closes either the span opened before the username test, when that
                // test fails, or the span holding the branch's closing brace.
                __pi_return_parameters = new object[] {__w};
                __PageInspector_EndRenderTracing(__pi_return_parameters);
            
            }
    }
}
