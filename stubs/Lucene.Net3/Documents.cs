// Stands in for the Lucene.Net 3.x API (Lucene.Net.Documents: Document, AbstractField, Field with its Store/Index/TermVector
// flags, NumericField) and hands the work on to Lucene.Net 4.8 (Field with a FieldType, Int64Field, StoredField).
extern alias L48;
using System;
using System.Collections.Generic;
using System.Globalization;
using FieldInfos = L48::Lucene.Net.Index.FieldInfos;
using FieldType = L48::Lucene.Net.Documents.FieldType;
using IIndexableField = L48::Lucene.Net.Index.IIndexableField;
using L48Document = L48::Lucene.Net.Documents.Document;
using L48Field = L48::Lucene.Net.Documents.Field;
using L48IndexReader = L48::Lucene.Net.Index.IndexReader;
using L48Term = L48::Lucene.Net.Index.Term;
using Int64Field = L48::Lucene.Net.Documents.Int64Field;
using NumericFieldType = L48::Lucene.Net.Documents.NumericFieldType;

namespace Lucene.Net.Documents
{
    /// <summary>A field of a document: its name and index-time boost</summary>
    public abstract class AbstractField
    {
        readonly string name;

        internal AbstractField(string name)
        {
            this.name = name;
            Boost = 1f;
        }

        public string Name
        {
            get { return name; }
        }

        public float Boost { get; set; }

        public abstract string StringValue { get; }

        /// <summary>A new 4.8 field that indexes and stores this one</summary>
        internal abstract IIndexableField ToL48();
    }

    /// <summary>A text field, stored and/or indexed (analyzed or as one term)</summary>
    public sealed class Field : AbstractField
    {
        public enum Store
        {
            YES,
            NO
        }

        public enum Index
        {
            ANALYZED,
            NOT_ANALYZED
        }

        public enum TermVector
        {
            NO,
            WITH_POSITIONS_OFFSETS
        }

        readonly string value;
        readonly FieldType type;

        public Field(string name, string value, Store store, Index index)
            : this(name, value, store, index, TermVector.NO)
        {
        }

        public Field(string name, string value, Store store, Index index, TermVector termVector)
            : this(name, value, NewType(store == Store.YES, true, index == Index.ANALYZED, termVector == TermVector.WITH_POSITIONS_OFFSETS))
        {
        }

        internal Field(string name, string value, FieldType type) : base(name)
        {
            if (name == null) throw new ArgumentNullException("name");
            if (value == null) throw new ArgumentNullException("value");
            this.value = value;
            this.type = type;
        }

        internal static FieldType NewType(bool stored, bool indexed, bool tokenized, bool vectors)
        {
            var type = new FieldType
            {
                IsStored = stored,
                IsIndexed = indexed,
                IsTokenized = tokenized,
                StoreTermVectors = vectors,
                StoreTermVectorPositions = vectors,
                StoreTermVectorOffsets = vectors
            };
            type.Freeze();
            return type;
        }

        public override string StringValue
        {
            get { return value; }
        }

        internal override IIndexableField ToL48()
        {
            var field = new L48Field(Name, value, type);
            if (Boost != 1f) field.Boost = Boost;
            return field;
        }
    }

    /// <summary>A number indexed as trie terms (precision step 4) so that ranges find it; stored as its value</summary>
    public sealed class NumericField : AbstractField
    {
        readonly bool stored;
        readonly bool indexed;
        long? value;

        public NumericField(string name, Field.Store store, bool index) : base(name)
        {
            stored = store == Field.Store.YES;
            indexed = index;
        }

        public NumericField SetLongValue(long value)
        {
            this.value = value;
            return this;
        }

        public override string StringValue
        {
            get { return value.HasValue ? value.Value.ToString(CultureInfo.InvariantCulture) : null; }
        }

        internal override IIndexableField ToL48()
        {
            if (!value.HasValue) throw new InvalidOperationException("call SetLongValue() before adding the field " + Name);
            var type = new FieldType(stored ? Int64Field.TYPE_STORED : Int64Field.TYPE_NOT_STORED) { IsIndexed = indexed };
            type.Freeze();
            var field = new Int64Field(Name, value.Value, type);
            if (Boost != 1f) field.Boost = Boost;
            return field;
        }
    }

    /// <summary>A set of fields: what is indexed, and what a search hands back</summary>
    public sealed class Document
    {
        readonly List<AbstractField> fields = new List<AbstractField>();

        public void Add(AbstractField field)
        {
            fields.Add(field);
        }

        /// <summary>The value of the first field of that name, null if none</summary>
        public string Get(string name)
        {
            foreach (AbstractField field in fields)
                if (field.Name == name && field.StringValue != null) return field.StringValue;
            return null;
        }

        internal L48Document ToL48()
        {
            var document = new L48Document();
            foreach (AbstractField field in fields)
                document.Add(field.ToL48());
            return document;
        }

        /// <summary>
        /// A stored document read back from the index. Like 3.x, its fields keep how they were indexed, so that adding it to
        /// a writer indexes it again: indexed and term vectors come from the index's field infos; a text field whose whole
        /// value is one term of the field was indexed as one term (NOT_ANALYZED), else analyzed.
        /// </summary>
        internal static Document FromL48(L48Document stored, L48IndexReader reader, FieldInfos infos)
        {
            var document = new Document();
            foreach (IIndexableField field in stored.Fields)
            {
                var info = infos.FieldInfo(field.Name);
                bool indexed = info != null && info.IsIndexed;
                if (field.NumericType == NumericFieldType.INT64)
                {
                    document.Add(new NumericField(field.Name, Field.Store.YES, indexed).SetLongValue(field.GetInt64Value().Value));
                    continue;
                }
                string value = field.GetStringValue();
                if (value == null) continue;
                bool tokenized = indexed && reader.DocFreq(new L48Term(field.Name, value)) == 0;
                document.Add(new Field(field.Name, value, Field.NewType(true, indexed, tokenized, indexed && info.HasVectors)));
            }
            return document;
        }
    }
}
