/*
 * Carries the scan server summary that FirstRunScan.SendScanInfo fills from the database.
 */
using System.Collections.Generic;

namespace GARTATRO.WS.Exclude
{
    public class Scanserverinfo
    {
        /// <summary>
        /// The list is readonly and created in the constructor, so callers can append to it but
        /// cannot replace it.
        /// </summary>
        public readonly List<string> lastscans; 
        public bool Isrunning;

        public string Scanserver;

        public int TotalScans;

        public int Totalscanproc;

        public int Totalscanqueue;

        public Scanserverinfo()
        {
            lastscans = new List<string>();
        }
    }
}
