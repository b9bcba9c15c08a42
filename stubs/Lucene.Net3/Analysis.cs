// Stands in for the Lucene.Net 3.x API (Lucene.Net.Util.Version; Lucene.Net.Analysis: Analyzer, TokenStream,
// WhitespaceTokenizer, LowerCaseFilter; Lucene.Net.Analysis.Standard.StandardAnalyzer) and hands the work on to Lucene.Net 4.8.
extern alias L48;
using System;
using System.IO;
using LuceneVersion = L48::Lucene.Net.Util.LuceneVersion;

namespace Lucene.Net.Util
{
    /// <summary>Version of Lucene whose behaviour is asked for</summary>
    public enum Version
    {
        LUCENE_29
    }

    internal static class VersionMap
    {
        /// <summary>4.8 has no 2.9: its analysis and query parsing are those of 3.0 (classic tokenizer, phrases from split terms)</summary>
        internal const LuceneVersion Match = LuceneVersion.LUCENE_30;

        internal static LuceneVersion ToL48(this Version version)
        {
            return Match;
        }
    }
}

namespace Lucene.Net.Analysis
{
    using Lucene.Net.Util;
    using L48Analyzer = L48::Lucene.Net.Analysis.Analyzer;
    using L48TokenStream = L48::Lucene.Net.Analysis.TokenStream;
    using L48Tokenizer = L48::Lucene.Net.Analysis.Tokenizer;
    using TokenStreamComponents = L48::Lucene.Net.Analysis.TokenStreamComponents;

    /// <summary>Turns text into a stream of tokens. A subclass builds its chain in TokenStream</summary>
    public abstract class Analyzer : IDisposable
    {
        L48Analyzer l48;

        public abstract TokenStream TokenStream(string fieldName, TextReader reader);

        /// <summary>The 4.8 analyzer that writers and parsers use: by default one that asks this.TokenStream for each text</summary>
        internal L48Analyzer L48
        {
            get { return l48 ?? (l48 = new Adapter(this)); }
            set { l48 = value; }
        }

        public void Close()
        {
            Dispose();
        }

        public void Dispose()
        {
            if (l48 != null) l48.Dispose();
        }

        sealed class Adapter : L48Analyzer
        {
            readonly Analyzer outer;

            internal Adapter(Analyzer outer) : base(NoReuse.Instance)
            {
                this.outer = outer;
            }

            protected override TokenStreamComponents CreateComponents(string fieldName, TextReader reader)
            {
                TokenStream stream = outer.TokenStream(fieldName, reader);
                return new TokenStreamComponents(stream.source, stream.inner);
            }
        }

        /// <summary>3.x builds a new chain for every text (the default ReusableTokenStream)</summary>
        sealed class NoReuse : L48::Lucene.Net.Analysis.ReuseStrategy
        {
            internal static readonly NoReuse Instance = new NoReuse();

            public override TokenStreamComponents GetReusableComponents(L48Analyzer analyzer, string fieldName)
            {
                return null;
            }

            public override void SetReusableComponents(L48Analyzer analyzer, string fieldName, TokenStreamComponents components)
            {
            }
        }
    }

    /// <summary>A stream of tokens: wraps the 4.8 stream and the tokenizer it reads from</summary>
    public abstract class TokenStream : IDisposable
    {
        internal readonly L48TokenStream inner;
        internal readonly L48Tokenizer source;

        internal TokenStream(L48TokenStream inner, L48Tokenizer source)
        {
            this.inner = inner;
            this.source = source;
        }

        public void Dispose()
        {
            inner.Dispose();
        }
    }

    internal sealed class WrappedTokenStream : TokenStream
    {
        internal WrappedTokenStream(L48TokenStream inner) : base(inner, inner as L48Tokenizer)
        {
        }
    }

    public abstract class Tokenizer : TokenStream
    {
        internal Tokenizer(L48Tokenizer inner) : base(inner, inner)
        {
        }
    }

    public abstract class TokenFilter : TokenStream
    {
        internal TokenFilter(L48TokenStream inner, TokenStream input) : base(inner, input.source)
        {
        }
    }

    /// <summary>Splits text at whitespace</summary>
    public sealed class WhitespaceTokenizer : Tokenizer
    {
        public WhitespaceTokenizer(TextReader input)
            : base(new L48::Lucene.Net.Analysis.Core.WhitespaceTokenizer(VersionMap.Match, input))
        {
        }
    }

    /// <summary>Lower-cases each token</summary>
    public sealed class LowerCaseFilter : TokenFilter
    {
        public LowerCaseFilter(TokenStream input)
            : base(new L48::Lucene.Net.Analysis.Core.LowerCaseFilter(VersionMap.Match, input.inner), input)
        {
        }
    }
}

namespace Lucene.Net.Analysis.Standard
{
    using Lucene.Net.Util;

    /// <summary>Standard grammar, lower case, English stop words: 4.8's StandardAnalyzer at the 3.0 behaviour</summary>
    public class StandardAnalyzer : Analyzer
    {
        readonly L48::Lucene.Net.Analysis.Standard.StandardAnalyzer standard;

        public StandardAnalyzer(Version matchVersion)
        {
            standard = new L48::Lucene.Net.Analysis.Standard.StandardAnalyzer(matchVersion.ToL48());
            L48 = standard;
        }

        public override TokenStream TokenStream(string fieldName, TextReader reader)
        {
            return new WrappedTokenStream(standard.GetTokenStream(fieldName, reader));
        }
    }
}
