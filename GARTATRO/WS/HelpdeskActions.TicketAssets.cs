/*
 * Server-side handlers for ticket asset, owner, state, task and attachment requests, each reading
 * its inputs from the current HttpContext request. Every JSON handler follows the same shape:
 * parse request values, run parameterised SQL through DB, record the change through
 * HistoryController, then write a JsReturnObject as JSON to the page response. In every handler's
 * catch block, Error and Emsg are set, and only exceptions whose exact type is not CustomException
 * are written to the error log. DownloadAttachment differs: it streams a file on success and
 * answers with a bare 404 on any failure.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.IO;
using System.Text;
using Newtonsoft.Json;
using GARTATRO.WS.Exclude;
using GARTATRO.Enums;
using GARTATRO.Controllers;
using System.Web.UI;
using System.Net.Mail;
using System.Web.UI.HtmlControls;
using System.Web.Script.Serialization;
using System.Linq;

namespace GARTATRO.WS
{
    public partial class HelpdeskActions
    {
        /// <summary>
        /// Returns one page of assets for a ticket's asset picker as HTML-encoded string rows in
        /// AddedRows, with the total match count in Emsg so the caller can page. The helpdesk setup
        /// table cached in Application decides which assets a non-agent may see, while agents
        /// always get the unrestricted search.
        /// </summary>
        private static void SearchAssets()
        {
            var page = (Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;
            JsReturnObject rto = new JsReturnObject();

            try
            {
                int ticketid = int.Parse(context.Request["tid"]);
                // The search term is wrapped in % wildcards for the LIKE filters, so an empty "s"
                // matches every asset name and domain.
                string search = "%" + context.Request["s"] + "%";
                int length = int.Parse(context.Request["length"]);
                // Pages are one-based: page 1 with length 20 gives offset 0, and page 3 gives
                // offset 40.
                int offset = int.Parse(context.Request["page"]) * length - length;
                DataTable hdsetup = (DataTable)context.Application["hdsetup"];
                DataTable dt;

                bool selectUnrelated;
                // TryParse leaves the flag false when the setup value is empty or not a boolean,
                // so an unreadable setting takes the restricted branch.
                bool.TryParse(hdsetup.Rows[0]["selectunrelated"].ToString(), out selectUnrelated);
                // The restricted branches apply only to non-agents when unrelated assets are not
                // allowed; they filter by the user's own asset relations and do not use the search
                // term or the ticket id.
                if (!selectUnrelated && !User.Current().IsAgent())
                {
                    bool selectSameLocation;
                    bool.TryParse(hdsetup.Rows[0]["selectsamelocation"].ToString(), out selectSameLocation);
                    if (!selectSameLocation)
                    {
                        // only assets related to the current user
                        string from = "FROM tblAssetUserRelations INNER JOIN tblAssets ON tblAssetUserRelations.AssetID = tblAssets.AssetID " +
                                      "INNER JOIN TsysAssetTypes ON TsysAssetTypes.AssetType = tblAssets.AssetType " +
                                      "WHERE (tblAssetUserRelations.Userdomain = @p1) AND (tblAssetUserRelations.Username = @p2) " +
                                      "AND (tblAssetUserRelations.Type IN (SELECT RelationTypeID FROM htblshownclientrelations))";

                        // Both this page query and the count below take the user's domain and name
                        // as @p1 and @p2 and share the same FROM clause, so the row set and the
                        // total stay consistent.
                        dt = DB.ExecuteDataset("SELECT tblAssets.AssetID, tblAssets.Domain, tblAssets.IPAddress, tblAssets.Assettype, tblAssets.AssetName, tsysAssetTypes.AssetTypeIcon10 AS icon " + from,
                            offset, length, true,
                            new IDbDataParameter[2] {
                                DB.NewDBParameter("@p1", User.Current().UserDomain),
                                DB.NewDBParameter("@p2", User.Current().UserName)
                            });
                        // The count is returned in Emsg as a string instead of an error message,
                        // and the client reads it as the total for paging.
                        rto.Emsg = ((int)DB.ExecuteScalar("SELECT count(tblAssets.AssetID) " + from, true,
                            new IDbDataParameter[2] {
                                DB.NewDBParameter("@p1", User.Current().UserDomain),
                                DB.NewDBParameter("@p2", User.Current().UserName)
                            })).ToString();
                    }
                    else
                    {
                        // assets at the same location as the assets of the current user, plus the user's own assets
                        string from = "(SELECT tblAssets.AssetID, tblAssets.Domain, tblAssets.IPAddress, tblAssets.Assettype, tblAssets.AssetName, tsysAssetTypes.AssetTypeIcon10 AS icon FROM tblAssets " +
                                      "INNER JOIN tblAssetRelations ON tblAssetRelations.ChildAssetID = tblAssets.AssetID " +
                                      "INNER JOIN TsysAssetTypes ON TsysAssetTypes.AssetType = tblAssets.AssetType " +
                                      "WHERE (tblAssetRelations.ParentAssetID IN " +
                                      "(SELECT ParentAssetID FROM tblAssetRelations AS tblAssetRelations_1 " +
                                      "WHERE (Type = 14) AND (ChildAssetID IN " +
                                      "(SELECT tblAssets_1.AssetID FROM tblAssetUserRelations INNER JOIN tblAssets AS tblAssets_1 ON tblAssetUserRelations.AssetID = tblAssets_1.AssetID " +
                                      "WHERE (tblAssetUserRelations.Userdomain = @p1) AND (tblAssetUserRelations.Username = @p2) AND " +
                                      "(tblAssetUserRelations.Type IN (SELECT RelationTypeID FROM htblshownclientrelations)))))) " +
                                      "AND (tblAssets.AssetID NOT IN " +
                                      "(SELECT tblAssets_2.AssetID FROM tblAssetUserRelations AS tblAssetUserRelations_1 INNER JOIN tblAssets AS tblAssets_2 ON tblAssetUserRelations_1.AssetID = tblAssets_2.AssetID " +
                                      "WHERE (tblAssetUserRelations_1.Userdomain = @p1) AND (tblAssetUserRelations_1.Username = @p2) AND " +
                                      "(tblAssetUserRelations_1.Type IN (SELECT RelationTypeID FROM htblshownclientrelations AS htblshownclientrelations_1)))) " +
                                      "UNION " +
                                      "SELECT TOP 1000000 tblAssets_3.AssetID, tblAssets_3.Domain, '' AS IPAddress, 0 AS Assettype, tblAssets_3.AssetName, TsysAssetTypes_2.AssetTypeIcon10 AS icon FROM tblAssetUserRelations AS tblAssetUserRelations_2 " +
                                      "INNER JOIN tblAssets AS tblAssets_3 ON tblAssetUserRelations_2.AssetID = tblAssets_3.AssetID " +
                                      "INNER JOIN TsysAssetTypes AS TsysAssetTypes_2 ON TsysAssetTypes_2.AssetType = tblAssets_3.AssetType " +
                                      "WHERE (tblAssetUserRelations_2.Userdomain = @p1) AND (tblAssetUserRelations_2.Username = @p2) AND (tblAssetUserRelations_2.Type IN " +
                                      "(SELECT RelationTypeID FROM htblshownclientrelations AS htblshownclientrelations_2))) AS derivedtbl_1";

                        // The derived table unions assets sharing a Type 14 parent relation with
                        // the user's assets (excluding those already related to the user) and the
                        // user's own assets. The second half of the union returns an empty
                        // IPAddress and an Assettype of 0. Wrapping it as derivedtbl_1 lets one
                        // ORDER BY and one count apply to the whole union.
                        dt = DB.ExecuteDataset("SELECT AssetID, Domain, IPAddress, Assettype, AssetName, icon FROM " + from + " ORDER BY AssetName",
                            offset, length, true,
                            new IDbDataParameter[2] {
                                DB.NewDBParameter("@p1", User.Current().UserDomain),
                                DB.NewDBParameter("@p2", User.Current().UserName)
                            });
                        // Counts over the same derived table as the page query, so the total
                        // includes both halves of the union.
                        rto.Emsg = ((int)DB.ExecuteScalar("SELECT count(AssetID) FROM " + from, true,
                            new IDbDataParameter[2] {
                                DB.NewDBParameter("@p1", User.Current().UserDomain),
                                DB.NewDBParameter("@p2", User.Current().UserName)
                            })).ToString();
                    }
                }
                else
                {
                    // Agents, and everyone when unrelated assets are allowed, search all assets by
                    // domain or name, minus the assets already linked to this ticket.
                    string query = "SELECT tblAssets.AssetID, tblAssets.Domain, tblAssets.IPAddress, tblAssets.Assettype, tblAssets.AssetName, tsysAssetTypes.AssetTypeIcon10 " +
                                   "FROM tblAssets INNER JOIN tsysAssetTypes ON tblAssets.Assettype = tsysAssetTypes.AssetType " +
                                   "WHERE AssetID NOT IN (SELECT AssetID FROM htblticketasset WHERE ticketid=@tid) AND (Domain LIKE @search OR AssetName LIKE @search) ORDER BY tblAssets.AssetName ASC";
                    dt = DB.ExecuteDataset(query, offset, length, true,
                        new IDbDataParameter[2] {
                            DB.NewDBParameter("@tid", ticketid),
                            DB.NewDBParameter("@search", search)
                        });

                    string countQuery = "SELECT count(AssetID) FROM tblAssets WHERE AssetID NOT IN (SELECT AssetID FROM htblticketasset WHERE ticketid=@tid) AND (Domain LIKE @search OR AssetName LIKE @search)";
                    // The count repeats the page query's WHERE clause without the join, giving the
                    // total number of matches across all pages.
                    rto.Emsg = ((int)DB.ExecuteScalar(countQuery, true,
                        new IDbDataParameter[2] {
                            DB.NewDBParameter("@tid", ticketid),
                            DB.NewDBParameter("@search", search)
                        })).ToString();
                }

                // Each row becomes a string array indexed by column ordinal, keeping the SELECT's
                // column order for the client.
                foreach (DataRow row in dt.Rows)
                {
                    string[] cells = new string[dt.Columns.Count];
                    foreach (DataColumn column in dt.Columns)
                    {
                        // Values are HTML-encoded because the client inserts them into markup;
                        // DBNull becomes an empty string through ToString.
                        cells[column.Ordinal] = HttpUtility.HtmlEncode(row[column.Ordinal].ToString());
                    }
                    rto.AddedRows.Add(cells);
                }
            }
            catch (Exception ex)
            {
                // An exact type comparison is used, so subclasses of CustomException are still
                // logged.
                if (ex.GetType() != typeof(GARTATRO.Exceptions.CustomException))
                {
                    ErrorLogging.LogToFile(ex, "");
                }
                rto.Error = true;
                rto.Emsg = ex.Message;
            }

            // The response is written outside the try, so a JSON object is returned on both
            // success and failure.
            page.Response.Write(rto.GetJson());
        }
        /// <summary>
        /// Sets a ticket's fromuserid to the "uid" request value. The history entry is written
        /// before the update, and the ticket's display data is then refreshed through
        /// GetTicketMozaiek.
        /// </summary>
        private static void ChangeTicketUser()
        {
            var page = (Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;
            JsReturnObject rto = new JsReturnObject();

            try
            {
                int ticketid = int.Parse(context.Request["tid"]);
                string uid = context.Request["uid"];

                // The history entry records the new user id under UserID3 with Status 1; the
                // previous owner is not read here.
                Dictionary<HistoryItem, object> htblhistory = new Dictionary<HistoryItem, object>();
                htblhistory.Add(HistoryItem.Status, 1);
                htblhistory.Add(HistoryItem.UserID3, uid);

                HistoryController.InsertHistory(HistoryType.TicketuserAltered, ticketid, htblhistory, 0);


                string query = "UPDATE htblticket SET fromuserid=@userid WHERE ticketid=@tid";
                IDbDataParameter[] prams = new IDbDataParameter[2] {
                                                                    DB.NewDBParameter("@tid", ticketid),
                                                                    DB.NewDBParameter("@userid", uid)
                                                                };
                // The uid is passed as a string parameter exactly as received; no check is made
                // here that the user exists.
                DB.ExecuteNonQuery(query, prams);
                GetTicketMozaiek(ticketid, true, false);
            }
            catch (Exception ex)
            {
                rto.Error = true;
                rto.Emsg = ex.Message;
                if (ex.GetType() != typeof(GARTATRO.Exceptions.CustomException))
                {
                    ErrorLogging.LogToFile(ex, "");
                }
            }
            page.Response.Write(rto.GetJson());
        }
        /// <summary>
        /// Unlinks one asset from a ticket, records an AssetRemoved history entry, then refreshes
        /// the ticket's asset list through GetTicketAssets.
        /// </summary>
        private static void RemoveAsset()
        {
            var page = (Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;
            JsReturnObject rto = new JsReturnObject();

            try
            {
                int ticketid = int.Parse(context.Request["tid"]);
                int assetid = int.Parse(context.Request["assetid"]);
                DataTable hdsetup = (DataTable)context.Application["hdsetup"];

                // Only callers with agent access to the ticket may continue; anyone else has the
                // response ended before the DELETE runs.
                if (GARTATRO.Controllers.TicketController.GetTicketAccess(ticketid, null, null) != TicketAccessType.AgentAccess)
                {
                    page.Response.End();
                }

                // Deleting a pair that is not linked affects no rows, but the history entry below
                // is still written.
                string query = "DELETE FROM htblticketasset WHERE ticketid=@tid AND assetid=@assetid";
                IDbDataParameter[] prams = new IDbDataParameter[2] {
                                                                        DB.NewDBParameter("@assetid", assetid),
                                                                        DB.NewDBParameter("@tid", ticketid)
                                                                   };
                DB.ExecuteNonQuery(query, prams);

                Dictionary<HistoryItem, object> htblhistory = new Dictionary<HistoryItem, object>();
                htblhistory.Add(HistoryItem.AssetID, assetid);
                htblhistory.Add(HistoryItem.Status, 1);
                HistoryController.InsertHistory(HistoryType.AssetRemoved, ticketid, htblhistory, 0);
                // The refresh call's second argument is true here and in AddAssets, matching the
                // refresh done after adding assets.
                GetTicketAssets(ticketid, true);

            }
            catch (Exception ex)
            {
                rto.Error = true;
                rto.Emsg = ex.Message;
                if (ex.GetType() != typeof(GARTATRO.Exceptions.CustomException))
                {
                    ErrorLogging.LogToFile(ex, "");
                }
            }
            page.Response.Write(rto.GetJson());
        }
        /// <summary>
        /// Links a list of assets to one or more tickets. Edit rights for every ticket are checked
        /// first, and then each missing ticket-asset pair is inserted. Each newly linked asset is
        /// returned in AddedRows as its id, name and 10px icon.
        /// </summary>
        private static void AddAssets()
        {
            var page = (Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;
            JsReturnObject rto = new JsReturnObject();

            try
            {
                JavaScriptSerializer jss = new JavaScriptSerializer();

                // The asset id list is read from the "agentid" request key as a JSON string array;
                // the ids stay strings and are passed to SQL as string parameters.
                List<string> assetsids = jss.Deserialize<List<string>>(context.Request["agentid"]);
                // The ticket map comes from a request key built from the translated word "Add"
                // with its first letter capitalised; only the keys, the ticket ids, are used.
                Dictionary<string, string> tickets = jss.Deserialize<Dictionary<string, string>>(context.Request[Strings.UCaseFirst(Tr.Do("Add", Tr.TranslationEncoding.None, new object[0]))]);
                DataTable hdsetup = (DataTable)context.Application["hdsetup"];
                StringBuilder stringbuilder = new StringBuilder();
                bool returnbool = true;

                // This first pass collects every ticket without edit rights, so the request fails
                // as a whole before any row is written. For tickets 12 and 15 the message ends
                // "#12, #15" once TrimEnd removes the trailing comma and space.
                foreach (KeyValuePair<string, string> item in tickets)
                {
                    int ticketid = int.Parse(item.Key);
                    if (!GARTATRO.Controllers.TicketController.HasEditRights(ticketid))
                    {
                        stringbuilder.Append("#" + ticketid + ", ");
                        returnbool = false;
                    }
                }

                if (!returnbool)
                {
                    // A CustomException carries this message to the client in Emsg and is not
                    // written to the error log.
                    throw new GARTATRO.Exceptions.CustomException("You have no edit rights to ticket: " + stringbuilder.ToString().TrimEnd(',', ' '), "");
                }

                // This second pass does the writes; per ticket, only callers with agent access get
                // past the check below.
                foreach (KeyValuePair<string, string> item in tickets)
                {
                    int ticketid = int.Parse(item.Key);

                    if (GARTATRO.Controllers.TicketController.GetTicketAccess(ticketid, null, null) != TicketAccessType.AgentAccess)
                    {
                        page.Response.End();
                    }

                    foreach (string assetid in assetsids)
                    {
                        // The existence check makes the insert idempotent: posting an asset
                        // already on the ticket adds no duplicate row, no AddedRows entry and no
                        // history entry.
                        string query = "SELECT ticketid FROM htblticketasset WHERE ticketid = @tid AND assetid = @assetid";
                        IDbDataParameter[] prms = new IDbDataParameter[2] {
                                                                        DB.NewDBParameter("@assetid", assetid),
                                                                        DB.NewDBParameter("@tid", item.Key)
                                                                    };
                        DataTable dta = DB.ExecuteDataset(query, prms);

                        // Only add relation if it does not exist
                        if (dta.Rows.Count == 0)
                        {
                            string query2 = "INSERT INTO htblticketasset(ticketid,assetid) VALUES(@tid,@assetid)";
                            IDbDataParameter[] prms2 = new IDbDataParameter[2] {
                                                                        DB.NewDBParameter("@assetid", assetid),
                                                                        DB.NewDBParameter("@tid", item.Key)
                                                                    };
                            DB.ExecuteNonQuery(query2, prms2);

                            // The query selects many asset columns, but only AssetName and
                            // AssetTypeIcon10 from its first row are used below.
                            string query3 = "" +
                                            "SELECT     tblAssets.AssetUnique,tblAssets.Domain,tblAssets.Username,tblAssets.Userdomain,tblAssets.FQDN " +
                                            ",tblAssets.IPAddress,tblAssets.IPNumeric,tblAssets.SiteID,tblAssets.Scanserver,tblAssets.OScode " +
                                            ",tblAssets.SP,tblAssets.Description,tblAssets.Descriptionlock,tblAssets.Assettype,tblAssets.AssetTypeLock " +
                                            ",tblAssets.AssetName,tblAssets.AssetNameLock,tblAssets.Mac,tblAssets.Firstseen,tblAssets.Lastseen " +
                                            ",tblAssets.Lasttried,tblAssets.Lasttriggered,tblAssets.LastScheduled,tblAssets.LastActiveScan,tblAssets.LastIPScan" +
                                            ",tblAssets.LastLsPush,tblAssets.LastSaved,tblAssets.Uptime,tblAssets.Memory,tblAssets.NrProcessors" +
                                            ",tblAssets.Processor,tblAssets.ServiceVersion,tblAssets.LsPushVersion,tblAssets.lastWorkgroupScan" +
                                            ",tsysAssetTypes.AssetTypename,tsysAssetTypes.AssetTypeIcon16,tsysAssetTypes.AssetTypeIcon10,tsysAssetTypes.AssetTypeIcon48 " +
                                            "FROM         tblAssets INNER JOIN tsysAssetTypes ON tblAssets.Assettype = tsysAssetTypes.AssetType " +
                                            "WHERE assetID=@assetid";

                            IDbDataParameter[] prms3 = new IDbDataParameter[1] { DB.NewDBParameter("@assetid", assetid) };
                            DataTable dtb0 = DB.ExecuteDataset(query3, prms3);

                            // Rows[0] assumes the asset id exists in tblAssets; an unknown id
                            // throws here, after its link row has already been inserted.
                            rto.AddedRows.Add(new string[] { assetid, dtb0.Rows[0]["AssetName"].ToString(), dtb0.Rows[0]["AssetTypeIcon10"].ToString() });

                            Dictionary<HistoryItem, object> htblhistory = new Dictionary<HistoryItem, object>();
                            htblhistory.Add(HistoryItem.AssetID, assetid);
                            htblhistory.Add(HistoryItem.Status, 1);

                            // An AssetAdded history entry is written for each newly linked pair
                            // only, never for pairs that already existed.
                            HistoryController.InsertHistory(HistoryType.AssetAdded, int.Parse(item.Key), htblhistory, 0);
                        }
                    }
                    // Each ticket's asset list is refreshed once after all its assets are
                    // processed, not once per asset.
                    GetTicketAssets(int.Parse(item.Key), true);
                }
            }
            catch (Exception ex)
            {
                rto.Error = true;
                rto.Emsg = ex.Message;
                if (ex.GetType() != typeof(GARTATRO.Exceptions.CustomException))
                {
                    ErrorLogging.LogToFile(ex, "");
                }
            }

            page.Response.Write(rto.GetJson());
        }
        /// <summary>
        /// Sets a ticket's state from the "state" request value and records a StatusChanged history
        /// entry. When an agent sets state 1, the ticket is first claimed for that agent if
        /// unassigned, and per-user notification checks for the ticket's history are cleared.
        /// </summary>
        private static void ChangeState()
        {
            var page = (Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;
            JsReturnObject rto = new JsReturnObject();

            try
            {
                int ticketid = int.Parse(context.Request["tid"]);
                int state = int.Parse(context.Request["state"]);

                // The claim logic runs only for state 1 and only when the current user is an
                // agent; other states, and non-agents, skip straight to the state update.
                if (state == 1 && User.Current().IsAgent())
                {
                    String ss = "SELECT agentid FROM htblticket WHERE ticketid = @p1";
                    DataTable s = DB.ExecuteDataset(ss, DB.NewDBParameter("@p1", ticketid));
                    // A ticket counts as unassigned when agentid is empty, which covers DBNull, or
                    // "0"; an already assigned ticket keeps its agent.
                    if (s.Rows[0]["agentid"].ToString() == "" || s.Rows[0]["agentid"].ToString() == "0")
                    {
                        Dictionary<HistoryItem, object> htblhistorya = new Dictionary<HistoryItem, object>();
                        htblhistorya.Add(HistoryItem.AgentID2, User.Current().AgentID);

                        // The AgentAssigned history entry is inserted before the agentid update,
                        // in the same history-then-update order used by the other handlers.
                        HistoryController.InsertHistory(HistoryType.AgentAssigned, ticketid, htblhistorya, 0);

                        String su = "UPDATE htblticket SET agentid = @p1 WHERE ticketid=@p2";
                        DB.ExecuteNonQuery(su, DB.NewDBParameter("@p1", User.Current().AgentID), DB.NewDBParameter("@p2", ticketid));
                    }

                    // Deletes the htblnotificationschecked rows linked to every history entry of
                    // this ticket, so its history is treated as not yet checked.
                    String percacheclearionquery3 = "DELETE FROM htblnotificationschecked WHERE histid IN (SELECT histid FROM htblhistory WHERE ticketid = @tid)";
                    DB.ExecuteNonQuery(percacheclearionquery3, DB.NewDBParameter("@tid", ticketid));
                }

                Dictionary<HistoryItem, object> htblhistory = new Dictionary<HistoryItem, object>();
                htblhistory.Add(HistoryItem.TicketStateID, state);

                HistoryController.InsertHistory(HistoryType.StatusChanged, ticketid, htblhistory, 0);

                String query = "UPDATE htblticket SET ticketstateid=@stateid WHERE ticketid=@tid";
                // The UPDATE runs through ExecuteDataset; the result table is not used.
                DB.ExecuteDataset(query, DB.NewDBParameter("@tid", ticketid), DB.NewDBParameter("@stateid", state));

                // The current user's cached notifications for this ticket are dropped after the
                // database change.
                User.Current().Cache.RemoveNotificationByTicketid(ticketid);
            }
            catch (Exception ex)
            {
                rto.Error = true;
                rto.Emsg = ex.Message;
                if (ex.GetType() != typeof(GARTATRO.Exceptions.CustomException))
                {
                    ErrorLogging.LogToFile(ex, "");
                }
            }

            page.Response.Write(rto.GetJson());
        }
        /// <summary>
        /// Deletes a scheduled task and records a TaskRemoved history entry on its ticket. It
        /// returns the schedule id in ReturnValues so the client can remove the matching item.
        /// </summary>
        private static void DeleteTask()
        {
            var page = (Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;
            JsReturnObject rto = new JsReturnObject();

            try
            {
                int schedid = int.Parse(context.Request["schedid"]);

                // The cached event is fetched before anything is deleted, and a Deleted event info
                // is appended to it below.
                var event1 = EventController.GetCachedEvent(schedid);

                // The title and ticket id are read before deletion because they feed the history
                // entry; Rows[0] throws if the schedule id does not exist.
                string query = "SELECT ticketid, title FROM htblschedule WHERE scheduleid=@schedid";
                DataTable dta = DB.ExecuteDataset(query, DB.NewDBParameter("@schedid", schedid));

                EventController.DeleteEvent(schedid);

                // The event info records the deleting user's id and passes no agent.
                var eventInfo = EventReminderController.CreateEventInfo(EventInfoType.Deleted, schedid, User.Current().UserID, (GARTATRO.Models.Agent)null);
                event1.EventInfo.Add(eventInfo);

                Dictionary<HistoryItem, object> htblhistory = new Dictionary<HistoryItem, object>();
                htblhistory.Add(HistoryItem.Action, dta.Rows[0]["title"]);
                htblhistory.Add(HistoryItem.Status, 1);
                htblhistory.Add(HistoryItem.ScheduleID, schedid);
                // A task without a ticket (DBNull ticketid) is logged against ticket id 0.
                HistoryController.InsertHistory(HistoryType.TaskRemoved, dta.Rows[0]["ticketid"] == DBNull.Value ? 0 : (int)dta.Rows[0]["ticketid"], htblhistory, 0);

                EventController.DeleteEvent(schedid);
                // After the delete, any reminder for this event is dismissed for the current
                // agent.
                EventReminderController.DismissEventInfo(schedid, User.Current().AgentID);

                rto.ReturnValues = new Dictionary<string, object>();
                rto.ReturnValues.Add("ID", schedid);
            }
            catch (Exception ex)
            {
                rto.Error = true;
                rto.Emsg = ex.Message;
                if (ex.GetType() != typeof(GARTATRO.Exceptions.CustomException))
                {
                    ErrorLogging.LogToFile(ex, "");
                }
            }

            page.Response.Write(rto.GetJson());
        }
        /// <summary>
        /// Streams a stored helpdesk file as a download. The file on disk is named by its uid, and
        /// when a note id is given the name shown to the user and the ticket used for the access
        /// check come from the note's attachment record. Any exception, including access denial, a
        /// missing file or a failed lookup or parse, ends in a plain 404 with no detail.
        /// </summary>
        private static void DownloadAttachment()
        {
            HttpContext context = HttpContext.Current;

            try
            {
                // A missing "fileuid" makes Trim throw, which the catch turns into a 404.
                string fileuid = context.Request["fileuid"].Trim();

                // Without a valid note id, the uid itself becomes the download name and ticketId
                // stays 0 for the access check.
                string fileName = fileuid;
                int ticketId = 0;

                int noteid;
                if (int.TryParse(context.Request["nid"], out noteid))
                {
                    // make sure that given noteid actually has a attachment with given fileid
                    string query =
@"SELECT TOP 1 htblattachements.filename FROM htblfiles INNER JOIN
htblattachements ON htblfiles.fileid = htblattachements.fileid
WHERE (htblfiles.uid = @p2) AND (htblattachements.noteid = @p1)";
                    // The join on both note id and file uid confirms that this file really is
                    // attached to this note before its stored filename is used.
                    fileName = DB.ExecuteScalar(query, true,
                        new IDbDataParameter[2] {
                            DB.NewDBParameter("@p1", noteid),
                            DB.NewDBParameter("@p2", fileuid)
                        }).ToString();

                    query =
@"select DISTINCT(ticket.ticketid) from htblattachements as attachm 
inner join htblnotes as notes on attachm.noteid = notes.noteid 
INNER JOIN htblticket as ticket on ticket.ticketid = notes.ticketid
INNER JOIN htblfiles ON htblfiles.fileid = attachm.fileid
WHERE (htblfiles.uid = @p2) AND (attachm.noteid = @p1)";
                    // The second lookup walks attachment to note to ticket, so access is checked
                    // against the ticket that owns the note, not one taken from the request.
                    ticketId = int.Parse(DB.ExecuteScalar(query, true,
                        new IDbDataParameter[2] {
                            DB.NewDBParameter("@p1", noteid),
                            DB.NewDBParameter("@p2", fileuid)
                        }).ToString());
                }

                // A CustomException here, like any other exception, is discarded by the catch and
                // the caller sees only 404.
                if (!TicketController.HasTicketAccess(ticketId))
                {
                    throw new GARTATRO.Exceptions.CustomException("No Access", "");
                }

                // The file is resolved under the helpdesk files folder by appending the uid after
                // trimming any trailing backslash from the folder path.
                string filepath = FolderMethods.GetPath(LSFolder.HelpdeskFiles).TrimEnd('\\') + "\\" + fileuid;

                if (!File.Exists(filepath))
                {
                    throw new GARTATRO.Exceptions.CustomException("file not found on fileserver...", "");
                }

                context.Response.Clear();
                // The file may be cached publicly for 24 hours.
                context.Response.Cache.SetCacheability(HttpCacheability.Public);
                context.Response.Cache.SetMaxAge(new TimeSpan(24, 0, 0));
                // The filename is placed inside double quotes in the Content-Disposition header as
                // read from the database.
                context.Response.AddHeader("Content-Disposition", "attachment; filename=\"" + fileName + "\"");
                context.Response.ContentType = "application/octet-stream";
                context.Response.TransmitFile(filepath);
                context.Response.Flush();
            }
            catch
            {
                // Clearing first discards any headers or content already set for the file before
                // the 404 status is sent.
                context.Response.Clear();
                // don't care about error details actually, return 404 error
                context.Response.StatusCode = 404;
                context.Response.End();
                return;
            }
        }
    }
}
