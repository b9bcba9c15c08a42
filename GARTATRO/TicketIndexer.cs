using System;
using System.Data;
using System.IO;

namespace GARTATRO
{
    /// <summary>
    /// The helpdesk's ticket search index (App_Data/tickets_index, written by TicketSearchIndex).
    /// </summary>
    public static class TicketIndexer
    {
        private static readonly string IndexPath = AppDomain.CurrentDomain.BaseDirectory + "App_Data/tickets_index";

        /// <summary>
        /// At the start: when there is no ticket index (none yet, or deleted to be rebuilt), creates an empty one
        /// and marks the whole ticket history as not indexed, so that the index update thread adds every ticket.
        /// </summary>
        public static void IndexTickets()
        {
            try
            {
                if (Directory.Exists(IndexPath) && Directory.GetFiles(IndexPath).Length > 0)
                {
                    return;
                }
                DB.ExecuteNonQuery("UPDATE htblhistory SET luceneadded = 0 WHERE ticketid IS NOT NULL");
                TicketSearchIndex.IndexTickets(new DataTable(), true);
            }
            catch (Exception ex)
            {
                ErrorLogging.LogToFile(ex, "IndexTickets");
            }
        }
    }
}
