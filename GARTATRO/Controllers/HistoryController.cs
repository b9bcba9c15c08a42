/*
 * Writes ticket history rows. InsertHistory fills in any ticket values the caller did not supply
 * and builds an INSERT whose column list comes from the item keys. It then points the ticket's
 * histid at the new row and stamps the ticket's updated time. The caller's item dictionary is
 * modified in place along the way. LinkTicketsMerged moves the history rows of merged-away tickets
 * onto the ticket recorded as their merge target.
 */
using GARTATRO.Enums;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace GARTATRO.Controllers
{
    public static class HistoryController
    {
        /// <summary>
        /// InsertHistory adds LuceneAdded = 1 for these history types, unless the caller already
        /// supplied that item.
        /// </summary>
        private static readonly List<HistoryType> luceneAddedHistoryTypes = new List<HistoryType> {
            HistoryType.DeadlineChanged,
            HistoryType.AssetAdded,
            HistoryType.TaskAdded,
            HistoryType.Flagged,
            HistoryType.AssetRemoved,
            HistoryType.TaskRemoved,
            HistoryType.EditedTask,
            HistoryType.TicketSLAchanged,
            HistoryType.TicketSLAtimeincreased,
            HistoryType.CustomSLAadded,
            HistoryType.SLARemoved,
            HistoryType.CreatedDuplicate,
            HistoryType.SetPersonal,
            HistoryType.UnsetPersonal,
            HistoryType.TaskRemovedFromTicket,
            HistoryType.TimeWorkedEdited,
            HistoryType.TimeWorkedRemoved,
            HistoryType.AttachmentRemoved
        };


        /// <summary>
        /// TypeID and UserID, plus TicketID when ticketID is nonzero, are added with Add, so items
        /// must not already hold them. Reusing one dictionary for a second call throws an
        /// ArgumentException.
        /// </summary>
        public static int InsertHistory(HistoryType historyType, int ticketID, Dictionary<HistoryItem, object> items, int userID = 0)
        {
            // Get the current values of the ticket if they are not provided
            string ticketQuery = @"SELECT htblticket.ticketid, htblticket.ticketstateid, htblticket.tickettypeid, htblticket.priority, htblticketteam.teamid, htblticket.agentid, htblticket.fromuserid 
                                                        FROM htblticket 
                                                        JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid WHERE htblticket.ticketid = @ticketid";

            // The inner join with htblticketteam means a ticket without a team row returns
            // nothing, and then no defaults are filled. With several team rows, only the first
            // returned row is used.
            DataTable dt = DB.ExecuteDataset(ticketQuery, DB.NewDBParameter("@ticketid", ticketID));

            if (dt.Rows.Count > 0)
            {
                // Caller-supplied values win. Only absent keys get the ticket's current value,
                // which may be DBNull.
                if (!items.ContainsKey(HistoryItem.TicketStateID))
                {
                    items.Add(HistoryItem.TicketStateID, dt.Rows[0]["ticketstateid"]);
                }

                if (!items.ContainsKey(HistoryItem.TicketTypeID))
                {
                    items.Add(HistoryItem.TicketTypeID, dt.Rows[0]["tickettypeid"]);
                }

                if (!items.ContainsKey(HistoryItem.Priority))
                {
                    items.Add(HistoryItem.Priority, dt.Rows[0]["priority"]);
                }

                if (!items.ContainsKey(HistoryItem.TeamID))
                {
                    items.Add(HistoryItem.TeamID, dt.Rows[0]["teamid"]);
                }

                if (!items.ContainsKey(HistoryItem.AgentID))
                {
                    items.Add(HistoryItem.AgentID, dt.Rows[0]["agentid"]);
                }

                if (!items.ContainsKey(HistoryItem.UserID2))
                {
                    items.Add(HistoryItem.UserID2, dt.Rows[0]["fromuserid"]);
                }
            }

            // Add LuceneAdded=1 to items if the current history type is among list of required
            if (!items.ContainsKey(HistoryItem.LuceneAdded) && luceneAddedHistoryTypes.Contains(historyType))
            {
                items.Add(HistoryItem.LuceneAdded, 1);
            }


            // A userID of 0 means none was given, so the current user's ID is recorded.
            if (userID == 0)
            {
                userID = User.Current().UserID;
            }

            StringBuilder columns = new StringBuilder();
            StringBuilder parameters = new StringBuilder();
            List<IDbDataParameter> dbParams = new List<IDbDataParameter>();

            items.Add(HistoryItem.TypeID, historyType);

            if (ticketID != 0)
            {
                items.Add(HistoryItem.TicketID, ticketID);
            }
            items.Add(HistoryItem.UserID, userID);

            // Each key's enum name serves as both the column name and the parameter name, so every
            // HistoryItem used must match an htblhistory column. Example: keys TicketStateID and
            // TypeID give "TicketStateID, TypeID, " and "@TicketStateID, @TypeID, ". Both come
            // from the same pass, so their order lines up.
            foreach (KeyValuePair<HistoryItem, object> item in items)
            {
                string param = "@" + item.Key;
                columns.Append(item.Key + ", ");
                parameters.Append(param + ", ");
                // A null value is sent as DBNull so that the column stores NULL.
                dbParams.Add(DB.NewDBParameter("@" + item.Key, item.Value ?? DBNull.Value));
            }

            // TrimEnd strips the trailing ", " left after the last item.
            string columnString = columns.ToString().TrimEnd(' ', ',');
            string parameterString = parameters.ToString().TrimEnd(' ', ',');

            int historyID;
            DB.ExecuteInsert("INSERT htblhistory (" + columnString + ") VALUES (" + parameterString + ")", out historyID, dbParams.ToArray());

            // Set historyID in tickettable
            string updateTicketQuery = @"UPDATE htblticket SET updated = GETDATE(), histid = @p1 WHERE ticketid = @tid";
            // The ticket is stamped with the server time and linked to the new history row. This
            // also runs when ticketID is 0.
            DB.ExecuteNonQuery(updateTicketQuery, DB.NewDBParameter("@tid", ticketID), DB.NewDBParameter("@p1", historyID));

            return historyID;
        }

        /// <summary>
        /// Hands the history of merged tickets (deleted by the merge) on to the ticket each was merged into (htblticketmerges).
        /// </summary>
        public static void LinkTicketsMerged(int[] mergedTicketIDs)
        {
            // Only the direct newtid is followed, so order matters. If A was merged into B and B
            // into C, handling A before B moves A's history via B on to C, while the reverse order
            // leaves A's history on B.
            foreach (int ticketID in mergedTicketIDs)
            {
                object parentID = DB.ExecuteScalar("SELECT newtid FROM htblticketmerges WHERE oldtid = @p1", DB.NewDBParameter("@p1", ticketID));
                // Both null and DBNull are taken to mean there is no merge target, and the
                // ticket's history stays where it is.
                if (parentID != null && parentID != DBNull.Value)
                {
                    DB.ExecuteNonQuery("UPDATE htblhistory SET ticketid = @p1 WHERE ticketid = @p2", DB.NewDBParameter("@p1", parentID), DB.NewDBParameter("@p2", ticketID));
                }
            }
        }
    }
}
