/*
 * Turns VMware Tools status codes, passed as strings, into display labels through three
 * independent lookups. Each treats null as empty, trims and lowercases the input, and returns
 * "Unknown" for any code it does not list, so " 3 " is matched but "03" is not.
 */
using System;

namespace GARTATRO
{
    public static class VmwareTools
    {
        // State Tools

        internal static string StateToolsToString(string inValue)
        {

            if (inValue == null)
                inValue = "";

            // Codes 1 to 4 are listed here; "4" gives "Old Version" and "5" falls to Unknown.
            switch (inValue.ToLower().Trim())
            {
                case "1":
                    return "Not Installed";

                case "2":
                    return "Not Running";

                case "3":
                    return "OK";

                case "4":
                    return "Old Version";

                default:
                    return "Unknown";
            }
        }

        // Running Status

        public static string ToolsRunningStatus(string value)
        {
            if (value == null)
                value = "";

            // This lookup lists only codes 1 to 3, so "4" is Unknown here although the other two
            // lookups map it.
            switch (value.ToLower().Trim())
            {
                case "1":
                    // executing scripts
                    return "Executing scripts";

                case "2":
                    return "Not Running";

                case "3":
                    return "Running";

                default:
                    return "Unknown";
            }
        }

        // Version Status

        public static string ToolsVersionStatus(string value)
        {
            if (value == null)
                value = "";

            switch (value.ToLower().Trim())
            {
                case "1":
                    // current
                    return "Current";

                case "2":
                    return "Out of date";

                case "3":
                    return "Not installed";

                case "4":
                    return "Unmanaged";

                default:
                    return "Unknown";
            }
        }
    }
}
