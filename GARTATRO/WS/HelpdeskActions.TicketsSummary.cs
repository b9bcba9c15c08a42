/*
 * Builds one page of a ticket summary grid from settings held in row 0 of the session's
 * "ticketssummary" DataTable. The code first turns either a preset period or custom dates into a
 * date range. It then loads the summary's saved filters, turns them into a parameterised WHERE
 * clause and runs one joined query over tickets. If that query returns at most 10000 rows, each
 * distinct ticket gets first-response, resolution and worked-time figures, note counts, SLA
 * colours, cached display names and one column per summary custom field. The rows are then sorted,
 * sliced to the requested page and returned as string arrays; otherwise Emsg is set to "too many".
 */
using HtmlAgilityPack;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Web;

namespace GARTATRO.WS
{
    public partial class HelpdeskActions
    {
        /// <summary>
        /// Every setting is read from row 0 of Session["ticketssummary"], so that table must be
        /// stored before the call; if it is missing, the first cast fails. Per distinct ticket the
        /// method runs several extra queries (first note, history, two note counts, custom fields),
        /// so its cost grows with the number of tickets found.
        /// </summary>
        public static GARTATRO.WS.Exclude.JsReturnObject Ticketssummary()
        {
            HttpContext context = HttpContext.Current;

            // amount is the page size and page is one-based; both are used only for the slice at
            // the end, where page 1 starts at row 0.
            int amount = Convert.ToInt32(((DataTable)context.Session["ticketssummary"]).Rows[0]["amount"]);
            int page = Convert.ToInt32(((DataTable)context.Session["ticketssummary"]).Rows[0]["page"]);

            GARTATRO.WS.Exclude.JsReturnObject jsReturnObject = new GARTATRO.WS.Exclude.JsReturnObject();

            // Every switch branch and the custom-date branch assign both bounds, so @d1 and @d2
            // always receive a computed range rather than these defaults.
            DateTime ticketsdatetime1 = new DateTime();
            DateTime ticketsdatetime2 = new DateTime();

            DataTable datasheet = new DataTable();
            DataTable datasheettemp;
            string sqlFilter;
            int i;

            // When customtime is false, a preset period is picked by the standardtime number; when
            // true, the explicit dates time1 and time2 are used.
            if (!Convert.ToBoolean(((DataTable)context.Session["ticketssummary"]).Rows[0]["customtime"]))
            {
                //set today
                DateTime Today = DateTime.Today;
                DateTime Now = DateTime.Now;
                DateTime datetime;

                // Any standardtime value without its own case, 2 included, falls to the default
                // branch and selects today.
                int time = Convert.ToInt32(((DataTable)context.Session["ticketssummary"]).Rows[0]["standardtime"]);

                switch (time)
                {
                    case 1://last 24 hours
                        // Example with Now at 14:37:25: the start becomes yesterday 15:37:25, then
                        // 15:00:25 after the minutes are removed, then 15:00 after the whole
                        // seconds are removed. The end becomes 14:00 today, then 15:00, then
                        // 14:59:59. The range therefore covers 24 hourly slots, the current hour
                        // included.
                        datetime = Now.AddHours(-23);
                        datetime = datetime.AddMinutes(datetime.Minute * (-1));
                        ticketsdatetime1 = datetime.AddSeconds(datetime.Second * (-1));
                        datetime = Now.AddMinutes(Now.Minute * (-1));
                        datetime = datetime.AddSeconds(datetime.Second * (-1));

                        datetime = datetime.AddHours(1);
                        ticketsdatetime2 = datetime.AddSeconds(-1);

                        break;

                    case 3://yesterday
                        // The range runs from yesterday's midnight to one tick before today's
                        // midnight, so it covers all of yesterday and nothing of today.
                        ticketsdatetime1 = Today.AddDays(-1);
                        ticketsdatetime2 = Today.AddTicks(-1);
                        break;

                    case 4://current week
                        // DayOfWeek counts Sunday as 0; adding 6 modulo 7 turns this into Monday 0
                        // through Sunday 6. On a Wednesday (3) the offset is 9 % 7 = 2, so the
                        // start is Monday and the end is Today plus 4, the start of Sunday.
                        int today = (Convert.ToInt32(Today.DayOfWeek) + 6) % 7;
                        ticketsdatetime1 = Today.AddDays(-today);
                        ticketsdatetime2 = Today.AddDays(6 - today);

                        break;

                    case 5://last 7 days
                        // Six days back plus today gives seven calendar days; the end is the last
                        // tick of today.
                        ticketsdatetime1 = Today.AddDays(-6);
                        datetime = Today.AddDays(1);
                        ticketsdatetime2 = datetime.AddTicks(-1);
                        break;

                    case 6://current month
                        // today is the variable declared in the week case, because switch sections
                        // share one scope; here it is only reassigned. On the 15th of a 30-day
                        // month it is 14: the start is the 1st, and the end is Today + (30 - 1 -
                        // 14) = the 30th, then the next midnight minus one tick.
                        today = Today.Day - 1;
                        ticketsdatetime1 = Today.AddDays(-today);
                        datetime = Today.AddDays(DateTime.DaysInMonth(Today.Year, Today.Month) - 1 - today);
                        datetime = datetime.AddDays(1);
                        ticketsdatetime2 = datetime.AddTicks(-1);
                        break;

                    case 7://last 30 days
                        // Twenty-nine days back plus today gives thirty calendar days, ending at
                        // the last tick of today.
                        ticketsdatetime1 = Today.AddDays(-29);
                        datetime = Today.AddDays(1);
                        ticketsdatetime2 = datetime.AddTicks(-1);
                        break;

                    case 8://this year
                        // Runs from January 1 of the current year to the last tick of December 31,
                        // using midnight of the following day minus one tick.
                        ticketsdatetime1 = new DateTime(Today.Year, 01, 01);
                        datetime = new DateTime(Today.Year, 12, 31);
                        datetime = datetime.AddDays(1);
                        ticketsdatetime2 = datetime.AddTicks(-1);
                        break;

                    case 9://last 12 months
                        // AddMonths(-11) keeps the day of the month; subtracting Day - 1 moves
                        // back to the 1st of that month. The end is the last day of the current
                        // month, reached by adding DaysInMonth - Day, then one day, then minus one
                        // tick. Together they span twelve calendar months, the current month
                        // included.
                        datetime = Today.AddMonths(-11);
                        ticketsdatetime1 = datetime.AddDays(-1 * (Today.Day - 1));
                        datetime = Today.AddDays(DateTime.DaysInMonth(Today.Year, Today.Month) - Today.Day);
                        datetime = datetime.AddDays(1);
                        ticketsdatetime2 = datetime.AddTicks(-1);
                        break;

                    case 10://last year
                        // Covers the whole previous calendar year, from its first midnight to its
                        // last tick.
                        ticketsdatetime1 = new DateTime(Today.Year - 1, 01, 01);
                        datetime = new DateTime(Today.Year - 1, 12, 31);
                        datetime = datetime.AddDays(1);
                        ticketsdatetime2 = datetime.AddTicks(-1);
                        break;

                    case 11://last 5 years
                        //we use four instead of five because we already count the current
                        ticketsdatetime1 = new DateTime(Today.Year - 4, 01, 01);
                        // The five-year range ends with the current year, so it runs through the
                        // last tick of this December 31.
                        datetime = new DateTime(Today.Year, 12, 31);
                        datetime = datetime.AddDays(1);
                        ticketsdatetime2 = datetime.AddTicks(-1);
                        break;

                    default://today
                        // Today's midnight to the last tick of today.
                        ticketsdatetime1 = Today;
                        datetime = Today.AddDays(1);
                        ticketsdatetime2 = datetime.AddTicks(-1);
                        break;

                }
            }
            else
            {
                //date
                ticketsdatetime1 = (DateTime)((DataTable)context.Session["ticketssummary"]).Rows[0]["time1"];
                // With endtoday set, the current moment replaces time2 as the end date, so the
                // range keeps following the calendar.
                ticketsdatetime2 = Convert.ToBoolean(((DataTable)context.Session["ticketssummary"]).Rows[0]["endtoday"]) ? DateTime.Now : (DateTime)((DataTable)context.Session["ticketssummary"]).Rows[0]["time2"];

                // Whatever time of day was stored, both bounds are widened to whole days: midnight
                // of the first date through 23:59:59 of the last.
                ticketsdatetime1 = new DateTime(ticketsdatetime1.Year, ticketsdatetime1.Month, ticketsdatetime1.Day, 0, 0, 0);
                ticketsdatetime2 = new DateTime(ticketsdatetime2.Year, ticketsdatetime2.Month, ticketsdatetime2.Day, 23, 59, 59);

            }

            string sql;

            // This is a direct unboxing cast, so the summaryid column must hold an Int32; a value
            // of any other type throws here.
            int summaryid = (int)((DataTable)context.Session["ticketssummary"]).Rows[0]["summaryid"];
            // The filters come back in filterorder, and that order decides how operators and
            // groups are chained in the loop below.
            sql = "SELECT tablefilter,field,filtervalue,operator,comparator, grouped FROM htblticketsfilter as filters Inner Join htblticketssummaryfilter as summary " +
                "  on filters.filterid = summary.filterid WHERE summaryid=@p1 ORDER BY summary.filterorder asc";
            IDbDataParameter[] parameters = new IDbDataParameter[1];
            parameters[0] = DB.NewDBParameter("@p1", summaryid);
            DataTable filters = DB.ExecuteDataset(sql, parameters);

            // BETWEEN includes both ends, which is why every range above ends on its last second
            // or tick rather than on the next midnight.
            sqlFilter = " WHERE htblticket.date BETWEEN @d1 AND @d2 ";

            // ifilter counts filter rows. It names each value parameter @f0, @f1 and so on, and
            // when it is above zero a logical operator must come before the next condition.
            int ifilter = 0;
            List<IDbDataParameter> filterParameters = new List<IDbDataParameter>();

            // closeddate is filled only on history rows whose typeid is 1 or 30 and whose
            // ticketstateid is 1; every other row of the same ticket carries NULL there. datenow
            // is the database server's clock and stands for "now" in every running figure below.
            // res is 1 exactly when resolvecalc is 1.
            string sqlString = "SELECT htblticket.ticketid, htblticket.subject, htblticket.date, htblticket.ticketstateid, htblticket.slaname, htblticket.slainitial, htblticket.slaresolved, " +
                "CASE WHEN htblticket.resolvecalc = 1 THEN 1 ELSE 0 END AS res, " +
                "CASE WHEN (htblhistory.typeid = 1 OR htblhistory.typeid = 30) AND htblhistory.ticketstateid = 1 THEN htblhistory.date ELSE NULL END AS closeddate, " +
                "htblticket.tickettypeid, htblticket.ticketstateid, htblusers.img, GETDATE() AS datenow, htblticket.fromuserid, htblticket.agentid, htblagents.userid AS agentuserid ";

            // grouped holds the group value of the previous filter row and starts at "0".
            // closegroup records whether that previous row was a custom field condition, whose
            // group is wrapped in an IN subquery.
            string grouped = "0";
            bool closegroup = false;
            if (filters.Rows.Count > 0)
            {
                // Worked example with rows (group 1, AND) c1, (group 1, OR) c2, (group 2, AND) c3:
                // the text becomes AND( ( c1 OR c2 ) AND ( c3, and the final " ))" closes the last
                // group and this opening parenthesis. Each change of group closes the previous
                // group before the operator is written.
                sqlFilter += "AND(";
                foreach (DataRow dr in filters.Rows)
                {
                    //if not the same group then we need to close the group parenthesis
                    //this prevents errors when the grouped by part changes and also the logic operator like (or and not) at the same time;
                    if (grouped != dr["grouped"].ToString() && closegroup)
                    {
                        sqlFilter += ") ";
                    }
                    else if (grouped != dr["grouped"].ToString() && ifilter > 0)
                    {
                        sqlFilter += ") ";
                    }

                    // An operator value of 1 joins with AND and any other value with OR. The
                    // operator stored on a row links it to the condition before it, so on the
                    // first row it is ignored.
                    string Operator = dr["operator"].ToString() == "1" ? " AND " : " OR ";
                    if (ifilter > 0)
                    {
                        sqlFilter += Operator + " ";

                    }

                    // Comparator 6 only tests whether a value is present and binds no parameter.
                    // ifilter still advances, so parameter names can skip numbers, for example @f0
                    // and @f2 with no @f1, and each comparison still refers to the name that was
                    // bound for its own row.
                    if (dr["comparator"].ToString() != "6")
                    {
                        filterParameters.Add(DB.NewDBParameter("@f" + ifilter, dr["filtervalue"].ToString()));
                    }

                    if (dr["tablefilter"].ToString() == "htblticketcustomfield")
                    {
                        // The first custom field row of a group opens a subquery that selects
                        // ticket ids through their custom field answers. Later rows of the same
                        // group add conditions inside it, and the ") " written at the next group
                        // change, or the final " ))", closes it.
                        if (grouped != dr["grouped"].ToString())
                            sqlFilter += " htblticket.ticketid in( Select htblticket.ticketid from htblticket  LEFT OUTER JOIN htblticketcustomfield on htblticketcustomfield.ticketid = htblticket.ticketid WHERE ";

                        sqlFilter += " ( ";

                        //Empty this mean the customfield is not answered
                        if (dr["comparator"].ToString() == "6")
                        {
                            // For comparator 6, rows of this field match when their data is
                            // anything other than an empty string.
                            sqlFilter += dr["tablefilter"] + ".fieldid  = " + dr["field"] + " AND " + dr["tablefilter"] + ".data <> ''";
                        }
                        else
                        {

                            // field holds the custom field id and is written straight into the SQL
                            // text; only the compared value goes through a parameter.
                            sqlFilter += dr["tablefilter"] + ".fieldid  = " + dr["field"] + " AND " + dr["tablefilter"] + ".data ";

                            // Comparator 1 means equal, 2 not equal, 3 contains, 4 and 5 numeric
                            // greater and less; any other number adds no comparison at all. The
                            // same mapping is repeated in every branch below.
                            switch (int.Parse(dr["comparator"].ToString()))
                            {
                                case 1:
                                    sqlFilter += " = @f" + ifilter;
                                    break;
                                case 2:
                                    sqlFilter += " <> @f" + ifilter;
                                    break;
                                case 3:
                                    // The parameter is wrapped in wildcards on both sides, so a
                                    // value of "print" matches data such as "printer" or
                                    // "reprint".
                                    sqlFilter += " like '%' + @f" + ifilter + " + '%'";
                                    break;
                                case 4:
                                    // The parameter is cast to float but the data column is not,
                                    // so the database decides how the stored text is compared with
                                    // the number.
                                    sqlFilter += " > CAST(@f" + ifilter + " AS float)";
                                    break;
                                case 5:
                                    sqlFilter += " < CAST(@f" + ifilter + " AS float)";
                                    break;
                            }
                        }

                        sqlFilter += " ) ";

                        // Marks this group as an open IN subquery, so that the next group change
                        // closes it before the next operator is written.
                        closegroup = true;
                    }
                    else
                    {
                        // A non-custom condition opens a plain parenthesis only on the first row
                        // of a new group; later rows of the same group are appended inside it.
                        if (grouped != dr["grouped"].ToString())
                            sqlFilter += " ( ";

                        //Empty this mean the field is not answered
                        if (dr["comparator"].ToString() == "6")
                        {
                            //in the tickets there is always an agent set so if you wish to filter it is always equal to is empty we need to filter if he has something configured at all
                            if (dr["field"].ToString() == "agentid")
                            {
                                // Presence is tested as agentid > 0 rather than IS NOT NULL,
                                // following the existing note that an agent is always set.
                                sqlFilter += " htblticket.agentid > 0 ";

                            }
                            else if (dr["tablefilter"].ToString() == "htblticketuserrelation")
                            {
                                // A related user counts as present only as a relation row of type
                                // 1 with a positive userid.
                                sqlFilter += " htblticketuserrelation.userid > 0 AND htblticketuserrelation.type = 1 ";
                            }
                            else if (dr["tablefilter"].ToString() == "htblticketasset")
                            {
                                sqlFilter += " htblticketasset.assetid > 0 ";
                            }
                            else
                            {
                                // The generic presence test requires the column to be non-null and
                                // greater than zero, so it suits numeric id columns.
                                sqlFilter += dr["tablefilter"] + "." + dr["field"] + " IS NOT NULL AND " + dr["tablefilter"] + "." + dr["field"] + " > 0";
                            }

                        }
                        //if you filter for agent we use name not the id!! we need to search by userid that is in the agent table

                        else if (dr["field"].ToString() == "agentid")
                        {
                            // The compared value is matched against the name of the user linked to
                            // the ticket's agent, not against the agent id.
                            sqlFilter += "htblticket.ticketid in (SELECT ticketid from htblticket LEFT OUTER JOIN htblagents ON htblagents.agentid = htblticket.agentid LEFT OUTER JOIN htblusers ON htblusers.userid = htblagents.userid WHERE name ";
                            switch (int.Parse(dr["comparator"].ToString()))
                            {
                                case 1:
                                    sqlFilter += " = @f" + ifilter;
                                    break;
                                case 2:
                                    sqlFilter += " <> @f" + ifilter;
                                    break;
                                case 3:
                                    sqlFilter += " like '%' + @f" + ifilter + " + '%'";
                                    break;
                                case 4:
                                    sqlFilter += " > CAST(@f" + ifilter + " AS float)";
                                    break;
                                case 5:
                                    sqlFilter += " < CAST(@f" + ifilter + " AS float)";
                                    break;
                            }
                            // Closes the IN subquery opened for the agent name.
                            sqlFilter += ")";
                        }
                        else if (dr["tablefilter"].ToString() == "htblticketsubscribers")
                        {
                            // Matches tickets that have any subscriber whose linked user name
                            // meets the comparison. This branch adds its own outer parenthesis,
                            // which is closed together with the subquery.
                            sqlFilter += "(htblticket.ticketid in (SELECT ticketid from htblticketsubscribers LEFT OUTER JOIN htblagents on htblagents.agentid = htblticketsubscribers.agentid LEFT OUTER JOIN htblusers on htblusers.userid = htblagents.userid WHERE name ";

                            switch (int.Parse(dr["comparator"].ToString()))
                            {
                                case 1:
                                    sqlFilter += " = @f" + ifilter;
                                    break;
                                case 2:
                                    sqlFilter += " <> @f" + ifilter;
                                    break;
                                case 3:
                                    sqlFilter += " like '%' + @f" + ifilter + " + '%'";
                                    break;
                                case 4:
                                    sqlFilter += " > CAST(@f" + ifilter + " AS float)";
                                    break;
                                case 5:
                                    sqlFilter += " < CAST(@f" + ifilter + " AS float)";
                                    break;
                            }
                            sqlFilter += " ) )";
                        }
                        else if (dr["tablefilter"].ToString() == "htblticketasset")
                        {
                            // Matches tickets linked to any asset whose AssetUnique value meets
                            // the comparison.
                            sqlFilter += " htblticket.ticketid in (SELECT ticketid from htblticketasset INNER JOIN tblAssets on tblAssets.AssetID = htblticketasset.assetid WHERE AssetUnique ";
                            switch (int.Parse(dr["comparator"].ToString()))
                            {
                                case 1:
                                    sqlFilter += " = @f" + ifilter;
                                    break;
                                case 2:
                                    sqlFilter += " <> @f" + ifilter;
                                    break;
                                case 3:
                                    sqlFilter += " like '%' + @f" + ifilter + " + '%'";
                                    break;
                                case 4:
                                    sqlFilter += " > CAST(@f" + ifilter + " AS float)";
                                    break;
                                case 5:
                                    sqlFilter += " < CAST(@f" + ifilter + " AS float)";
                                    break;
                            }
                            sqlFilter += " ) ";
                        }
                        else
                        {
                            // Both the table and the column name come from the filter row as text
                            // and form the left side of the comparison.
                            sqlFilter += dr["tablefilter"] + "." + dr["field"];


                            switch (int.Parse(dr["comparator"].ToString()))
                            {
                                case 1:
                                    sqlFilter += " = @f" + ifilter;
                                    break;
                                case 2:
                                    sqlFilter += " <> @f" + ifilter;
                                    break;
                                case 3:
                                    sqlFilter += " like '%' + @f" + ifilter + " + '%'";
                                    break;
                                case 4:
                                    sqlFilter += " > CAST(@f" + ifilter + " AS float)";
                                    break;
                                case 5:
                                    sqlFilter += " < CAST(@f" + ifilter + " AS float)";
                                    break;
                            }
                        }

                        // A non-custom condition leaves no subquery open, so a later group change
                        // only needs to close the plain parenthesis.
                        closegroup = false;
                    }

                    // The group is remembered after the condition is written, so the next row can
                    // tell whether it starts a new group.
                    grouped = dr["grouped"].ToString();
                    ifilter++;

                }
            }

            // Each LEFT OUTER JOIN to a one-to-many table multiplies rows, so one ticket appears
            // once per combination of team, custom field, asset, history, subscriber and
            // user-relation rows; the loop below collapses these. The joins are also what let the
            // filter clauses refer to those tables by name.
            string sqlquery = sqlString +
                " FROM htblticket " +
                " LEFT OUTER JOIN htblticketteam on htblticketteam.ticketid = htblticket.ticketid " +
                " LEFT OUTER JOIN htblticketcustomfield on htblticket.ticketid = htblticketcustomfield.ticketid " +
                " LEFT OUTER JOIN htblticketasset on htblticket.ticketid = htblticketasset.ticketid " +
                " LEFT OUTER JOIN htblagents ON htblticket.agentid = htblagents.agentid" +
                " LEFT OUTER JOIN htblusers ON htblagents.userid = htblusers.userid " +
                " LEFT OUTER JOIN htblhistory ON htblticket.ticketid = htblhistory.ticketid" +
                " LEFT OUTER JOIN htblticketsubscribers ON htblticket.ticketid = htblticketsubscribers.ticketid" +
                " LEFT OUTER JOIN htblticketuserrelation ON htblticketuserrelation.ticketid = htblticket.ticketid" + sqlFilter;

            //at the end we need to close the last group
            if (filters.Rows.Count > 0)
            {
                // Closes the last open group together with the "AND(" opened before the first
                // filter; with no filters, neither was opened.
                sqlquery += " ))";
            }

            List<IDbDataParameter> parameters2 = new List<IDbDataParameter>();
            // The date bounds are bound as @d1 and @d2 to match the BETWEEN clause, and the filter
            // values follow them.
            parameters2.Add(DB.NewDBParameter("@d1", ticketsdatetime1));
            parameters2.Add(DB.NewDBParameter("@d2", ticketsdatetime2));
            parameters2.AddRange(filterParameters);

            datasheet = DB.ExecuteDataset(sqlquery, true, parameters2.ToArray());

            //we restrict the amount of tickets that this grid get
            if (datasheet.Rows.Count < 10001)
            {
                // Reached only when the joined result has at most 10000 rows, duplicates included.
                // The columns below are filled per ticket; the typed ones (firstnote and the three
                // minute counts) sort by date or number, while the rest hold text.
                datasheet.Columns.Add("firstnote", typeof(DateTime));
                datasheet.Columns.Add("time1");
                datasheet.Columns.Add("time2");
                datasheet.Columns.Add("color1");
                datasheet.Columns.Add("color2");
                datasheet.Columns.Add("color3");
                datasheet.Columns.Add("worked");
                datasheet.Columns.Add("clientnotes");
                datasheet.Columns.Add("agentnotes");
                datasheet.Columns.Add("customs");
                datasheet.Columns.Add("workedminutes", typeof(Int32));
                datasheet.Columns.Add("time1full", typeof(Int32));
                datasheet.Columns.Add("time2full", typeof(Int32));

                // Clone copies the schema, including the columns just added, but no rows; one
                // chosen row per ticket is imported into it later.
                datasheettemp = datasheet.Clone();

                // tickets lists the ids already handled so that duplicate joined rows are skipped.
                // inittime and restime keep the formatted times by ticket id for the display
                // columns filled after import.
                List<int> tickets = new List<int>();

                Dictionary<int, string> inittime = new Dictionary<int, string>();
                Dictionary<int, string> restime = new Dictionary<int, string>();

                // With s3 empty every ticket is kept; otherwise a ticket is kept only if its
                // client's cached name contains s3, ignoring case. A ticket that fails s3 is not
                // added to tickets, so its other rows are tested again and fail the same way.
                for (i = 0; i < datasheet.Rows.Count; i++)
                {

                    //quit the repeated duplicates in case of using text type filters
                    if (!tickets.Contains(int.Parse(datasheet.Rows[i]["ticketid"].ToString())))
                    {

                        //filter by s3 need to be done here
                        if (((DataTable)context.Session["ticketssummary"]).Rows[0]["s3"].ToString() == "" || GARTATRO.Controllers.CacheController.GetItemFromCache(Enums.CacheItem.Client, Enums.TranslationAttribute.Name, datasheet.Rows[i]["fromuserid"].ToString(), null).ToLower().Contains(((DataTable)context.Session["ticketssummary"]).Rows[0]["s3"].ToString().ToLower())) 
                        {

                            // Among consecutive rows of the same ticket, the while loop moves i
                            // forward until it reaches a row with a closeddate or until the next
                            // row belongs to another ticket. For example, with closeddate empty,
                            // empty and then set, i lands on the third row; with all three empty,
                            // it lands on the last. Every later read and the import use that row.
                            int buffer = int.Parse(datasheet.Rows[i]["ticketid"].ToString());
                            //we quitt the notclosed duplications
                            while (i + 1 < datasheet.Rows.Count && datasheet.Rows[i]["closeddate"].ToString() == "" && datasheet.Rows[i]["ticketid"].ToString() == datasheet.Rows[i + 1]["ticketid"].ToString())
                            {
                                // Rows of this ticket left after the chosen one are dropped later
                                // by the tickets check.
                                i++;
                            }

                            // The ticket is recorded only after passing the s3 test, so dictionary
                            // keys added below are never repeated.
                            tickets.Add(buffer);
                            
                            // firstnote is the date of the earliest notetype 1 note written by any
                            // user who appears in htblagents.
                            string sql2 = "SELECT TOP 1 date FROM htblnotes WHERE notetype = 1 AND userid IN (SELECT userid FROM htblagents) AND ticketid = @p1 " +
                                "ORDER BY date ASC";
                            bool blcmd2 = true;
                            IDbDataParameter[] parameters3 = new IDbDataParameter[1];
                            parameters3[0] = DB.NewDBParameter("@p1", datasheet.Rows[i]["ticketid"]);
                            DataTable keydt2 = DB.ExecuteDataset(sql2, blcmd2, parameters3);
                            if (keydt2.Rows.Count > 0){
                            datasheet.Rows[i]["firstnote"] = keydt2.Rows[0][0];
                            }else{
                            // With no agent note, firstnote becomes DBNull, which reads as ""
                            // through ToString in the checks below.
                            datasheet.Rows[i]["firstnote"] = DBNull.Value;
                            }

                            // color3 stays white unless the initial or the resolution figure turns
                            // out negative, in which case it becomes light red.
                            datasheet.Rows[i]["color3"] = "ffffff";

                            int minutes1 = 0;

                            // When an initial deadline exists, minutes1 is the deadline minus the
                            // moment of reaction: the first agent note, else the close, else the
                            // server's now. Without a deadline, minutes1 is the time elapsed from
                            // ticket creation to that same moment.
                            if (datasheet.Rows[i]["slainitial"].ToString() != "")
                            {
                                // if there is a first note count with it
                                if (datasheet.Rows[i]["firstnote"].ToString() != "")
                                {
                                    // A positive result means the note came before the deadline by
                                    // that many minutes, and a negative one means it came late.
                                    // Example: deadline 10:00 and note 10:25 gives -25.
                                    TimeSpan p = (DateTime)datasheet.Rows[i]["slainitial"] - (DateTime)datasheet.Rows[i]["firstnote"];
                                    minutes1 = (int)p.TotalMinutes;
                                }
                                //if there is no first note and the ticket is closed then we count until close we use the last change (it can be 1 second or seconds after) 
                                else if (datasheet.Rows[i]["closeddate"].ToString() != "")
                                {
                                    // Without an agent note, the close counts as the reaction.
                                    TimeSpan p = (DateTime)datasheet.Rows[i]["slainitial"] - (DateTime)datasheet.Rows[i]["closeddate"];
                                    minutes1 = (int)p.TotalMinutes;
                                }
                                //otherwise we count against the time now
                                else
                                {
                                    // An open ticket with no note is measured against the server
                                    // time, so the figure shows the minutes left, or overdue when
                                    // negative.
                                    TimeSpan p =  (DateTime)datasheet.Rows[i]["slainitial"] - (DateTime)datasheet.Rows[i]["datenow"];
                                    minutes1 = (int)p.TotalMinutes;
                                }
                            }
                            else
                            {
                                //if there is a first note count with it
                                if (datasheet.Rows[i]["firstnote"].ToString() != "")
                                {
                                    // Without a deadline, the figure is plain elapsed time.
                                    // Example: created 09:00, first note 09:40 gives 40.
                                    TimeSpan p = (DateTime)datasheet.Rows[i]["firstnote"] - (DateTime)datasheet.Rows[i]["date"];
                                    minutes1 = (int)p.TotalMinutes;
                                }
                                //if there is no first note and the ticket is closed then we count until close we use the last change (it can be 1 second or seconds after)
                                else if (datasheet.Rows[i]["closeddate"].ToString() != "")
                                {
                                    TimeSpan p = (DateTime)datasheet.Rows[i]["closeddate"] - (DateTime)datasheet.Rows[i]["date"];
                                    minutes1 = (int)p.TotalMinutes;
                                }
                                //otherwise we count against the time now
                                else
                                {
                                    TimeSpan p = (DateTime)datasheet.Rows[i]["datenow"] - (DateTime)datasheet.Rows[i]["date"];
                                    minutes1 = (int)p.TotalMinutes;
                                }
                            }

                            // Integer division splits the minutes into days, hours and minutes.
                            // Example: 1505 minutes gives 1505 / 60 = 25 hours, so 1 day, then 25
                            // - 24 = 1 hour, then 1505 - 1440 - 60 = 5 minutes.
                            int day1 = minutes1 / 60 / 24;
                            int hour1 = minutes1 / 60 - (day1 * 24);
                            int minute1 = minutes1 - (day1 * 24 * 60) - (hour1 * 60);

                            // Zero parts are left out, so 1505 shows as "1d 1h 5m " and 0 shows as
                            // an empty string. Division truncates toward zero, so -90 shows as
                            // "-1h -30m ".
                            datasheet.Rows[i]["time1"] = (day1 == 0 ? "" : day1.ToString() + "d ") + (hour1 == 0 ? "" : hour1.ToString() + "h ") + (minute1 == 0 ? "" : minute1.ToString() + "m ");

                            // The same text is kept by ticket id and copied into
                            // slainitialresponse after import.
                            inittime.Add(buffer, (day1 == 0 ? "" : day1.ToString() + "d ") + (hour1 == 0 ? "" : hour1.ToString() + "h ") + (minute1 == 0 ? "" : minute1.ToString() + "m "));

                            if (minutes1 < 0)
                            {
                                datasheet.Rows[i]["color3"] = "#ffeded";
                            }

                            // The raw minute count is stored so that sorting on the initial time
                            // is numeric rather than textual.
                            datasheet.Rows[i]["time1full"] = minutes1;

                            // With an SLA, the colour is red when no agent note exists or the
                            // first note came after the initial deadline, and green otherwise;
                            // without an SLA it is black.
                            if (datasheet.Rows[i]["slaname"].ToString() != "")
                            {
                                if (datasheet.Rows[i]["firstnote"].ToString() == "" || (DateTime)datasheet.Rows[i]["firstnote"] > (DateTime)datasheet.Rows[i]["slainitial"])
                                {
                                    datasheet.Rows[i]["color1"] = "#ff0000";
                                }
                                else
                                {
                                    datasheet.Rows[i]["color1"] = "#009900";
                                }
                            }
                            else
                            {
                                datasheet.Rows[i]["color1"] = "#000000";
                            }

                            // When a resolution deadline lies after the initial deadline, minutes2
                            // is the resolution deadline minus the close, or minus now while the
                            // ticket is open. In every other case it is the time elapsed from
                            // creation to the close or to now.
                            int minutes2 = 0;

                            if (datasheet.Rows[i]["slaresolved"].ToString() != "")
                            {
                                // Only a positive gap between the two deadlines selects the
                                // countdown to the resolution deadline.
                                TimeSpan ts = (DateTime)datasheet.Rows[i]["slaresolved"] - (DateTime)datasheet.Rows[i]["slainitial"];
                                if (ts.TotalSeconds > 0)
                                {
                                    if (datasheet.Rows[i]["closeddate"].ToString() != "")
                                    {
                                        TimeSpan p = (DateTime)datasheet.Rows[i]["slaresolved"] - (DateTime)datasheet.Rows[i]["closeddate"];
                                        // A negative result means the ticket closed after the
                                        // resolution deadline by that many minutes.
                                        minutes2 = (int)p.TotalMinutes;
                                    }
                                    else
                                    {
                                        TimeSpan p = (DateTime)datasheet.Rows[i]["slaresolved"] - (DateTime)datasheet.Rows[i]["datenow"];
                                        minutes2 = (int)p.TotalMinutes;
                                    }
                                }
                                else if (datasheet.Rows[i]["closeddate"].ToString() != "")
                                {
                                    // When the resolution deadline is not after the initial one,
                                    // the figure falls back to elapsed time from creation to
                                    // close.
                                    TimeSpan p = (DateTime)datasheet.Rows[i]["closeddate"] - (DateTime)datasheet.Rows[i]["date"];
                                    minutes2 = (int)p.TotalMinutes;
                                }
                                else
                                {
                                    TimeSpan p = (DateTime)datasheet.Rows[i]["datenow"] - (DateTime)datasheet.Rows[i]["date"];
                                    minutes2 = (int)p.TotalMinutes;
                                }

                            }
                            else if (datasheet.Rows[i]["closeddate"].ToString() != "")
                            { 
                                TimeSpan p = (DateTime)datasheet.Rows[i]["closeddate"] - (DateTime)datasheet.Rows[i]["date"];
                                    minutes2 = (int)p.TotalMinutes;
                            }
                            else
                            {
                                TimeSpan p = (DateTime)datasheet.Rows[i]["datenow"] - (DateTime)datasheet.Rows[i]["date"];
                                minutes2 = (int)p.TotalMinutes;
                            }

                            // The same day, hour and minute split as for the initial time, with
                            // zero parts left out.
                            int day2 = minutes2 / 60 / 24;
                            int hour2 = minutes2 / 60 - (day2 * 24);
                            int minute2 = minutes2 - (day2 * 24 * 60) - (hour2 * 60);

                            datasheet.Rows[i]["time2"] = (day2 == 0 ? "" : day2.ToString() + "d ") + (hour2 == 0 ? "" : hour2.ToString() + "h ") + (minute2 == 0 ? "" : minute2.ToString() + "m ");

                            // Kept by ticket id for the slaresolvedresponse column filled after
                            // import.
                            restime.Add(buffer, (day2 == 0 ? "" : day2.ToString() + "d ") + (hour2 == 0 ? "" : hour2.ToString() + "h ") + (minute2 == 0 ? "" : minute2.ToString() + "m "));

                            // The raw minute count is used for numeric sorting on the resolution
                            // time.
                            datasheet.Rows[i]["time2full"] = minutes2;

                            //if it's negative (overtime)
                            if (minutes2 < 0)
                            {
                                datasheet.Rows[i]["color3"] = "#ffeded";
                            }


                            if (datasheet.Rows[i]["slaname"].ToString() != "")
                            {
                                // The compared moment is the close when there is one, else the
                                // server's now.
                                DateTime duedate = datasheet.Rows[i]["closeddate"].ToString() == "" ? (DateTime)datasheet.Rows[i]["datenow"] : (DateTime)datasheet.Rows[i]["closeddate"];

                                DateTime dt;

                                // When res is 1, the resolution deadline is used as stored.
                                // Otherwise slainitial, taken as an offset from 1900-01-01, is
                                // added to slaresolved as a duration; for example, a slainitial of
                                // 1900-01-01 02:00 adds two hours.
                                if (datasheet.Rows[i]["res"].ToString() == "1")
                                {
                                    dt = (DateTime)datasheet.Rows[i]["slaresolved"];
                                }
                                else
                                {
                                    dt = ((DateTime)datasheet.Rows[i]["slaresolved"]).Add((DateTime)datasheet.Rows[i]["slainitial"] - new DateTime(1900, 01, 01));
                                }

                                // The resolution colour is red when the compared moment is after
                                // the computed limit, and green otherwise.
                                if (duedate > dt)
                                {
                                    datasheet.Rows[i]["color2"] = "#ff0000";
                                }
                                else
                                {
                                    datasheet.Rows[i]["color2"] = "#009900";
                                }
                            }
                            else
                            {
                                // Tickets without an SLA show the resolution figure in black.
                                datasheet.Rows[i]["color2"] = "#000000";
                            }

                            //worked hours
                            string sql3 = "SELECT htblhistory.date, htblhistory.ticketstateid, htblticketstates.trackaswork, GETDATE() AS datenow FROM htblhistory INNER JOIN htblticketstates ON htblticketstates.ticketstateid = htblhistory.ticketstateid WHERE (htblhistory.ticketid = @p1) AND (htblhistory.typeid = 1 OR htblhistory.typeid = 13 OR htblhistory.typeid = 30 OR htblhistory.typeid = 31) ORDER BY htblhistory.date ASC";

                            // The history holds the ticket's rows with typeid 1, 13, 30 or 31 in
                            // date order. Each row has its state's trackaswork flag, plus the
                            // server time as datenow.
                            bool blcmd3 = true;
                            IDbDataParameter[] parameters5 = new IDbDataParameter[1];
                            parameters5[0] = DB.NewDBParameter("@p1", datasheet.Rows[i]["ticketid"]);
                            DataTable history = DB.ExecuteDataset(sql3, blcmd3, parameters5);

                            //if there is no history or the ticket resulted invalid
                            if (history.Rows.Count == 0)
                            {
                                // A ticket with no such history shows no worked text and zero
                                // minutes.
                                datasheet.Rows[i]["worked"] = "";
                                datasheet.Rows[i]["workedminutes"] = 0;
                            }
                            else
                            {

                                // Each interval between two history rows counts as work when the
                                // state of the earlier row has trackaswork true. Example: rows at
                                // 09:00 (work), 10:00 (not work), 11:00 (work) with now at 11:30
                                // give 60 + 30 = 90 minutes.
                                DateTime dt1 = (DateTime)history.Rows[0]["date"];
                                DateTime dt2;

                                TimeSpan ts1 = new TimeSpan();
                                for (int ip = 1; ip < history.Rows.Count; ip++)
                                {
                                    if (bool.Parse(history.Rows[ip - 1]["trackaswork"].ToString()))
                                    {
                                        dt2 = (DateTime)history.Rows[ip]["date"];
                                        ts1 = ts1.Add(dt2.Subtract(dt1));
                                    }
                                    // dt1 moves to every row, whether or not the interval just
                                    // ended was counted, so each interval starts at the previous
                                    // change.
                                    dt1 = (DateTime)history.Rows[ip]["date"];
                                }

                                // If the latest state still counts as work, the time from that
                                // change up to the server's now is added.
                                if (bool.Parse(history.Rows[history.Rows.Count - 1]["trackaswork"].ToString()))
                                {
                                    dt2 = (DateTime)history.Rows[0]["datenow"];
                                    ts1 = ts1.Add(dt2.Subtract(dt1));
                                }

                                // Splits the total into days, hours and minutes by truncating the
                                // double values; 90 minutes becomes 0 days, 1 hour and 30 minutes,
                                // shown as "1h 30m ".
                                int un = (int)((ts1.TotalMinutes / 60) / 24);
                                int hour3 = (int)((ts1.TotalMinutes / 60) - (un * 24));
                                int minute3 = (int)(ts1.TotalMinutes - (un * 24 * 60) - (hour3 * 60));

                                datasheet.Rows[i]["worked"] = (un == 0 ? "" : un.ToString() + "d ") + (hour3 == 0 ? "" : hour3.ToString() + "h ") + (minute3 == 0 ? "" : minute3.ToString() + "m ");

                                // Whole worked minutes are stored for numeric sorting.
                                datasheet.Rows[i]["workedminutes"] = (int)ts1.TotalMinutes;
                            }

                            // Counts the notetype 1 notes on this ticket written by the ticket's
                            // sender, fromuserid.
                            datasheet.Rows[i]["clientnotes"] = DB.ExecuteScalar("SELECT COUNT(noteid) FROM htblnotes WHERE ticketid = @p1 AND userid = @p2 AND notetype = 1",
                                true,
                                DB.NewDBParameter("@p1", datasheet.Rows[i]["ticketid"]),
                                DB.NewDBParameter("@p2", datasheet.Rows[i]["fromuserid"]));

                            // The same count for the user linked to the ticket's agent,
                            // agentuserid.
                            datasheet.Rows[i]["agentnotes"] = DB.ExecuteScalar("SELECT COUNT(noteid) FROM htblnotes WHERE ticketid = @p1 AND userid = @p2 AND notetype = 1",
                                true,
                                DB.NewDBParameter("@p1", datasheet.Rows[i]["ticketid"]),
                                DB.NewDBParameter("@p2", datasheet.Rows[i]["agentuserid"]));

                            //customs fields
                            KeyValuePair<int, List<GARTATRO.Models.TicketCustomField>> merge = GetCustomFields(int.Parse(datasheet.Rows[i]["ticketid"].ToString()),false);

                            string buffer2 = "";

                            foreach (GARTATRO.Models.TicketCustomField m in merge.Value)
                            {

                                if (m.FieldId.ToString() != "0")
                                {
                                    if (buffer2 != "")
                                    {
                                        buffer2 = buffer2 + "||||";
                                    }

                                    if (m.Name.ToString() != "" && m.Value.ToString() != "" && m.Color.ToString() != "")
                                    {
                                        buffer2 = buffer2 + m.Name + "|||" + m.Value + "|||" + m.Color + "|||" + m.Color2;
                                    }
                                }
                            }

                            datasheet.Rows[i]["customs"] = "";

                            // ImportRow copies the chosen row, with all its computed values, into
                            // the per-ticket table.
                            datasheettemp.ImportRow(datasheet.Rows[i]);

                        }

                    }

                }

                //creating strings for client and agents instead of numbers
                datasheettemp.Columns.Add("statecolor");
                // Columns added after the import start as DBNull in every row and are filled in
                // the loop below.
                datasheettemp.Columns.Add("statename");
                datasheettemp.Columns.Add("userdomain");
                datasheettemp.Columns.Add("username");
                datasheettemp.Columns.Add("name");

                datasheettemp.Columns.Add("agentuserdomain");
                datasheettemp.Columns.Add("agentusername");
                datasheettemp.Columns.Add("agentname");

                datasheettemp.Columns.Add("typeicon");
                datasheettemp.Columns.Add("typename");
                datasheettemp.Columns.Add("slainitialresponse");
                datasheettemp.Columns.Add("slaresolvedresponse");

                //creation of the responding dictionnary

                DataTable customintable = DB.ExecuteDataset("select fieldid, name from htblcustomfields where showinsummary = 1", true, new IDbDataParameter[0]);

                foreach (DataRow cust in customintable.Rows)
                {
                    // One extra column is added per custom field flagged showinsummary, named
                    // after the field. DataColumnCollection rejects a duplicate column name, so
                    // these names must be distinct from each other and from the existing columns.
                    datasheettemp.Columns.Add(cust["name"].ToString());
                }

                //all the iteration for the styles and the custom fields base in their id
                foreach (DataRow r in datasheettemp.Rows)
                {
                    // State, client, agent and type ids are turned into display text: the state
                    // style through GetStateStyle, the rest through cached lookups. The agent's
                    // details come from the Client cache using agentuserid.
                    r["statecolor"] = GetStateStyle(r["ticketstateid"].ToString(), null);
                    r["statename"] = GARTATRO.Controllers.CacheController.GetItemFromCache(Enums.CacheItem.TicketState, Enums.TranslationAttribute.Name, r["ticketstateid"].ToString());
                    r["userdomain"] = GARTATRO.Controllers.CacheController.GetItemFromCache(Enums.CacheItem.Client, Enums.TranslationAttribute.UserDomain, r["fromuserid"].ToString());
                    r["username"] = GARTATRO.Controllers.CacheController.GetItemFromCache(Enums.CacheItem.Client, Enums.TranslationAttribute.UserName, r["fromuserid"].ToString());
                    r["name"] = GARTATRO.Controllers.CacheController.GetItemFromCache(Enums.CacheItem.Client, Enums.TranslationAttribute.Name, r["fromuserid"].ToString());

                    r["agentuserdomain"] = GARTATRO.Controllers.CacheController.GetItemFromCache(Enums.CacheItem.Client, Enums.TranslationAttribute.UserDomain, r["agentuserid"].ToString());
                    r["agentusername"] = GARTATRO.Controllers.CacheController.GetItemFromCache(Enums.CacheItem.Client, Enums.TranslationAttribute.UserName, r["agentuserid"].ToString());
                    r["agentname"] = GARTATRO.Controllers.CacheController.GetItemFromCache(Enums.CacheItem.Client, Enums.TranslationAttribute.Name, r["agentuserid"].ToString());

                    r["typeicon"] = GARTATRO.Controllers.CacheController.GetItemFromCache(Enums.CacheItem.TicketType, Enums.TranslationAttribute.Icon, r["tickettypeid"].ToString());
                    r["typename"] = GARTATRO.Controllers.CacheController.GetItemFromCache(Enums.CacheItem.TicketType, Enums.TranslationAttribute.Name, r["tickettypeid"].ToString());

                    // Each imported row had its entries added before import, so these dictionary
                    // lookups find their key.
                    r["slainitialresponse"] = inittime[int.Parse(r["ticketid"].ToString())];
                    r["slaresolvedresponse"] = restime[int.Parse(r["ticketid"].ToString())];

                    string sql5 = "SELECT htblcustomfields.fieldid, htblcustomfields.name as customname, htblticketcustomfield.ticketid, htblticketcustomfield.data\r\n                                                                FROM htblcustomfields LEFT OUTER JOIN\r\n                                                                htblcustomfieldvalues ON htblcustomfields.fieldid = htblcustomfieldvalues.fieldid RIGHT OUTER JOIN\r\n                                                                htblticketcustomfield ON htblcustomfields.fieldid = htblticketcustomfield.fieldid\r\n                                                                WHERE (htblcustomfields.showinsummary = 1) AND (htblticketcustomfield.ticketid = @p1)\r\n                                                                ORDER BY fieldid";
                    bool blcmd5 = true;
                    IDbDataParameter[] parameters7 = new IDbDataParameter[1];
                    parameters7[0] = DB.NewDBParameter("@p1", r["ticketid"]);

                    // The query returns this ticket's answers for fields flagged showinsummary
                    // only, which are exactly the columns added above.
                    DataTable response = DB.ExecuteDataset(sql5, blcmd5, parameters7);

                    foreach (DataRow rz in response.Rows)
                    {
                        // Each answer is written into the column named after its field; fields the
                        // ticket never answered stay DBNull and are sent as "".
                        r[rz["customname"].ToString()] = rz["data"];
                    }

                }

                // An order value of "0" sorts ascending and any other value sorts descending; the
                // same direction applies to the secondary key.
                string Order = ((DataTable)context.Session["ticketssummary"]).Rows[0]["order"].ToString() == "0" ? "ASC" : "DESC";
                string sortexp = "ticketid";
                string sortexp2 = "";

                // Sort codes without a case, 1 included, keep the ticketid sort.
                switch (((DataTable)context.Session["ticketssummary"]).Rows[0]["sort"].ToString())
                {

                    // The initial response time is sorted by its raw minutes, with ties broken by
                    // the first note date.
                    case "2"://initial response time
                        sortexp = "time1full";
                        sortexp2 = "firstnote " + Order;
                        break;
                    // The resolution time is sorted by its raw minutes, with ties broken by the
                    // close date.
                    case "3"://resolution time
                        sortexp = "time2full";
                        sortexp2 = "closeddate " + Order;
                        break;
                    case "4"://worked
                        sortexp = "workedminutes";
                        break;
                    case "5"://status
                        sortexp = "statename";
                        break;
                    case "6"://user
                        sortexp = "name";
                        break;
                    case "7"://sent notes
                        sortexp = "clientnotes";
                        break;
                    case "8"://agent
                        sortexp = "agentname";
                        break;
                    case "9"://agent notes
                        sortexp = "agentnotes";
                        break;
                    case "10"://type
                        sortexp = "typename";
                        break;
                    case "11":
                        sortexp = "customs";
                        break;

                }

                // Example: sort "2" with descending order gives "time1full DESC, firstnote DESC".
                datasheettemp.DefaultView.Sort = sortexp + " " + Order + (sortexp2 == "" ? "" : ", " + sortexp2);

                // ToTable builds a new table in the view's order, so the page indexes below refer
                // to sorted rows.
                datasheettemp = datasheettemp.DefaultView.ToTable();

                //now before we continue we select the rows to send by the page number
                int rowcount = datasheettemp.Rows.Count > page * amount ? amount * page : datasheettemp.Rows.Count;

                // Example: amount 25, page 3 and 60 tickets give rowcount = min(75, 60) = 60, so
                // rows 50 to 59 are sent.
                for (int index = (page - 1) * amount; index < rowcount; index++)
                {

                    List<string> temparray = new List<string>();

                    foreach (DataColumn dc in datasheettemp.Columns)
                    {
                        // DateTime columns are formatted with the current user's date format;
                        // DBNull values fail the check and go out as "".
                        if (dc.DataType == typeof(DateTime) && datasheettemp.Rows[index][dc.ColumnName].ToString() != "")
                        {
                            temparray.Add(((DateTime)datasheettemp.Rows[index][dc.ColumnName]).ToString(User.Current().DateTimeFormat));
                        }
                        else
                        {
                            temparray.Add(datasheettemp.Rows[index][dc.ColumnName].ToString());
                        }

                    }

                    // Each row goes out as a string array in column order: query columns, then
                    // computed columns, then display columns, then custom field columns in the
                    // order they were added.
                    jsReturnObject.AddedRows.Add(temparray.ToArray());
                }

                // Emsg carries the total number of matching distinct tickets, not the size of the
                // page, so the client can work out the page count.
                jsReturnObject.Emsg = datasheettemp.Rows.Count.ToString();

                return jsReturnObject;
            }
            else
            {
                // When the joined result exceeds 10000 rows, no rows are sent and Emsg signals the
                // limit instead of a count.
                jsReturnObject.Emsg = "too many";
                return jsReturnObject;
            }
        }
    }
}
