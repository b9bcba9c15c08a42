// Stands in for the Lucene.Net 3.x API (Lucene.Net.QueryParsers: QueryParser, ParseException) and hands the work on to
// Lucene.Net 4.8's classic query parser (Lucene.Net.QueryParsers.Classic).
extern alias L48;
using System;
using Lucene.Net.Analysis;
using Lucene.Net.Search;
using Lucene.Net.Util;
using Version = Lucene.Net.Util.Version;
using L48Operator = L48::Lucene.Net.QueryParsers.Classic.Operator;
using L48ParseException = L48::Lucene.Net.QueryParsers.Classic.ParseException;
using L48QueryParser = L48::Lucene.Net.QueryParsers.Classic.QueryParser;
using L48QueryParserBase = L48::Lucene.Net.QueryParsers.Classic.QueryParserBase;

namespace Lucene.Net.QueryParsers
{
    /// <summary>Turns the query syntax (terms, "phrases"~n, wildcards, field:, AND/OR, +/-) into a query of a default field</summary>
    public class QueryParser
    {
        public enum Operator
        {
            OR,
            AND
        }

        readonly L48QueryParser parser;

        public QueryParser(Version matchVersion, string f, Analyzer a)
        {
            parser = new L48QueryParser(matchVersion.ToL48(), f, a.L48);
        }

        /// <summary>Whether * or ? may start a term</summary>
        public bool AllowLeadingWildcard
        {
            get { return parser.AllowLeadingWildcard; }
            set { parser.AllowLeadingWildcard = value; }
        }

        public MultiTermQuery.RewriteMethod MultiTermRewriteMethod
        {
            set { parser.MultiTermRewriteMethod = value.inner; }
        }

        /// <summary>How terms with no operator between them are joined</summary>
        public Operator DefaultOperator
        {
            get { return parser.DefaultOperator == L48Operator.AND ? Operator.AND : Operator.OR; }
            set { parser.DefaultOperator = value == Operator.AND ? L48Operator.AND : L48Operator.OR; }
        }

        public Query Parse(string query)
        {
            try
            {
                return Query.Wrap(parser.Parse(query));
            }
            catch (L48ParseException e)
            {
                throw new ParseException(e.Message, e);
            }
        }

        /// <summary>Escapes the characters that the syntax gives a meaning</summary>
        public static string Escape(string s)
        {
            return L48QueryParserBase.Escape(s);
        }
    }

    /// <summary>The query text does not follow the syntax</summary>
    public class ParseException : Exception
    {
        public ParseException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
