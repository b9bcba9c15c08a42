// Stands in for the Lucene.Net 3.x API (Lucene.Net.Search: Query, TermQuery, BooleanQuery, Occur, MultiTermQuery, Filter,
// Sort, IndexSearcher, TopDocs, TopFieldDocs, ScoreDoc) and hands the work on to the Lucene.Net 4.8 queries and searcher.
extern alias L48;
using System;
using Lucene.Net.Documents;
using Lucene.Net.Index;
using Lucene.Net.Store;
using DirectoryReader = L48::Lucene.Net.Index.DirectoryReader;
using FieldInfos = L48::Lucene.Net.Index.FieldInfos;
using L48BooleanQuery = L48::Lucene.Net.Search.BooleanQuery;
using L48Filter = L48::Lucene.Net.Search.Filter;
using L48IndexReader = L48::Lucene.Net.Index.IndexReader;
using L48IndexSearcher = L48::Lucene.Net.Search.IndexSearcher;
using L48MultiTermQuery = L48::Lucene.Net.Search.MultiTermQuery;
using L48Occur = L48::Lucene.Net.Search.Occur;
using L48Query = L48::Lucene.Net.Search.Query;
using L48Sort = L48::Lucene.Net.Search.Sort;
using MultiFields = L48::Lucene.Net.Index.MultiFields;

namespace Lucene.Net.Search
{
    /// <summary>What a search looks for</summary>
    public abstract class Query
    {
        internal abstract L48Query L48 { get; }

        internal static Query Wrap(L48Query query)
        {
            return new WrappedQuery(query);
        }

        /// <summary>The query in primitive form, multi-term queries expanded to the terms of this index</summary>
        public Query Rewrite(IndexReader reader)
        {
            return Wrap(L48.Rewrite(reader.inner));
        }

        public override string ToString()
        {
            return L48.ToString();
        }

        sealed class WrappedQuery : Query
        {
            readonly L48Query query;

            internal WrappedQuery(L48Query query)
            {
                this.query = query;
            }

            internal override L48Query L48
            {
                get { return query; }
            }
        }
    }

    /// <summary>Documents holding a term</summary>
    public class TermQuery : Query
    {
        readonly L48::Lucene.Net.Search.TermQuery query;

        public TermQuery(Term t)
        {
            query = new L48::Lucene.Net.Search.TermQuery(t.ToL48());
        }

        internal override L48Query L48
        {
            get { return query; }
        }
    }

    public enum Occur
    {
        MUST,
        SHOULD,
        MUST_NOT
    }

    /// <summary>Combines queries: each clause must, should or must not match</summary>
    public class BooleanQuery : Query
    {
        readonly L48BooleanQuery query = new L48BooleanQuery();

        public static int MaxClauseCount
        {
            get { return L48BooleanQuery.MaxClauseCount; }
            set { L48BooleanQuery.MaxClauseCount = value; }
        }

        public void Add(Query query, Occur occur)
        {
            this.query.Add(query.L48, occur == Occur.MUST ? L48Occur.MUST : occur == Occur.SHOULD ? L48Occur.SHOULD : L48Occur.MUST_NOT);
        }

        internal override L48Query L48
        {
            get { return query; }
        }
    }

    /// <summary>Holds how wildcard, prefix and fuzzy queries are turned into term queries</summary>
    public abstract class MultiTermQuery : Query
    {
        /// <summary>A boolean query of the matching terms, each scored</summary>
        public static readonly RewriteMethod SCORING_BOOLEAN_QUERY_REWRITE = new RewriteMethod(L48MultiTermQuery.SCORING_BOOLEAN_QUERY_REWRITE);

        public sealed class RewriteMethod
        {
            internal readonly L48MultiTermQuery.RewriteMethod inner;

            internal RewriteMethod(L48MultiTermQuery.RewriteMethod inner)
            {
                this.inner = inner;
            }
        }
    }

    /// <summary>Restricts which documents a search may hand back</summary>
    public abstract class Filter
    {
        internal abstract L48Filter L48 { get; }
    }

    /// <summary>The order of hits</summary>
    public sealed class Sort
    {
        /// <summary>By score, best first</summary>
        public static readonly Sort RELEVANCE = new Sort(L48Sort.RELEVANCE);

        internal readonly L48Sort inner;

        Sort(L48Sort inner)
        {
            this.inner = inner;
        }
    }

    public class ScoreDoc
    {
        internal ScoreDoc(int doc)
        {
            Doc = doc;
        }

        /// <summary>Number of the document in the searcher's index</summary>
        public int Doc { get; private set; }
    }

    public class TopDocs
    {
        internal TopDocs(L48::Lucene.Net.Search.TopDocs docs)
        {
            ScoreDocs = Array.ConvertAll(docs.ScoreDocs, scoreDoc => new ScoreDoc(scoreDoc.Doc));
        }

        /// <summary>The hits, best first</summary>
        public ScoreDoc[] ScoreDocs { get; private set; }
    }

    public class TopFieldDocs : TopDocs
    {
        internal TopFieldDocs(L48::Lucene.Net.Search.TopFieldDocs docs) : base(docs)
        {
        }
    }

    /// <summary>Searches an index through a reader</summary>
    public sealed class IndexSearcher : IDisposable
    {
        readonly L48IndexReader reader;
        readonly L48IndexSearcher searcher;
        readonly bool closeReader;
        FieldInfos fieldInfos;

        /// <summary>Opens a reader of the index there, closed with this searcher</summary>
        public IndexSearcher(Directory path) : this(path, true)
        {
        }

        public IndexSearcher(Directory path, bool readOnly) : this(DirectoryReader.Open(path.inner), true)
        {
        }

        /// <summary>Searches through that reader; its owner closes it</summary>
        public IndexSearcher(IndexReader r) : this(r.inner, false)
        {
        }

        IndexSearcher(L48IndexReader reader, bool closeReader)
        {
            this.reader = reader;
            this.closeReader = closeReader;
            searcher = new L48IndexSearcher(reader);
        }

        /// <summary>The n best hits of the query, through the filter when there is one, in that order</summary>
        public TopFieldDocs Search(Query query, Filter filter, int n, Sort sort)
        {
            return new TopFieldDocs(searcher.Search(query.L48, filter == null ? null : filter.L48, n, sort.inner));
        }

        /// <summary>The stored fields of document i</summary>
        public Document Doc(int i)
        {
            if (fieldInfos == null) fieldInfos = MultiFields.GetMergedFieldInfos(reader);
            return Document.FromL48(searcher.Doc(i), reader, fieldInfos);
        }

        /// <summary>The reader it searches</summary>
        public IndexReader IndexReader
        {
            get { return new IndexReader((DirectoryReader)reader); }
        }

        public void Dispose()
        {
            if (closeReader) reader.Dispose();
        }
    }
}
