/*
 * Checks for IPv4 addresses, colon-separated MAC addresses and email addresses, each returning
 * false for a malformed value.
 */
using System.Text.RegularExpressions;
using System;

namespace GARTATRO
{
    public static class RegexValidation
	{
		private static readonly Regex MacRegex = new Regex("([0-9a-fA-F]{2}:){5}[0-9a-fA-F]{2}");
        private static readonly Regex IpRegex = new Regex("^(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)$");

        /// <summary>
        /// ip must not be null, because IsMatch throws on null; after a match, each octet is parsed
        /// again and range-checked.
        /// </summary>
        internal static bool IPs(string ip)
        {
            if (IpRegex.IsMatch(ip))
            {
                string[] splitValues = ip.Split('.');
                if (int.Parse(splitValues[0]) < 256 && int.Parse(splitValues[1]) < 256 && int.Parse(splitValues[2]) < 256 && int.Parse(splitValues[3]) < 256)
                {
                    if (int.Parse(splitValues[0]) > -1 && int.Parse(splitValues[1]) > -1 && int.Parse(splitValues[2]) > -1 && int.Parse(splitValues[3]) > -1)
                    { 
                        return true; 
                    }
                    else
                    {
                        return false;
                    }

                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// MacRegex is not anchored, so a string passes if any part of it holds six hex pairs
        /// joined by colons; forms that use hyphens do not match.
        /// </summary>
        internal static bool Macs(string mac)
        {
            return MacRegex.IsMatch(mac);
        }

        public static bool Email(string str)
        {
            try
            {
                System.Net.Mail.MailAddress ma = new System.Net.Mail.MailAddress(str);
            }
            catch
            {
                return false;
            }
            return true;
        }
	}
}
