// Stand-in for the Ralvorix scanning service (the server program that scans other machines, fills the
// database and is asked by the website whether it is up). That host program is not rebuilt here: this
// plain stand-in answers for it from the site's settings, so the project's code runs as with a service up.
//   appSetting "ScanServerHost": the machine the service runs on (default: this machine);
//   appSetting "ScanServerUp":   "0" makes the service down, anything else (or none) keeps it up.
// A scanning server named by the callers is up when it is that machine (its name, "localhost", "127.0.0.1"
// or "."). GARTATRO.General.ScanServerAvailable/ServiceReady/ServiceDown hand on to it.
using System;
using System.Configuration;

namespace ScanServer
{
    public static class ScanService
    {
        /// <summary>The machine the scanning service runs on (setting "ScanServerHost", else this machine).</summary>
        public static string Host
        {
            get
            {
                string host = ConfigurationManager.AppSettings["ScanServerHost"];
                return string.IsNullOrWhiteSpace(host) ? Environment.MachineName : host.Trim();
            }
        }

        /// <summary>Whether the scanning service on the given server answers (no name: the configured host).</summary>
        public static bool IsUp(string servername = null)
        {
            if (ConfigurationManager.AppSettings["ScanServerUp"] == "0")
            {
                return false;
            }
            if (servername == null)
            {
                servername = Host;
            }
            servername = servername.Trim();
            return servername != "" && (string.Equals(servername, Host, StringComparison.OrdinalIgnoreCase)
                || string.Equals(servername, Environment.MachineName, StringComparison.OrdinalIgnoreCase)
                || servername == "localhost" || servername == "127.0.0.1" || servername == ".");
        }
    }
}
