using ICSharpCode.SharpZipLib.Zip;
using Lucene.Net.Analysis;
using Lucene.Net.Analysis.Standard;
using Lucene.Net.Documents;
using Lucene.Net.Index;
using Lucene.Net.QueryParsers;
using Lucene.Net.Search;
using Lucene.Net.Search.Highlight;
using Lucene.Net.Store;
using Lucene.Net.Util;
using GARTATRO;
using GARTATRO.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.IO;
using System.Data;

internal static class KBLucene
{
    #region Global

    #region Lucene lang field naming scheme

    //This naming scheme must be used if you add more langauges so all fields are index correcttly
    //
    //Name                                       Message                                       
    //0 - named 'name0'                          0 - named 'message0'                          
    //1 - named 'name1'                          1 - named 'message1'                          
    //2 - named 'name2'                          2 - named 'message2'                          
    //3 - named 'name3'                          3 - named 'message3'
    //etc...


    #endregion

    /// <summary>
    ///  Kb index lucene directory
    /// </summary>
    private static FSDirectory kbIndexDir;
    /// <summary>
    /// A system path to where the KB Article search index is saved
    /// </summary>
    readonly static string kbSearchFolder = AppDomain.CurrentDomain.BaseDirectory + "App_Data/kbs_index";
    /// <summary>
    /// Maximum number of documents returned by a search
    /// </summary>
    readonly static int luceneWritePerformance = 100000;

    /// <summary>
    /// Returns or creates a new KBSearch index directory. Will unlock the KBsearch folder if locked
    /// </summary>
    /// <returns></returns>
    static FSDirectory KBIndex()
    {
        if (kbIndexDir == null)
        {
            kbIndexDir = FSDirectory.Open(new DirectoryInfo(kbSearchFolder));
            if (IndexWriter.IsLocked(kbIndexDir)) IndexWriter.Unlock(kbIndexDir);
        }
        return kbIndexDir;
    }

    /// <summary>
    /// Strip html tags from string
    /// </summary>
    /// <param name="data"></param>
    /// <returns></returns>
    static string StripHTML(string data)
    {
        if (data == null) return "";
        return System.Text.RegularExpressions.Regex.Replace(data, "<.*?>", " ");
    }

    #endregion

    #region Indexing

    /// <summary>
    /// Index KB Articles - NOTE: All Kb Articles passed in must be English in Name & Message field
    /// It will attempt to index any translation if availble
    /// </summary>
    /// <param name="kbsToIndex">KB Article list to index. Uses KBArticleID as the key</param>
    /// <param name="create">Create a new index. Pass false to append docs to the index.</param>
    internal static void IndexKBs(Dictionary<int, KBArticle> kbsToIndex, bool create)
    {
        Document doc;
        IndexWriter writer;
        Analyzer analyzer = new StandardAnalyzer(Lucene.Net.Util.Version.LUCENE_29);

        #region Set IndexWriter properties

        writer = new IndexWriter(KBIndex(), analyzer, create, IndexWriter.MaxFieldLength.UNLIMITED);
        #endregion

        try
        {
            foreach (var KBArticles in kbsToIndex)
            {
                var query = new TermQuery(new Term("kbid", KBArticles.Value.KBArticleID.ToString()));
                writer.DeleteDocuments(query);

                doc = new Document();
                doc.Add(new Field("kbid", KBArticles.Value.KBArticleID.ToString(), Field.Store.YES, Field.Index.NOT_ANALYZED));

                doc.Add(new Field("name1", StripHTML(KBArticles.Value.Name), Field.Store.YES, Field.Index.ANALYZED));
                doc.Add(new Field("message1", StripHTML(KBArticles.Value.Message), Field.Store.YES, Field.Index.ANALYZED, Field.TermVector.WITH_POSITIONS_OFFSETS)); //Term vector is used for highlights

                foreach (GARTATRO.Enums.Language lang in Enum.GetValues(typeof(GARTATRO.Enums.Language)))
                {
                    doc.Add(new Field("name" + (int)lang,
                        StripHTML(KBArticles.Value.GetNameTranslation(lang)),
                        Field.Store.YES,
                        Field.Index.ANALYZED));

                    doc.Add(new Field("message" + (int)lang,
                        StripHTML(KBArticles.Value.GetMessageTranslation(lang)),
                        Field.Store.YES,
                        Field.Index.ANALYZED,
                        Field.TermVector.WITH_POSITIONS_OFFSETS)); //Term vector is used for highlights
                }

                doc.Add(new Field("categoryid",
                  KBArticles.Value.Category.KBCatergoryID.ToString(),
                  Field.Store.YES,
                  Field.Index.ANALYZED));

                writer.AddDocument(doc);
            }

        }
        catch
        {
            analyzer.Close();
            writer.Dispose();
            throw;
        }

        analyzer.Close();
        writer.Dispose();
    }

    /// <summary>
    /// Remove a KB Article from the index
    /// </summary>
    /// <param name="kbid">KB Article ID as a string</param>
    internal static void RemoveFromIndex(string kbid)
    {
        var analyzer = new StandardAnalyzer(Lucene.Net.Util.Version.LUCENE_29);
        var writer = new IndexWriter(KBIndex(), analyzer, false, IndexWriter.MaxFieldLength.UNLIMITED);

        try
        {
            var query = new TermQuery(new Term("kbid", kbid));
            writer.DeleteDocuments(query);
        }
        catch (Exception)
        {
        }
        analyzer.Close();
        writer.Dispose();
    }

    /// <summary>
    /// Delete the entire KB Article index
    /// </summary>
    /// <returns></returns>
    internal static bool DeleteIndex()
    {
        var analyzer = new StandardAnalyzer(Lucene.Net.Util.Version.LUCENE_29);
        var writer = new IndexWriter(KBIndex(), analyzer, true, IndexWriter.MaxFieldLength.UNLIMITED);
        try
        { writer.DeleteAll(); }
        catch (Exception)
        {
            analyzer.Close();
            writer.Dispose();
            return false;
        }
        analyzer.Close();
        writer.Dispose();
        return true;
    }

    /// <summary>
    /// Optimize the index. This ibe officially deprecated but still usefull
    /// </summary>
    internal static void OptimizeIndex()
    {
        var analyzer = new StandardAnalyzer(Lucene.Net.Util.Version.LUCENE_29);
        var writer = new IndexWriter(KBIndex(), analyzer, IndexWriter.MaxFieldLength.UNLIMITED);

        try { writer.Optimize(); }
        catch (Exception e)
        {
            GARTATRO.ErrorLogging.LogToFile(e, "");
        }
        analyzer.Close();
        writer.Dispose();
    }

    #endregion

    #region Indexing Helpers

    /// <summary>
    /// Build a query to parse the KB Article
    /// </summary>
    /// <param name="searchString"></param>
    /// <param name="parser"></param>
    /// <returns></returns>
    static Query BuildQuery(string searchString, QueryParser parser)
    {
        parser.AllowLeadingWildcard = true;
        try
        {
            return parser.Parse(searchString.Trim());
        }
        catch (ParseException) //Probably a bug. We asusme syntax error and scape the entire string to allow the search to continue.
        {
            return parser.Parse(QueryParser.Escape(searchString.Trim()));
        }
    }

    /// <summary>
    /// Run a query against the index
    /// </summary>
    /// <param name="queryItems"></param>
    /// <returns></returns>
    static DataTable QueryIndex(string[] queryItems)
    {
        if (IndexReader.IndexExists(KBIndex()))
        {
            Document doc;
            var analyzer = new StandardAnalyzer(Lucene.Net.Util.Version.LUCENE_29);
            var searcher = new IndexSearcher(IndexReader.Open(KBIndex(), true));
            List<string> configuredLangFields;
            BooleanQuery q;
            QueryParser qParser;
            Highlighter highlighter;
            IndexReader reader = IndexReader.Open(KBIndex(), true);
            List<Document> kbsFound = new List<Document>();

            BooleanQuery.MaxClauseCount = 2147483646; //Allow a very large number of clause. We will make sure this never happens by paring the query string

            try
            {
                configuredLangFields = new List<string>();
                configuredLangFields.Add("name" + (int)User.Current().Lang);
                configuredLangFields.Add("message" + (int)User.Current().Lang);

                
                //Combine queryItems into a single query     

                q = new BooleanQuery();
                BooleanQuery combinedQ;
                foreach (var queryItem in queryItems)
                {
                    combinedQ = new BooleanQuery();

                    foreach (string fieldName in configuredLangFields)
                    {
                        qParser = new QueryParser(Lucene.Net.Util.Version.LUCENE_29, fieldName, analyzer);
                        qParser.MultiTermRewriteMethod = MultiTermQuery.SCORING_BOOLEAN_QUERY_REWRITE;
                        qParser.DefaultOperator = QueryParser.Operator.OR;
                        Query fieldQ = BuildQuery(queryItem, qParser);
                        combinedQ.Add(fieldQ, Occur.SHOULD);
                    }

                    q.Add(combinedQ, Occur.MUST);
                }

                Query rew = q.Rewrite(reader);
                var docs = searcher.Search(q, null, luceneWritePerformance, Sort.RELEVANCE);
                SimpleHTMLFormatter formatter = new SimpleHTMLFormatter("<span style=\"background:#E1DFE0;\">", "</span>");
                var scorer = new QueryScorer(rew);
                var fragmenter = new SimpleFragmenter(100);
                highlighter = new Highlighter(formatter, scorer);
                highlighter.TextFragmenter = fragmenter;
                foreach (var filteredDoc in docs.ScoreDocs)
                {
                    doc = searcher.Doc(filteredDoc.Doc);
                    using (StringReader tReader = new StringReader(doc.Get("message" + (int)User.Current().Lang)))
                    {
                        var stream = analyzer.TokenStream("", tReader);
                        var bestFragments = highlighter.GetBestFragments(stream, doc.Get("message" + (int)User.Current().Lang), 1, "...");
                        doc.Add(new Field("Highlight", bestFragments, Field.Store.YES, Field.Index.ANALYZED));
                        stream.Dispose();
                    }

                    using (StringReader tReader = new StringReader(doc.Get("name" + (int)User.Current().Lang)))
                    {
                        var stream = analyzer.TokenStream("", tReader);
                        var bestFragments = highlighter.GetBestFragments(stream, doc.Get("name" + (int)User.Current().Lang), 1, "...");
                        doc.Add(new Field("HighlightName", bestFragments, Field.Store.YES, Field.Index.ANALYZED));
                        stream.Dispose();
                    }

                    kbsFound.Add(doc);
                }
            }
            catch (Exception e)
            {
                GARTATRO.ErrorLogging.LogToFile(e, "");
            }
            reader.Dispose();
            analyzer.Close();
            searcher.IndexReader.Dispose();
            searcher.Dispose();
            return BuildReturnDataTable(kbsFound);
        }
        return new DataTable();
    }

    /// <summary>
    /// Build the return data table from all matching Documents from a query
    /// </summary>
    /// <param name="kbsFound"></param>
    /// <returns></returns>
    static DataTable BuildReturnDataTable(List<Document> kbsFound)
    {
        DataTable results;
        int i;
        DataRow resultRow;

        List<string> fields = GetIndexedFields();
        int normalFieldCount = fields.Count;

        results = new DataTable();

        foreach (var fieldName in fields)
            results.Columns.Add(fieldName, typeof(String));

        results.Columns.Add("Highlight", typeof(String));
        results.Columns.Add("HighlightName", typeof(String));

        foreach (var kbDoc in kbsFound)
        {
            resultRow = results.NewRow();
            for (i = 0; i < results.Columns.Count; i++)
                resultRow[i] = kbDoc.Get(results.Columns[i].ColumnName);

            resultRow[normalFieldCount] = "..." + kbDoc.Get("Highlight") + "...";
            resultRow[normalFieldCount + 1] = kbDoc.Get("HighlightName");

            results.Rows.Add(resultRow);
        }

        return results;
    }

    internal static void UnlockIndex()
    {
        DirectoryInfo directory = new DirectoryInfo(kbSearchFolder);
        FSDirectory indexDirectory = FSDirectory.Open(directory, new SimpleFSLockFactory(directory));
        IndexWriter.Unlock(indexDirectory);
    }

    /// <summary>
    /// Query the index
    /// </summary>
    /// <param name="searchString"></param>
    /// <returns></returns>
    internal static DataTable DoSearch(string searchString)
    {
        if (string.IsNullOrEmpty(searchString))
            return new DataTable();

        #region Replace special chars
        string[] charsToReplace = { @"\", "+", "-", "&", "|", "!", "(", ")", "{", "}", "[", "]", "^", "~", "*", "?", ":", "/" };
        foreach (string c in charsToReplace)
            searchString = searchString.Replace(c, " ");

        #endregion

        int position;
        int firstMatch;
        string prematchString;
        List<string> searchItems = new List<string>();
        int secondMatch;
        int parsedNumber;
        #region build query string from phrases and terms

        position = 0;
        prematchString = "";
        while ((firstMatch = searchString.Substring(position, searchString.Length - position).IndexOf("\"")) > -1)
        {
            if ((secondMatch = searchString.Substring(firstMatch + position + 1, searchString.Length - firstMatch - position - 1).IndexOf("\"")) <= -1)
                break;

            //Handle everythin which came before this match
            prematchString = searchString.Substring(position, firstMatch).Trim();

            if (prematchString != "")
            {
                foreach (string matchItem in prematchString.Split(' '))
                {
                    if (matchItem.Length > 1 || Int32.TryParse(matchItem, out parsedNumber))
                        searchItems.Add("*" + matchItem + "*");
                }
            }


            //Handle the current match
            searchItems.Add(searchString.Substring(firstMatch + position, secondMatch + 2) + "~3");

            position = position + firstMatch + secondMatch + 2;
        }

        //Handle everything until the end of the string

        prematchString = searchString.Substring(position, searchString.Length - position).Trim();
        if (prematchString != "" && searchString[searchString.Length - 1] != '"')
        {
            foreach (string matchItem in prematchString.Split(' '))
            {
                if (matchItem.Length > 1 || Int32.TryParse(matchItem, out parsedNumber))
                {
                    if (searchString.IndexOf("\"") > -1 || matchItem.Length > 2) //Check to see if the user is searching for a phrase or single term
                        searchItems.Add("*" + matchItem + "*");
                }
            }
        }
        #endregion

        return QueryIndex(searchItems.ToArray());
    }

    #region Get Indexed Field

    /// <summary>
    /// Used only to help build the proper return data table structure with runtime columns
    /// </summary>
    /// <returns></returns>
    static List<string> GetIndexedFields()
    {
        IndexReader r = IndexReader.Open(KBIndex(), false);
        TermEnum t = r.Terms();

        List<string> fields = new List<string>();
        while (t.Next())
            fields.Add(t.Term.Field);
        fields = fields.Distinct().ToList();
        t.Dispose();
        r.Dispose();
        return fields;
    }

    #endregion
    #endregion
}
