using System;
using System.Collections.Generic;

namespace GARTATRO
{
    /// <summary>
    /// Orders names as people read them: runs of digits inside the text are compared by their number
    /// ("PC2" before "PC10"), the rest as text without regard to case.
    /// </summary>
    public class InlineStringComparer : IComparer<string>
    {
        public int Compare(string x, string y)
        {
            x = x ?? "";
            y = y ?? "";
            int i = 0, j = 0;
            while (i < x.Length && j < y.Length)
            {
                if (char.IsDigit(x[i]) && char.IsDigit(y[j]))
                {
                    int si = i, sj = j;
                    while (i < x.Length && char.IsDigit(x[i])) i++;
                    while (j < y.Length && char.IsDigit(y[j])) j++;
                    string nx = x.Substring(si, i - si).TrimStart('0');
                    string ny = y.Substring(sj, j - sj).TrimStart('0');
                    if (nx.Length != ny.Length)
                    {
                        return nx.Length.CompareTo(ny.Length);
                    }
                    int c = string.CompareOrdinal(nx, ny);
                    if (c != 0)
                    {
                        return c;
                    }
                }
                else
                {
                    int c = string.Compare(x[i].ToString(), y[j].ToString(), StringComparison.OrdinalIgnoreCase);
                    if (c != 0)
                    {
                        return c;
                    }
                    i++;
                    j++;
                }
            }
            return (x.Length - i).CompareTo(y.Length - j);
        }
    }
}
