/*
 * Builds the string rows a client needs to fill in a ticket filter, either from a saved filter in
 * the database or from one of the current user's open tabs held in memory. GetCustomFilterInternal
 * fills JsReturnObject.AddedRows in a fixed order: a header row with title, dates and a packed
 * flag string, then item lists grouped by type, agents, clients, custom fields, search text and
 * labels. When no filter row is found it returns a default layout instead. The user's tabs are
 * read only under that user's TabsLock, and any exception is logged and reported through the
 * returned object rather than thrown.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Security.Cryptography;
using System.Web.Configuration;
using System.Web.Security;
using System.Xml.Xsl;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Xml.XPath;
using System.Linq;
using System.Net.Sockets;
using System.Net.Mail;
using GARTATRO.WS.Exclude;
using System.Web.Caching;

namespace GARTATRO.WS
{
    public partial class HelpdeskActions
    {
		#region Get_filter_options
		
		/// <summary>
		/// When istab is true, filterid is used as an index into the current user's Tabs rather
		/// than as a database key.
		/// </summary>
		public static JsReturnObject GetCustomFilterInternal(int filterid, bool istab)
        {
            HttpContext context = HttpContext.Current;
            DataTable table;
            JsReturnObject jsret = new JsReturnObject();
            try
            {
                // Both the filter row and its items are copied into new tables while the lock is
                // held, so the rest of the method works on private copies outside the lock.
                lock (User.Current().TabsLock)
                {
                    var tables = User.Current().Tabs;

                    // For a tab, Clone copies only the schema of the table the tab row belongs to,
                    // and the tab's values are added as a new row below.
                    table = !istab ? DB.ExecuteDataset(@"SELECT * FROM htblcustomticketfilters WHERE filterid=@p1",
                                        DB.NewDBParameter("@p1", filterid)) : tables[filterid].Table.Clone();

                    if (istab)
                    {
                        DataRow row = table.NewRow();
                        row.ItemArray = tables[filterid].ItemArray;
                        table.Rows.Add(row);
                    }




                }

                // An empty table means the database has no filter with this id, so a default
                // layout is returned in the same row order as a real filter.
                if (table.Rows.Count == 0)
                {
                    // ignored or all tickets
                    string tktsort = User.Current().TicketsSort;
                    // The sort part comes from TicketsSort: with more than two characters the
                    // first two are the sort and the third the order, so "123" gives "12,3"; with
                    // exactly two, "45" gives "4,5". The id -1 marks the ignored-tickets view,
                    // whose flag string sets its fifth position.
                    if (filterid == -1)
                        jsret.AddedRows.Add(new string[4] { "Ignored tickets", "", "","0000100," + (tktsort.Length > 2 ? tktsort.Substring(0, 2) : tktsort.Substring(0, 1)) + "," + (tktsort.Length > 2 ? tktsort[2] : tktsort[1]) +",100" });
                    else
                        jsret.AddedRows.Add(new string[4] { "All tickets", "", "", "0000000," + (tktsort.Length > 2 ? tktsort.Substring(0, 2) : tktsort.Substring(0, 1)) + "," + (tktsort.Length > 2 ? tktsort[2] : tktsort[1]) + ",100" });

                    // Ten item rows follow the header. For any filter other than -1, the first row
                    // lists every ticket state id except 1, and the others are empty.
                    for (int i = 0; i < 10; i++)
                        if (i == 0 && filterid != -1)
                        {
                            List<string> ls = new List<string>();
                            DataTable dt = DB.ExecuteDataset("SELECT ticketstateid FROM htblticketstates WHERE ticketstateid <> 1");
                            foreach (DataRow row in dt.Rows)
                                ls.Add(row[0].ToString());
                            jsret.AddedRows.Add(ls.ToArray());
                        }
                        else
                            jsret.AddedRows.Add(new string[0]);

                    // Each enabled filter type is written as "1" followed by its numeric value,
                    // joined with "|". Priority is added only for agents or when the first row of
                    // the application's hdsetup table has showpriority set, and Subscribed only
                    // for agents.
                    jsret.AddedRows.Add(new string[1] { (User.Current().IsAgent() || (bool)((DataTable)context.Application["hdsetup"]).Rows[0]["showpriority"] ? "1" + (int)Enums.FilterType.Priority + "|" : "") + "1" + (int)Enums.FilterType.CreatedAfter + "|1" + (int)Enums.FilterType.CreatedBefore + "|1" + (int)Enums.FilterType.Inbox + "|1" + (int)Enums.FilterType.Spam + "|1" + (int)Enums.FilterType.Trash + "|1" + (int)Enums.FilterType.Unassigned + "|1" + (int)Enums.FilterType.SLAOverTime + "|1" + (int)Enums.FilterType.Agents + (User.Current().IsAgent() ? "|1" + (int)Enums.FilterType.Subscribed : "") });
                }
                else
                {
                    // if any user filters are selected

                    string strdatefrom = "", strdateto = "";

                    try
                    {
                        // A date that is null or fails to convert leaves an empty string, because
                        // any exception here is swallowed.
                        if (table.Rows[0]["datefrom"] != DBNull.Value)
                            strdatefrom = ((DateTime)table.Rows[0]["datefrom"]).ToString(User.Current().DateFormat);
                    }
                    catch (Exception)
                    {
                        
                    }

                    try
                    {
                        if (table.Rows[0]["dateto"] != DBNull.Value)
                            strdateto = ((DateTime)table.Rows[0]["dateto"]).ToString(User.Current().DateFormat);
                    }
                    catch (Exception)
                    {
                        
                    }

                    

                    // The flag string starts with the flagged value as text, followed by one 1/0
                    // digit each for assigned, unassigned, related, spam, slaovertime, subscribed,
                    // agentinit and unanswered.
                    string strmyrequests = "";
                    strmyrequests += table.Rows[0]["flagged"].ToString();
                    strmyrequests += bool.Parse(table.Rows[0]["assigned"].ToString()) ? "1" : "0";
                    strmyrequests += bool.Parse(table.Rows[0]["unassigned"].ToString()) ? "1" : "0";
                    strmyrequests += bool.Parse(table.Rows[0]["related"].ToString()) ? "1" : "0";
                    strmyrequests += bool.Parse(table.Rows[0]["spam"].ToString()) ? "1" : "0";
                    strmyrequests += bool.Parse(table.Rows[0]["slaovertime"].ToString()) ? "1" : "0";
                    strmyrequests += bool.Parse(table.Rows[0]["subscribed"].ToString()) ? "1" : "0";
                    strmyrequests += bool.Parse(table.Rows[0]["agentinit"].ToString()) ? "1" : "0";
                    // An empty unanswered value is written as "0" rather than passed to
                    // bool.Parse.
                    strmyrequests += (table.Rows[0]["unanswered"].ToString() == "" ? "0" : (bool.Parse(table.Rows[0]["unanswered"].ToString()) ? "1" : "0"));
                    strmyrequests = strmyrequests + ",";
                    // After a comma come sort, order and top, giving a layout like the default
                    // rows, for example "101000000,12,3,100" if flagged is "1" and only unassigned
                    // is set.
                    strmyrequests = strmyrequests + table.Rows[0]["sort"] + ",";
                    strmyrequests = strmyrequests + table.Rows[0]["order"] + ",";
                    strmyrequests = strmyrequests + table.Rows[0]["top"];

                    // The title is HTML-encoded before it is returned to the client.
                    jsret.AddedRows.Add(new string[4] { HttpUtility.HtmlEncode(table.Rows[0]["title"].ToString()), strdatefrom, strdateto, strmyrequests });

                    DataTable dt;

                    lock (User.Current().TabsLock)
                    {
                        if (!istab)
                            dt = DB.ExecuteDataset(@"SELECT * FROM htblcustomticketfilteritems WHERE filterid=@p1 ORDER BY [type] ASC, [filteritemid] ASC",
                                DB.NewDBParameter("@p1", filterid));
                        else
                        {
                            // For a tab, the items come from the DataTable stored in the tab's
                            // "filters" column and are copied row by row into a clone.
                            dt = ((DataTable)User.Current().Tabs[filterid]["filters"]).Clone();

                            foreach (DataRow row in ((DataTable)User.Current().Tabs[filterid]["filters"]).Rows)
                            {
                                DataRow row2 = dt.NewRow();
                                row2.ItemArray = row.ItemArray;
                                dt.Rows.Add(row2);
                            }
                        }
                    }

                    // k counts the item rows taken so far; later loops start from k. The rows are
                    // in ascending type order, either from ORDER BY or as stored in the tab.
                    int k = 0;
                    List<string> ls = new List<string>();
                    for (int i = 0; i < 5; i++)
                        for (int j = k; j < dt.Rows.Count; j++)
                        {
                            // Pass i takes rows whose type is at most i, but the last pass takes
                            // up to 6. A larger type closes the current list and moves to the next
                            // pass. Example with types 0,0,2: pass 0 emits both type-0 items, pass
                            // 1 emits an empty list, and pass 2 collects the type-2 item.
                            if ((i == 4 ? 6 : i) < int.Parse(dt.Rows[j]["type"].ToString()))
                            {
                                jsret.AddedRows.Add(ls.ToArray());
                                ls = new List<string>();
                                break;
                            }
                            else
                            {
                                ls.Add(dt.Rows[j]["itemid"].ToString());
                                k++;
                            }
                        }
                        
                        // This runs once after all passes and adds the list still open when rows
                        // ran out, such as the type-2 item in the example above.
                        jsret.AddedRows.Add(ls.ToArray());

                    int c = jsret.AddedRows.Count;

                    // Padding brings AddedRows to seven entries in total, header included; in the
                    // example four exist, so three empty rows are added.
                    for (int i = 0; i < 7 - c; i++)
                        jsret.AddedRows.Add(new string[0]);

                    // Agents and clients are stored as "//"-separated text; an empty value still
                    // yields one empty string.
                    jsret.AddedRows.Add(table.Rows[0]["agents"].ToString().Split(new string[] { "//" }, StringSplitOptions.None));
                    jsret.AddedRows.Add(table.Rows[0]["clients"].ToString().Split(new string[] { "//" }, StringSplitOptions.None));

                    ls = new List<string>();
                    for (int i = k; i < dt.Rows.Count; i++)
                        if (dt.Rows[i]["type"].ToString() == ((int)Enums.FilterType.CustomField).ToString())
                        {
                            // An item id that already contains "|||", or a table without a value
                            // column, is sent as the encoded id. Otherwise it becomes id + "|||" +
                            // encoded value.
                            ls.Add(dt.Rows[i]["itemid"].ToString().Contains("|||") || !dt.Columns.Contains("value") ? HttpUtility.HtmlEncode(dt.Rows[i]["itemid"].ToString()) : dt.Rows[i]["itemid"] + "|||" + HttpUtility.HtmlEncode(dt.Rows[i]["value"].ToString()));
                            k++;
                        }

                    jsret.AddedRows.Add(ls.ToArray());

                    // The free-text search is returned HTML-encoded as a single-element row.
                    jsret.AddedRows.Add(new string[1] { HttpUtility.HtmlEncode(table.Rows[0]["search"].ToString()) });

                    string str = "";
                    for (int i = k; i < dt.Rows.Count; i++)
                        if (dt.Rows[i]["type"].ToString() == ((int)Enums.FilterType.Label).ToString())
                        {     
                            if(dt.Rows[i]["itemid"].ToString() != "")
                            {
                                // Each label row holds "|"-separated entries whose first character
                                // gives the kind and whose remainder is a number. Empty entries
                                // are dropped, so s[0] always exists, and a non-numeric remainder
                                // throws and is caught below.
                                string[] ar = dt.Rows[i]["itemid"].ToString().Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
                                foreach (string s in ar)
                                {
                                    // Kind '2' refers to a custom field and is kept only while
                                    // HDCustomFieldController.ExistsInCache reports it.
                                    if (s[0] == '2')
                                    {
                                        if (GARTATRO.Controllers.HDCustomFieldController.ExistsInCache(int.Parse(s.Substring(1))))
                                        {
                                            if (str != "")
                                                str += "|";
                                            str += s;
                                            k++;
                                        }
                                    }
                                    else
                                    {
                                        int tmpi = int.Parse(s.Substring(1));
                                        // Any other entry is kept only if its number lies between
                                        // 0 and the largest FilterType value, inclusive.
                                        if(tmpi >-1 && tmpi < Enum.GetValues(typeof(Enums.FilterType)).Cast<int>().Max() + 1)
                                        {
                                            if (str != "")
                                                str += "|";
                                            str += s;
                                            k++;
                                        }
                                    }
                                }
                            }                          
                        }
                    // All surviving label entries are returned as one "|"-joined string.
                    jsret.AddedRows.Add(new string[1] { str });

                }
            }
            catch (Exception ex)
            {
                // On any failure, rows already added stay in AddedRows, and Error and Emsg tell
                // the caller to ignore them.
                ErrorLogging.LogToFile(ex, "");
                jsret.Error = true;
                jsret.Emsg = ex.Message;
            }
            return jsret;
        }
		#endregion
	}
}
