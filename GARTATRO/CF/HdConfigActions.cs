/*
 * Lets a page view and edit the per-language texts of many help desk configuration records, picked
 * by the request's "type" and "id" values. On the first request, Load fills langdata with one
 * string array per language and fills cols with the matching column captions. The main table's row
 * is keyed as language 1 and each row of its Lang table by its own language number. On a postback
 * it checks lengths, deletes and re-inserts the record's translation rows, updates the main row
 * from the language-1 fields, calls the matching audit and controller methods, and writes a JSON
 * result into the response. Form fields are named "lang" plus a language number, with "x" and "xx"
 * suffixes for the second and third text.
 */
namespace GARTATRO.CF {
	using System;
	using System.Data;
	using System.Linq;
	using System.Web;

	/// <summary>
	/// Holds no state of its own. Input comes from HttpContext.Current, and output goes either to
	/// the ref arguments or to the response.
	/// </summary>
	public static class HdConfigActions {

		/// <summary>
		/// langdata and cols are passed by ref because the first-load branch replaces them. A
		/// postback never touches them, so the caller's values stay as they were. On a postback it
		/// reads "type", "id", and lang{n}, lang{n}x and lang{n}xx for each Language value.
		/// </summary>
		public static void Load(object sender, System.EventArgs e, ref System.Collections.Generic.Dictionary<int, string[]> langdata, ref System.Collections.Generic.List<string> cols) {
			// The handler is cast to Page to read IsPostBack and to write the JSON reply. The cast
			// throws InvalidCastException if the current handler is not a Page.
			System.Web.UI.Page page = (System.Web.UI.Page)HttpContext.Current.Handler;
			HttpContext hdConfigActions = HttpContext.Current;
			if (!page.IsPostBack) {
				// cols gets a fresh list on each first load, so captions from an earlier call
				// never pile up.
				cols = new System.Collections.Generic.List<string>();

				// A missing or unknown type matches no case, which leaves langdata as passed in
				// and cols empty.
				string requestType = hdConfigActions.Request["type"];
				switch (requestType) {

					case "tickettype":
						// The first SELECT tags the main table's value as language 1, and UNION
						// ALL adds each translation row. ToDictionary throws ArgumentException on
						// a repeated key, so the load fails if a Lang row has language 1 or if one
						// language appears twice. Each value array holds the text columns in
						// select order, matching the captions added after it.
						langdata = (from c in DB.ExecuteDataset("SELECT 1 AS [language], typename FROM htbltickettypes WHERE tickettypeid = @p1 UNION ALL SELECT [language], typename FROM htbltickettypesLang WHERE tickettypeid = @p1 ORDER BY [language] ASC", DB.NewDBParameter("@p1", hdConfigActions.Request["id"])).AsEnumerable()
						       select c).ToDictionary(b => b.Field<int>(0), b => new[] { b.Field<string>(1) });

						// One selected text column gives one-element arrays, so exactly one
						// caption is added.
						cols.Add("Name");
						break;

					case "ticketstate":
						langdata = (from c in DB.ExecuteDataset("SELECT 1 AS [language], statename FROM htblticketstates WHERE ticketstateid = @p1 UNION ALL SELECT [language], statename FROM htblticketstatesLang WHERE ticketstateid = @p1 ORDER BY [language] ASC", DB.NewDBParameter("@p1", hdConfigActions.Request["id"])).AsEnumerable()
						select c).ToDictionary(b => b.Field<int>(0), b => new[] { b.Field<string>(1) });

						cols.Add("Name");
						break;

					case "priority":
						langdata = (from c in DB.ExecuteDataset("SELECT 1 AS [language], name FROM htblpriorities WHERE priority = @p1 UNION ALL SELECT [language], name FROM htblprioritiesLang WHERE priority = @p1 ORDER BY [language] ASC", DB.NewDBParameter("@p1", hdConfigActions.Request["id"])).AsEnumerable()
						select c).ToDictionary(b => b.Field<int>(0), b => new[] { b.Field<string>(1) });

						cols.Add("Name");
						break;

					case "customfield":
						// Two text columns give two-element arrays, name then labeltext, so two
						// captions follow in the same order.
						langdata = (from c in DB.ExecuteDataset("SELECT 1 AS [language], name, labeltext FROM htblcustomfields WHERE fieldid = @p1 UNION ALL SELECT [language], name, labeltext FROM htblcustomfieldsLang WHERE fieldid = @p1 ORDER BY [language] ASC", DB.NewDBParameter("@p1", hdConfigActions.Request["id"])).AsEnumerable()
						select c).ToDictionary(b => b.Field<int>(0), b => new[] { b.Field<string>(1), b.Field<string>(2) });

						cols.Add("Name");
						cols.Add("Info");
						break;

					case "scheduletype":
						langdata = (from c in DB.ExecuteDataset("SELECT 1 AS [language], name FROM htblscheduletypes WHERE typeid = @p1 UNION ALL SELECT [language], name FROM htblscheduletypesLang WHERE typeid = @p1 ORDER BY [language] ASC", DB.NewDBParameter("@p1", hdConfigActions.Request["id"])).AsEnumerable()
						select c).ToDictionary(b => b.Field<int>(0), b => new[] { b.Field<string>(1) });

						cols.Add("Name");
						break;

					case "dispatching":
						langdata = (from c in DB.ExecuteDataset("SELECT 1 AS [language], name FROM htblspecialrules WHERE ruleid = @p1 UNION ALL SELECT [language], name FROM htblspecialrulesLang WHERE ruleid = @p1 ORDER BY [language] ASC", DB.NewDBParameter("@p1", hdConfigActions.Request["id"])).AsEnumerable()
						select c).ToDictionary(b => b.Field<int>(0), b => new[] { b.Field<string>(1) });

						cols.Add("Name");
						break;

					case "agentteam":
						langdata = (from c in DB.ExecuteDataset("SELECT 1 AS [language], teamname FROM htblteams WHERE teamid = @p1 UNION ALL SELECT [language], teamname FROM htblteamsLang WHERE teamid = @p1 ORDER BY [language] ASC", DB.NewDBParameter("@p1", hdConfigActions.Request["id"])).AsEnumerable()
						select c).ToDictionary(b => b.Field<int>(0), b => new[] { b.Field<string>(1) });

						cols.Add("Teamname");
						break;

					case "kbcategory":
						langdata = (from c in DB.ExecuteDataset("SELECT 1 AS [language], name FROM htblknowledgebasecategories WHERE categoryid = @p1 UNION ALL SELECT [language], name FROM htblknowledgebasecategoriesLang WHERE categoryid = @p1 ORDER BY [language] ASC", DB.NewDBParameter("@p1", hdConfigActions.Request["id"])).AsEnumerable()
						select c).ToDictionary(b => b.Field<int>(0), b => new[] { b.Field<string>(1) });

						cols.Add("Title");
						break;

					case "template":
						// Kept as a table rather than turned straight into a dictionary because
						// the text column is rewritten in place first.
						DataTable dataTable = DB.ExecuteDataset("SELECT 1 AS [language], name, [text] FROM htbltemplates WHERE templateid = @p1 UNION ALL SELECT [language], name, [text] FROM htbltemplatesLang WHERE templateid = @p1 ORDER BY [language] ASC", DB.NewDBParameter("@p1", hdConfigActions.Request["id"]));

						cols.Add("Name");
						cols.Add("Text");

						foreach (DataRow dataRow in dataTable.Rows) {

							// Each cid:[draggedimg]@filename image reference is turned into a path
							// under helpdesk/templatefiles, with the file name prefixed by _{id}_.
							string templateText = dataRow["text"].ToString();
							string text2 = "";
							int num3 = 0;
							int num4;
							// The search restarts at num3, the first character after the last
							// rewritten reference. num4 comes back relative to that slice and is
							// made absolute on the next line.
							while ((num4 = templateText.Substring(num3, templateText.Length - num3).IndexOf("src=\"cid:[draggedimg]@")) > -1) {
								num4 += num3;
								// num4 + 15 lies inside the fixed marker, which contains no quote,
								// so the quote found here is the one that closes the src value.
								int num5 = templateText.Substring(num4 + 15).IndexOf('"') + num4 + 15;
								// The marker src="cid:[draggedimg]@ is 22 characters long, so num4
								// + 22 is the first character of the file name and num5 is its
								// closing quote. Example: in template 7, <img
								// src="cid:[draggedimg]@a.png"> becomes <img src=" + PathPrefix()
								// + helpdesk/templatefiles/_7_a.png">.
								string filename = templateText.Substring(num4 + 22, num5 - (num4 + 22));
								// Copies the text since the previous match up to and including
								// src=" (num4 + 5), then writes the new path and its own closing
								// quote.
								text2 = text2 + templateText.Substring(num3, num4 + 5 - num3) +
										General.PathPrefix() + "helpdesk/templatefiles/_" +
										hdConfigActions.Request["id"] + "_" + filename + "\"";
								// Moves past the original closing quote, which has already been
								// written again above.
								num3 = num5 + 1;
							}
							// Appends whatever follows the last match, or the whole text when
							// there was no match.
							text2 += templateText.Substring(num3, templateText.Length - num3);
							dataRow["text"] = text2;
						}

						// Built only after every row's text has been rewritten, so the dictionary
						// holds the display paths and not the cid references.
						langdata = (from c in dataTable.AsEnumerable()
						select c).ToDictionary(b => b.Field<int>(0), b => new[] { b.Field<string>(1), b.Field<string>(2) });
						break;

					// Only the captions are set for this type; langdata is not assigned and keeps
					// the caller's value.
					case "kb":
						cols.Add("Title");
						cols.Add("Text");
						break;

					case "emailaccount":
						langdata = (from c in DB.ExecuteDataset("SELECT 1 AS [language], displayname FROM htblemailaccounts WHERE accountid = @p1 UNION ALL SELECT [language], displayname FROM htblemailaccountsLang WHERE accountid = @p1 ORDER BY [language] ASC", DB.NewDBParameter("@p1", hdConfigActions.Request["id"])).AsEnumerable()
						select c).ToDictionary(b => b.Field<int>(0), b => new[] { b.Field<string>(1) });

						cols.Add("Displayname");
						break;

					case "emailtemplate":
					case "emailtemplatein":
						// Both type values read the same two tables, and both get the same
						// rewriting of image references.
						DataTable dataTable2 = DB.ExecuteDataset("SELECT 1 AS [language], name, subject, [text] FROM htblemailtemplates WHERE templateid = @p1 UNION ALL SELECT [language], name, subject, [text] FROM htblemailtemplatesLang WHERE templateid = @p1 ORDER BY [language] ASC", DB.NewDBParameter("@p1", hdConfigActions.Request["id"]));

						foreach (DataRow dataRow2 in dataTable2.Rows) {
							string text4 = dataRow2["text"].ToString();
							string text5 = "";
							string str2 = "";
							int num10 = 0;
							int num11;
							// Every src="cid:..." reference is rewritten. The marker is 9
							// characters long, so num11 + 9 is the start of the content id and
							// num12 is its closing quote.
							while ((num11 = text4.Substring(num10, text4.Length - num10).IndexOf("src=\"cid:")) > -1) {
								num11 += num10;
								int num12 = text4.Substring(num11 + 9).IndexOf('"') + num11 + 9;
								// Reset for each reference, so one reference can never pick up the
								// uid found for the previous one.
								str2 = "";
								// Looks up the stored file for this content id within this
								// template. If the query yields no row or throws, the empty catch
								// leaves fileuid empty and the reference is still rewritten.
								try {
									str2 = DB.ExecuteDataset("select uid from htblfiles inner join htblemailtemplatesattachements on htblemailtemplatesattachements.fileid = htblfiles.fileid where htblemailtemplatesattachements.contentid = @p1 AND htblemailtemplatesattachements.templateid = @p2",
									                         DB.NewDBParameter("@p1", text4.Substring(num11 + 9, num12 - num11 - 9)),
									                         DB.NewDBParameter("@p2", hdConfigActions.Request["id"])).Rows[0][0].ToString();
								}
								catch {
								}

								// Example: src="cid:logo" in template 7 becomes
								// src="HelpdeskEmailActions.aspx?action=getemailtemplateattachment&fileuid=
								// + the found uid + &templateid=7". The closing quote is written
								// here and the old one is skipped by setting num10 to num12 + 1.
								text5 = text5 + text4.Substring(num10, num11 + 5 - num10) + "HelpdeskEmailActions.aspx?action=getemailtemplateattachment&fileuid=" + str2 + "&templateid=" + hdConfigActions.Request["id"] + "\"";
								num10 = num12 + 1;
							}
							text5 += text4.Substring(num10, text4.Length - num10);
							dataRow2["text"] = text5;
						}

						// Three-element arrays in select order: name, subject, text.
						langdata = (from c in dataTable2.AsEnumerable()
						select c).ToDictionary(b => b.Field<int>(0), b => new[] { b.Field<string>(1), b.Field<string>(2), b.Field<string>(3) });

						cols.Add("Name");
						cols.Add("Subject");
						cols.Add("Text");
						break;

					case "news":
						langdata = (from c in DB.ExecuteDataset("SELECT 1 AS [language], description, [text] FROM htblnews WHERE newsid = @p1 UNION ALL SELECT [language], description, [text] FROM htblnewsLang WHERE newsid = @p1 ORDER BY [language] ASC", DB.NewDBParameter("@p1", hdConfigActions.Request["id"])).AsEnumerable()
						select c).ToDictionary(b => b.Field<int>(0), b => new[] { b.Field<string>(1), b.Field<string>(2) });

						cols.Add("Description");
						cols.Add("Text");
						break;

					case "report":
						langdata = (from c in DB.ExecuteDataset("SELECT 1 AS [language], title FROM htblreports WHERE reportid = @p1 UNION ALL SELECT [language], title FROM htblreportsLang WHERE reportid = @p1 ORDER BY [language] ASC", DB.NewDBParameter("@p1", hdConfigActions.Request["id"])).AsEnumerable()
						select c).ToDictionary(b => b.Field<int>(0), b => new[] { b.Field<string>(1) });

						cols.Add("title");
						break;

					case "shortcut":
						langdata = (from c in DB.ExecuteDataset("SELECT 1 AS [language], effect FROM htblshortcuts WHERE keyid = @p1 UNION ALL SELECT [language], effect FROM htblshortcutsLang WHERE keyid = @p1 ORDER BY [language] ASC", DB.NewDBParameter("@p1", hdConfigActions.Request["id"])).AsEnumerable()
						select c).ToDictionary(b => b.Field<int>(0), b => new[] { b.Field<string>(1) });

						cols.Add("effect");
						break;

					case "source":
						langdata = (from c in DB.ExecuteDataset("SELECT 1 AS [language], name, description FROM htblsource WHERE sourceid = @p1 UNION ALL SELECT [language], name, description FROM htblsourceLang WHERE sourceid = @p1 ORDER BY [language] ASC", DB.NewDBParameter("@p1", hdConfigActions.Request["id"])).AsEnumerable()
						select c).ToDictionary(b => b.Field<int>(0), b => new[] { b.Field<string>(1), b.Field<string>(2) });

						cols.Add("name");
						cols.Add("description");
						break;

					case "autoclosemessage":
						// This query has no ORDER BY, but the result is keyed by language, so row
						// order does not matter. The constant empty dummy column puts message1 and
						// message2 in the second and third slots. That matches the save branch,
						// which reads them from lang{n}x and lang{n}xx.
						langdata = (from c in DB.ExecuteDataset("SELECT 1 AS [language], '' AS dummy, message1, message2 FROM htblautomaticclose WHERE autocloseid = @p1 UNION ALL SELECT [language], '' AS dummy, message1, message2 FROM htblautomaticcloseLang WHERE autocloseid = @p1", DB.NewDBParameter("@p1", hdConfigActions.Request["id"])).AsEnumerable()
						select c).ToDictionary(b => b.Field<int>(0), b => new[] { b.Field<string>(1), b.Field<string>(2), b.Field<string>(3) });

						cols.Add("dummy");
						cols.Add("First message");
						cols.Add("Second message");
						break;

					case "translations":
						// The id is URL-decoded and used as a key into the cached translations.
						// The dictionary is keyed by position in Trans starting at 0, not by
						// language number, and each value holds a single text.
						langdata = ((Tr.Translation)((GARTATRO.Models.TranslationContainer)GARTATRO.Controllers.CacheController.GetFromCache(GARTATRO.Enums.CacheItem.TranslationContainer)).Translations[HttpUtility.UrlDecode(hdConfigActions.Request["id"])]).Trans
						           .Select((text, index) => new { index, text })
						           .ToDictionary(b => b.index, b => new[] { b.text });

						cols.Add("Text");
						break;

				}
			}
			else {
				// One result object collects either the added row or the error message, and it is
				// written out after the try in both cases.
				GARTATRO.WS.Exclude.JsReturnObject result = new GARTATRO.WS.Exclude.JsReturnObject();
				try {
					// Lengths are checked for every language before anything is deleted, so a
					// too-long value leaves the stored translations unchanged. Example: a
					// 101-character lang2 throws, while a 100-character one passes; the x field
					// allows up to 250.
					foreach (GARTATRO.Enums.Language language in Enum.GetValues(typeof(GARTATRO.Enums.Language))) {
						string title = hdConfigActions.Request["lang" + (int)language];
						string subject = hdConfigActions.Request["lang" + (int)language + "x"];
						if (!string.IsNullOrWhiteSpace(title) && title.Length > 100) {
							// Because this is a CustomException, the catch below returns its
							// message to the client without logging it to file.
							throw new GARTATRO.Exceptions.CustomException(Tr.Do("Please enter a shorter title. (Maximum 100 characters)", Tr.TranslationEncoding.Javascript), "");
						}
						if (!string.IsNullOrWhiteSpace(subject) && subject.Length > 250) {
							throw new GARTATRO.Exceptions.CustomException(Tr.Do("Please enter a shorter subject. (Maximum 250 characters)", Tr.TranslationEncoding.Javascript), "");
						}
					}

					// A non-numeric id throws FormatException here. The catch logs it to file and
					// returns its message as an error.
					int id = int.Parse(hdConfigActions.Request["id"]);
					string deleteQuery = "";
					string insertQuery = "";
					string updateQuery = "";
					// Parameter roles are shared by all the queries. In the insert, @p1 is the id,
					// @p2 the language number, @p3 the lang{n} field, @p4 the processed lang{n}x
					// text and @p5 the lang{n}xx body. In the update, @p1 is lang1, @p2 the id,
					// @p3 the language-1 text, @p4 the Eng body and @p6 the current user id. Each
					// query uses only the parameters it names.
					switch (hdConfigActions.Request["type"]) {
						case "tickettype":
							deleteQuery = "DELETE FROM htbltickettypeslang WHERE tickettypeid = @p1";
							insertQuery = "INSERT htbltickettypeslang (tickettypeid, [language], typename) VALUES (@p1,@p2,@p3)";
							updateQuery = "UPDATE htbltickettypes SET typename = @p1 WHERE tickettypeid = @p2";
							break;
						case "ticketstate":
							deleteQuery = "DELETE FROM htblticketstatesLang WHERE ticketstateid = @p1";
							insertQuery = "INSERT htblticketstatesLang (ticketstateid, [language], statename) VALUES (@p1,@p2,@p3)";
							updateQuery = "UPDATE htblticketstates SET statename = @p1 WHERE ticketstateid = @p2";
							break;
						case "priority":
							deleteQuery = "DELETE FROM htblprioritiesLang WHERE priority = @p1";
							insertQuery = "INSERT htblprioritiesLang (priority, [language], name) VALUES (@p1,@p2,@p3)";
							updateQuery = "UPDATE htblpriorities SET name = @p1 WHERE priority = @p2";
							break;
						case "customfield":
							deleteQuery = "DELETE FROM htblcustomfieldsLang WHERE fieldid = @p1";
							insertQuery = "INSERT htblcustomfieldsLang (fieldid, [language], name, labeltext) VALUES (@p1,@p2,@p3,@p4)";
							updateQuery = "UPDATE htblcustomfields SET name = @p1, labeltext = @p3 WHERE fieldid = @p2";
							break;
						case "scheduletype":
							deleteQuery = "DELETE FROM htblscheduletypesLang WHERE typeid = @p1";
							insertQuery = "INSERT htblscheduletypesLang (typeid, [language], name) VALUES (@p1,@p2,@p3)";
							updateQuery = "UPDATE htblscheduletypes SET name = @p1 WHERE typeid = @p2";
							break;
						case "dispatching":
							deleteQuery = "DELETE FROM htblspecialrulesLang WHERE ruleid = @p1";
							insertQuery = "INSERT htblspecialrulesLang (ruleid, [language], name) VALUES (@p1,@p2,@p3)";
							updateQuery = "UPDATE htblspecialrules SET name = @p1 WHERE ruleid = @p2";
							break;
						case "agentteam":
							deleteQuery = "DELETE FROM htblteamsLang WHERE teamid = @p1";
							insertQuery = "INSERT htblteamsLang (teamid, [language], teamname) VALUES (@p1,@p2,@p3)";
							updateQuery = "UPDATE htblteams SET teamname = @p1 WHERE teamid = @p2";
							break;
						case "kbcategory":
							deleteQuery = "DELETE FROM htblknowledgebasecategoriesLang WHERE categoryid = @p1";
							insertQuery = "INSERT htblknowledgebasecategoriesLang (categoryid, [language], name) VALUES (@p1,@p2,@p3)";
							updateQuery = "UPDATE htblknowledgebasecategories SET name = @p1 WHERE categoryid = @p2";
							break;
						case "template":
							deleteQuery = "DELETE FROM htbltemplatesLang WHERE templateid = @p1";
							insertQuery = "INSERT htbltemplatesLang (templateid, [language], name, [text]) VALUES (@p1,@p2,@p3,@p4)";
							updateQuery = "UPDATE htbltemplates SET name = @p1, [text] = @p3 WHERE templateid = @p2";
							break;
						case "kb":
							deleteQuery = "DELETE FROM htblknowledgebaseLang WHERE kbid = @p1";
							insertQuery = "INSERT htblknowledgebaseLang (kbid, [language], name, message) VALUES (@p1,@p2,@p3,@p4)";
							updateQuery = "UPDATE htblknowledgebase SET name = @p1, message = @p3, altered = GETDATE(), alteredby = @p6 WHERE kbid = @p2";
							break;
						case "emailaccount":
							deleteQuery = "DELETE FROM htblemailaccountsLang WHERE accountid = @p1";
							insertQuery = "INSERT htblemailaccountsLang (accountid, [language], displayname) VALUES (@p1,@p2,@p3)";
							updateQuery = "UPDATE htblemailaccounts SET displayname = @p1 WHERE accountid = @p2";
							break;
						case "emailtemplate":
						case "emailtemplatein":
							deleteQuery = "DELETE FROM htblemailtemplatesLang WHERE templateid = @p1";
							insertQuery = "INSERT htblemailtemplatesLang (templateid, [language], name, subject, [text]) VALUES (@p1,@p2,@p3,@p4,@p5)";
							updateQuery = "UPDATE htblemailtemplates SET name = @p1, subject = @p3, [text] = @p4 WHERE templateid = @p2";
							break;
						case "news":
							deleteQuery = "DELETE FROM htblnewsLang WHERE newsid = @p1";
							insertQuery = "INSERT htblnewsLang (newsid, [language], description, [text]) VALUES (@p1,@p2,@p3,@p4)";
							updateQuery = "UPDATE htblnews SET description = @p1, [text] = @p3 WHERE newsid = @p2";
							break;
						case "report":
							deleteQuery = "DELETE FROM htblreportsLang WHERE reportid = @p1";
							insertQuery = "INSERT htblreportsLang (reportid, [language], title) VALUES (@p1,@p2,@p3)";
							updateQuery = "UPDATE htblreports SET title = @p1 WHERE reportid = @p2";
							break;
						case "shortcut":
							deleteQuery = "DELETE FROM htblshortcutsLang WHERE keyid = @p1";
							insertQuery = "INSERT htblshortcutsLang (keyid, [language], effect) VALUES (@p1,@p2,@p3)";
							updateQuery = "UPDATE htblshortcuts SET effect = @p1 WHERE keyid = @p2";
							break;
						case "source":
							deleteQuery = "DELETE FROM htblsourcelang WHERE sourceid = @p1";
							insertQuery = "INSERT htblsourcelang (sourceid, [language], name, description) VALUES (@p1,@p2,@p3,@p4)";
							updateQuery = "UPDATE htblsource SET name= @p1, description=@p3 WHERE sourceid = @p2";
							break;
						case "autoclosemessage":
							deleteQuery = "DELETE FROM htblautomaticcloseLang WHERE autocloseid = @p1";
							// The message columns take @p4 and @p5 and skip @p3, because the load
							// side put the dummy column first. The update likewise takes @p3 and
							// @p4.
							insertQuery = "INSERT htblautomaticcloseLang (autocloseid, [language], message1, message2) VALUES (@p1,@p2,@p4,@p5)";
							updateQuery = "UPDATE htblautomaticclose SET message1 = @p3, message2 = @p4, lastedited = GETDATE() WHERE autocloseid = @p2";
							break;
					}

					// Every translation row for the record is removed before the re-insert, so
					// saving replaces the translations rather than merging them.
					DB.ExecuteNonQuery(deleteQuery, DB.NewDBParameter("@p1", id));

					// Indexed by language number minus one. This relies on the Language values
					// running from 1 up to the member count; any other value would fall outside
					// the array.
					string[] texts = new string[Enum.GetValues(typeof(GARTATRO.Enums.Language)).Length];
					foreach (GARTATRO.Enums.Language language in Enum.GetValues(typeof(GARTATRO.Enums.Language))) {
						// A missing field becomes an empty string, so the later Replace and
						// sanitize calls never get null.
						string text = hdConfigActions.Request["lang" + (int)language + "x"] ?? "";
						if (hdConfigActions.Request["type"] == "kb") {
							// For knowledge base text, dragged images are taken from text, which
							// is passed by ref and may change. The images are saved as
							// attachments, each returned key is replaced in text by its value, and
							// then the HTML is sanitized.
							System.Collections.Generic.Dictionary<string, byte[]> draggedImages = GARTATRO.WS.GlobalActions.ExtractDraggedImages(ref text, GARTATRO.Enums.TextType.Knowledgebase, id);
							System.Collections.Generic.Dictionary<GARTATRO.Enums.TextAttachments, object> attachments = new System.Collections.Generic.Dictionary<GARTATRO.Enums.TextAttachments, object>();
							attachments.Add(GARTATRO.Enums.TextAttachments.Dragged, draggedImages);
							System.Collections.Generic.Dictionary<string, string> replacements = GARTATRO.WS.GlobalActions.SaveTextAttachments(GARTATRO.Enums.TextType.Knowledgebase, attachments, id);
							foreach (System.Collections.Generic.KeyValuePair<string, string> replacement in replacements) {
								text = text.Replace(replacement.Key, replacement.Value);
							}
							text = Vereyon.Web.HtmlSanitizer.SanitizeHtml(text, new string[0]);
						}
						else if (hdConfigActions.Request["type"] == "template") {
							// Templates keep only the change made to text through ref; the
							// returned image dictionary is not used further.
							GARTATRO.WS.GlobalActions.ExtractDraggedImages(ref text, GARTATRO.Enums.TextType.Template, id);
						}
						texts[(int)language - 1] = text;
					}

					// bodies holds the third field, lang{n}xx, for every language and is keyed by
					// the enum value rather than by array index.
					System.Collections.Generic.Dictionary<GARTATRO.Enums.Language, string> bodies = new System.Collections.Generic.Dictionary<GARTATRO.Enums.Language, string>();
					// Email template bodies get the same image extraction and replacement as
					// knowledge base text and are then trimmed. Unlike knowledge base text, they
					// are not sanitized.
					if (hdConfigActions.Request["type"] == "emailtemplatein" || hdConfigActions.Request["type"] == "emailtemplate") {
						System.Collections.Generic.Dictionary<GARTATRO.Enums.Language, string> rawBodies = new System.Collections.Generic.Dictionary<GARTATRO.Enums.Language, string>();
						foreach (GARTATRO.Enums.Language language in Enum.GetValues(typeof(GARTATRO.Enums.Language))) {
							rawBodies.Add(language, hdConfigActions.Request["lang" + (int)language + "xx"] ?? "");
						}
						foreach (System.Collections.Generic.KeyValuePair<GARTATRO.Enums.Language, string> rawBody in rawBodies) {
							string body = rawBody.Value;
							System.Collections.Generic.Dictionary<string, byte[]> draggedImages = GARTATRO.WS.GlobalActions.ExtractDraggedImages(ref body, GARTATRO.Enums.TextType.EmailTemplate, id);
							System.Collections.Generic.Dictionary<GARTATRO.Enums.TextAttachments, object> attachments = new System.Collections.Generic.Dictionary<GARTATRO.Enums.TextAttachments, object>();
							attachments.Add(GARTATRO.Enums.TextAttachments.Dragged, draggedImages);
							System.Collections.Generic.Dictionary<string, string> replacements = GARTATRO.WS.GlobalActions.SaveTextAttachments(GARTATRO.Enums.TextType.EmailTemplate, attachments, id);
							foreach (System.Collections.Generic.KeyValuePair<string, string> replacement in replacements) {
								body = body.Replace(replacement.Key, replacement.Value);
							}
							bodies.Add(rawBody.Key, body.Trim());
						}
					}
					else {
						foreach (GARTATRO.Enums.Language language in Enum.GetValues(typeof(GARTATRO.Enums.Language))) {
							bodies.Add(language, hdConfigActions.Request["lang" + (int)language + "xx"] ?? "");
						}
					}

					// Every language except Eng gets a translation row, even when its fields are
					// blank. Eng is stored only in the main row by the update below.
					foreach (GARTATRO.Enums.Language language in Enum.GetValues(typeof(GARTATRO.Enums.Language))) {
						if (language != GARTATRO.Enums.Language.Eng) {
							// For news, both the @p4 and @p5 text slots are sanitized before they
							// are stored.
							DB.ExecuteNonQuery(insertQuery,
							                   DB.NewDBParameter("@p1", id),
							                   DB.NewDBParameter("@p2", (int)language),
							                   DB.NewDBParameter("@p3", hdConfigActions.Request["lang" + (int)language] ?? ""),
							                   DB.NewDBParameter("@p4", hdConfigActions.Request["type"] == "news" ? Vereyon.Web.HtmlSanitizer.SanitizeHtml(texts[(int)language - 1], new string[0]) : texts[(int)language - 1]),
							                   DB.NewDBParameter("@p5", hdConfigActions.Request["type"] == "news" ? Vereyon.Web.HtmlSanitizer.SanitizeHtml(bodies[language], new string[0]) : bodies[language]));
						}
					}

					// oldName is read before the main-row update, so the audit entry records the
					// value being replaced. Types not listed below keep an empty string.
					string oldName = "";
					switch (hdConfigActions.Request["type"]) {
						case "news":
							oldName = (string)DB.ExecuteScalar("Select description from htblnews where newsid = @newsid", DB.NewDBParameter("@newsid", id));
							break;
						case "shortcut":
							oldName = (string)DB.ExecuteScalar("Select effect from htblshortcuts where keyid = @keyid", DB.NewDBParameter("@keyid", id));
							break;
						case "scheduletype":
							oldName = (string)DB.ExecuteScalar("Select name from htblscheduletypes where typeid = @typeid", DB.NewDBParameter("@typeid", id));
							break;
						case "emailaccount":
							oldName = (string)DB.ExecuteScalar("Select displayname from htblemailaccounts where accountid = @accountid", DB.NewDBParameter("@accountid", id));
							break;
						case "agentteam":
							oldName = (string)DB.ExecuteScalar("Select teamname from htblteams where teamid = @teamid", DB.NewDBParameter("@teamid", id));
							break;
						case "tickettype":
							oldName = (string)DB.ExecuteScalar("Select typename from htbltickettypes where tickettypeid = @tickettypeid", DB.NewDBParameter("@tickettypeid", id));
							break;
						case "ticketstate":
							oldName = (string)DB.ExecuteScalar("Select statename from htblticketstates where ticketstateid = @ticketstateid", DB.NewDBParameter("@ticketstateid", id));
							break;
						case "priority":
							oldName = (string)DB.ExecuteScalar("Select name from htblpriorities where priority = @id", DB.NewDBParameter("@id", id));
							break;
						case "template":
							oldName = (string)DB.ExecuteScalar("select name from htbltemplates where templateid = @id", DB.NewDBParameter("@id", id));
							break;
					}

					// The main row takes the language-1 fields: lang1 as @p1, texts[0] as @p3 and
					// the Eng body as @p4. News text is sanitized here as well.
					DB.ExecuteNonQuery(updateQuery,
					                   DB.NewDBParameter("@p2", id),
					                   DB.NewDBParameter("@p1", hdConfigActions.Request["lang1"] ?? ""),
					                   DB.NewDBParameter("@p3", hdConfigActions.Request["type"] == "news" ? Vereyon.Web.HtmlSanitizer.SanitizeHtml(texts[0], new string[0]) : texts[0]),
					                   DB.NewDBParameter("@p4", bodies[GARTATRO.Enums.Language.Eng]),
					                   DB.NewDBParameter("@p6", User.Current().UserID));

					// newName is the raw lang1 value, the same one just written to the main row.
					string newName = hdConfigActions.Request["lang1"];
					// Runs only after both writes have succeeded, so an exception earlier in the
					// try skips the audit entry and the controller call.
					switch (hdConfigActions.Request["type"]) {
						case "news":
							AuditLog.Log(1, "Altered row with description '" + oldName + "' in news table. (News)", oldName, newName, User.Current());
							GARTATRO.Controllers.NewsController.UpdateNews(id);
							break;
						case "shortcut":
							AuditLog.Log(1, "Altered 'effect' text field for a specific language. (General)", oldName, newName, User.Current());
							GARTATRO.Controllers.HDShortcutController.UpdateHDShortcut(id);
							break;
						case "scheduletype":
							AuditLog.Log(1, "Altered 'Name' for a specific event type. (Events)", oldName, newName, User.Current());
							GARTATRO.Controllers.EventTypeController.UpdateEventType(id);
							break;
						case "emailaccount":
							AuditLog.Log(1, "Altered 'Displayname' for a specific e-mail account. (E-mail account)", oldName, newName, User.Current());
							GARTATRO.Controllers.UpdateController.Update(new[] { GARTATRO.Enums.UpdateItem.HelpDeskMailConfig });
							break;
						case "autoclosemessage":
							AuditLog.Log(1, "Altered an 'Automatic ticket closing' rule. (Automatic ticket closing)", User.Current());
							GARTATRO.Controllers.UpdateController.Update(new[] { GARTATRO.Enums.UpdateItem.HelpDeskMailConfig });
							break;
						case "emailtemplate":
							AuditLog.Log(1, "Altered an 'Outgoing e-mail' template. (Outgoing e-mail templates)", User.Current());
							GARTATRO.Controllers.UpdateController.Update(new[] { GARTATRO.Enums.UpdateItem.OutgoingEmailTemplates });
							break;
						case "agentteam":
							AuditLog.Log(1, "Altered helpdesk teamname language data: '" + oldName + "'. (Helpdesk teams)", oldName, newName, User.Current());
							GARTATRO.Controllers.TeamController.UpdateTeam(id);
							break;
						case "tickettype":
							AuditLog.Log(1, "Altered ticket type name language data: '" + oldName + "'. (Ticket types)", oldName, newName, User.Current());
							GARTATRO.Controllers.TicketTypeController.UpdateTicketType(id);
							break;
						case "customfield":
							AuditLog.Log(1, "Altered custom field language data. (Ticket custom fields)", newName, User.Current());
							GARTATRO.Controllers.HDCustomFieldController.UpdateCustomField(id);
							// Custom fields also trigger UpdateAllTicketTypes, in addition to the
							// update of the field itself.
							GARTATRO.Controllers.TicketTypeController.UpdateAllTicketTypes();
							break;
						case "ticketstate":
							AuditLog.Log(1, "Altered language data for ticket name: '" + oldName + "'. (Ticket states)", oldName, newName, User.Current());
							GARTATRO.Controllers.StateController.UpdateState(id);
							break;
						case "priority":
							AuditLog.Log(1, "Altered language data for ticket priority '" + oldName + "'. (Ticket priorities)", oldName, newName, User.Current());
							GARTATRO.Controllers.PriorityController.UpdatePriority(id);
							break;
						case "template":
							AuditLog.Log(1, "Altered language data for ticket template '" + oldName + "'. (Ticket templates)", oldName, newName, User.Current());
							GARTATRO.Controllers.TemplateController.UpdateTemplate(id);
							break;
						case "kb":
							AuditLog.Log(1, "Altered language data for ticket priority '" + oldName + "'. (Ticket priorities)", oldName, newName, User.Current());
							GARTATRO.Controllers.KBArticleController.UpdateKBArticle(id);
							break;
						case "kbcategory":
							AuditLog.Log(1, "Altered language data for ticket priority '" + oldName + "'. (Ticket priorities)", oldName, newName, User.Current());
							GARTATRO.Controllers.KBCategoryController.UpdateKBCategory(id);
							break;
						case "source":
							AuditLog.Log(1, "Altered language data for ticket priority '" + oldName + "'. (Ticket priorities)", oldName, newName, User.Current());
							GARTATRO.Controllers.HDSourceController.UpdateHDSource(id);
							break;
						case "report":
							AuditLog.Log(1, "Altered language data for ticket priority '" + oldName + "'. (Ticket priorities)", oldName, newName, User.Current());
							GARTATRO.Controllers.HDReportController.UpdateHDReport(id);
							break;
					}

					// Runs after UpdateKBArticle above has been called for the same id.
					if (hdConfigActions.Request["type"] == "kb") {
						KnowledgebaseActions.getT(id);
					}

					// info carries the lang1x value for custom fields only and is empty for every
					// other type.
					string info = hdConfigActions.Request["type"] == "customfield" ? hdConfigActions.Request["lang1x"] : "";
					// For knowledge base articles, altered joins the current user's client name
					// and the article's Altered time, formatted with the user's DateTimeFormat,
					// using ||| as the separator. The article is read from the cache after
					// UpdateKBArticle was called.
					string altered = hdConfigActions.Request["type"] == "kb" ? GARTATRO.Controllers.ClientController.GetCachedClient(User.Current().UserID).Name + "|||" + GARTATRO.Controllers.KBArticleController.GetCachedArticle(id).Altered.ToString(User.Current().DateTimeFormat) : "";
					// All three cells are HTML-encoded before they go into the JSON reply.
					result.AddedRows.Add(new[] {
						HttpUtility.HtmlEncode(hdConfigActions.Request["lang1"]),
						HttpUtility.HtmlEncode(info),
						HttpUtility.HtmlEncode(altered)
					});
				}
				catch (Exception ex) {
					// The check compares exact types, so only CustomException itself skips the
					// file log; a subclass of it would still be logged.
					if (ex.GetType() != typeof(GARTATRO.Exceptions.CustomException)) {
						ErrorLogging.LogToFile(ex, "");
					}
					// The message is encoded as a JavaScript string because it is placed into the
					// JSON reply.
					result.Emsg = HttpUtility.JavaScriptStringEncode(ex.Message);
					result.Error = true;
				}
				// Reached after both success and failure, so the client always gets a JSON reply
				// on a postback.
				page.Response.Write(result.GetJson());
			}
		}
	}
}
