/*
 * Maintains a Lucene full-text index of ticket rows on disk under App_Data, with an optional
 * in-memory copy held in ASP.NET application state, and answers access-filtered searches over it.
 * IndexTickets, RemoveTickets, ClearIndex and OptimizeIndex change the disk index, then repeat the
 * same change on the RAM copy when the application value "HdLuceneRamReady" is 1. LoadRamIndex
 * rebuilds that copy from the disk documents. Search splits user text into terms and builds one
 * boolean query across the text fields plus visibility clauses; ToRows turns the hits into
 * DataRows keyed by ticket id, and HighlightRow marks the matched text with span tags. Several
 * methods cast "HdLuceneRamReady" to int or lock "lock_ClearIndexRecord" without null checks, so
 * both must be in application state before they run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Text.RegularExpressions;
using Lucene.Net.Index;
using Lucene.Net.Store;
using Version = Lucene.Net.Util.Version;
using System.Data;
using Lucene.Net.Search;
using Lucene.Net.Documents;
using Lucene.Net.QueryParsers;
using HtmlAgilityPack;
using GARTATRO;
using GARTATRO.Controllers;
using GARTATRO.Enums;

internal static class TicketSearchIndex
{
    /// <summary>
    /// The index folder sits under the application's base directory, so the index is shared by
    /// every request of this application.
    /// </summary>
    private static readonly string IndexPath = AppDomain.CurrentDomain.BaseDirectory + "App_Data/tickets_index";
    /// <summary>
    /// Upper bound on hits that Search collects from one query.
    /// </summary>
    private static readonly int MaxResults = 10001;
    /// <summary>
    /// Opened lazily by GetIndexDirectory and then reused for the life of the AppDomain.
    /// </summary>
    private static FSDirectory indexDirectory;
    /// <summary>
    /// On first use, the directory is opened and any existing write lock is cleared. A lock left
    /// behind by a process that ended without closing its writer would otherwise make every later
    /// IndexWriter constructor fail.
    /// </summary>
    private static FSDirectory GetIndexDirectory()
    {
        if (indexDirectory == null) {
            indexDirectory = FSDirectory.Open(new DirectoryInfo(IndexPath));
            if (IndexWriter.IsLocked(indexDirectory)) IndexWriter.Unlock(indexDirectory);
        }
        return indexDirectory;
    }
    /// <summary>
    /// The RAM index is created on first request and kept in application state, so every session
    /// searches and updates the same in-memory copy.
    /// </summary>
    private static RAMDirectory GetRamDirectory()
    {
        if (System.Web.HttpContext.Current.Application["HdLuceneRam"] == null) System.Web.HttpContext.Current.Application["HdLuceneRam"] = new RAMDirectory();
        return (RAMDirectory)System.Web.HttpContext.Current.Application["HdLuceneRam"];
    }
    /// <summary>
    /// Re-indexes every row of the table in two passes: first it deletes the old document for each
    /// ticket id, then it adds a fresh document per row. When create is true, opening the writer
    /// starts an empty index. Any exception closes the analyzer and writer before being rethrown.
    /// </summary>
    internal static void IndexTickets(DataTable tickets, bool create)
    {
        WhitespaceLowerCaseAnalyzer analyzer = new WhitespaceLowerCaseAnalyzer();
        IndexWriter writer = new IndexWriter(GetIndexDirectory(), analyzer, create, IndexWriter.MaxFieldLength.UNLIMITED);
        try { for (int row = 0; row < tickets.Rows.Count; row++) {
                Term term = new Term("ticketid", tickets.Rows[row]["ticketid"].ToString());
                TermQuery termQuery = new TermQuery(term);
                // All deletes are issued before any add, because a Lucene delete only removes
                // documents added before it. This replaces old versions without removing the new
                // ones.
                writer.DeleteDocuments(termQuery); } for (int index = 0; index < tickets.Rows.Count; index++) { // create and index new document
                Document document = new Document();
                // The unanalyzed ticketid field is added first so the exact TermQuery deletes can
                // match it. The column loop adds ticketid again as an analyzed field with boost 3,
                // and document.Get later returns this first value.
                document.Add(new Field("ticketid", tickets.Rows[index]["ticketid"].ToString(), Field.Store.YES, Field.Index.NOT_ANALYZED));
                // The four tick columns become numeric fields. Their cells must hold long values,
                // because the cast throws on any other type, including DBNull.
                foreach (DataColumn column in tickets.Columns) {
                    // add new index entry
                    if (column.ColumnName == "followupticks" || column.ColumnName == "dateticks" || column.ColumnName == "slaticks" || column.ColumnName == "updatedticks") { var numericField = new NumericField(column.ColumnName, Field.Store.YES, true).SetLongValue((long)tickets.Rows[index][column.ColumnName]); // add a field, not analyzed (not tokenized), stored in the index
                        numericField.Boost = 1f;
                        document.Add(numericField);
                        continue; }
                    // note1–note3 have their tags stripped and subject, agent and client names and
                    // emails are HTML-encoded; every other column is stored as its string form.
                    // All of these fields are stored and analyzed, for example "<p>Disk full</p>"
                    // indexes as the tokens "disk" and "full".
                    Field field = new Field(column.ColumnName, column.ColumnName == "note1" || column.ColumnName == "note2" || column.ColumnName == "note3" ? StripHtml(tickets.Rows[index][column.ColumnName].ToString()) : column.ColumnName == "subject" || column.ColumnName == "agentemail" || column.ColumnName == "agentname" || column.ColumnName == "clientemail" || column.ColumnName == "clientname" ? HttpUtility.HtmlEncode(tickets.Rows[index][column.ColumnName].ToString()) : tickets.Rows[index][column.ColumnName].ToString(), Field.Store.YES, Field.Index.ANALYZED);
                    // Relevance weighting: matches in ticketid and subject count three times,
                    // note3 twice, and everything else once.
                    switch (column.ColumnName) {
                        case "ticketid":
                        case "subject":
                            field.Boost = 3f;
                            break;
                        case "note3":
                            field.Boost = 2f;
                            break;
                        default:
                            field.Boost = 1f;
                            break;
                    }
                    document.Add(field);
                }
                writer.AddDocument(document);
                // While the RAM copy is live, each new document replaces its ticket there too. A
                // separate RAM writer is opened, with create false, and disposed for every row.
                if ((int)System.Web.HttpContext.Current.Application["HdLuceneRamReady"] == 1) {
                    IndexWriter ramWriter = new IndexWriter(GetRamDirectory(), analyzer, false, IndexWriter.MaxFieldLength.UNLIMITED);
                    try { ramWriter.DeleteDocuments(new TermQuery(new Term("ticketid", tickets.Rows[index]["ticketid"].ToString())));
                        ramWriter.AddDocument(document); } finally { ((IDisposable)(ramWriter)).Dispose(); }
                }
            }
        } catch { analyzer.Close();
            writer.Dispose();
            throw; }
        analyzer.Close();
        writer.Dispose();
    }
    /// <summary>
    /// Builds one BooleanQuery with a SHOULD clause per id, so a single delete removes all listed
    /// tickets. Exceptions are swallowed, but the analyzer and disk writer are still closed
    /// afterwards.
    /// </summary>
    internal static void RemoveTickets(int[] ticketIds)
    {
        WhitespaceLowerCaseAnalyzer analyzer = new WhitespaceLowerCaseAnalyzer();
        IndexWriter writer = new IndexWriter(GetIndexDirectory(), analyzer, false, IndexWriter.MaxFieldLength.UNLIMITED);
        try {
            var deleteQuery = new BooleanQuery();
            foreach (int ticketId in ticketIds) { Term term = new Term("ticketid", ticketId.ToString());
                TermQuery termQuery = new TermQuery(term);
                deleteQuery.Add(termQuery, Occur.SHOULD); } writer.DeleteDocuments(deleteQuery);
            { if ((int)System.Web.HttpContext.Current.Application["HdLuceneRamReady"] == 1) {
                    IndexWriter ramWriter = new IndexWriter(GetRamDirectory(), analyzer, false, IndexWriter.MaxFieldLength.UNLIMITED);
                    try { ramWriter.DeleteDocuments(deleteQuery); } finally { ((IDisposable)(ramWriter)).Dispose(); }
                }
            }
        } catch { }
        analyzer.Close();
        writer.Dispose();
    }
    /// <summary>
    /// Appends ids to the pending list under the shared lock. Concat builds a new list rather than
    /// changing the stored one, and duplicate ids are kept.
    /// </summary>
    internal static void QueueClearIndexRecords(int[] ids)
    {
        var ctx = System.Web.HttpContext.Current;
        lock (ctx.Application["lock_ClearIndexRecord"])
        {
            if (ctx.Application["ClearIndexRecord"] == null) { ctx.Application["ClearIndexRecord"] = new List<int>(ids); }
            else { ctx.Application["ClearIndexRecord"] = ((List<int>)ctx.Application["ClearIndexRecord"]).Concat(ids).ToList(); }
        }
    }
    /// <summary>
    /// Copies the pending ids and clears the slot under the same lock, so each queued id is handed
    /// out once. With nothing queued, the result is an empty list.
    /// </summary>
    internal static List<int> TakeClearIndexRecords()
    {
        var ctx = System.Web.HttpContext.Current;
        var ids = new List<int>();
        lock (ctx.Application["lock_ClearIndexRecord"])
        {
            if (ctx.Application["ClearIndexRecord"] != null)
            {
                ids = new List<int>((List<int>)ctx.Application["ClearIndexRecord"]);
                ctx.Application["ClearIndexRecord"] = null;
            }
        }
        return ids;
    }
    /// <summary>
    /// The writer is opened with create true, which already starts a new empty index. DeleteAll and
    /// the RAM clear follow. Any exception is reported as false instead of being thrown.
    /// </summary>
    internal static bool ClearIndex()
    {
        WhitespaceLowerCaseAnalyzer analyzer = new WhitespaceLowerCaseAnalyzer();
        IndexWriter writer = new IndexWriter(GetIndexDirectory(), analyzer, true, IndexWriter.MaxFieldLength.UNLIMITED);
        try { writer.DeleteAll();
            if ((int)System.Web.HttpContext.Current.Application["HdLuceneRamReady"] == 1) {
                IndexWriter ramWriter = new IndexWriter(GetRamDirectory(), analyzer, false, IndexWriter.MaxFieldLength.UNLIMITED);
                try { ramWriter.DeleteAll(); } finally { ((IDisposable)(ramWriter)).Dispose(); }
            }
        } catch { analyzer.Close();
            writer.Dispose();
            return false; }
        analyzer.Close();
        writer.Dispose();
        return true;
    }
    /// <summary>
    /// This IndexWriter constructor has no create flag, so it opens the existing index or creates
    /// one. Errors from optimizing either index are logged, not rethrown.
    /// </summary>
    internal static void OptimizeIndex()
    {
        WhitespaceLowerCaseAnalyzer analyzer = new WhitespaceLowerCaseAnalyzer();
        IndexWriter writer = new IndexWriter(GetIndexDirectory(), analyzer, IndexWriter.MaxFieldLength.UNLIMITED);
        try { writer.Optimize();
            if ((int)System.Web.HttpContext.Current.Application["HdLuceneRamReady"] == 1) {
                IndexWriter ramWriter = new IndexWriter(GetRamDirectory(), analyzer, false, IndexWriter.MaxFieldLength.UNLIMITED);
                try { ramWriter.Optimize(); } finally { ((IDisposable)(ramWriter)).Dispose(); }
            }
        } catch (Exception ex) { ErrorLogging.LogToFile(ex, ""); }
        analyzer.Close();
        writer.Dispose();
    }
    /// <summary>
    /// Parses the text as Lucene query syntax first. If that raises ParseException, it retries with
    /// every special character escaped, so input such as "a(b" becomes a literal search. A failure
    /// of the escaped parse propagates to the caller. Leading wildcards are enabled because Search
    /// builds patterns such as "?abc" and "*x5x*".
    /// </summary>
    private static Lucene.Net.Search.Query ParseQuery(string text, QueryParser parser)
    {
        parser.AllowLeadingWildcard = true;
        try { return parser.Parse(text.Trim()); } catch (ParseException) { return parser.Parse(QueryParser.Escape(text.Trim())); }
    }
    /// <summary>
    /// Returns an empty result when no index exists on disk. Otherwise it searches the RAM copy
    /// when that copy is marked ready, or a read-only searcher over the disk index.
    /// </summary>
    private static Dictionary<string, DataRow> Search(string[] terms, bool includeInternal, bool restrictAccess, int[] teamIds, string[] ticketTypeIds, WebUser user, string scope, bool reserved)
    {
        if (IndexReader.IndexExists(GetIndexDirectory()))
        {
            WhitespaceLowerCaseAnalyzer analyzer = new WhitespaceLowerCaseAnalyzer();
            IndexSearcher searcher = (int)System.Web.HttpContext.Current.Application["HdLuceneRamReady"] == 1 ? new IndexSearcher(GetRamDirectory()) : new IndexSearcher(GetIndexDirectory(), true);
            List<Document> @add = new List<Document>();
            // SCORING_BOOLEAN_QUERY_REWRITE expands each wildcard into one clause per matching
            // term, so the process-wide clause limit is raised to avoid TooManyClauses on broad
            // patterns.
            BooleanQuery.MaxClauseCount = 2147483646;
            try {
                string[] searchFields = { "agentemail", "agentname", "clientemail", "clientname", "note1", "note2", "note3", "subject", "subscribersdata", "ccusers" };
                List<string> fields = searchFields.ToList();
                // Without internal access, the internal note and subscriber data fields are never
                // searched.
                if (!includeInternal) {
                    fields.Remove("note2");
                    fields.Remove("subscribersdata");
                }
                BooleanQuery fullQuery = new BooleanQuery();
                WebUser currentUser;
                // An explicit user wins; otherwise the user is looked up by session id in the
                // cached WebUsers map, and currentUser stays null when the session is absent.
                if (user != null) {
                    currentUser = user;
                } else {
                    ((Dictionary<string, WebUser>)CacheController.GetFromCache(CacheItem.WebUsers)).TryGetValue(System.Web.HttpContext.Current.Session.SessionID, out currentUser);
                }
                // Collects SHOULD clauses for the caller's teams, ticket types, assigned agent and
                // subscriptions. It is only filled when both includeInternal and restrictAccess
                // are true.
                BooleanQuery accessQuery = new BooleanQuery();
                if (includeInternal) { if (restrictAccess) {
                        QueryParser accessParser;
                        Lucene.Net.Search.Query accessPart;
                        if (teamIds.Length > 0) {
                            accessParser = new QueryParser(Version.LUCENE_29, "teamid", analyzer);
                            accessParser.MultiTermRewriteMethod = MultiTermQuery.SCORING_BOOLEAN_QUERY_REWRITE;
                            accessParser.DefaultOperator = QueryParser.Operator.OR;
                            // Ids are joined with spaces and parsed with the OR operator. For
                            // example, teamIds {3, 7} gives "3 7", which becomes teamid:3 OR
                            // teamid:7.
                            string ids = "";
                            foreach (int teamId in teamIds) {
                                if (ids != "") ids += " ";
                                ids += teamId;
                            }
                            if (ids.Trim() != "") {
                                accessPart = ParseQuery(ids, accessParser);
                                accessQuery.Add(accessPart, Occur.SHOULD);
                            }
                        }
                        if (ticketTypeIds.Length > 0) {
                            accessParser = new QueryParser(Version.LUCENE_29, "tickettypeid", analyzer);
                            accessParser.MultiTermRewriteMethod = MultiTermQuery.SCORING_BOOLEAN_QUERY_REWRITE;
                            accessParser.DefaultOperator = QueryParser.Operator.OR;
                            string ids = "";
                            foreach (string ticketTypeId in ticketTypeIds) {
                                if (ids != "") ids += " ";
                                ids += ticketTypeId;
                            }
                            if (ids.Trim() != "") {
                                accessPart = ParseQuery(ids, accessParser);
                                accessQuery.Add(accessPart, Occur.SHOULD);
                            }
                        }
                        if (currentUser.IsAgent()) {
                            accessParser = new QueryParser(Version.LUCENE_29, "agentid", analyzer);
                            accessPart = ParseQuery(currentUser.AgentID.ToString(), accessParser);
                            accessQuery.Add(accessPart, Occur.SHOULD);
                            accessParser = new QueryParser(Version.LUCENE_29, "subscribers", analyzer);
                            // Subscriber ids are matched with x on both sides of the number. Agent
                            // 12 searches "*x12x*", which matches a value containing "x12x" but
                            // not one containing only "x112x".
                            accessPart = ParseQuery("*x" + currentUser.AgentID + "x*", accessParser);
                            accessQuery.Add(accessPart, Occur.SHOULD);
                        }
                    } }
                // Every term must match (MUST), but each term may match in any one of the searched
                // fields (SHOULD). For example, "disk full" requires both words, each somewhere in
                // the ticket.
                BooleanQuery all = new BooleanQuery();
                foreach (string term in terms) { BooleanQuery termQuery = new BooleanQuery();
                    foreach (string fieldName in fields) { BooleanQuery fieldQuery = new BooleanQuery();
                        QueryParser parser = new QueryParser(Version.LUCENE_29, fieldName, analyzer);
                        parser.MultiTermRewriteMethod = MultiTermQuery.SCORING_BOOLEAN_QUERY_REWRITE;
                        parser.DefaultOperator = QueryParser.Operator.OR;
                        Lucene.Net.Search.Query part = ParseQuery(term, parser);
                        fieldQuery.Add(part, Occur.SHOULD);
                        // For a one-word term containing "*", two phrase variants are added with
                        // only the first "*" replaced: by "?", and by a space. For example,
                        // foo*bar yields "foo?bar" and "foo bar".
                        if (term.Contains("*") && !term.Contains(" ")) { part = ParseQuery("\"" + new Regex("\\*").Replace(term, "?", 1) + "\"", parser);
                            fieldQuery.Add(part, Occur.SHOULD);
                            part = term.Contains("\"") ? ParseQuery(new Regex("\\*").Replace(term, " ", 1), parser) : ParseQuery("\"" + new Regex("\\*").Replace(term, " ", 1) + "\"", parser);
                            fieldQuery.Add(part, Occur.SHOULD); }
                        // For a quoted single word of at least three characters, variants allowing
                        // one extra character before, after or on both sides are added: "abc"
                        // gives ?abc, abc? and ?abc?. For an unquoted word, the variants are ?abc,
                        // abc* and ?abc*, which also allow any suffix.
                        if (!term.Contains(" ") && term.Replace("\"", "").Length >= 3 && term[0] == '"' && term[term.Length - 1] == '"') { part = ParseQuery("?" + term.Replace("\"", ""), parser);
                            fieldQuery.Add(part, Occur.SHOULD);
                            part = ParseQuery(term.Replace("\"", "") + "?", parser);
                            fieldQuery.Add(part, Occur.SHOULD);
                            part = ParseQuery("?" + term.Replace("\"", "") + "?", parser);
                            fieldQuery.Add(part, Occur.SHOULD); } else if (!term.Contains(" ") && term.Replace("\"", "").Length >= 3) { part = ParseQuery("?" + term.Replace("\"", ""), parser);
                            fieldQuery.Add(part, Occur.SHOULD);
                            part = ParseQuery(term.Replace("\"", "") + "*", parser);
                            fieldQuery.Add(part, Occur.SHOULD);
                            part = ParseQuery("?" + term.Replace("\"", "") + "*", parser);
                            fieldQuery.Add(part, Occur.SHOULD); }
                        // Under restricted access, an internal-note (note2) match only counts on
                        // tickets the access clauses allow. A hit in note2 alone cannot reveal a
                        // ticket the user may not otherwise see.
                        if (fieldName == "note2" && includeInternal != false && restrictAccess != false) { var internalQuery = new BooleanQuery();
                            internalQuery.Add(fieldQuery, Occur.MUST);
                            internalQuery.Add(accessQuery, Occur.MUST);
                            termQuery.Add(internalQuery, Occur.SHOULD); } else {
                            termQuery.Add(fieldQuery, Occur.SHOULD);
                        }
                    }
                    all.Add(termQuery, Occur.MUST);
                }
                fullQuery.Add(all, Occur.MUST);
                // Under restricted access, a ticket must also be visible to the user: it matches
                // the access clauses, or the user raised it (fromuserid), or the user appears in
                // userrelations.
                if (includeInternal) { if (restrictAccess) { var visibleQuery = new BooleanQuery();
                        visibleQuery.Add(accessQuery, Occur.SHOULD);
                        var userParser = new QueryParser(Version.LUCENE_29, "fromuserid", analyzer);
                        Lucene.Net.Search.Query userPart = ParseQuery(currentUser.UserID.ToString(), userParser);
                        visibleQuery.Add(userPart, Occur.SHOULD);
                        userParser = new QueryParser(Version.LUCENE_29, "userrelations", analyzer);
                        userPart = ParseQuery("*x" + currentUser.UserID + "x*", userParser);
                        visibleQuery.Add(userPart, Occur.SHOULD);
                        fullQuery.Add(visibleQuery, Occur.MUST); } }
                // Any non-agent with a non-zero UserID is limited to tickets they raised or are
                // related to, whatever the other flags say.
                if (currentUser != null && !currentUser.IsAgent() && currentUser.UserID != 0) {
                    var ownQuery = new BooleanQuery();
                    var ownParser = new QueryParser(Version.LUCENE_29, "fromuserid", analyzer);
                    Lucene.Net.Search.Query ownPart = ParseQuery(currentUser.UserID.ToString(), ownParser);
                    ownQuery.Add(ownPart, Occur.SHOULD);
                    ownParser = new QueryParser(Version.LUCENE_29, "userrelations", analyzer);
                    ownPart = ParseQuery("*x" + currentUser.UserID + "x*", ownParser);
                    ownQuery.Add(ownPart, Occur.SHOULD);
                    fullQuery.Add(ownQuery, Occur.MUST);
                }
                // Hits come back in relevance order, capped at MaxResults; ToRows keeps the first
                // document seen for each ticket id.
                TopFieldDocs topDocs = searcher.Search(fullQuery, null, MaxResults, Sort.RELEVANCE);
                foreach (ScoreDoc scoreDoc in topDocs.ScoreDocs) {
                    Document found = searcher.Doc(scoreDoc.Doc);
                    @add.Add(found);
                }

            } catch { analyzer.Close();
            searcher.Dispose();
            throw; }
            analyzer.Close();
            searcher.Dispose();
            return ToRows(@add);
        }
        return new Dictionary<string, DataRow>();
    }
    /// <summary>
    /// An empty string returns no results before any query is built.
    /// </summary>
    internal static Dictionary<string, DataRow> Search(string text, bool includeInternal, bool restrictAccess, int[] teamIds, string[] ticketTypeIds, WebUser user, string scope)
    {
        string[] strs = SplitSearchTerms(text);
        if (text.Length == 0) return new Dictionary<string, DataRow>();
        return Search(strs, includeInternal, restrictAccess, teamIds, ticketTypeIds, user, scope, false);
    }
    /// <summary>
    /// Normalises user text into Lucene-ready terms: "&amp;amp;" becomes "&amp;", and "%" is
    /// accepted as a wildcard by turning it into "*". Text containing a quote is split into quoted
    /// phrases and space-free runs; otherwise it is split on spaces.
    /// </summary>
    private static string[] SplitSearchTerms(string text)
    {
        if (string.IsNullOrEmpty(text)) return new string[0];
        text = text.Replace("&amp;", "&");
        text = text.Replace('%', '*');
        List<string> parts = new List<string>();
        if (text.Contains('"'))
            parts = Regex.Matches(text, "[\\\"].+?[\\\"]|[^ ]+").Cast<Match>().Select(EscapeMatch).ToList();
        else foreach (string word in text.Split(' ')) {
                int q;
                // This branch only runs when the text has no quote, so only words longer than two
                // characters are kept. For example, "ab 12 disk*" gives just disk*, with the
                // asterisk unescaped so it stays a wildcard.
                if (word.Length > 1 || int.TryParse(word, out q)) { if (text.IndexOf("\"") > -1 || word.Length > 2) if (word.IndexOf("*") == -1)
                            parts.Add(QueryParser.Escape(word));
                        else
                            parts.Add(QueryParser.Escape(word).Replace("\\*", "*"));
                }
            }
        List<string> result = new List<string>();
        for (int index = 0; index < parts.Count; index++) {
            // Each "**" pair collapses to "*", and terms that are only "*" or only a quote are
            // dropped, so a bare wildcard never becomes a match-everything term.
            parts[index] = parts[index].Replace("**", "*");
            if (parts[index] != "*" && parts[index] != "\"") result.Add(parts[index]);
        }
        return result.ToArray();
    }
    /// <summary>
    /// Converts the search terms into one regex alternation: quotes are removed, and each "*"
    /// becomes the inline case-insensitive flag (?i), so "disk*" matches just "disk".
    /// </summary>
    internal static DataRow HighlightRow(string text, DataRow row)
    {
        string[] terms = SplitSearchTerms(text);
        for (int index = 0; index < terms.Length; index++) terms[index] = terms[index].Replace("*", "(?i)").Replace("\"", "");
        // Agents see internal-note highlights only on tickets of their own teams, or where they
        // appear in the x-separated subscribers list. Non-agents, and agents missing from the
        // cache, never do.
        bool showInternal = GARTATRO.User.Current().IsAgent();
        if (showInternal) { var agent = GARTATRO.Controllers.AgentController.GetCachedAgent(GARTATRO.User.Current().AgentID);
            if (agent != null) {
                if (!agent.Teams.ContainsKey(int.Parse(row["teamid"].ToString())) && !agent.Teams.Any(x => x.Key == int.Parse(row["teamid"].ToString())))
                    showInternal = row["subscribers"].ToString().Split(new string[] { "x" }, StringSplitOptions.RemoveEmptyEntries).Contains(agent.AgentID.ToString());
            } else showInternal = false;
        }
        // For example, the terms disk and full give the pattern "disk|full".
        string pattern = string.Join("|", terms);
        // The notes are flattened to text and joined (note1, note3, then note2 when allowed) so
        // that one snippet can be cut from them. Subject and names are highlighted in full
        // instead.
        string notes = StripHtml(row["note1"].ToString()) + StripHtml(row["note3"].ToString()) + (showInternal ? StripHtml(row["note2"].ToString()) : "");
        row["noteHighlight"] = HighlightText(pattern, notes, false);
        row["subject"] = HighlightText(pattern, row["subject"].ToString(), true);
        row["clientname"] = HighlightText(pattern, row["clientname"].ToString(), true);
        row["agentname"] = HighlightText(pattern, row["agentname"].ToString(), true);
        return row;
    }
    /// <summary>
    /// With whole false, the text is cut down to a snippet around the first match and is empty when
    /// nothing matches. The result is then passed through HighlightHtml to mark every match. Any
    /// exception is logged and the result becomes "".
    /// </summary>
    private static string HighlightText(string pattern, string text, bool whole)
    {
        try
        {
            if (!whole)
            {
                var c = Regex.Matches(text, pattern, RegexOptions.IgnoreCase);
                if (c.Count > 0)
                {
                    // For example, a 3-character match at index 50 gives ps=20 and pe=153, so the
                    // snippet is text[20..50), the wrapped match, then up to 100 following
                    // characters ending at pe or at the end of the text.
                    int st = text.IndexOf(c[0].Value, StringComparison.InvariantCulture);
                    int ps = st - 30;
                    int pe = st + 100 + c[0].Value.Length;
                    text = text.Substring(ps < 0 ? 0 : ps, ps < 0 ? 30 + ps : 30)
                        + "<span style=\"background:#E1DFE0;\">"
                        + c[0].Value
                        + "</span>"
                        + ((st + c[0].Value.Length + 1 > text.Length ? "" : text.Substring(st + c[0].Value.Length, (pe +1  > text.Length ? text.Length : pe) - (st + c[0].Value.Length))));

                }
                else
                    text = "";
            }
            if (!string.IsNullOrEmpty(text))
                text = HighlightHtml(text, pattern);
        }
        catch (Exception e1) { text = ""; ErrorLogging.LogToFile(e1); }
        return text;
    }
    /// <summary>
    /// Parses the text as HTML so that only text nodes are rewritten, then returns the rebuilt
    /// markup.
    /// </summary>
    private static string HighlightHtml(string html, string pattern)
    {
        int depth = 0;
        HtmlDocument document = new HtmlDocument();
        document.LoadHtml(html);
        HighlightNode(document.DocumentNode, pattern, ref depth);
        return document.DocumentNode.InnerHtml;
    }
    /// <summary>
    /// Wraps each regex match in a text node longer than one character in a highlight span. Text
    /// nodes already inside a span are skipped, so the snippet match added by HighlightText is not
    /// wrapped twice.
    /// </summary>
    private static void HighlightNode(HtmlNode node, string pattern, ref int depth)
    {
        if (depth > 10) return;
        if (!node.HasChildNodes) { if (node.ParentNode == null || node.ParentNode.Name != "span") { if (node.InnerHtml.Length > 1) { MatchCollection x = Regex.Matches(node.InnerHtml, pattern, RegexOptions.IgnoreCase);
                    int offset = 0;
                    for (int g = 0; g < x.Count; g++) { int s = x[g].Index;
                        node.InnerHtml = (s > 0 ? node.InnerHtml.Substring(0, s + offset) : "") + "<span style=\"background:#E1DFE0;\">" + x[g].Value + "</span>" + node.InnerHtml.Substring(s + offset + x[g].Value.Length, node.InnerHtml.Length - s - offset - x[g].Value.Length);
                        // Each insertion lengthens the string by the 34-character opening tag plus
                        // the 7-character "</span>". Later match indexes, taken from the original
                        // string, are shifted by 41 per earlier match.
                        offset += 41;
                    }
                    return;
                } } }
        // Children are walked from last to first, because highlighting a child replaces its markup
        // and can change the child list.
        for (int h = node.ChildNodes.Count - 1; h >= 0; h--) { HighlightNode(node.ChildNodes[h], pattern, ref depth); }
    }
    internal static Dictionary<string, DataRow> GetAllTickets()
    {
        return ToRows(GetAllDocuments());
    }
    /// <summary>
    /// Returns an empty list when the index folder holds no files. Otherwise it walks the reader's
    /// TermDocs and loads each document through a separate searcher, closing all three afterwards.
    /// </summary>
    internal static List<Document> GetAllDocuments()
    {
        if (!System.IO.Directory.GetFiles(IndexPath).Any()) return new List<Document>();
        IndexSearcher searcher = new IndexSearcher(GetIndexDirectory(), false);
        IndexReader reader = IndexReader.Open(GetIndexDirectory(), false);
        List<Document> documents = new List<Document>();
        TermDocs termDocs = reader.TermDocs();
        while (termDocs.Next()) {
            documents.Add(searcher.Doc(termDocs.Doc));
        }
        termDocs.Dispose();
        reader.Dispose();
        searcher.Dispose();
        return documents;
    }
    /// <summary>
    /// The stored fields that ToRows copies into columns. Fields outside this list, such as the
    /// tick values, are not returned.
    /// </summary>
    private static List<string> GetFieldNames()
    {
        string[] names = new[] { "agentemail", "agentid", "agentname", "agentuserdomain", "agentuserid", "agentusername", "ccusers", "clientemail", "clientname", "clientuserdomain", "clientusername", "fromuserid", "note1", "note2", "note3", "notemakers", "subject", "subscribers", "subscribersdata", "teamid", "ticketid", "tickettypeid", "userrelations" };
        return names.ToList();
    }
    /// <summary>
    /// Builds string columns for each field name plus noteHighlight, which HighlightRow fills
    /// later. Each Get returns the first stored value, so the unanalyzed ticketid is used as the
    /// key. Repeated ticket ids keep only the first document.
    /// </summary>
    private static Dictionary<string, DataRow> ToRows(List<Document> documents)
    {
        List<string> fieldNames = GetFieldNames();
        int highlightIndex = fieldNames.Count;
        var table = new DataTable();
        foreach (string name in fieldNames)
            table.Columns.Add(name, typeof(string));
        table.Columns.Add("noteHighlight", typeof(string));
        var rows = new Dictionary<string, DataRow>();
        foreach (Document document in documents) {
            var row = table.NewRow();
            for (int column = 0; column < table.Columns.Count; column++) {
                row[column] = document.Get(table.Columns[column].ColumnName);
            }
            if (!rows.ContainsKey(row["ticketid"].ToString())) {
                row[highlightIndex] = document.Get("noteHighlight");
                rows.Add(row["ticketid"].ToString(), row);
            }
        }
        return rows;
    }
    /// <summary>
    /// Opens the index folder with a SimpleFSLockFactory and forcibly releases the writer lock,
    /// independent of the cached directory.
    /// </summary>
    internal static void UnlockIndex()
    {
        DirectoryInfo info = new DirectoryInfo(IndexPath);
        FSDirectory directory = FSDirectory.Open(info, new SimpleFSLockFactory(info));
        IndexWriter.Unlock(directory);
    }
    /// <summary>
    /// Replaces each tag with a space, using a non-greedy match across lines, then encodes any
    /// leftover angle brackets; null gives "". For example, "a&lt;b&gt;c&lt;/b&gt; x&lt;y" becomes
    /// "a c  x&amp;lt;y".
    /// </summary>
    private static string StripHtml(string text)
    {
        if (text == null) return "";
        string stripped = Regex.Replace(text, "<.*?>", " ", RegexOptions.Singleline);
        return stripped.Replace("<", "&lt;").Replace(">", "&gt;");
    }
    /// <summary>
    /// Recreates the RAM index from scratch and copies every disk document into it, disposing the
    /// writer and analyzer even on failure.
    /// </summary>
    internal static void LoadRamIndex()
    {
        WhitespaceLowerCaseAnalyzer analyzer = new WhitespaceLowerCaseAnalyzer();
        try
        {
            IndexWriter writer = new IndexWriter(GetRamDirectory(), analyzer, true, IndexWriter.MaxFieldLength.UNLIMITED);
            try
            {
                List<Document> documents = GetAllDocuments();
                foreach (Document document in documents)
                {
                    writer.AddDocument(document);
                }
            }
            finally { ((IDisposable)(writer)).Dispose(); }
        }
        finally { ((IDisposable)(analyzer)).Dispose(); }
    }
    /// <summary>
    /// A quoted match longer than two characters has only its inside escaped, so it stays a phrase:
    /// "a+b" in quotes becomes "a\+b" in quotes. Anything else is escaped whole.
    /// </summary>
    private static string EscapeMatch(Match match)
    {
        return match.Value.Length > 2 && match.Value.Substring(0, 1) == "\"" && match.Value.Substring(match.Value.Length - 1) == "\"" ? "\"" + QueryParser.Escape(match.Value.Substring(1, match.Value.Length - 2)) + "\"" : QueryParser.Escape(match.Value);
    }
    /// <summary>
    /// Splits text on whitespace and lowercases it, without stemming or stop words. Indexing and
    /// query parsing both use it, so matching ignores case but punctuation stays part of each
    /// token.
    /// </summary>
    public sealed class WhitespaceLowerCaseAnalyzer : Lucene.Net.Analysis.Analyzer
    {
        public override Lucene.Net.Analysis.TokenStream TokenStream(string fieldName, TextReader reader)
        {
            Lucene.Net.Analysis.TokenStream c = null;
            c = new Lucene.Net.Analysis.WhitespaceTokenizer(reader);
            c = new Lucene.Net.Analysis.LowerCaseFilter(c); 
            return c;
        }
    }

}
