/*
 * Bitwise helpers for IPv4 addresses. They derive network and broadcast addresses from an address
 * and a mask, and compare subnets. They also convert between dotted strings, IPAddress objects and
 * big-endian 32-bit integers. IPInterval builds on the uint conversions to store and print address
 * ranges.
 */
using System;
using System.Net;

namespace GARTATRO
{
    public sealed class IPAddressExtensions
    {
        internal static IPAddress GetBroadcastAddress(IPAddress address, IPAddress subnetMask)
        {
            byte[] addressBytes = address.GetAddressBytes();
            byte[] maskBytes = subnetMask.GetAddressBytes();

            if (addressBytes.Length != maskBytes.Length)
            {
                throw new ArgumentException("Lengths of IP address and subnet mask do not match.");
            }

            byte[] result = new byte[addressBytes.Length];

            for (int i = 0; i < result.Length; i++)
            {
                result[i] = Convert.ToByte(addressBytes[i] | (maskBytes[i] ^ 255));
            }

            return new IPAddress(result);
        }

        internal static IPAddress GetNetworkAddress(IPAddress address, IPAddress subnetMask)
        {
            byte[] addressBytes = address.GetAddressBytes();
            byte[] maskBytes = subnetMask.GetAddressBytes();

            if (addressBytes.Length != maskBytes.Length)
            {
                throw new ArgumentException("Lengths of IP address and subnet mask do not match.");
            }

            byte[] result = new byte[addressBytes.Length];

            for (int i = 0; i < result.Length; i++)
            {
                result[i] = Convert.ToByte(addressBytes[i] & maskBytes[i]);
            }

            return new System.Net.IPAddress(result);
        }

        /// <summary>
        /// Two addresses share a subnet exactly when their masked network addresses compare equal.
        /// </summary>
        internal static bool IsInSameSubnet(IPAddress address, IPAddress otherAddress, IPAddress subnetMask)
        {
            IPAddress net1 = GetNetworkAddress(address, subnetMask);
            IPAddress net2 = GetNetworkAddress(otherAddress, subnetMask);

            return net1.Equals(net2);
        }

        internal static uint ToUInt32(IPAddress a)
        {
            uint rt = 0;
            foreach (var s in a.GetAddressBytes())
            {
                rt <<= 8;
                rt |= s;
            }
            return rt;
        }
        /// <summary>
        /// Null, empty or whitespace input yields 0, which prints as 0.0.0.0. Any part that is not
        /// a byte number makes byte.Parse throw. With more than four parts, only the last four
        /// remain after shifting.
        /// </summary>
        internal static uint ToUInt32(string ip)
        {
            if (string.IsNullOrWhiteSpace(ip))
                return 0;

            uint rt = 0;
            foreach (var s in ip.Split('.'))
            {
                var b = byte.Parse(s);
                rt <<= 8;
                rt |= b;
            }
            return rt;
        }
        /// <summary>
        /// Reverses ToUInt32 by masking each byte from high to low, so 0x0A000001 prints as
        /// 10.0.0.1.
        /// </summary>
        internal static string ToIPString(uint ipu)
        {
            return ((ipu & 0xff000000) >> 24) + "." +
                    ((ipu & 0x00ff0000) >> 16) + "." +
                    ((ipu & 0x0000ff00) >> 8) + "." +
                    (ipu & 0x000000ff);
        }
    }
}
