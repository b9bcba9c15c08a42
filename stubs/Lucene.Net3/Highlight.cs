// Stands in for the Lucene.Net 3.x API (Lucene.Net.Search.Highlight: Highlighter, SimpleHTMLFormatter, QueryScorer,
// SimpleFragmenter) and hands the work on to Lucene.Net 4.8's highlighter.
extern alias L48;
using Lucene.Net.Analysis;
using L48Highlight = L48::Lucene.Net.Search.Highlight;

namespace Lucene.Net.Search.Highlight
{
    /// <summary>Marks a term that matched with a pre and post tag</summary>
    public class SimpleHTMLFormatter
    {
        internal readonly L48Highlight.SimpleHTMLFormatter inner;

        public SimpleHTMLFormatter(string preTag, string postTag)
        {
            inner = new L48Highlight.SimpleHTMLFormatter(preTag, postTag);
        }
    }

    /// <summary>Scores fragments by the terms of the query that they hold</summary>
    public class QueryScorer
    {
        internal readonly L48Highlight.QueryScorer inner;

        public QueryScorer(Query query)
        {
            inner = new L48Highlight.QueryScorer(query.L48);
        }
    }

    /// <summary>Cuts the text into fragments of about that many characters</summary>
    public class SimpleFragmenter
    {
        internal readonly L48Highlight.SimpleFragmenter inner;

        public SimpleFragmenter(int fragmentSize)
        {
            inner = new L48Highlight.SimpleFragmenter(fragmentSize);
        }
    }

    /// <summary>Picks the best fragments of a text for a query and marks the terms that matched</summary>
    public class Highlighter
    {
        readonly L48Highlight.Highlighter highlighter;
        SimpleFragmenter fragmenter;

        public Highlighter(SimpleHTMLFormatter formatter, QueryScorer fragmentScorer)
        {
            highlighter = new L48Highlight.Highlighter(formatter.inner, fragmentScorer.inner);
        }

        public SimpleFragmenter TextFragmenter
        {
            get { return fragmenter; }
            set
            {
                fragmenter = value;
                highlighter.TextFragmenter = value.inner;
            }
        }

        /// <summary>The best fragments of text (tokenStream: its tokens), joined by separator</summary>
        public string GetBestFragments(TokenStream tokenStream, string text, int maxNumFragments, string separator)
        {
            return highlighter.GetBestFragments(tokenStream.inner, text, maxNumFragments, separator);
        }
    }
}
