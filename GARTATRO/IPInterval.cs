/*
 * Holds an inclusive range of IPv4 addresses as two big-endian uints, built from numbers, strings
 * or IPAddress objects. Parse accepts either "a - b" or a single address. Membership tests compare
 * the uints directly. Enumeration yields each address in the range as a dotted string, skipping
 * those whose last byte is 0 or 255.
 */
using System;
using System.Collections.Generic;
using System.Net;

namespace GARTATRO
{
    public class IPInterval
    {
        /// <summary>
        /// Both bounds are inclusive, and nothing here checks that StartIP is at most EndIP.
        /// </summary>
        public readonly uint StartIP;
        public readonly uint EndIP;

        public IPInterval(uint StartIP, uint EndIP)
        {
            this.StartIP = StartIP;
            this.EndIP = EndIP;
        }


        public IPInterval(string StartIP, string EndIP)
            : this(IPAddressExtensions.ToUInt32(StartIP), IPAddressExtensions.ToUInt32(EndIP))
        {

        }

        public IPInterval(IPAddress StartIP, IPAddress EndIP)
            : this(IPAddressExtensions.ToUInt32(StartIP), IPAddressExtensions.ToUInt32(EndIP))
        {

        }

        /// <summary>
        /// First tries "start-end" with both halves trimmed. Failing that, it treats the whole text
        /// as one address and returns a one-address interval. Anything else returns null. A null
        /// target throws on Split.
        /// </summary>
        public static IPInterval Parse(string target)
        {
            var splited = target.Split('-');
            System.Net.IPAddress ip;
            System.Net.IPAddress ip2;

            if (
                splited.Length == 2
                && System.Net.IPAddress.TryParse(splited[0].Trim(), out ip)
                && System.Net.IPAddress.TryParse(splited[1].Trim(), out ip2)
                )
            {
                return new IPInterval(ip, ip2);
            }

            if (System.Net.IPAddress.TryParse(target, out ip))
            {
                return new IPInterval(ip, ip);
            }

            return null;
        }

        /// <summary>
        /// Inclusive at both ends; if StartIP is greater than EndIP, no value matches.
        /// </summary>
        public bool In(uint ip)
        {
            return StartIP <= ip && ip <= EndIP;
        }

        public override string ToString()
        {
            return IPAddressExtensions.ToIPString(StartIP) + " - " + IPAddressExtensions.ToIPString(EndIP);
        }

        /// <summary>
        /// A public GetEnumerator lets foreach walk the interval even though the class does not
        /// implement IEnumerable.
        /// </summary>
        public IEnumerator<string> GetEnumerator()
        {
            return new Enumerator(this.StartIP, this.EndIP);
        }

        private sealed class Enumerator : System.Collections.Generic.IEnumerator<string>
        {
            private readonly uint _s;
            private readonly uint _e;
            private uint _c;

            public Enumerator(uint start, uint end)
            {
                this._s = start;
                this._e = end;
                this.Reset();
            }

            public void Dispose()
            {
            }

            public bool MoveNext()
            {
                uint ending_part;

                do { ++_c; ending_part = (uint)(_c & 255); }
                while (ending_part == 0 || ending_part == 255);
                return (_c <= _e);
            }

            public void Reset()
            {
                // Starts one below the first address so that the first MoveNext lands on it.
                this._c = _s - 1;
            }

            public string Current
            {
                get { return IPAddressExtensions.ToIPString(_c); }
            }

            object System.Collections.IEnumerator.Current
            {
                get { return Current; }
            }
        }
    }
}
