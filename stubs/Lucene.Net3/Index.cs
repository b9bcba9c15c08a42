// Stands in for the Lucene.Net 3.x API (Lucene.Net.Index: Term, IndexWriter, IndexReader, TermEnum, TermDocs) and hands
// the work on to Lucene.Net 4.8 (IndexWriter with an IndexWriterConfig, DirectoryReader, MultiFields).
extern alias L48;
using System;
using System.Collections.Generic;
using Lucene.Net.Analysis;
using Lucene.Net.Documents;
using Lucene.Net.Search;
using Lucene.Net.Store;
using DirectoryReader = L48::Lucene.Net.Index.DirectoryReader;
using Fields = L48::Lucene.Net.Index.Fields;
using IBits = L48::Lucene.Net.Util.IBits;
using IndexWriterConfig = L48::Lucene.Net.Index.IndexWriterConfig;
using L48IndexWriter = L48::Lucene.Net.Index.IndexWriter;
using L48Term = L48::Lucene.Net.Index.Term;
using LuceneVersion = L48::Lucene.Net.Util.LuceneVersion;
using MultiFields = L48::Lucene.Net.Index.MultiFields;
using OpenMode = L48::Lucene.Net.Index.OpenMode;
using TermsEnum = L48::Lucene.Net.Index.TermsEnum;

namespace Lucene.Net.Index
{
    /// <summary>A word of a field</summary>
    public sealed class Term
    {
        readonly string fieldName;
        readonly string termText;

        public Term(string fld, string txt)
        {
            fieldName = fld;
            termText = txt;
        }

        public string Field
        {
            get { return fieldName; }
        }

        public string Text
        {
            get { return termText; }
        }

        internal L48Term ToL48()
        {
            return new L48Term(fieldName, termText);
        }
    }

    /// <summary>Adds and deletes documents of an index; Dispose commits and releases the write lock</summary>
    public sealed class IndexWriter : IDisposable
    {
        /// <summary>How many terms of a field are indexed: 4.8 indexes them all</summary>
        public sealed class MaxFieldLength
        {
            public static readonly MaxFieldLength UNLIMITED = new MaxFieldLength();

            MaxFieldLength()
            {
            }
        }

        readonly L48IndexWriter inner;

        /// <summary>create: a new empty index in place of any there; else the index there must exist</summary>
        public IndexWriter(Directory d, Analyzer a, bool create, MaxFieldLength mfl)
            : this(d, a, create ? OpenMode.CREATE : OpenMode.APPEND)
        {
        }

        /// <summary>The index there, created first if there is none</summary>
        public IndexWriter(Directory d, Analyzer a, MaxFieldLength mfl)
            : this(d, a, OpenMode.CREATE_OR_APPEND)
        {
        }

        IndexWriter(Directory d, Analyzer a, OpenMode mode)
        {
            inner = new L48IndexWriter(d.inner, new IndexWriterConfig(LuceneVersion.LUCENE_48, a.L48) { OpenMode = mode });
        }

        public static bool IsLocked(Directory directory)
        {
            return L48IndexWriter.IsLocked(directory.inner);
        }

        public static void Unlock(Directory directory)
        {
            L48IndexWriter.Unlock(directory.inner);
        }

        public void AddDocument(Document doc)
        {
            inner.AddDocument(doc.ToL48());
        }

        public void DeleteDocuments(Query query)
        {
            inner.DeleteDocuments(query.L48);
        }

        public void DeleteAll()
        {
            inner.DeleteAll();
        }

        /// <summary>Merges the index into one segment</summary>
        public void Optimize()
        {
            inner.ForceMerge(1);
        }

        public void Dispose()
        {
            inner.Dispose();
        }
    }

    /// <summary>A read-only view of an index as it was committed when opened</summary>
    public sealed class IndexReader : IDisposable
    {
        internal readonly DirectoryReader inner;

        internal IndexReader(DirectoryReader inner)
        {
            this.inner = inner;
        }

        /// <summary>4.8 readers are always read-only</summary>
        public static IndexReader Open(Directory directory, bool readOnly)
        {
            return new IndexReader(DirectoryReader.Open(directory.inner));
        }

        public static bool IndexExists(Directory directory)
        {
            return DirectoryReader.IndexExists(directory.inner);
        }

        /// <summary>All terms, by field name then text; call Next before the first</summary>
        public TermEnum Terms()
        {
            return new TermEnum(MultiFields.GetFields(inner));
        }

        /// <summary>Unpositioned: Next steps through every document that is not deleted</summary>
        public TermDocs TermDocs()
        {
            return new TermDocs(MultiFields.GetLiveDocs(inner), inner.MaxDoc);
        }

        public void Dispose()
        {
            inner.Dispose();
        }
    }

    /// <summary>Steps through the terms of an index</summary>
    public sealed class TermEnum : IDisposable
    {
        readonly Fields fields;
        readonly IEnumerator<string> fieldNames;
        string field;
        TermsEnum terms;

        internal TermEnum(Fields fields)
        {
            this.fields = fields;
            if (fields != null) fieldNames = fields.GetEnumerator();
        }

        public Term Term { get; private set; }

        public bool Next()
        {
            while (true)
            {
                if (terms != null && terms.MoveNext())
                {
                    Term = new Term(field, terms.Term.Utf8ToString());
                    return true;
                }
                if (fieldNames == null || !fieldNames.MoveNext())
                {
                    Term = null;
                    return false;
                }
                field = fieldNames.Current;
                var fieldTerms = fields.GetTerms(field);
                terms = fieldTerms == null ? null : fieldTerms.GetEnumerator();
            }
        }

        public void Dispose()
        {
            if (fieldNames != null) fieldNames.Dispose();
        }
    }

    /// <summary>Steps through documents</summary>
    public sealed class TermDocs : IDisposable
    {
        readonly IBits liveDocs;
        readonly int maxDoc;
        int doc = -1;

        internal TermDocs(IBits liveDocs, int maxDoc)
        {
            this.liveDocs = liveDocs;
            this.maxDoc = maxDoc;
        }

        public int Doc
        {
            get { return doc; }
        }

        public bool Next()
        {
            while (++doc < maxDoc)
                if (liveDocs == null || liveDocs.Get(doc)) return true;
            doc = maxDoc;
            return false;
        }

        public void Dispose()
        {
        }
    }
}
