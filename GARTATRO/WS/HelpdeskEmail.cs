/*
 * Loads everything an email settings view needs into nine ref parameters, with each query run
 * through DB.ExecuteDataset. Each email account's stored PasswordKeyHash is checked against the
 * application's CredentialEncryption hash, and hasherror is set when it differs. Outgoing
 * templates and automatic-close rules get extra HTML columns that summarise their linked ticket
 * types, states and priorities. Each summary puts the full HTML-encoded list in a title tooltip
 * and shows at most three styled entries followed by ", ...". The setup row's footer is sanitized
 * and its cid image sources are rewritten to a download action URL.
 */
using System;
using System.Web;
using System.Data;

namespace GARTATRO.WS
{
    public class HelpdeskEmail
    {
        /// <summary>
        /// Callers read results back from the ref variables. hasherror is only ever set to true
        /// here, so its starting value comes from the caller and is never cleared.
        /// </summary>
        public static void Load(ref DataTable dsEmailAccounts, ref DataRow dsSetup, ref DataTable dsFilters, ref DataTable dsTemplates, ref DataTable dsTemplatesIncoming, ref DataTable dsRules, ref DataTable dsAutomaticClose, ref DataTable scanservers, ref bool hasherror)
        {
            // The context is used only to read the CredentialEncryption object from application
            // state, so this method needs a current HTTP request.
            HttpContext context = HttpContext.Current;

            dsEmailAccounts = DB.ExecuteDataset("SELECT accountid, displayname, PasswordKeyHash, passwordincoming AS password, passwordoutgoing AS password2, [default] FROM htblemailaccounts", new IDbDataParameter[] { });

            foreach (DataRow dr in dsEmailAccounts.Rows)
            {
                // An account passes if it has no stored passwords at all, or if its
                // PasswordKeyHash matches the current hash as a string. A passing account has only
                // its incoming password blanked in the returned table, while a failing account
                // keeps both values and raises hasherror.
                if ((dr["password"].ToString() == "" && dr["password2"].ToString() == "")
                    || dr["PasswordKeyHash"].ToString() == ((CredentialEncryption)context.Application["CredentialEncryption"]).credentialEncryptionHash.ToString())
                {
                    dr["password"] = "";
                }
                else
                {
                    hasherror = true;
                }
            }

            // This cross join returns one row per pair of rows in the two tables, and only the
            // first is kept. Rows[0] throws if either table is empty.
            dsSetup = DB.ExecuteDataset("SELECT htblemailsetup.*, htblsetup.emailtickets, htblsetup.disablenoteemails FROM htblemailsetup, htblsetup", new IDbDataParameter[] { }).Rows[0];
            
            dsFilters = DB.ExecuteDataset("SELECT * FROM htblemailfilters ORDER BY type, filterid", new IDbDataParameter[] { });

            // Only outgoing templates (outgoing=1) get the types, states and priorities columns.
            // Incoming templates are loaded separately further down with just their id and name.
            dsTemplates = DB.ExecuteDataset(@"SELECT htblemailtemplates.templateid, htblemailtemplates.name, htblemailtemplates.replytype, htblemailtemplates.addnotehistory, htblemailtemplates.enabled 
                                                FROM htblemailtemplates 
                                                WHERE outgoing=1", new IDbDataParameter[] { });
            // Columns.Add with only a name creates a string column, which holds the HTML built
            // below.
            dsTemplates.Columns.Add("types");
            foreach (DataRow dr in dsTemplates.Rows)
            {
                
                // One query runs per template row, returning the ticket types linked to that
                // template.
                DataTable dataTable = DB.ExecuteDataset(@"SELECT htbltickettypes.tickettypeid, htbltickettypes.typename, htbltickettypes.icon FROM htbltickettypes
                                                        JOIN htblemailtemplatestickettypes ON htbltickettypes.tickettypeid = htblemailtemplatestickettypes.tickettypeid
                                                        WHERE htblemailtemplatestickettypes.templateid = @p1", new IDbDataParameter[] { DB.NewDBParameter("@p1", dr["templateid"]) });
                // title is a plain comma-separated list of every linked type name, HTML-encoded
                // because it goes inside the title attribute.
                string title = "";
                foreach(DataRow row in dataTable.Rows) {
                    if(title != "") {
                        title += ", ";
                    }
                    title += HttpUtility.HtmlEncode(row["typename"]);
		}

                string value = "";
                int i = 0;

                foreach (DataRow row in dataTable.Rows)
                {
                    // i counts the entries already shown. When a fourth row arrives, ", ..." is
                    // added and the loop stops. For example, five types A to E show "A, B, C,
                    // ...", while exactly three show all three with no ellipsis.
                    if (i == 3)
                    {
                        value += "<span>, ...</span>";
                        break;
                    }
                    i++;

                    if (value != "") value += "<span>, </span>";

                    // The icon is drawn as a background image from the icons folder under
                    // PathPrefix, and the text colour comes from the cached ticket type entry
                    // keyed by tickettypeid.
                    value += "<span><span style=\"background: url('" + General.PathPrefix() + "helpdesk/icons/" + row["icon"] + "') 0px 0px no-repeat; padding-left: 18px; color: " + GARTATRO.Controllers.CacheController.GetItemFromCache(GARTATRO.Enums.CacheItem.TicketType, GARTATRO.Enums.TranslationAttribute.Color, row["tickettypeid"].ToString()) + ";\">" + HttpUtility.HtmlEncode(row["typename"]) + "</span></span>";
               
		}

                // A template with no linked types gets an empty div with an empty title.
                dr["types"] = "<div title=\"" + title + "\">" + value + "</div>";
            }

            // The states column uses the same title list and three-entry limit, coloured from each
            // state's own color column.
            dsTemplates.Columns.Add("states");
            foreach (DataRow dr in dsTemplates.Rows)
            {
                DataTable dataTable = DB.ExecuteDataset(@"SELECT htblticketstates.ticketstateid, htblticketstates.statename, htblticketstates.color FROM htblticketstates 
                                                        JOIN htblemailtemplatesticketstates ON htblticketstates.ticketstateid = htblemailtemplatesticketstates.ticketstateid
                                                        WHERE htblemailtemplatesticketstates.templateid = @p1", new IDbDataParameter[] { DB.NewDBParameter("@p1", dr["templateid"]) });
                string title = "";
                foreach(DataRow row in dataTable.Rows)
                {
                    if (title != "") title += ", ";
                    title += HttpUtility.HtmlEncode(row["statename"]);
                }

                string value = "";
                int i = 0;

                foreach (DataRow row in dataTable.Rows)
                {
                    if (i == 3)
                    {
                        value += "<span>, ...</span>";
                        break;
                    }
                    i++;

                    if (value != "") value += "<span>, </span>";

                    value += "<span><span style=\"color: " + row["color"] + ";\">" + HttpUtility.HtmlEncode(row["statename"]) + "</span></span>";
                }

                dr["states"] = "<div title=\"" + title + "\">" + value + "</div>";
            }

            // Priorities are joined on the priority column rather than an id, and only name and
            // color are read.
            dsTemplates.Columns.Add("priorities");
            foreach (DataRow dr in dsTemplates.Rows)
            {
                DataTable dataTable = DB.ExecuteDataset(@"SELECT htblpriorities.name, htblpriorities.color FROM htblpriorities INNER JOIN htblemailtemplatespriorities ON htblemailtemplatespriorities.priority = htblpriorities.priority
                                                        WHERE htblemailtemplatespriorities.templateid = @p1", new IDbDataParameter[] { DB.NewDBParameter("@p1", dr["templateid"]) });
                string title = "";
                foreach (DataRow row in dataTable.Rows)
                {
                    if (title != "") title += ", ";
                    title += HttpUtility.HtmlEncode(row["name"]);
                }

                string value = "";
                int i = 0;

                foreach (DataRow row in dataTable.Rows)
                {
                    if (i == 3)
                    {
                        value += "<span>, ...</span>";
                        break;
                    }
                    i++;

                    if (value != "") value += "<span>, </span>";

                    value += "<span><span style=\"color: " + row["color"] + ";\">" + HttpUtility.HtmlEncode(row["name"]) + "</span></span>";
                }

                dr["priorities"] = "<div title=\"" + title + "\">" + value + "</div>";
            }

            dsTemplatesIncoming = DB.ExecuteDataset(@"SELECT htblemailtemplates.templateid, htblemailtemplates.name
                                            FROM htblemailtemplates WHERE outgoing=0", new IDbDataParameter[] { });

            dsRules = DB.ExecuteDataset("SELECT * FROM htblspecialrules ORDER BY sortorder ASC", new IDbDataParameter[] { });

            // The footer is sanitized first, so the cid rewriting below works on the sanitized
            // markup.
            string footer = Vereyon.Web.HtmlSanitizer.SanitizeHtml(dsSetup["footer"].ToString());
            // s accumulates the rewritten footer. i1 marks where the unprocessed part of orig
            // begins.
            string s = "", orig = footer, c_id = "";
            int i1 = 0, i2, i3, i4;
            // Each pass finds the next src="cid: at or after i1. The offset 9 used below is the
            // length of that marker, so i2 + 9 is where the content id starts.
            while ((i2 = orig.Substring(i1, orig.Length - i1).IndexOf("src=\"cid:")) > -1)
            {
                i2 = i2 + (i1);
                // i3 is the quote closing the content id, and i4 is the first ">" after the id.
                i3 = orig.Substring(i2 + 9).IndexOf('"') + i2 + 9;
                i4 = orig.Substring(i2 + 9).IndexOf(">") + i2 + 9;
                int i5 = orig.Substring(0, i4).LastIndexOf("alt=\"");
                string description = (i5 == -1 ? "" : orig.Substring(i5 + 5, orig.Substring(i5 + 5).IndexOf('"')));
                if (description == "") description = orig.Substring(i2 + 9, i3 - i2 - 9);

                c_id = "";
                try
                {
                    // This looks up the stored file uid for the content id among footer
                    // attachments whose userid is NULL. If no row matches, Rows[0] throws, the
                    // catch leaves c_id empty, and the URL ends with an empty fileuid.
                    c_id = DB.ExecuteDataset("select uid from htblfiles inner join htblfooterattachements on htblfooterattachements.fileid = htblfiles.fileid where htblfooterattachements.contentid = @p1 AND htblfooterattachements.userid IS NULL", new IDbDataParameter[] { DB.NewDBParameter("@p1", orig.Substring(i2 + 9, i3 - i2 - 9)) }).Rows[0][0].ToString();
                }
                catch { }

                // This copies orig from i1 up to and including src=" (i2 + 5), then appends the
                // action URL and a closing quote, dropping the cid:... text. For example, with
                // <img src="cid:logo"> and i1 = 0, i2 = 5, the output begins <img
                // src="../../helpdesk/...fileuid=" followed by the uid and a quote.
                s = s + orig.Substring(i1, i2 + 5 - i1) + "../../helpdesk/HelpdeskActions.aspx?action=getfooterattachement&fileuid=" + c_id + "\"";

                // Moving i1 past the original closing quote makes the next search start after this
                // source.
                i1 = i3 + 1;
            }
            // Whatever follows the last rewritten source is copied unchanged.
            s = s + orig.Substring(i1, orig.Length - i1);

            // The rewritten footer replaces the value in the setup row handed back through
            // dsSetup.
            dsSetup["footer"] = s;

            dsAutomaticClose = DB.ExecuteDataset("SELECT * FROM htblautomaticclose", new IDbDataParameter[] { });
            // Automatic-close rules get the same types and states summaries, keyed by autocloseid.
            // Their entries are wrapped in div elements instead of spans.
            dsAutomaticClose.Columns.Add("types");
            dsAutomaticClose.Columns.Add("states");
            foreach (DataRow dr in dsAutomaticClose.Rows)
            {
                DataTable dataTable = DB.ExecuteDataset("SELECT htbltickettypes.tickettypeid, htbltickettypes.typename, htbltickettypes.icon FROM htbltickettypes INNER JOIN htblautomaticclosetickettypes ON \r\n                         htbltickettypes.tickettypeid = htblautomaticclosetickettypes.tickettypeid WHERE htblautomaticclosetickettypes.autocloseid = @p1", new IDbDataParameter[] { DB.NewDBParameter("@p1", dr["autocloseid"]) });
                string s1 = "";
                foreach (DataRow row in dataTable.Rows)
                {
                    if (s1 != "") s1 += ", ";
                    s1 += HttpUtility.HtmlEncode(row["typename"]);
                }

                string s2 = "";
                int i = 0;

                foreach (DataRow row in dataTable.Rows)
                {
                    if (i == 3)
                    {
                        s2 += "<div>, ...</div>";
                        break;
                    }
                    i++;

                    if (s2 != "") s2 += "<div>, </div>";

                    s2 += "<div><div style=\"background: url('" + General.PathPrefix() + "helpdesk/icons/" + row["icon"] + "') 0px 0px no-repeat; padding-left: 18px; color: " + GARTATRO.Controllers.CacheController.GetItemFromCache(GARTATRO.Enums.CacheItem.TicketType, GARTATRO.Enums.TranslationAttribute.Color, row["tickettypeid"].ToString()) + ";\">" + HttpUtility.HtmlEncode(row["typename"]) + "</div></div>";
                }

                dr["types"] = "<div title=\"" + s1 + "\">" + s2 + "</div>";

                // dataTable is reused for the rule's states. s1 and s2 are reset so the type
                // summary does not leak into the states.
                dataTable = DB.ExecuteDataset("SELECT htblticketstates.ticketstateid, htblticketstates.statename, htblticketstates.color FROM htblticketstates INNER JOIN htblautomaticcloseticketstates ON \r\n                         htblticketstates.ticketstateid = htblautomaticcloseticketstates.ticketstateid WHERE htblautomaticcloseticketstates.autocloseid = @p1", new IDbDataParameter[] { DB.NewDBParameter("@p1", dr["autocloseid"]) });
                s1 = "";
                foreach (DataRow row in dataTable.Rows)
                {
                    if (s1 != "") s1 += ", ";
                    s1 += HttpUtility.HtmlEncode(row["statename"]);
                }

                s2 = "";
                i = 0;

                foreach (DataRow row in dataTable.Rows)
                {
                    if (i == 3)
                    {
                        s2 += "<div>, ...</div>";
                        break;
                    }
                    i++;

                    if (s2 != "") s2 += "<div>, </div>";

                    s2 += "<div><div style=\"color: " + row["color"] + ";\">" + HttpUtility.HtmlEncode(row["statename"]) + "</div></div>";
                }

                dr["states"] = "<div title=\"" + s1 + "\">" + s2 + "</div>";

            }
            // This lists each scan server's name with its mail server.
            scanservers = DB.ExecuteDataset("SELECT Servername, mailserver FROM tsysASServers", new IDbDataParameter[] { });
        }
    }
}
