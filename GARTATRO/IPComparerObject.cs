using System;
using System.Collections.Generic;
using System.Net;

namespace GARTATRO
{
    /// <summary>
    /// Orders report values that hold IP addresses (IP, subnet mask, gateway ...) by address, part by part,
    /// instead of as text ("10.0.0.9" before "10.0.0.10"). A value that is no address comes first.
    /// </summary>
    public class IPComparerObject : IComparer<object>
    {
        public int Compare(object x, object y)
        {
            byte[] a = ToBytes(x);
            byte[] b = ToBytes(y);
            if (a == null || b == null)
            {
                if (a == null && b == null)
                {
                    return string.Compare(Convert.ToString(x), Convert.ToString(y), StringComparison.OrdinalIgnoreCase);
                }
                return a == null ? -1 : 1;
            }
            if (a.Length != b.Length)
            {
                return a.Length.CompareTo(b.Length);
            }
            for (int i = 0; i < a.Length; i++)
            {
                if (a[i] != b[i])
                {
                    return a[i].CompareTo(b[i]);
                }
            }
            return 0;
        }

        private static byte[] ToBytes(object value)
        {
            if (value == null || value == DBNull.Value)
            {
                return null;
            }
            IPAddress address;
            return IPAddress.TryParse(value.ToString().Trim(), out address) ? address.GetAddressBytes() : null;
        }
    }
}
