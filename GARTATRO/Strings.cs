using System;
using System.Linq;
using System.Text;

namespace GARTATRO
{
      /// This class contains string methods that are missing in the .NET Framework. 
      public class Strings
    {
        public Strings() { }

        #region "Alphabet"

        public static char Chr(int i) { return (char)i; }

        #endregion
        #region "String Manipulation"
        public static string StripLeftSlash(string text)
        {
            if (text == null)
            {
                text = "";
            }
            if (Left(text, 1) == "/")
            {
                text = Mid(text, 1);
            }
            return text;
        }
        public bool IsDbnullOrEmpty(object obj)
        {
            if (obj == DBNull.Value || string.IsNullOrEmpty(obj.ToString()))
            {
                return true;
            }
            return false;
        }
        public static short Asc(String String)
        {
            return System.Text.Encoding.Default.GetBytes(String)[0];
        }
        public static bool IsDBNull(object o)
        {
            if (o == DBNull.Value)
            {
                return true;
            }
            return false;
        }
        public static bool IsDBNullOrEmpty(object o)
        {
            if (o == DBNull.Value)
            {
                return true;
            }
            if (o.ToString() == "")
            {
                return true;
            }
            return false;

        }

        public static String Left(string text, int length)
        {
            if (text == null)
            {
                text = "";
            }
            // sanity checks
            if (length < 0)
                throw new ArgumentOutOfRangeException();
            if (length == 0 || text.Length == 0)
                return "";

            // check if our length is less / == to the strings length. If it is 
            // then we just return the original string.
            if (text.Length <= length)
                return text;

            // return the Left portion of the string
            return text.Substring(0, length);
        }

        public static String Right(String param, int length)
        {
            if (param == null)
            {
                param = "";
            }
            if (length > param.Length)
            {
                return param;
            }
            //start at the index based on the lenght of the sting minus
            //the number of characters you want to read from the end
            string result = param.Substring(param.Length - length, length);
            //return the result of the operation
            return result;
        }
        public static String Mid(String param, int startIndex, int length)
        {
            if (param == null)
            {
                param = "";
            }
            //start at the specified index in the string and read the lenght 
            //of the characters you want from there
            string result = param.Substring(startIndex, length);
            //return the result of the operation
            return result;
        }
        public static String Mid(String param, int startIndex)
        {
            if (param == null)
            {
                param = "";
            }
            //start at the specified index and return all characters after it
            //and assign it to a variable
            string result = param.Substring(startIndex);
            //return the result of the operation
            return result;
        }
        public static String UCase(String param)
        {
            //Returns an uppercased String.

            return param.ToUpper();
        }
        public static String LCase(String param)
        {
            return param.ToLower();
        }
        public static String Trim(String param)
        {
            return param.Trim();
        }

        public static String Append(params String[] strings)
        {
            StringBuilder sb = new StringBuilder();

            foreach (String s in strings)
            {
                sb.Append(s);
            }

            return sb.ToString();
        }
        public static Int32 InStr(string str, string searchfor)
        {
            //Returns the First index at which searchfor occurs within str.
            // Returns -1 if searchfor is not part of str.

            if (str == null)
            {
                str = "";
            }

            int result = str.IndexOf(searchfor, StringComparison.Ordinal);

            return result;
        }
        public static Int32 InStrRev(string str, string searchfor)
        {
            //Returns the Last index at which searchfor occurs within str.
            //Returns -1 if searchfor is not part of str.

            if (str == null)
            {
                str = "";
            }

            int result = str.LastIndexOf(searchfor, StringComparison.Ordinal);

            return result;
        }
        public static String Replace(string str, string search, string replaceby)
        {
            //Returns str, with all occurences of search replaced by replaceby.

            if (str == null)
            {
                str = "";
            }

            return str.Replace(search, replaceby);
        }
        public static string Replace(string str, string search, string replaceby, int start)
        {
            //Returns str, beginning at start, with all occurences of search replaced by replaceby.

            if (str == null)
            {
                str = "";
            }

            String head = Mid(str, 0, start);
            str = Mid(str, start);

            return head + str.Replace(search, replaceby);
        }
        public static string ReplaceFirst(string text, string search, string replace)
        {
            if (text == null)
            {
                text = "";
            }

            int pos = text.IndexOf(search, StringComparison.Ordinal);
            if (pos < 0)
            {
                return text;
            }
            return text.Substring(0, pos) + replace + text.Substring(pos + search.Length);
        }
        public static string ReplaceFirst(string text, string search, string replace, StringComparison r)
        {
            if (text == null)
            {
                text = "";
            }

            int pos = text.IndexOf(search, r);
            if (pos < 0)
            {
                return text;
            }
            return text.Substring(0, pos) + replace + text.Substring(pos + search.Length);
        }

        public static String UCaseFirst(String s)
        {
            if (string.IsNullOrEmpty(s))
            {
                return string.Empty;
            }

            char[] a = s.ToCharArray();
            a[0] = char.ToUpper(a[0]);
            return new string(a);
        }

        public static String CamelCase(String s)
        {
            if (string.IsNullOrEmpty(s))
            {
                return string.Empty;
            }

            String[] words = s.Split(' ');
            String result = "";

            foreach (String word in words)
            {
                if (result != "")
                {
                    result += " ";
                }

                result += UCaseFirst(word);
            }

            return result;
        }

        public static String Shorten(String s, int length, int putback = 0)
        {
            return (new string(s.Take(length).ToArray())) + (s.Length > length ? "..." + (putback > 0 ? s.Substring(s.Length - putback) : "") : "");
        }
        #endregion
    }
}
