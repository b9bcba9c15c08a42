namespace GARTATRO
{
    public static partial class General
    {
        /// <summary>
        /// The name of an event log source as the event filter widget heads an asset's events with it: trimmed, and
        /// "Unknown source" where the scan brought none.
        /// </summary>
        public static string FixSourcename(string sourcename)
        {
            sourcename = (sourcename ?? "").Trim();
            return sourcename == "" ? "Unknown source" : sourcename;
        }
    }
}
