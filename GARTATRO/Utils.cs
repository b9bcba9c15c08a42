/*
 * Static helpers for a web application: HTML and JavaScript escaping of strings and of the string
 * cells in a DataTable, tolerant conversions of request and database values, regex-based
 * split-trim-join, and rebuilding the current query string. The helpers share no state. The
 * DataTable encoders return a new table and leave the input untouched, and GetEncodedQueryString
 * needs a live HttpContext.Current.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;

namespace GARTATRO
{
    public static class Utils
    {
        public static string CustomHtmlEncode(string input)
        {
            string retVal = input;

            // & is replaced first so that the & in the later &lt;, &gt; and &quot; is not escaped
            // again; apostrophes pass through, and a null input throws.
            retVal = input.Replace("&", "&amp;")
                            .Replace("<", "&lt;")
                            .Replace(">", "&gt;")
                            .Replace("\"", "&quot;");

            return retVal;

        }

        public static bool Contains(this string source, string toCheck, StringComparison comp)
        {
            return source.IndexOf(toCheck, comp) >= 0;
        }

        public static T FixDbNull<T>(object o)
        {
            try
            {
                if (o == null || o is System.DBNull)
                {
                    return default(T);
                }

                // (T)o on a boxed value is an unboxing, so a boxed int asked for as long fails the
                // cast and, like null or DBNull, yields default(T), here 0.
                return (T)o;
            }
            catch(Exception)
            {
                return default(T);
            }
        }

        public static System.Data.DataTable HtmlEncodeDataTable(System.Data.DataTable dataTable)
        {

            // Clone copies only the schema, so each row is rebuilt; DBNull cells are not strings
            // and are copied as they are.
            DataTable copy = dataTable.Clone();

            foreach (DataRow row in dataTable.Rows)
            {
                DataRow newRow = copy.NewRow();
                foreach (DataColumn col in dataTable.Columns)
                {
                    object item = row[col.ColumnName];
                    if (item.GetType() == typeof(System.String))
                    {
                        item = HttpUtility.HtmlEncode(item);
                    }
                    newRow[col.ColumnName] = item;
                }

                copy.Rows.Add(newRow);
            }

            return copy;
        }


        // Splits a text by a expression, then trims each string and joins back.
        public static string SplitTrimAndJoin(string text, string separator)
        {
            if (!string.IsNullOrWhiteSpace(text))
            {
                var sb = new StringBuilder();
                var list = Regex.Split(text, separator, RegexOptions.IgnoreCase).ToList();
                int counter = 1;
                foreach (var item in list)
                {
                    sb.Append(item.Trim());

                    //Don't add the last item to make sure we don't end up with something like 10.0.0.1,br
                    if (counter < list.Count)
                    {
                        sb.Append(separator);
                    }
                    counter++;
                }
                return sb.ToString();
            }
            else return string.Empty;
        }

        // Trims a string inbetween the occurance of an array of things
        public static string SplitTrimAndJoin(string text, List<string> separators)
        {
            string output = text;
            foreach (var separator in separators)
            {
                // Each separator runs on the previous pass's output; an empty list returns text
                // unchanged, even null.
                output = SplitTrimAndJoin(output,separator);
            }
            return output;
        }




        public static DataTable JavascriptEncodeDataTable(DataTable dataTable)
        {

            DataTable copy = dataTable.Clone();

            foreach (DataRow row in dataTable.Rows)
            {
                DataRow newRow = copy.NewRow();
                foreach (DataColumn col in dataTable.Columns)
                {
                    object item = row[col.ColumnName];
                    if (item.GetType() == typeof(System.String))
                    {
                        // The one-argument JavaScriptStringEncode escapes without adding
                        // surrounding quotes.
                        item = HttpUtility.JavaScriptStringEncode(item.ToString());
                    }
                    newRow[col.ColumnName] = item;
                }
                copy.Rows.Add(newRow);
            }

            return copy;

        }

        // True when the list has items.
        /// <summary>The number that a request value holds, 0 where it holds none.</summary>
        public static int MakeInt(object value)
        {
            int i;
            // A failed parse leaves i at 0, so null, "12abc" and values beyond int range all give
            // 0.
            int.TryParse(Convert.ToString(value), out i);
            return i;
        }

        /// <summary>A request value as a string, "" where it is missing.</summary>
        public static string MakeString(object value)
        {
            return Convert.ToString(value) ?? "";
        }

        public static bool NotEmpty<T>(IEnumerable<T> list)
        {
            // Any stops after the first element, so a long sequence is not enumerated.
            return list != null && list.Any();
        }

        public static string TrimToLength(string text, int length)
        {
            string a = text;
            // null is returned as is, and a negative length with non-null text makes Substring
            // throw; ("abcdef", 3) gives "abc".
            if (text != null && text.Length > length)
            {
                a = text.Substring(0, length);
            }
            return a;
        }



        /// <summary>
        /// Return an url-encoded version of the query string.
        /// </summary>
        public static string GetEncodedQueryString()
        {
            var context = HttpContext.Current;
            var builder = new StringBuilder();
            foreach (string key in context.Request.QueryString.Keys)
            {
                // Only values are URL-encoded; keys are copied as they stand, and the trailing "&"
                // is trimmed after the loop.
                builder.Append(key + "=" + HttpUtility.UrlEncode(context.Request.QueryString[key]) + "&");
            }
            return builder.ToString().TrimEnd('&');
        }





    }
}
