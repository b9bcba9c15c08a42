/*
 * Adds StreamReader and string helpers that read one quoted, CSV-style entry. Lines are joined
 * while the text has an odd number of double quotes.
 */
using System;
using System.IO;

namespace GARTATRO
{
    public static class StreamReaderExtension
    {
        /// <summary>
        /// For example, the line a,"b has one quote, so the next line c" is added after a newline,
        /// which makes two quotes and stops the loop.
        /// </summary>
        public static string ReadEntry(this StreamReader sr)
        {
            string output = "";
            output += sr.ReadLine();

            while ((output.GetNumberOf("\"")).IsOdd() && !sr.EndOfStream)
            {
                string thisLine = "\n" + sr.ReadLine();
                output += thisLine;
            }
            // Returns null only when the stream has ended and nothing was read.
            if (output == "" && sr.EndOfStream)
                return null;
            else
                return output;
        }

        public static int GetNumberOf(this string s, string strSearchString)
        {
            // The removed length equals the match count only when the search string has one
            // character.
            return s.Length - s.Replace(strSearchString, "").Length;
        }

        public static bool IsOdd(this int i)
        {
            return ((i & 1) == 0) ? false : true;
        }

    }
}
