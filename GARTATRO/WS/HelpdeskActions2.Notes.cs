/*
 * Handles helpdesk AJAX actions that each read request values, do their work and write a
 * JsReturnObject back as JSON. AddNote does the most: it checks access and throttling, cleans and
 * sanitizes the note HTML, and inserts the note to get its id. It then changes the ticket state,
 * saves attachments and rewrites the note with their links, and records history and SLA
 * recalculation. MarkEventAsDone dismisses an event reminder for the current agent, and
 * InactiveAgentError sets a session flag. In each method, CustomException messages go back to the
 * client without logging, and any other exception is logged first.
 */
namespace GARTATRO.WS
{
	using System;
	using System.Collections.Generic;
	using System.Collections.Specialized;
	using System.Data;
	using System.Threading;
	using System.Web;
	using GARTATRO.Controllers;
	using GARTATRO.Enums;
	using GARTATRO.Exceptions;
	using GARTATRO.WS.Exclude;

	public partial class HelpdeskActions2
	{
		/// <summary>
		/// Adds a note to ticket "tid" for the current user. Any failure inside the try becomes
		/// Error and Emsg in the JSON reply.
		/// </summary>
		private static void AddNote()
		{
			HttpContext httpcontext = HttpContext.Current;
			JsReturnObject jsReturnObject = new JsReturnObject();
			try
			{
				// A client-side error passed in the "error" field is raised at once, so nothing is
				// saved.
				if (!string.IsNullOrEmpty(httpcontext.Request["error"]))
				{
					throw new CustomException(httpcontext.Request["error"], "");
				}

				int ticketId = int.Parse(httpcontext.Request["tid"]);

				int userid = User.Current().UserID;
				string text = httpcontext.Request["txtmail"].Trim();
				// Trailing empty-line markup left by the editor is reduced to a single "<br>". For
				// example, "Hi<br><br>" becomes "Hi<br>". A text that is exactly "<br><br>" fails
				// the length test and is kept.
				if (text.Length > 8 && text.Substring(text.Length - 8) == "<br><br>")
				{
					text = text.Substring(0, text.Length - 8) + "<br>";
				}

				if (text.Length > 15 && text.Substring(text.Length - 15) == "<div><br></div>")
				{
					text = text.Substring(0, text.Length - 15) + "<br>";
				}

				if (text.Length > 11 && text.Substring(text.Length - 11) == "<p><br></p>")
				{
					text = text.Substring(0, text.Length - 11) + "<br>";
				}

				int notetype;
				// A missing or non-numeric "notetype" leaves 0, which becomes 1, the public note
				// type.
				int.TryParse(httpcontext.Request["notetype"], out notetype);

				if (notetype == 0)
				{
					notetype = 1;
				}

				TicketAccessType ticketAccessType = TicketController.GetTicketAccess(ticketId, null, null);
				if (ticketAccessType == TicketAccessType.None)
				{
					throw new CustomException("Access denied.", "");
				}

				// Users whose access is only for internal agent work have a public note turned
				// into an internal note (type 2).
				if (notetype == 1 && ticketAccessType == TicketAccessType.AgentInternalOnly)
				{
					notetype = 2;
				}

				// Throttles repeats. If the session's last note was for the same "ticketId
				// notetype" key, such as "42 1", and was sent less than 2 seconds ago, the note is
				// rejected.
				if (httpcontext.Session["lastnotesentid"] != null && (string)httpcontext.Session["lastnotesentid"] == ticketId + " " + notetype && httpcontext.Session["lastnotesent"] != null && (DateTime.Now - (DateTime)httpcontext.Session["lastnotesent"]).TotalSeconds < 2)
				{
					throw new CustomException((Tr.Do("Too many notes per minute.", Tr.TranslationEncoding.Html)), "");
				}

				httpcontext.Session["lastnotesent"] = DateTime.Now;
				httpcontext.Session["lastnotesentid"] = ticketId + " " + notetype;
				// Without ticket access the method returns here, before the JSON reply at the end
				// is written.
				if (!TicketController.HasTicketAccess(ticketId))
				{
					return;
				}

				if (notetype == 2 && !User.Current().IsAgent())
				{
					throw new CustomException("Only agents can create internal notes.", "");
				}

				if (notetype == 2 && !User.Current().IsInRole(Enums.Permission.CreateInternalNotes))
				{
					throw new CustomException("You aren't allowed to create internal notes.", "");
				}
				// The lock covers only the following if statement. It removes the current user's
				// entry from the application-wide map of users adding notes to this ticket, which
				// is shared across requests.
				lock (HttpContext.Current.Application["addingnotes"])
				if (((Dictionary<int, Dictionary<int, HelpdeskActions.UserStamp>>)HttpContext.Current.Application["addingnotes"]).ContainsKey(ticketId))
				{
					((Dictionary<int, Dictionary<int, HelpdeskActions.UserStamp>>)HttpContext.Current.Application["addingnotes"])[ticketId].Remove(int.Parse(User.Current().UserID.ToString()));
				}

				// These three calls rewrite text by ref, pulling out dragged images and
				// attachments copied from other notes and adjusting links. They must run before
				// sanitizing so the stored HTML is the rewritten one.
				Dictionary<string, byte[]> dictionary = GlobalActions.ExtractDraggedImages(ref text, TextType.Note, -2);
				Dictionary<string, string> dictionary2 = GlobalActions.GetAttachementsFromOtherNotes(ref text, TextType.Note, -2);
				GlobalActions.ModifyLinks(ref text, TextType.Note, -2);
				string encoded = Vereyon.Web.HtmlSanitizer.SanitizeHtml(text);

				
				// The newest email message id already on the ticket is copied onto the new note,
				// or DBNull if there is none.
				string q = "SELECT TOP 1 emailmessageid FROM htblnotes WHERE ticketid = @p1 AND emailmessageid IS NOT NULL ORDER BY date DESC";
				DataTable dt = DB.ExecuteDataset(q, DB.NewDBParameter("@p1", ticketId));					

				int noteid;
				// The note is inserted now, with the sanitized text, only to obtain noteid.
				// Attachment saving below needs it, and the note text is rewritten afterwards.
				string q2 = "INSERT INTO htblnotes(ticketid, userid, date, note, notetype, emailmessageid) VALUES (@ticketid, @userid, getdate(), @note, @notetype, @emailmessageid)";
				DB.ExecuteInsert(q2, out noteid, DB.NewDBParameter("@ticketid", ticketId), DB.NewDBParameter("@userid", userid), DB.NewDBParameter("@note", encoded), DB.NewDBParameter("@notetype", notetype), DB.NewDBParameter("@emailmessageid", dt.Rows.Count > 0 ? dt.Rows[0][0] : DBNull.Value));

				//ClearAutoClose
				string q3 = "UPDATE htblticket SET autoclose = 0 WHERE ticketid = @p2";
				DB.ExecuteNonQuery(q3, DB.NewDBParameter("@p2", ticketId));

				string q4 = "SELECT ticketstateid FROM htblticket WHERE ticketid = @p1";
				// Throws if the ticket row is missing. The exception is caught and reported as an
				// error.
				int oldstateid = int.Parse(DB.ExecuteDataset(q4, DB.NewDBParameter("@p1", ticketId)).Rows[0][0].ToString());

				int newstateid = oldstateid;
				if (User.Current().IsAgent())
				{
					// Agents change state only when "notestatechange" is given, differs from the
					// current state and is not "-1". The new state's colour and JavaScript-encoded
					// name are returned so the client can update its display.
					if (httpcontext.Request["notestatechange"] != null && oldstateid.ToString() != httpcontext.Request["notestatechange"] && httpcontext.Request["notestatechange"] != "-1")
					{
						newstateid = int.Parse(httpcontext.Request["notestatechange"]);
						string q5 = "UPDATE htblticket SET ticketstateid = @p1 WHERE ticketid = @p2";
						string value = httpcontext.Request["notestatechange"];
						DB.ExecuteNonQuery(q5, DB.NewDBParameter("@p1", value), DB.NewDBParameter("@p2", ticketId));
						string value2 = CacheController.GetItemFromCache(CacheItem.TicketState, TranslationAttribute.Color, httpcontext.Request["notestatechange"], null);
						string value3 = HttpUtility.JavaScriptStringEncode(CacheController.GetItemFromCache(CacheItem.TicketState, TranslationAttribute.Name, httpcontext.Request["notestatechange"], null));
						jsReturnObject.AddedRows.Add(new string[]
						{
							value2,
							value3
						});
					}

					// Auto-assignment runs for agent notes of every type except internal.
					if (notetype != 2)
					{
						HelpdeskActions.HandleAutoAssignment(ticketId, false);
					}
				}
				else
				{
					// A non-agent reply moves the ticket to the first state flagged clientreplies
					// = 1, if such a state exists and the ticket is not already in it.
					DataTable dataTable = DB.ExecuteDataset("SELECT ticketstateid FROM htblticketstates WHERE clientreplies = 1");
					if (dataTable.Rows.Count > 0 && oldstateid.ToString() != dataTable.Rows[0]["ticketstateid"].ToString())
					{
						newstateid = int.Parse(dataTable.Rows[0]["ticketstateid"].ToString());
						string q6 = "UPDATE htblticket SET ticketstateid = @p1 WHERE ticketid = @p2";
						DB.ExecuteNonQuery(q6, DB.NewDBParameter("@p1", dataTable.Rows[0]["ticketstateid"]), DB.NewDBParameter("@p2", ticketId));
						jsReturnObject.AddedRows.Add(new string[]
						{
							CacheController.GetItemFromCache(CacheItem.TicketState, TranslationAttribute.Color, dataTable.Rows[0]["ticketstateid"].ToString(), null),
							CacheController.GetItemFromCache(CacheItem.TicketState, TranslationAttribute.Name, dataTable.Rows[0]["ticketstateid"].ToString(), null)
						});
					}
				}

				// Attachment sources for SaveTextAttachments: uploaded files, counts of inline and
				// template attachments, dragged images, and files taken from other notes.
				Dictionary<TextAttachments, object> dictionary3 = new Dictionary<TextAttachments, object>();

				dictionary3.Add(TextAttachments.FileCollection, httpcontext.Request.Files);
				// These request values must be numeric, or int.Parse throws and the catch reports
				// the message.
				dictionary3.Add(TextAttachments.Inline, int.Parse(httpcontext.Request["inlineattachments"]));
				dictionary3.Add(TextAttachments.Dragged, dictionary);
				dictionary3.Add(TextAttachments.Template, int.Parse(httpcontext.Request["templateattachments"]));
				dictionary3.Add(TextAttachments.FromOtherNote, dictionary2);

				// The returned map has keys that appear HTML-encoded in the sanitized note. Each
				// one is replaced by its saved value, and the note row is then updated with the
				// result.
				Dictionary<string, string> dictionary4 = GlobalActions.SaveTextAttachments(TextType.Note, dictionary3, noteid);
				foreach (KeyValuePair<string, string> keyValuePair in dictionary4)
				{
					encoded = encoded.Replace(Utils.CustomHtmlEncode(keyValuePair.Key), keyValuePair.Value);
				}

				string q7 = "UPDATE htblnotes set note = @p1 WHERE noteid = @p2";
				DB.ExecuteNonQuery(q7, DB.NewDBParameter("@p1", encoded), DB.NewDBParameter("@p2", noteid));
				// The history entry records both the note and the state change when the state
				// moved. A note type of 1 counts as public, and any other type counts as internal.
				if (oldstateid != newstateid)
				{
					Dictionary<HistoryItem, object> dictionary5 = new Dictionary<HistoryItem, object>();
					dictionary5.Add(HistoryItem.TicketStateID, newstateid);
					dictionary5.Add(HistoryItem.NoteID, noteid);
					Dictionary<HistoryItem, object> addInfo = dictionary5;
					HistoryController.InsertHistory(notetype == 1 ? HistoryType.NoteAddedAndStateChanged : HistoryType.InternalNoteAddedAndStateChanged, ticketId, addInfo, 0);
				}
				else
				{
					Dictionary<HistoryItem, object> dictionary6 = new Dictionary<HistoryItem, object>();
					dictionary6.Add(HistoryItem.NoteID, noteid);
					Dictionary<HistoryItem, object> addInfo2 = dictionary6;
					HistoryController.InsertHistory(notetype == 1 ? HistoryType.AddedPublicNote : HistoryType.AddedInternalNote, ticketId, addInfo2, 0);
				}

				string q8 = "SELECT userid FROM htblticketuserrelation WHERE ticketid = @p1 AND userid = @p2";
				DataTable dataTable2 = DB.ExecuteDataset(q8, DB.NewDBParameter("@p1", ticketId), DB.NewDBParameter("@p2", User.Current().UserID));
				string q9 = "SELECT TOP 1 htblticket.fromuserid FROM htblticket WHERE htblticket.ticketid = @p1";
				int num = (int)DB.ExecuteScalar(q9, DB.NewDBParameter("@p1", ticketId));
				string text2 = "";
				// Builds the SET clause. Non-internal notes record the last note's user. Public
				// notes also update lastuserreply when the current user is linked to the ticket or
				// created it.
				if (notetype != 2)
				{
					text2 = " userid_lastnote = @p2";
				}
				if (notetype == 1 && (dataTable2.Rows.Count > 0 || num == User.Current().UserID))
				{
					text2 += ", lastuserreply = GETDATE()";
					text2 = text2.TrimStart(new char[]
					{
						','
					});
				}

				// The UPDATE runs only when at least one column was chosen, so internal notes skip
				// it.
				if (!string.IsNullOrWhiteSpace(text2))
				{
					string q10 = "UPDATE htblticket SET " + text2 + " WHERE ticketid = @tid";
					DB.ExecuteNonQuery(q10, DB.NewDBParameter("@tid", ticketId), DB.NewDBParameter("@p2", User.Current().UserID));
				}

				// State 1 removes the ticket from the session's "opentickets" list. This is done
				// under the session's own lock object, and the list is written back to the
				// session.
				if (newstateid == 1)
				{
					bool flag = false;
					object lockObject = null;
					try
					{
						lockObject = HttpContext.Current.Session["lock_opentickets"];
						Monitor.Enter(lockObject, ref flag);
						if (((OrderedDictionary)HttpContext.Current.Session["opentickets"]).Contains(ticketId))
						{
							OrderedDictionary orderedDictionary = (OrderedDictionary)HttpContext.Current.Session["opentickets"];
							orderedDictionary.Remove(ticketId);
							HttpContext.Current.Session["opentickets"] = orderedDictionary;
						}
					}
					finally
					{
						// Exit is called only if Enter actually took the lock, which flag records.
						if (flag)
						{
							Monitor.Exit(lockObject);
						}
					}

					// On an actual change to state 1, an extra internal note (type 2,
					// servicechange 1) with a translated "Ticket closed" text is inserted.
					if (oldstateid != newstateid)
					{
						string q11 = "INSERT htblnotes (ticketid, userid, note, notetype, servicechange, emailmessageid) VALUES (@p1, @p2, @p3, @p4, @p5, @p6)";
						DB.ExecuteNonQuery(q11, DB.NewDBParameter("@p1", ticketId), DB.NewDBParameter("@p2", User.Current().UserID), DB.NewDBParameter("@p3", "<b>" + Tr.Do(Strings.UCaseFirst("Ticket closed"), Tr.TranslationEncoding.Html) + "</b>"), DB.NewDBParameter("@p4", 2), DB.NewDBParameter("@p5", 1), DB.NewDBParameter("@p6", dt.Rows.Count > 0 ? dt.Rows[0][0] : ""));
					}
				}
				// Selects the ticket only if it has an SLA name, resolvecalc is not 1 and a public
				// note exists from an agent other than the ticket's creator. The earliest such
				// note date is returned for the SLA recalculation.
				string q12 = "SELECT DISTINCT htblticket.ticketid, CASE WHEN htblticket.slaresolved IS NULL THEN htblticket.slainitial ELSE htblticket.slaresolved END AS slaresolvedX, htblticket.slabusiness, MIN(htblnotes.date) AS notedate\r\n                                        FROM htblticket INNER JOIN\r\n                                            htblnotes ON htblticket.ticketid = htblnotes.ticketid AND htblticket.fromuserid <> htblnotes.userid INNER JOIN\r\n                                            htblagents ON htblnotes.userid = htblagents.userid INNER JOIN\r\n                                            htblhistory ON htblticket.ticketid = htblhistory.ticketid\r\n                                        WHERE htblticket.ticketid = @ticketid AND (htblticket.slaname <> '') AND (htblnotes.notetype = 1) AND (htblticket.resolvecalc <> 1)\r\n                                        GROUP BY htblticket.ticketid, CASE WHEN htblticket.slaresolved IS NULL THEN htblticket.slainitial ELSE htblticket.slaresolved END, htblticket.slabusiness";
				DataTable dataTable3 = DB.ExecuteDataset(q12, DB.NewDBParameter("@ticketid", ticketId));
				if (dataTable3.Rows.Count > 0)
				{
					HelpdeskActions.DoSlaRecalculations(dataTable3);
				}
				// Clears the user's cached notifications for this ticket and refreshes the notes
				// count.
				JsHelpdeskCache cache = User.Current().Cache;
				cache.RemoveNotificationByTicketid(ticketId);
				HelpdeskActions.GetTicketNotesCount(ticketId, true);
			}
			catch (Exception ex4)
			{
				// CustomException carries user-facing messages, so only other exceptions are
				// logged.
				if (ex4.GetType() != typeof(CustomException))
				{
					ErrorLogging.LogToFile(ex4, "");
				}
				jsReturnObject.Error = true;
				jsReturnObject.Emsg = ex4.Message;
			}
			((System.Web.UI.Page)httpcontext.Handler).Response.Write(jsReturnObject.GetJson());
		}

		/// <summary>
		/// Dismisses the event reminder "eid" for the current agent. A missing or invalid id leaves
		/// eventid at 0, which is still passed on.
		/// </summary>
		private static void MarkEventAsDone()
		{
			HttpContext httpcontext = HttpContext.Current;
			JsReturnObject jsReturnObject = new JsReturnObject();
			try
			{
				int eventid;
				int.TryParse(httpcontext.Request["eid"], out eventid);
				EventReminderController.DismissEventInfo(eventid, User.Current().AgentID);
			}
			catch (Exception ex)
			{
				if (ex.GetType() != typeof(CustomException))
				{
					// The log context uses the request's "id" value, not "eid".
					ErrorLogging.LogToFile(ex, "HistoryID: " + httpcontext.Request["id"]);
				}
				jsReturnObject.Error = true;
				jsReturnObject.Emsg = ex.Message;
			}
			((System.Web.UI.Page)httpcontext.Handler).Response.Write(jsReturnObject.GetJson());
		}

		/// <summary>
		/// Marks in the session that the inactive-agent error was shown. The reply is the plain
		/// JsReturnObject unless writing the session fails.
		/// </summary>
		private static void InactiveAgentError()
		{
			HttpContext httpcontext = HttpContext.Current;
			JsReturnObject jsReturnObject = new JsReturnObject();
			try
			{
				httpcontext.Session["inactiveagenterror"] = 1;
			}
			catch (Exception ex)
			{
				ErrorLogging.LogToFile(ex, "");
				jsReturnObject.Error = true;
				jsReturnObject.Emsg = ex.Message;
			}
			((System.Web.UI.Page)httpcontext.Handler).Response.Write(jsReturnObject.GetJson());
		}
	}
}
