// Stand-in for ActiveQueryBuilder (Active Database Software's visual SQL query builder, a paid library that
// can't be had and that no served package replaces). Only the members Ralvorix calls. It builds nothing
// visually: the query is the SQL text itself. QueryBuilder holds that text (its parsed Query gives it back),
// the syntax/metadata providers and metadata filter are kept as set, and there is no object tree to fill.
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data.SqlServerCe;

namespace ActiveDatabaseSoftware.ActiveQueryBuilder
{
    public abstract class BaseSyntaxProvider
    {
    }

    public class MSSQLSyntaxProvider : BaseSyntaxProvider
    {
    }

    public class MSSQLCESyntaxProvider : BaseSyntaxProvider
    {
    }

    public abstract class BaseMetadataProvider
    {
    }

    public class MSSQLMetadataProvider : BaseMetadataProvider
    {
        public SqlConnection Connection { get; set; }
    }

    public class MSSQLCEMetadataProvider : BaseMetadataProvider
    {
        public SqlCeConnection Connection { get; set; }
    }

    /// <summary>One rule of the metadata filter: objects whose name matches ObjectMask (% = any text) are left out (Exclude) or kept.</summary>
    public class MetadataFilterItem
    {
        public bool Exclude { get; set; }
        public bool ObjectMaskCaseSensitive { get; set; }
        public string ObjectMask { get; set; }
    }

    public class MetadataFilter
    {
        private readonly List<MetadataFilterItem> items = new List<MetadataFilterItem>();

        public MetadataFilterItem Add()
        {
            MetadataFilterItem item = new MetadataFilterItem();
            items.Add(item);
            return item;
        }
    }

    /// <summary>The query (or a sub-query) of the builder, given back as SQL text.</summary>
    public class SubQuery
    {
        private readonly QueryBuilder owner;

        internal SubQuery(QueryBuilder owner)
        {
            this.owner = owner;
        }

        public string SQL
        {
            get { return owner.SQL; }
        }
    }

    public class QueryBuilder
    {
        private string sql = "";

        public QueryBuilder()
        {
            MetadataFilter = new MetadataFilter();
        }

        public BaseSyntaxProvider SyntaxProvider { get; set; }
        public BaseMetadataProvider MetadataProvider { get; set; }
        public MetadataFilter MetadataFilter { get; private set; }
        public QueryStructureTreeOptions QueryStructureTreeOptions { get; } = new QueryStructureTreeOptions();
        public bool ParsingErrorOnUnknownObjects { get; set; }

        /// <summary>The SQL of the query being built.</summary>
        public string SQL
        {
            get { return sql; }
            set { sql = value ?? ""; }
        }

        public object Query
        {
            get { return new SubQuery(this); }
        }

        /// <summary>The real builder reads the database's objects here for its object tree; the stand-in shows none.</summary>
        public void RefreshMetadata()
        {
        }
    }

    public class QueryStructureTreeOptions
    {
        public bool TreeVisible { get; set; }
    }

    public enum ObjectsGroupingType
    {
        ByCategory
    }

    public enum ObjectsSortingType
    {
        Alphabetical
    }

    /// <summary>A parse error of the SQL text (the stand-in parses none, so it never raises one).</summary>
    public delegate void SqlErrorEvenHandler(object sender, string sql, string error, string errorToken, Pos errorTokenPos);

    /// <summary>Place of a token in the SQL text (reported with a parse error).</summary>
    public struct Pos
    {
        public int line;
        public int col;
    }
}

namespace ActiveDatabaseSoftware.ActiveQueryBuilder.Web.Server
{
    public static class Logger
    {
        public static void Error(string message)
        {
            System.Diagnostics.Trace.TraceError(message);
        }

        public static void Error(string message, Exception ex)
        {
            System.Diagnostics.Trace.TraceError(message + " " + ex);
        }
    }
}

namespace ActiveDatabaseSoftware.ActiveQueryBuilder.Web.Server.Models
{
    public enum MessageObjectType
    {
        Information,
        Warning,
        Error
    }

    /// <summary>The message a StatusBar shows.</summary>
    public class MessageObject
    {
        public string Text { get; set; }
        public MessageObjectType Type { get; set; }
    }
}
