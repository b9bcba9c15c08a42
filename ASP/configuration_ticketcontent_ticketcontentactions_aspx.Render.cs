/*
 * Picks one section of a ticket-content configuration page from the "action" request value and
 * writes it to the response. For most actions, on a first (non-postback) request, it renders one
 * child of the supplied container, chosen by a fixed index from 0 to 12. Three actions build their
 * markup here instead. "altertypecustomfields" turns database rows into a JSON model for client
 * script; "getcategory" lists the templates in a category; "getCustomFields" lists every custom
 * field. Every relative URL starts with GARTATRO.General.PathPrefix(). The fields DsCustomFields
 * and CustomFieldTypes must be filled before this method runs.
 */
namespace ASP {
    using System;
    using System.IO;
    using System.Linq;
    using System.Web;
    using System.Web.SessionState;
    using System.Data;
    using System.Collections.Generic;
    using Newtonsoft.Json;

    public partial class configuration_ticketcontent_ticketcontentactions_aspx : global::configuration_TicketContent_TicketContentActions, System.Web.IHttpHandler {
        /// <summary>
        /// Writes exactly one action-specific section, or nothing if no branch matches. The
        /// "action" value is checked against each branch in order, and the first match wins. The
        /// container passed in must hold its children in a fixed order, because each branch renders
        /// a hard-coded index and never looks up a child by ID. Swapping two children in the
        /// container makes a branch render the other action's content without any error. An index
        /// past the end throws ArgumentOutOfRangeException.
        /// </summary>
        private void __Render__control1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            // The page-inspector tracing runs as a strict chain. Every Begin is closed by an End
            // before the next Begin, and the last statement of each branch opens a span that the
            // single End at the bottom of the method closes. If you add output inside a branch,
            // keep this pairing: open a new span only after closing the current one.
            __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 580, 67, false });
            // Request["action"] uses the HttpRequest indexer, which searches the query string,
            // then form fields, then cookies, then server variables. The == test is an exact,
            // case-sensitive string comparison, so "AlterTeamsTypes" matches no branch. A missing
            // action returns null and also matches nothing, so only the trailing End runs.
            if (!IsPostBack && Request["action"] == "alterteamstypes") {
                __PageInspector_EndRenderTracing(new object[] { __w });
                // This span covers a literal region that writes nothing, because the branch's
                // static markup is produced by the child control rendered next.
                __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 647, 687, true });
                
                __PageInspector_EndRenderTracing(new object[] { __w });
                // Index 0 belongs to the team/type section. The child writes its own markup into
                // the same writer, so its output appears exactly here, between the surrounding
                // literal spans.
                parameterContainer.Controls[0].RenderControl(__w);
                __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 3332, 6, true });
                // Only trailing whitespace and a CRLF follow the child. The exact characters do
                // not matter to the browser, but they keep the output matching the page layout.
                __w.Write("    \r\n");
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 3338, 71, false });
            }
            else if (Request["action"] == "addtickettype" && !IsPostBack) {
                __PageInspector_EndRenderTracing(new object[] { __w });
                // An empty traced literal, like the other child-only branches. The visible content
                // of "addtickettype" comes entirely from container child 1.
                __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 3409, 1633, true });
                
                __PageInspector_EndRenderTracing(new object[] { __w });
                // Child index 1 is the ticket-type form. Inserting a new control before it in the
                // container would move this index.
                parameterContainer.Controls[1].RenderControl(__w);
                __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 9368, 6, true });
                __w.Write("    \r\n");
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 9374, 72, false });
            }
            else if (Request["action"] == "addticketstate" && !IsPostBack) {
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 9446, 999, true });
                
                __PageInspector_EndRenderTracing(new object[] { __w });
                // Renders the container's third child (index 2) in place.
                parameterContainer.Controls[2].RenderControl(__w);
                __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 11403, 6, true });
                __w.Write("    \r\n");
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 11409, 69, false });
            }
            else if (Request["action"] == "addpriority" && !IsPostBack) {
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 11478, 999, true });
                
                __PageInspector_EndRenderTracing(new object[] { __w });
                // Renders child index 3, which holds the priority form.
                parameterContainer.Controls[3].RenderControl(__w);
                __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 13108, 6, true });
                __w.Write("    \r\n");
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 13114, 72, false });
            }
            else if (Request["action"] == "addcustomfield" && !IsPostBack) {
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 13186, 562, true });
                // Starts a script that declares three single-quoted JavaScript strings. The value
                // from PathPrefix() is written raw between fixed suffixes. For example, if
                // PathPrefix() returns "/app/", then images becomes '/app/images/'.
                __w.Write("<script type=\"text/javascript\">\r\n    var images = '");
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 13748, 25, false });
                // PathPrefix() is called once for each URL rather than cached, so each of the
                // three variables gets whatever the call returns at that point.
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 13773, 933, true });
                // This closes images and opens actions. With prefix "/app/", actions becomes
                // '/app/configuration/TicketContent/TicketContentActions.aspx', the endpoint the
                // page's script can send actions to.
                __w.Write("images/';\r\n    var actions = '");
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 14706, 27, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 14733, 2282, true });
                // The end of the actions URL and the start of the icons variable. With prefix
                // "/app/", icons becomes '/app/helpdesk/icons/'.
                __w.Write("configuration/TicketContent/TicketContentActions.aspx';\r\n    var icons = '");
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 17015, 27, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 17042, 501, true });
                // Closes the icons string and the script block. The custom-field form itself is
                // the child rendered next.
                __w.Write("helpdesk/icons/';\r\n</script>\r\n");
                __PageInspector_EndRenderTracing(new object[] { __w });
                // Child index 4 is rendered after the script, so it can rely on images, actions
                // and icons already being defined.
                parameterContainer.Controls[4].RenderControl(__w);
                __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 20211, 6, true });
                __w.Write("    \r\n");
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 20217, 81, false });
            }
            else if (Request["action"] == "altertypecustomfields" && !IsPostBack) {
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 20298, 262, true });
                // Writes a style block for the .draggable class. Each cursor URL is built from
                // PathPrefix() plus a file under images/, with "move" as the fallback cursor.
                __w.Write("<style type=\"text/css\">\r\n    .draggable {\r\n        cursor: url(");
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 20560, 25, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 20585, 50, true });
                // The same open-hand cursor declaration is written a second time with the same
                // URL. The :active rule that follows uses the closed-hand file.
                __w.Write("images/openhand.cur) , move;\r\n        cursor: url(");
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 20635, 25, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 20660, 88, true });
                // While a .draggable element is pressed, the cursor switches to closedhand.cur,
                // again with "move" as the fallback.
                __w.Write("images/openhand.cur) , move;\r\n    }\r\n    \r\n    .draggable:active {\r\n        cursor: url(");
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 20748, 25, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 20773, 1113, true });
                // Closes the style block and starts a script tag whose src is the prefix plus the
                // plugin path written next.
                __w.Write("images/closedhand.cur) , move;\r\n    }\r\n</style>\r\n<script src=\"");
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 21886, 25, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 21911, 64, true });
                // Loads the jquery.aautoscroll plugin from the application's js folder. The tag
                // appears before the body markup, so the plugin is loaded before the child
                // control's content.
                __w.Write("js/jquery.aautoscroll.2.4.js\" type=\"text/javascript\"></script>\r\n");
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 26977, 4375, false });

                // Loads every custom-field value for all fields in one query, ordered by the
                // visible column. The per-field value lists below are filtered from this in
                // memory, so each list keeps that visible ordering. On SQL Server, bit columns
                // sort ascending, so 0 comes before 1.
                var oFields = GARTATRO.DB.ExecuteDataset(@"SELECT htblcustomfieldvalues.fieldvalueid , htblcustomfieldvalues.fieldid, value, visible FROM htblcustomfieldvalues 
    order by visible");
                // Fields not yet attached to this ticket type. The NOT IN subquery excludes every
                // fieldid linked to @typeid, so this set never overlaps typedFields. That matters
                // because both loops add to the same dictionary with Dictionary.Add, which throws
                // on a duplicate key.
                var typeFields = GARTATRO.DB.ExecuteDataset(@"SELECT * FROM htblcustomfields
    WHERE fieldid NOT IN (SELECT fieldid FROM htbltickettypecustomfield WHERE tickettypeid = @typeid)
    ORDER BY name", GARTATRO.DB.NewDBParameter("@typeid", Request["id"]));

                // Fields attached to the ticket type, ordered by orderindex. The LEFT JOIN keeps
                // fields that have no value link, leaving parentfieldid and fieldvalueid as
                // DBNull. If a field had more than one link row, it would appear twice, and the
                // second result.Add would throw ArgumentException.
                var typedFields = GARTATRO.DB.ExecuteDataset(@"SELECT * FROM htblcustomfields
    JOIN htbltickettypecustomfield ON htbltickettypecustomfield.fieldid = htblcustomfields.fieldid 
	LEFT JOIN htblcustomfieldvaluelinks ON htblcustomfieldvaluelinks.fieldid = htbltickettypecustomfield.tickettypecustomfieldid
	WHERE tickettypeid = @typeid
    ORDER BY orderindex", GARTATRO.DB.NewDBParameter("@typeid", Request["id"]));

                // Outer key "custom_<fieldid>" → inner property bag. For example, field 7 becomes
                // result["custom_7"]. JsonConvert turns this into a JSON object whose keys are
                // those strings, so client script can index customFields by the same "custom_" ids
                // used for parentid.
                var result = new Dictionary<string, Dictionary<string, object>>();

                // First pass: fields already attached to the type. Their flags and order come from
                // the row, and "selected" is true.
                foreach (DataRow row in typedFields.Rows)
                {
                    // Each field gets its own fresh dictionary, so no inner object is shared
                    // between two keys of result.
                    var customField = new Dictionary<string, object>();

                    // Matches values to the field by unboxing both fieldid columns to int. This
                    // throws InvalidCastException if either column is not a non-null int. Each
                    // value becomes {id, value, visible}. For example, fieldvalueid 12 with text
                    // "Low" gives id "fieldvalue_12" and value "Low". The text is HTML-encoded
                    // before serialization, and Field<bool> throws if visible is DBNull.
                    var values = oFields.AsEnumerable().Where(valueRow => (int)valueRow["fieldid"] == (int)row["fieldid"])
                        .Select(selection => new Dictionary<string, object>()
                        {
                            { "id", "fieldvalue_" + selection.Field<int>("fieldvalueid") },
                            { "value", HttpUtility.HtmlEncode(selection.Field<string>("value")) },
                            { "visible", selection.Field<bool>("visible") }
                        }).ToList();

                    // Turns the optional link into client ids, or null when the LEFT JOIN found no
                    // link. For example, parentfieldid 3 and fieldvalueid 12 give parentid
                    // "custom_3" and parentvalueid "fieldvalue_12". These use the same prefixes as
                    // the result keys and value ids, so they can be looked up directly.
                    var parentField = row["parentfieldid"] != DBNull.Value ? "custom_" + row["parentfieldid"] : null;
                    var parentValue = row["fieldvalueid"] != DBNull.Value ? "fieldvalue_" + row["fieldvalueid"] : null;

                    // id keeps the raw database value (boxed int), while the dictionary key adds
                    // the "custom_" prefix.
                    customField.Add("id", row["fieldid"]);
                    // tickettypecustomfieldid is the id of the row that links this field to this
                    // type. It only exists for attached fields, which is why the second loop never
                    // sets typefieldid.
                    customField.Add("typefieldid", row["tickettypecustomfieldid"]);
                    // The name is HTML-encoded here, before JSON serialization. A name such as Tom
                    // & Co therefore reaches the browser as the string "Tom &amp; Co" after
                    // JSON.parse, and client code must treat it as already-encoded HTML.
                    customField.Add("name", HttpUtility.HtmlEncode(row["name"]));
                    customField.Add("type", row["type"]);
                    customField.Add("values", values);
                    // Marks the field as attached to the type. The unattached loop sets false, so
                    // the client can tell the two sets apart after the merge.
                    customField.Add("selected", true);
                    // Direct (bool) casts unbox the column values. A DBNull in requiredOnCreation,
                    // requiredOnClosing, agentOnly, collapsed or linked throws
                    // InvalidCastException and stops the page.
                    customField.Add("required", (bool)row["requiredOnCreation"]);
                    customField.Add("requiredOnClosing", (bool)row["requiredOnClosing"]);
                    // The database column agentOnly is exposed under the JSON name agentsOnly, so
                    // client code reads the plural name.
                    customField.Add("agentsOnly", (bool)row["agentOnly"]);
                    customField.Add("parentid", parentField);
                    customField.Add("parentvalueid", parentValue);
                    customField.Add("collapsed", (bool)row["collapsed"]);
                    customField.Add("linked", (bool)row["linked"]);
                    // Unboxing with (Byte) only succeeds if orderindex comes back as a byte (for
                    // example a SQL tinyint). A wider integer column type would throw
                    // InvalidCastException here.
                    customField.Add("order", (Byte)row["orderindex"]);


                    // Keyed like the second loop. The NOT IN filter keeps the two datasets apart,
                    // so within this loop each fieldid must occur only once.
                    result.Add("custom_" + row["fieldid"], customField);
                }

                // Second pass: fields not attached to the type, given neutral defaults so every
                // entry in result has the same set of properties except typefieldid.
                foreach (DataRow row in typeFields.Rows)
                {
                    var customField = new Dictionary<string, object>();

                    // Builds the same value list as the first loop, so an unattached field still
                    // shows its selectable values on the client.
                    var values = oFields.AsEnumerable().Where(valueRow => (int)valueRow["fieldid"] == (int)row["fieldid"])
                        .Select(selection => new Dictionary<string, object>()
                        {
                            { "id", "fieldvalue_" + selection.Field<int>("fieldvalueid") },
                            { "value", HttpUtility.HtmlEncode(selection.Field<string>("value")) },
                            { "visible", selection.Field<bool>("visible") }
                        }).ToList();

                    customField.Add("id", row["fieldid"]);
                    customField.Add("name", HttpUtility.HtmlEncode(row["name"]));
                    customField.Add("type", row["type"]);
                    customField.Add("values", values);
                    // The defaults mark the field as unselected and unlinked, with no parent, and
                    // not required or collapsed. Only the row's id, name, type and values are
                    // copied.
                    customField.Add("selected", false);
                    customField.Add("required", false);
                    customField.Add("requiredOnClosing", false);
                    customField.Add("agentsOnly", false);
                    customField.Add("parentid", null);
                    customField.Add("parentvalueid", null);
                    customField.Add("collapsed", false);
                    customField.Add("linked", false);
                    // Order is the int 1 here but a Byte in the attached loop. Both serialize to a
                    // JSON number, so the client sees 1 either way.
                    customField.Add("order", 1);

                    result.Add("custom_" + row["fieldid"], customField);
                }

                // Serializes the whole nested dictionary in one call. Null parentid and
                // parentvalueid become JSON null, and the value lists become arrays.
                var customFieldsJson = JsonConvert.SerializeObject(result);
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 31352, 18, true });
                // Starts a body element around child index 5, the container's sixth child, which
                // provides the drag-and-drop editing markup.
                __w.Write("\r\n\r\n\r\n<body>\r\n    ");
                __PageInspector_EndRenderTracing(new object[] { __w });
                parameterContainer.Controls[5].RenderControl(__w);
                __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 35159, 79, true });
                // Writes the opening of a script that rebuilds the model with JSON.parse from a
                // double-quoted JavaScript string literal. Parsing the text on the client instead
                // of pasting raw JSON means the value only needs to be a valid string literal.
                __w.Write("\r\n</body>\r\n<script type=\"text/javascript\">\r\n    var customFields = JSON.parse(\"");
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 35238, 57, false });
                // JavaScriptStringEncode escapes quotes, backslashes and control characters so the
                // JSON text survives inside the double-quoted literal. For example, a JSON
                // fragment {"a":"b"} is written as {\"a\":\"b\"} and JSON.parse receives the
                // original text.
                __w.Write(HttpUtility.JavaScriptStringEncode(customFieldsJson));
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 35295, 5959, true });
                // Closes the JSON.parse call and declares the images path. The following globals
                // repeat the pattern used in the addcustomfield branch.
                __w.Write("\");\r\n    var images = '");
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 41254, 25, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 41279, 284, true });
                // actions points at this page's handler path under the prefix, for client requests
                // made from the editor.
                __w.Write("images/';\r\n    var actions = '");
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 41563, 25, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 41588, 4120, true });
                // icons is the prefix followed by helpdesk/icons/.
                __w.Write("configuration/TicketContent/TicketContentActions.aspx';\r\n    var icons = '");
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 45708, 25, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 45733, 6094, true });
                // scripts holds the prefix plus js/, a base path for script files the client code
                // may load.
                __w.Write("helpdesk/icons/';\r\n    var scripts = '");
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 51827, 25, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 51852, 399, true });
                // root is just the prefix. With "/app/", root is '/app/'.
                __w.Write("js/';\r\n    var root = '");
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 52251, 25, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 52276, 1768, true });
                // Closes the script. The span opened next is closed by the End at the bottom of
                // the method.
                __w.Write("';\r\n</script>\r\n");
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 54044, 79, false });
            }
            else if (Request["action"] == "changetemplatetext" && !IsPostBack) {
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 54123, 2529, true });
                
                __PageInspector_EndRenderTracing(new object[] { __w });
                // Renders the container's seventh child, index 6.
                parameterContainer.Controls[6].RenderControl(__w);
                __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 61759, 2, true });
                __w.Write("\r\n");
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 61761, 72, false });
            }
            else if (Request["action"] == "addtemplate" && !IsPostBack) {
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 61833, 2064, true });
                
                __PageInspector_EndRenderTracing(new object[] { __w });
                // Renders child index 7 with the shared writer.
                parameterContainer.Controls[7].RenderControl(__w);
                __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 66066, 2, true });
                __w.Write("\r\n");
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 66068, 70, false });
            }
            else if (Request["action"] == "addvalues" && !IsPostBack) {
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 66138, 1737, true });
                // Declares images as the prefix plus images/, the same way as in the other
                // branches.
                __w.Write("<script type=\"text/javascript\">\r\n    var images = '");
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 67875, 27, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 67902, 1957, true });
                // On a click, the handler finds the element whose id equals the picker's rel
                // attribute and starts a GET request to this page's setcustomfieldcolor action.
                __w.Write("images/';\r\n    $(document).on('click', '#metrocolorselect a', function () {\r\n            var customcol = $('#' + $('#metrocolorselect').attr('rel'));\r\n            $.get('");
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 69859, 25, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 69884, 248, true });
                // Sends the target id and both data colors as query parameters. The request is not
                // awaited, so the thumbnail update on the next line happens whether or not the
                // save succeeds.
                __w.Write("configuration/TicketContent/TicketContentActions.aspx?action=setcustomfieldcolor', { id: $('#metrocolorselect').attr('rel'), color: $(this).attr('data-color'), color2: $(this).attr('data-color2') });\r\n            customcol.find('img').attr('src', '");
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 70132, 27, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 70159, 548, true });
                // Builds the new icon URL from data-color2. A JavaScript String.replace with a
                // string pattern removes only the first '#'. For example, "#FF0000" gives
                // images/dynamic/FF0000.png, matching the file name the server builds for the same
                // color.
                __w.Write("images/dynamic/' + $(this).attr('data-color2').replace('#', '') + '.png');\r\n    });\r\n</script>\r\n");
                __PageInspector_EndRenderTracing(new object[] { __w });
                // Child index 8 holds the value editor the script acts on. It is rendered after
                // the script, so the handler is already registered when its markup appears.
                parameterContainer.Controls[8].RenderControl(__w);
                __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 72559, 3, true });
                __w.Write(" \r\n");
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 72562, 73, false });
            }
            else if (Request["action"] == "deltickettype" && !IsPostBack) {
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 72635, 1104, true });
                
                __PageInspector_EndRenderTracing(new object[] { __w });
                // Renders child index 9.
                parameterContainer.Controls[9].RenderControl(__w);
                __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 75853, 3, true });
                __w.Write(" \r\n");
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 75856, 78, false });
            }
            else if (Request["action"] == "addtemplatecategory" && !IsPostBack) {
                __PageInspector_EndRenderTracing(new object[] { __w });
                // Renders child index 10 for the template-category form.
                parameterContainer.Controls[10].RenderControl(__w);
                __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 76307, 3, true });
                __w.Write(" \r\n");
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 76310, 93, false });
            }
            else if (Request["action"] == "getcategory" && Request["id"] != "" && !IsPostBack) {
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 76403, 340, true });
                // Declares column renderers for a client-side table. Each entry's fnRender builds
                // the HTML for the column index listed in aTargets. Column 3 shows a paperclip
                // icon when the cell text is not empty, and that text comes from the attachments
                // cell written below.
                __w.Write("<script type=\"text/javascript\">\r\n    var templatecolumns = [\r\n                        {\r\n                            \"fnRender\": function (data) {\r\n                                return data.aData[3] != '' ? '<img src=\"");
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 76743, 27, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 76770, 248, true });
                // The renderer for column 4 returns an edit link to changetemplatetext with the
                // changetemplate class. This matches the link each server-rendered row already
                // contains in that column.
                __w.Write("images/icon-paperclip.png\"/>' : '';\r\n                            }, \"aTargets\": [3]\r\n                        },\r\n                        {\r\n                            \"fnRender\": function (data) {\r\n                                return '<a href=\"");
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 77018, 27, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 77045, 114, true });
                __w.Write("configuration/TicketContent/TicketContentActions.aspx?action=changetemplatetext\" class=\"changetemplate\"><img src=\"");
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 77159, 27, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 77186, 342, true });
                // The renderer for column 6 returns a delete link with the table-action-deletelink
                // class. The HTML is built as a single-quoted JavaScript string, with the prefix
                // inserted between the quoted pieces.
                __w.Write("images/edit.png\" width=\"16\" height=\"16\"/></a>';\r\n                            }, \"aTargets\": [4]\r\n                        },\r\n                        {\r\n                            \"fnRender\": function (data) {\r\n                                return '<a href=\"#\" class=\"table-action-deletelink\"><img src=\"");
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 77528, 27, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 77555, 312, true });
                __w.Write("images/delete16.png\" width=\"16\" height=\"16\"/></a>';\r\n                            }, \"aTargets\": [6]\r\n                        }\r\n    ];\r\n</script>\r\n");
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 77867, 156, false });
                // Templates in the requested category, sorted by name. The id goes through a named
                // parameter, so its text is never concatenated into the SQL.
                var oTemplates = GARTATRO.DB.ExecuteDataset(@"SELECT * FROM htbltemplates WHERE categoryid=@p1 ORDER BY name ASC", GARTATRO.DB.NewDBParameter("@p1", Request["id"]));
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 78023, 20, true });
                __w.Write("     \r\n    <a href=\"");
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 78043, 25, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 78068, 77, true });
                // The Add Template link carries the category id as cid, so the addtemplate form
                // knows which category the new template belongs to.
                __w.Write("configuration/TicketContent/TicketContentActions.aspx?action=addtemplate&cid=");
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 78145, 20, false });
                // The request id is HTML-encoded because it is echoed into an href attribute. For
                // example, 5 is written as-is and a quote character becomes &quot;.
                __w.Write(HttpUtility.HtmlEncode(Request["id"]));
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 78165, 72, true });
                __w.Write("\" rel=\"tbltemplates\" class=\"btn AddForm\" title=\"Add Template\"><img src=\"");
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 78237, 25, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 78262, 566, true });
                // The header has seven columns. The dummy templateid column and the attachments
                // column (index 3) line up with the aTargets numbers in the script above, so
                // adding a column shifts those indexes.
                __w.Write("images/plus.png\" width=\"10\" height=\"10\" style=\"padding-top:2px\"/>&nbsp;Add Template</a>\r\n    <table id=\"tbltemplates\" class=\"configtable\">\r\n        <thead>\r\n            <tr><th></th><th class=\"dummy\">templateid</th><th>Name</th><th>Attachments</th><th></th><th></th><th></th></tr>\r\n        </thead>\r\n        <tbody>\r\n            ");
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 78828, 451, false });
                // One table row per template. Each row also checks the template-files folder for
                // attachments.
                foreach (DataRow row in oTemplates.Rows) {
                    // Starts with an empty array, so a missing folder gives "no attachments"
                    // instead of an exception from DirectoryInfo.GetFiles.
                    var files = new System.IO.FileInfo[0];
                    if (Directory.Exists(GARTATRO.Enums.FolderMethods.GetPath(GARTATRO.Enums.LSFolder.HelpdeskTemplateFiles))) {
                        var d = new System.IO.DirectoryInfo(GARTATRO.Enums.FolderMethods.GetPath(GARTATRO.Enums.LSFolder.HelpdeskTemplateFiles));
                        // Matches files whose names start with the template id followed by an
                        // underscore. For example, id 42 gives pattern "42_*", which matches
                        // 42_report.pdf but not 420_report.pdf.
                        files = d.GetFiles(row["templateid"] + "_*");
                    }
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 79279, 58, true });
                    __w.Write("\r\n                <tr>\r\n                    <td><img src=\"");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 79337, 26, false });
                    __w.Write(GARTATRO.General.PathPrefix());
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 79363, 117, true });
                    __w.Write("images/card-export.png\" width=\"16\" height=\"16\" /></td>\r\n                    <td axis=\"templateid\" class=\"dummy lock\">");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 79480, 33, false });
                    // The templateid cell has the dummy and lock classes. The axis attribute names
                    // the column (templateid, name, attachments) that each cell holds.
                    __w.Write(HttpUtility.HtmlEncode(row["templateid"].ToString()));
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 79513, 71, true });
                    __w.Write("</td>\r\n                    <td axis=\"name\" style=\"border-right: none;\">");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 79584, 27, false });
                    __w.Write(HttpUtility.HtmlEncode(row["name"].ToString()));
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 79611, 63, true });
                    __w.Write("</td>\r\n                    <td axis=\"attachments\" class=\"lock\">");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 79674, 26, false });
                    // Writes "1" when at least one file matched and nothing otherwise. This value
                    // is the aData[3] that the column 3 renderer checks to decide whether to show
                    // the paperclip.
                    if (files.Any()) {
                        __PageInspector_EndRenderTracing(new object[] { __w });
                        __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 79700, 1, true });
                        __w.Write("1");
                        __PageInspector_EndRenderTracing(new object[] { __w });
                        __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 79701, 5, false });
                    }
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 79706, 40, true });
                    __w.Write("</td>\r\n                    <td><a href=\"");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 79746, 25, false });
                    __w.Write(GARTATRO.General.PathPrefix());
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 79771, 114, true });
                    // The edit link does not carry the template id. Client code handling the
                    // changetemplate class has to take the id from the row's templateid cell.
                    __w.Write("configuration/TicketContent/TicketContentActions.aspx?action=changetemplatetext\" class=\"changetemplate\"><img src=\"");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 79885, 25, false });
                    __w.Write(GARTATRO.General.PathPrefix());
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 79910, 158, true });
                    __w.Write("images/edit.png\" width=\"16\" height=\"16\"/></a></td>\r\n                    <td class=\"lock\"><a href=\"#\" class=\"altertextlanguages\" data-type=\"template\" data-id=\"");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 80068, 24, false });
                    // The translation link carries the template id in data-id and
                    // data-type="template", for the client code behind the altertextlanguages
                    // class.
                    __w.Write(HttpUtility.HtmlEncode(row["templateid"]));
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 80092, 23, true });
                    __w.Write("\"><img alt=\"lang\" src=\"");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 80115, 25, false });
                    __w.Write(GARTATRO.General.PathPrefix());
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 80140, 90, true });
                    __w.Write("images/translate.png\" width=\"16\" height=\"16\"/></a></td>\r\n                    <td><a href=\"");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 80230, 25, false });
                    __w.Write(GARTATRO.General.PathPrefix());
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 80255, 115, true });
                    // The delete link's rel="deltemplate" names the action. The href points at the
                    // handler page itself, not at a URL that includes an action.
                    __w.Write("configuration/TicketContent/TicketContentActions.aspx\" rel=\"deltemplate\" class=\"table-action-deletelink\"><img src=\"");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 80370, 25, false });
                    __w.Write(GARTATRO.General.PathPrefix());
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 80395, 91, true });
                    __w.Write("images/delete16.png\" width=\"16\" height=\"16\"/></a></td>\r\n                </tr>\r\n            ");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 80486, 6, false });
                }
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 80492, 72, true });
                // Adds one extra row with class dummy, after all data rows. Its cells are empty
                // but use the same axis names and links as a real row.
                __w.Write("\r\n                <tr class=\"dummy\">\r\n                    <td><img src=\"");
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 80564, 26, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 80590, 291, true });
                __w.Write("images/card-export.png\" width=\"16\" height=\"16\" /></td>\r\n                    <td axis=\"templateid\" class=\"dummy lock\"></td>\r\n                    <td axis=\"name\" style=\"border-right: none;\"></td>\r\n                    <td axis=\"attachments\" class=\"lock\"></td>\r\n                    <td><a href=\"");
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 80881, 25, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 80906, 114, true });
                __w.Write("configuration/TicketContent/TicketContentActions.aspx?action=changetemplatetext\" class=\"changetemplate\"><img src=\"");
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 81020, 25, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 81045, 124, true });
                // Like a real row, the dummy row has seven cells, but its sixth cell has an
                // opening td tag with no content.
                __w.Write("images/edit.png\" width=\"16\" height=\"16\"/></a></td>\r\n                    <td class=\"lock\">\r\n                    <td><a href=\"");
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 81169, 25, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 81194, 115, true });
                __w.Write("configuration/TicketContent/TicketContentActions.aspx\" rel=\"deltemplate\" class=\"table-action-deletelink\"><img src=\"");
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 81309, 25, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 81334, 113, true });
                // Closes the tbody and table. The last span opened here is closed either by the
                // next branch's End or by the one at the bottom of the method.
                __w.Write("images/delete16.png\" width=\"16\" height=\"16\"/></a></td>\r\n                </tr>\r\n        </tbody>\r\n    </table>\r\n  ");
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 81447, 65, false });
            }
            else if (Request["action"] == "getCustomFields") {
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 81512, 15, true });
                __w.Write("\r\n    <a href=\"");
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 81527, 25, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 81552, 169, true });
                // The Add Custom Field button links to the addcustomfield action and names
                // tblcustomfields in rel, the table rendered below.
                __w.Write("configuration/TicketContent/TicketContentActions.aspx?action=addcustomfield\" rel=\"tblcustomfields\" class=\"btn AddForm addcustomfield\" title=\"Add Custom Field\"><img src=\"");
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 81721, 25, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 81746, 237, true });
                // The Expand all values button starts with data-expanded="0", so the client starts
                // from the collapsed state.
                __w.Write("images/plus.png\" width=\"10\" height=\"10\" style=\"padding-top:2px\"/>&nbsp;Add Custom Field</a>\r\n                &nbsp;<a href=\"#\" data-expanded=\"0\" id=\"expandcustomvalues\" class=\"btn\"><img width=\"9\" height=\"9\" style=\"padding-top:1px;\" src=\"");
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 81983, 25, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 82008, 139, true });
                __w.Write("images/expand.gif\">&nbsp;Expand all values</a>\r\n                <img align=\"absmiddle\" class=\"infoImageBalloon\" style=\"cursor: help;\" src=\"");
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 82147, 25, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 82172, 1280, true });
                // A nine-column table: icon, hidden fieldid, name, label, type, linked, values,
                // and two action columns.
                __w.Write("images/information16.png\" width=\"16\" height=\"16\" balloontext=\"The custom fields that ticket types can show.\"/>\r\n                <table id=\"tblcustomfields\" class=\"configtable\">\r\n                    <thead>\r\n                        <tr><th></th><th class=\"dummy\">fieldid</th><th>Name</th><th>Label</th><th>Type</th><th>Linked</th><th>Values</th><th></th><th></th></tr>\r\n                    </thead>\r\n                    <tbody>");
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 83452, 50, false });
                // One table row per custom field. Each row must have fieldid, name, labeltext,
                // type as an int, and linkcount as an int. The type and linkcount values are
                // unboxed with (int), which throws on DBNull or on any other numeric type.
                foreach (DataRow row in DsCustomFields.Rows) {
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 83502, 82, true });
                    __w.Write("\r\n                            <tr>\r\n                                <td><img src=\"");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 83584, 26, false });
                    __w.Write(GARTATRO.General.PathPrefix());
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 83610, 19, true });
                    __w.Write("images/customfields");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 83629, 59, false });
                    // Picks the icon file. The row named OLD_TICKET_ID uses customfields2.png and
                    // every other row uses customfields.png. The comparison is exact and
                    // case-sensitive.
                    __w.Write(row["name"].ToString() == "OLD_TICKET_ID" ? "2" : "");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 83688, 108, true });
                    __w.Write(".png\" width=\"16\" height=\"16\" /></td>\r\n                                <td axis=\"fieldid\" class=\"dummy lock\">");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 83796, 30, false });
                    __w.Write(HttpUtility.HtmlEncode(row["fieldid"].ToString()));
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 83826, 55, true });
                    __w.Write("</td>\r\n                                <td axis=\"name\" ");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 83881, 52, false });
                    // For OLD_TICKET_ID, the name, label and type cells get class="lock". The same
                    // name test is repeated for each cell.
                    if (row["name"].ToString() == "OLD_TICKET_ID") {
                        __PageInspector_EndRenderTracing(new object[] { __w });
                        __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 83933, 12, true });
                        __w.Write("class=\"lock\"");
                        __PageInspector_EndRenderTracing(new object[] { __w });
                        __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 83945, 6, false });
                    }
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 83951, 1, true });
                    __w.Write(">");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 83952, 27, false });
                    __w.Write(HttpUtility.HtmlEncode(row["name"].ToString()));
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 83979, 60, true });
                    __w.Write("</td>\r\n                                <td axis=\"labeltext\" ");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 84039, 52, false });
                    if (row["name"].ToString() == "OLD_TICKET_ID") {
                        __PageInspector_EndRenderTracing(new object[] { __w });
                        __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 84091, 12, true });
                        __w.Write("class=\"lock\"");
                        __PageInspector_EndRenderTracing(new object[] { __w });
                        __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 84103, 6, false });
                    }
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 84109, 1, true });
                    __w.Write(">");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 84110, 32, false });
                    __w.Write(HttpUtility.HtmlEncode(row["labeltext"].ToString()));
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 84142, 44, true });
                    __w.Write("</td>\r\n                                <td  ");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 84186, 52, false });
                    if (row["name"].ToString() == "OLD_TICKET_ID") {
                        __PageInspector_EndRenderTracing(new object[] { __w });
                        __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 84238, 12, true });
                        __w.Write("class=\"lock\"");
                        __PageInspector_EndRenderTracing(new object[] { __w });
                        __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 84250, 6, false });
                    }
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 84256, 39, true });
                    __w.Write(">\r\n                                    ");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 84295, 89, false });
                    // For OLD_TICKET_ID, the type cell shows the fixed text Numeric instead of a
                    // dropdown, so its type cannot be changed from this table.
                    if (row["name"].ToString() == "OLD_TICKET_ID") {
                        __PageInspector_EndRenderTracing(new object[] { __w });
                        __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 84384, 87, true });
                        __w.Write("\r\n                                        Numeric\r\n                                    ");
                        __PageInspector_EndRenderTracing(new object[] { __w });
                        __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 84471, 50, false });
                    }
                    else {
                        __PageInspector_EndRenderTracing(new object[] { __w });
                        __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 84521, 170, true });
                        __w.Write("\r\n                                        <select class=\"customtypeselect\" title=\"type\" name=\"type\" style=\"font-size:11px;\">\r\n                                            ");
                        __PageInspector_EndRenderTracing(new object[] { __w });
                        __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 84691, 51, false });
                        // Builds one option per entry in CustomFieldTypes, which is shared by all
                        // rows. Each value is the HTML-encoded typeid.
                        foreach (DataRow Srow in CustomFieldTypes.Rows) {
                            __PageInspector_EndRenderTracing(new object[] { __w });
                            __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 84742, 65, true });
                            __w.Write("\r\n                                                <option value=\"");
                            __PageInspector_EndRenderTracing(new object[] { __w });
                            __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 84807, 19, false });
                            __w.Write(HttpUtility.HtmlEncode(Srow["typeid"]));
                            __PageInspector_EndRenderTracing(new object[] { __w });
                            __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 84826, 2, true });
                            __w.Write("\" ");
                            __PageInspector_EndRenderTracing(new object[] { __w });
                            __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 84828, 47, false });
                            // Marks the option whose typeid equals the row's type. If none match,
                            // the browser shows the first option.
                            if ((int)row["type"] == (int)Srow["typeid"]) {
                                __PageInspector_EndRenderTracing(new object[] { __w });
                                __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 84875, 20, true });
                                __w.Write(" selected='selected'");
                                __PageInspector_EndRenderTracing(new object[] { __w });
                                __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 84895, 5, false });
                            }
                            __PageInspector_EndRenderTracing(new object[] { __w });
                            __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 84900, 1, true });
                            __w.Write(">");
                            __PageInspector_EndRenderTracing(new object[] { __w });
                            __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 84901, 20, false });
                            __w.Write(HttpUtility.HtmlEncode(Srow["typename"]));
                            __PageInspector_EndRenderTracing(new object[] { __w });
                            __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 84921, 55, true });
                            __w.Write("</option>\r\n                                            ");
                            __PageInspector_EndRenderTracing(new object[] { __w });
                            __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 84976, 7, false });
                        }
                        __PageInspector_EndRenderTracing(new object[] { __w });
                        __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 84983, 89, true });
                        __w.Write("\r\n                                        </select>\r\n                                    ");
                        __PageInspector_EndRenderTracing(new object[] { __w });
                        __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 85072, 5, false });
                    }
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 85077, 90, true });
                    __w.Write("\r\n                                </td>\r\n                                <td class=\"lock\">");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 85167, 46, false });
                    // Shows Yes when linkcount is greater than 0 and No otherwise. For example,
                    // linkcount 3 gives Yes and 0 gives No.
                    __w.Write((int)row["linkcount"] > 0 ? "Yes" : "No");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 85213, 57, true });
                    // This cell starts with class="lock". For OLD_TICKET_ID, the check that
                    // follows writes a second class="lock" attribute inside the same tag.
                    __w.Write("</td>\r\n                                <td class=\"lock\"  ");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 85270, 52, false });
                    if (row["name"].ToString() == "OLD_TICKET_ID") {
                        __PageInspector_EndRenderTracing(new object[] { __w });
                        __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 85322, 12, true });
                        __w.Write("class=\"lock\"");
                        __PageInspector_EndRenderTracing(new object[] { __w });
                        __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 85334, 6, false });
                    }
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 85340, 71, true });
                    __w.Write(">\r\n                                    <a href=\"#\" class=\"showdetails\" ");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 85411, 232, false });
                    // The Show values link is hidden unless type is 4, 5, 10 or 12. The No values
                    // needed span below uses the opposite test, so exactly one of the two is
                    // visible for any type.
                    if ((int)row["type"] != 4 && (int)row["type"] != 5 && (int)row["type"] != 10 && (int)row["type"] != 12) {
                        __PageInspector_EndRenderTracing(new object[] { __w });
                        __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 85643, 22, true });
                        __w.Write("style=\"display: none;\"");
                        __PageInspector_EndRenderTracing(new object[] { __w });
                        __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 85665, 7, false });
                    }
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 85672, 11, true });
                    __w.Write("><img src=\"");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 85683, 26, false });
                    __w.Write(GARTATRO.General.PathPrefix());
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 85709, 177, true });
                    __w.Write("images/expand.gif\" width=\"9\" height=\"9\" style=\"padding-top:1px;\"/>&nbsp;Show values</a>\r\n                                    <span class=\"shownovalues\" style=\"color: lightgrey; ");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 85886, 232, false });
                    // The exact complement of the test above. Both tests must list the same type
                    // ids, or a row would show both elements or neither.
                    if ((int)row["type"] == 4 || (int)row["type"] == 5 || (int)row["type"] == 10 || (int)row["type"] == 12) {
                        __PageInspector_EndRenderTracing(new object[] { __w });
                        __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 86118, 14, true });
                        __w.Write("display: none;");
                        __PageInspector_EndRenderTracing(new object[] { __w });
                        __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 86132, 7, false });
                    }
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 86139, 178, true });
                    // The value list starts hidden inside this div. Its addvalues button carries
                    // the field id in data-fid.
                    __w.Write("\">No values needed.</span>\r\n                                    <div style=\"display: none;\">\r\n                                        <a href=\"#\" class=\"btn addvalues\" data-fid=\"");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 86317, 30, false });
                    __w.Write(HttpUtility.HtmlEncode(row["fieldid"].ToString()));
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 86347, 76, true });
                    __w.Write("\" style=\"margin-left: 5px; margin-top: 10px; margin-bottom: 5px;\"><img src=\"");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 86423, 26, false });
                    __w.Write(GARTATRO.General.PathPrefix());
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 86449, 124, true });
                    __w.Write("images/plus.png\" width=\"10\" height=\"10\" style=\"padding-top:2px;\"/>&nbsp;Values</a>\r\n                                        ");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 86573, 284, false });
                    // Runs one query per field row, so a table of N fields makes N extra database
                    // calls. Values whose text is exactly 'Filled In' are left out, and the field
                    // id is passed as a named parameter.
                    var oValues = GARTATRO.DB.ExecuteDataset("SELECT * FROM htblcustomfieldvalues WHERE fieldid = @p1 AND value <> 'Filled In'", GARTATRO.DB.NewDBParameter("@p1", row["fieldid"]));
                    foreach (DataRow Srow in oValues.Rows) {
                        __PageInspector_EndRenderTracing(new object[] { __w });
                        __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 86857, 97, true });
                        // Each value is wrapped in a div whose data-fvid holds the HTML-encoded
                        // fieldvalueid.
                        __w.Write("\r\n                                            <div style=\"width: 100%; *float: left;\" data-fvid=\"");
                        __PageInspector_EndRenderTracing(new object[] { __w });
                        __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 86954, 25, false });
                        __w.Write(HttpUtility.HtmlEncode(Srow["fieldvalueid"]));
                        __PageInspector_EndRenderTracing(new object[] { __w });
                        __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 86979, 391, true });
                        __w.Write("\">\r\n                                                <div>\r\n                                                    <div class=\"customfieldcolor\" style=\"float: left; ");
                        __PageInspector_EndRenderTracing(new object[] { __w });
                        __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 87370, 64, false });
                        // The color swatch is hidden unless the field type is 10. The image is
                        // still written for every value, but it stays hidden for other types.
                        if ((int)row["type"] != 10) {
                            __PageInspector_EndRenderTracing(new object[] { __w });
                            __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 87434, 14, true });
                            __w.Write("display: none;");
                            __PageInspector_EndRenderTracing(new object[] { __w });
                            __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 87448, 5, false });
                        }
                        __PageInspector_EndRenderTracing(new object[] { __w });
                        __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 87453, 100, true });
                        __w.Write("\">\r\n                                                        <img alt=\"\" width=\"16\" height=\"16\" src=\"");
                        __PageInspector_EndRenderTracing(new object[] { __w });
                        __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 87553, 27, false });
                        __w.Write(GARTATRO.General.PathPrefix());
                        __PageInspector_EndRenderTracing(new object[] { __w });
                        __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 87580, 15, true });
                        __w.Write("images/dynamic/");
                        __PageInspector_EndRenderTracing(new object[] { __w });
                        __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 87595, 47, false });
                        // Builds the swatch file name from color2. String.Replace removes every
                        // '#', unlike the JavaScript replace in the addvalues branch. For example,
                        // "#00AAFF" gives images/dynamic/00AAFF.png. The result is HTML-encoded
                        // because it goes into a src attribute.
                        __w.Write(HttpUtility.HtmlEncode(Srow["color2"].ToString().Replace("#", "")));
                        __PageInspector_EndRenderTracing(new object[] { __w });
                        __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 87642, 162, true });
                        __w.Write(".png\"/>\r\n                                                    </div>\r\n                                                    <span class=\"grr editcustomvalue\" title=\"");
                        __PageInspector_EndRenderTracing(new object[] { __w });
                        __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 87804, 18, false });
                        // The value is encoded twice: once for the title attribute and once as the
                        // span text.
                        __w.Write(HttpUtility.HtmlEncode(Srow["value"]));
                        __PageInspector_EndRenderTracing(new object[] { __w });
                        __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 87822, 3, true });
                        __w.Write("\" >");
                        __PageInspector_EndRenderTracing(new object[] { __w });
                        __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 87825, 18, false });
                        __w.Write(HttpUtility.HtmlEncode(Srow["value"]));
                        __PageInspector_EndRenderTracing(new object[] { __w });
                        __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 87843, 207, true });
                        __w.Write("</span>\r\n                                                </div>\r\n                                                \r\n                                            </div>\r\n                                        ");
                        __PageInspector_EndRenderTracing(new object[] { __w });
                        __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 88050, 7, false });
                    }
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 88057, 186, true });
                    __w.Write("\r\n                                    </div>\r\n                                </td>\r\n                                <td class=\"lock\" valign=\"top\">\r\n                                     ");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 88243, 91, false });
                    // Rows other than OLD_TICKET_ID get a translation link whose data-id is the
                    // field id and whose data-type is "customfield".
                    if (row["name"].ToString() != "OLD_TICKET_ID") {
                        __PageInspector_EndRenderTracing(new object[] { __w });
                        __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 88334, 114, true });
                        __w.Write("\r\n                                        <a href=\"#\" class=\"alteritemlanguages\" data-type=\"customfield\" data-id=\"");
                        __PageInspector_EndRenderTracing(new object[] { __w });
                        __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 88448, 20, false });
                        __w.Write(HttpUtility.HtmlEncode(row["fieldid"]));
                        __PageInspector_EndRenderTracing(new object[] { __w });
                        __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 88468, 23, true });
                        __w.Write("\"><img alt=\"lang\" src=\"");
                        __PageInspector_EndRenderTracing(new object[] { __w });
                        __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 88491, 25, false });
                        __w.Write(GARTATRO.General.PathPrefix());
                        __PageInspector_EndRenderTracing(new object[] { __w });
                        __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 88516, 88, true });
                        __w.Write("images/translate.png\" width=\"16\" height=\"16\"/></a>\r\n                                    ");
                        __PageInspector_EndRenderTracing(new object[] { __w });
                        __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 88604, 6, false });
                    }
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 88610, 141, true });
                    __w.Write("\r\n                                </td>\r\n                                <td valign=\"top\" class=\"lock\">\r\n                                    ");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 88751, 90, false });
                    // Rows other than OLD_TICKET_ID also get a delete link, so that row cannot be
                    // deleted from this table.
                    if (row["name"].ToString() != "OLD_TICKET_ID") {
                        __PageInspector_EndRenderTracing(new object[] { __w });
                        __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 88841, 87, true });
                        __w.Write("\r\n                                        <a href=\"#\" class=\"delcustomfield\"><img src=\"");
                        __PageInspector_EndRenderTracing(new object[] { __w });
                        __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 88928, 26, false });
                        __w.Write(GARTATRO.General.PathPrefix());
                        __PageInspector_EndRenderTracing(new object[] { __w });
                        __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 88954, 87, true });
                        __w.Write("images/delete16.png\" width=\"16\" height=\"16\"/></a>\r\n                                    ");
                        __PageInspector_EndRenderTracing(new object[] { __w });
                        __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 89041, 6, false });
                    }
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 89047, 98, true });
                    __w.Write("\r\n                                </td>\r\n                            </tr>\r\n                      ");
                    __PageInspector_EndRenderTracing(new object[] { __w });
                    __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 89145, 6, false });
                }
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 89151, 96, true });
                // A trailing dummy row with empty cells, a fixed Linked value of No, and a delete
                // link. Its nine cells match the header's layout.
                __w.Write("\r\n                            <tr class=\"dummy\">\r\n                                <td><img src=\"");
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 89247, 26, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 89273, 591, true });
                __w.Write("images/customfields.png\" width=\"16\" height=\"16\" /></td>\r\n                                <td axis=\"fieldid\" class=\"dummy lock\"></td>\r\n                                <td axis=\"name\"></td>\r\n                                <td axis=\"labeltext\"></td>\r\n                                <td></td>\r\n                                <td class=\"lock\">No</td>\r\n                                <td class=\"lock\"></td>\r\n                                <td class=\"lock\"></td>\r\n                                <td class=\"lock\"><a href=\"#\" class=\"delcustomfield\"><img src=\"");
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 89864, 26, false });
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 89890, 147, true });
                // Closes the custom-fields table. No script is written in this branch.
                __w.Write("images/delete16.png\" width=\"16\" height=\"16\"/></a></td>\r\n                            </tr>\r\n                    </tbody>\r\n                </table>\r\n");
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 90037, 74, false });
            }
            else if (Request["action"] == "addticketsource" && !IsPostBack) {
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 90111, 409, true });
                
                __PageInspector_EndRenderTracing(new object[] { __w });
                // Renders child index 11.
                parameterContainer.Controls[11].RenderControl(__w);
                __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 91652, 6, true });
                __w.Write("    \r\n");
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 91658, 70, false });
            }
            else if (Request["action"] == "delsource" && !IsPostBack) {
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 91728, 965, true });
                
                __PageInspector_EndRenderTracing(new object[] { __w });
                // Renders child index 12.
                parameterContainer.Controls[12].RenderControl(__w);
                __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 93635, 6, true });
                __w.Write("    \r\n");
                __PageInspector_EndRenderTracing(new object[] { __w });
                __PageInspector_BeginRenderTracing(new object[] { __w, @"/configuration/TicketContent/TicketContentActions.aspx", 93641, 7, false });
            }
            // Closes whichever span is still open: the top-level one when no branch ran, or the
            // one opened by the last statement of the branch that did.
            __PageInspector_EndRenderTracing(new object[] { __w });
        }
    }
}
