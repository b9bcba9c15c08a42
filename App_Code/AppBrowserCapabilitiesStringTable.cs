/*
 * Holds two static string-to-integer maps shared by internal code; both start null.
 */
using System.Collections.Generic;

internal class AppBrowserCapabilitiesStringTable
{

    internal static Dictionary<string, int> strings;

    internal static Dictionary<string, int> values;
}
