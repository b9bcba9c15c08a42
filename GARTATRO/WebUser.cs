/*
 * Builds the profile of one web user for a session: who they are, what they may do, and how their
 * pages and dates are shown. Each full constructor first resolves an identity. That is either the
 * request's Windows identity, a supplied domain, user and password, or the built-in
 * ".."/"Unauthenticated" account. It then loads the matching htblusers and htblagents rows and
 * calls SetUserData and SetSessions in that order. SetUserData reads config values and creates the
 * tsyswebusers row and default dashboard tabs when missing. It then rebuilds the permission set
 * from Windows groups and web roles and resolves the client computer. The Check*Redirect methods
 * test that permission set, and the date-format members all derive from one stored pattern that is
 * cached in memory.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Configuration;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Reflection;
using System.Web.SessionState;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Globalization;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Web.Routing;
using GARTATRO.Models;
using GARTATRO.Enums;
using GARTATRO.Controllers;

namespace GARTATRO {
    /// <summary>
    /// Holds identity, permissions, display preferences and per-session state for one user. Most
    /// members are public fields filled by the constructors and SetUserData. The DateFormat and
    /// SortAscending setters write straight through to tsyswebusers, keyed by WindowsName.
    /// </summary>
    public class WebUser {
        public string Displayname = "";
        public ArrayList Groups;


        /// <summary>
        /// Starts at 1 but is replaced in SetWebDetails by the pageid of the user's tsyswebusers
        /// row, or by the identity of a newly inserted row. Every tsysWebTabs row created for the
        /// user carries this value as its PageID.
        /// </summary>
        public int PageID = 1;
        /// <summary>
        /// An empty string means "not loaded yet": the DateFormat getter fills it from the database
        /// on first read. SetWebDetails sets it directly when it creates a new tsyswebusers row.
        /// </summary>
        private string _DateFormat = "";

        public bool IsAnonymous = false;
        /// <summary>
        /// Loaded from Tsysconfig.Reportrefresh by SetUserData through a direct int cast, so that
        /// column must hold an integer.
        /// </summary>
        public int refreshreporttotal = 0;
        /// <summary>
        /// UserDomain and UserName are set by the constructors before any database lookup. Together
        /// they form WindowsName, which every tsyswebusers query uses as its key.
        /// </summary>
        public string UserDomain;
        public string UserName;
        public string IP;
        /// <summary>
        /// Filled by SetUserData, either from a NetBIOS probe of the client IP or with a
        /// placeholder holding empty "Computername" and "Domain" entries.
        /// </summary>
        public Dictionary<string, string> Computer;
        /// <summary>
        /// Backing field for SortAscending, read from tsyswebusers at the end of SetUserData.
        /// </summary>
        public bool sortAscending = false;
        public string languageCulture = "";
        public string UserAgent = "";
        public string Browser = "";
        public bool IsAuthenticated = false;

        /// <summary>
        /// Set to true only by the domain/user/password constructor, in both of its branches.
        /// </summary>
        public bool CustomAuth = false;
        // the last assets widget (~/Widgets/LastAssets.aspx): true lists each asset whatever its OS, false only where its OS matches
        public bool AccountMode = false;
        /// <summary>
        /// Kept only by the domain/user/password constructor. RefreshRoles passes it to
        /// CheckNTUser.GetAllGroups when the request itself is not authenticated.
        /// </summary>
        private string _Password;
        /// <summary>
        /// Taken from htblusers.userid. It stays 0 when the constructor finds no usable htblusers
        /// row, and CalendarSettings is then fetched for user 0.
        /// </summary>
        public int UserID;
        /// <summary>
        /// 0 means "not an agent", which is what IsAgent tests. It is set only when an htblagents
        /// row exists for UserID and that row is active.
        /// </summary>
        public int AgentID;
        private string _AssetState;
        public GARTATRO.Models.CalendarSettings CalendarSettings;
        /// <summary>
        /// True when an htblagents row exists for the user and its active flag reads as false;
        /// AgentID then stays 0.
        /// </summary>
        public bool Inactive = false;

        /// <summary>
        /// Readonly so the same instances live as long as the user. RefreshRoles clears and refills
        /// them, and the WindowsGroups and WebRoles properties hand out these very objects.
        /// </summary>
        private readonly ArrayList _WindowsGroups = new ArrayList();
        private readonly HashSet<Permission> _WebRoles = new HashSet<Permission>();

        /// <summary>
        /// Joins domain and name with a backslash: domain "CORP" and user "jdoe" give "CORP\jdoe",
        /// and the built-in account gives "..\Unauthenticated". This string is the username key for
        /// tsyswebusers.
        /// </summary>
        public string WindowsName {
            get { return UserDomain + "\\" + UserName; }
        }

        /// <summary>
        /// Read-only outside the class; SetUserData fills it from tsysconfig and stays null when
        /// tsysconfig has no row.
        /// </summary>
        public string AssetState {
            get { return _AssetState; }
        }

        /// <summary>
        /// A Dictionary is not thread-safe. TabsLock is a separate object instance held alongside
        /// it, suitable as a lock target for code that touches Tabs.
        /// </summary>
        public Dictionary<int, System.Data.DataRow> Tabs = new Dictionary<int, System.Data.DataRow>();
        public object TabsLock = new object();

        public string DateFormat {
            // Loads the pattern once and returns it with its separators quoted. A stored
            // "dd/MM/yyyy" comes back as "dd'/'MM'/'yyyy". In a .NET custom format string a bare
            // "/" means the culture's date separator, so quoting keeps the separator literal.
            get {
                if (_DateFormat == "") {
                    DataTable dt;

                    // A missing tsyswebusers row makes Rows[0] throw, which lands in the catch
                    // below and gives "dd/MM/yyyy".
                    try {
                        string sql = "select dateformat from tsyswebusers where username=@username";
                        var param = new[] { DB.NewDBParameter("@username", this.WindowsName) };
                        dt = DB.ExecuteDataset(sql, param);
                        _DateFormat = dt.Rows[0]["dateformat"].ToString();
                        // Only the three supported patterns pass through unchanged. Any other
                        // stored text, including an empty value, becomes "MM/dd/yyyy", so after
                        // this switch the cache always holds one of the three.
                        switch (dt.Rows[0]["dateformat"].ToString()) {
                            case "dd/MM/yyyy":
                            case "MM/dd/yyyy":
                            case "yyyy-MM-dd":
                                _DateFormat = dt.Rows[0]["dateformat"].ToString();
                                break;
                            default:
                                _DateFormat = "MM/dd/yyyy";
                                break;
                        }
                        if (_DateFormat == "") {
                            _DateFormat = "dd/MM/yyyy";
                        }
                    } catch {
                        // Any failure of the query or the row lookup falls back to day-first
                        // order.
                        _DateFormat = "dd/MM/yyyy";
                    }
                    dt = null;
                }

                // The cached value stays unquoted and the quoting is added on every read. For
                // example, "yyyy-MM-dd" is returned as "yyyy'-'MM'-'dd".
                return _DateFormat.Replace("/", "'/'").Replace("-", "'-'");
            }
            // Caches the value and writes it to tsyswebusers for this WindowsName without checking
            // it. It expects an unquoted pattern such as "yyyy-MM-dd", because the getter adds
            // quotes on top of whatever is cached.
            set {
                _DateFormat = value;

                string sql = "update tsyswebusers set dateformat=@dateformat where username=@username";
                var param = new[] { DB.NewDBParameter("@dateformat", value), DB.NewDBParameter("@username", this.WindowsName) };
                DB.ExecuteNonQuery(sql, param);
            }
        }

        /// <summary>
        /// E.g. dd/mm/yy instead of dd/mm/yyyy
        /// </summary>
        public string JDateFormat {
            get {
                // Traced from "dd'/'MM'/'yyyy": MM→mm gives "dd'/'mm'/'yyyy", then yyyy→yy gives
                // "dd'/'mm'/'yy", then the quotes are removed, giving "dd/mm/yy". Replace is
                // case-sensitive, so only the uppercase month token is changed.
                return this.DateFormat.Replace("MM", "mm").Replace("yyyy", "yy").Replace("'/'", "/").Replace("'-'", "-");
            }
        }

        public string DateTimeFormat {
            get {
                // The date part keeps its quoted separators and a 24-hour time is appended, for
                // example "yyyy'-'MM'-'dd HH:mm:ss".
                return DateFormat + " HH:mm:ss";
            }
        }
        public string ShortDateTimeFormat {
            get {
                return DateFormat + " HH:mm";
            }
        }
        /// <summary>
        /// Fixed 24-hour pattern without seconds, independent of the user's date format; TimeFormat
        /// returns the same text.
        /// </summary>
        public string ShortTimeFormat {
            get {
                return "HH:mm";
            }
        }
        public string TimeFormat {
            get {
                return "HH:mm";
            }
        }


        /// <summary>
        /// Builds a client-side format string from the user's date pattern. Day and year tokens are
        /// rewritten in uppercase and the .NET quotes are removed. For example, Date with the
        /// defaults on "dd'/'MM'/'yyyy" gives "D'/'MM'/'yyyy", then "D'/'MM'/'YYYY", and finally
        /// "D/MM/YYYY".
        /// </summary>
        public string GetJMoment(DateTimeFormats format, bool twoDigitDay = false, bool twoDigitMonth = true, bool twoDigitYear = false) {
            string tmpFormat = "";
            switch (format) {
                case DateTimeFormats.Date:
                    tmpFormat = DateFormat;
                    break;
                case DateTimeFormats.ShortDateTime:
                    tmpFormat = DateFormat + " HH:mm";
                    break;
                case DateTimeFormats.DateTime:
                    tmpFormat = DateFormat + " HH:mm:ss";
                    break;
                case DateTimeFormats.LongDateTime:
                    tmpFormat = DateFormat + " HH:mm:ss.fff";
                    break;
                case DateTimeFormats.ShortTime:
                    tmpFormat = "HH:mm";
                    break;
                case DateTimeFormats.Time:
                    tmpFormat = "HH:mm:ss";
                    break;
                case DateTimeFormats.LongTime:
                    tmpFormat = "HH:mm:ss.fff";
                    break;
                default:
                    tmpFormat = DateFormat;
                    break;
            }

            // Each Replace is case-sensitive, so the lowercase "mm" minutes in the time formats
            // are never touched by the month rewrite. The time-only formats contain no "dd", "MM"
            // or "yyyy", so they pass through unchanged.
            if (!twoDigitDay) {
                tmpFormat = tmpFormat.Replace("dd", "D");
            }
            if (!twoDigitMonth) {
                tmpFormat = tmpFormat.Replace("MM", "M");
            }
            // The year is uppercased and the quoted separators are restored to bare ones. With
            // twoDigitMonth false, "MM/dd/yyyy" plus " HH:mm" becomes "M/D/YYYY HH:mm".
            tmpFormat = tmpFormat.Replace("yyyy", "YYYY").Replace("'/'", "/").Replace("'-'", "-");
            return tmpFormat;
        }

        /// <summary>
        /// Both full constructors assign a fresh License. The display-name constructor leaves it
        /// unset.
        /// </summary>
        public License License {
            get;
            set;
        }
        public bool ShowLicenseWarning {
            get {
                // Raises the warning for an unset edition (the enum default), a trial edition, or
                // a status of expired key or banned; every other combination returns false.
                if (License.Edition == default(LicenseType) || License.Edition == LicenseType.Trial || License.Status == LicenseStatus.ExpiredKey || License.Status == LicenseStatus.Banned)
                    return true;

                return false;
            }
        }

        /// <summary>
        /// Runs after a constructor has set UserDomain, UserName and UserID. The order of its steps
        /// matters. SetWebDetails creates the tsyswebusers row that the sort-order query at the end
        /// reads. RefreshRoles fills WebRoles before the IsInRole test decides whether to ensure a
        /// helpdesk tab.
        /// </summary>
        public void SetUserData() {
            refreshreporttotal = (int)DB.ExecuteScalar("SELECT Reportrefresh FROM Tsysconfig");

            SetWebDetails();
            RefreshRoles();
            IP = HttpContext.Current.Request.UserHostAddress;

            // Only the presence of the NoProbe app setting matters, not its value. When the key
            // exists, no network probe is made.
            if (System.Configuration.ConfigurationManager.AppSettings["NoProbe"] == null)
                Computer = General.NetbiosProbe(IP, 3000);
            else {
                // The placeholder keeps both keys present, so code that indexes
                // Computer["Computername"] or Computer["Domain"] finds an empty string instead of
                // a missing key.
                Computer = new Dictionary<string, string>();
                Computer["Computername"] = "";
                Computer["Domain"] = "";
            }

            DataTable dt = DB.ExecuteDataset("select assetstate from tsysconfig");

            if (dt.Rows.Count > 0) {
                if (dt.Rows[0]["assetstate"] != DBNull.Value) {
                    // The stored value is kept as is, except that a value of exactly 32 characters
                    // has the count of assets appended, excluding assettype 208. For example, 32
                    // characters plus a count of 150 gives a 35-character value. If the count
                    // query fails, the 32-character value is kept.
                    _AssetState = (string)dt.Rows[0]["assetstate"] == null ? "" : (string)dt.Rows[0]["assetstate"];
                    if (_AssetState.Length == 32) {
                        try {
                            int assetcount = (int)DB.ExecuteScalar("select count(*) as total from tblassets where assettype <> 208");
                            _AssetState = _AssetState + assetcount;
                        } catch {
                        }
                    }
                } else {
                    _AssetState = "";
                }
            }

            // Users without asset-management permission get a helpdesk tab ensured on their page.
            // SetHelpdeskTab inserts nothing when one already exists.
            if (IsInRole(Permission.AccessAssetManagement) == false) {
                SetHelpdeskTab(PageID);
            }
            /// Get Sort order
            {
                // The row always exists at this point, because SetWebDetails inserts it when
                // missing. The bool cast still needs the sortascending column to be non-NULL.
                string sql = "SELECT sortascending FROM tsysWebUsers WHERE username = @p1";
                DataTable dataTable;
                var param = new[] { DB.NewDBParameter("@p1", this.WindowsName) };
                dataTable = DB.ExecuteDataset(sql, param);
                sortAscending = (bool)dataTable.Rows[0]["sortascending"];
            }
        }

        /// <summary>
        /// Ensures the user has a tsyswebusers row and a set of dashboard tabs. A first visit
        /// inserts the row with a date format guessed from the browser language, and the returned
        /// identity becomes PageID. If the page then has no non-helpdesk tab, six default tabs are
        /// seeded, each with its widget rows, followed by the helpdesk tab. Seeding depends only on
        /// the tab count, so an existing user whose regular tabs were all removed gets the defaults
        /// again.
        /// </summary>
        private void SetWebDetails() {
            string sql = "SELECT * FROM tsyswebusers WHERE username=@username";
            var param = new[] { DB.NewDBParameter("@username", this.WindowsName) };
            DataTable dt = DB.ExecuteDataset(sql, param);

            if (dt.Rows.Count > 0) {
                PageID = Convert.ToInt32(dt.Rows[0]["pageid"]);
            } else {
                int identity;
                // Day-first is the default before the browser culture is consulted, and it is kept
                // when that lookup fails.
                this._DateFormat = "dd/MM/yyyy";
                try {
                    // Takes the first Accept-Language entry and looks at the first character of
                    // its short date pattern. "en-US" has "M/d/yyyy", which starts with "M" and
                    // gives "MM/dd/yyyy". A pattern starting with "y" gives "yyyy-MM-dd". No
                    // languages, or an unknown culture name, throws into the catch and keeps
                    // "dd/MM/yyyy".
                    CultureInfo culture = CultureInfo.CreateSpecificCulture(HttpContext.Current.Request.UserLanguages[0]);
                    if (Strings.Left(culture.DateTimeFormat.ShortDatePattern, 1) == "M") {
                        this._DateFormat = "MM/dd/yyyy";
                    } else if (Strings.Left(culture.DateTimeFormat.ShortDatePattern, 1) == "d") {
                        this._DateFormat = "dd/MM/yyyy";
                    } else if (Strings.Left(culture.DateTimeFormat.ShortDatePattern, 1) == "y") {
                        this._DateFormat = "yyyy-MM-dd";
                    }
                } catch {
                    this._DateFormat = "dd/MM/yyyy";
                }

                // The identity value returned by ExecuteInsert becomes PageID, so this user's tabs
                // are keyed by their own tsyswebusers row.
                sql = "INSERT tsyswebusers (username,Dateformat) values (@username,@dateformat)";
                var param2 = new[] { DB.NewDBParameter("@username", this.WindowsName), DB.NewDBParameter("@dateformat", this._DateFormat) };
                DB.ExecuteInsert(sql, out identity, param2);
                PageID = identity;
            }

            // Counts only tabs that are not helpdesk tabs. A NULL Helpdesk value counts as a
            // regular tab, because the condition tests for it explicitly.
            sql = "SELECT TemplateID FROM tsysWebTabs WHERE PageID = @p1 AND (Helpdesk <> 1 OR Helpdesk IS NULL)";
            var param3 = new[] { DB.NewDBParameter("@p1", this.PageID) };

            int tabs = DB.ExecuteDataset(sql, param3).Rows.Count;
            int tabID;

            // Each tab is inserted first so that ExecuteInsert returns its TabID. The widget rows
            // that follow reference that TabID, which is why tabID is reassigned before each tab's
            // group of control inserts.
            if (tabs == 0) {
                // The first tab, Sortorder 1, on template 6. Each tsyswebTabControls row places
                // one control at a RowID/ColumnID position on the tab. Its state column holds the
                // control's XML settings, or an empty string or NULL when it has none.
                sql = "INSERT INTO tsysWebTabs (TabName,PageID,TemplateID,Sortorder,GlobalTabs) VALUES ('Main page',@PageID,6, 1, 0)";
                var param8 = new[] { DB.NewDBParameter("@PageID", this.PageID) };
                DB.ExecuteInsert(sql, out tabID, param8);

                sql = "INSERT INTO tsyswebTabControls (TabID,ControlID,RowID,ColumnID,state) values (@tabid,14,1,3,'')";
                var param9 = new[] { DB.NewDBParameter("@tabid", tabID) };
                DB.ExecuteNonQuery(sql, param9);

                sql = "INSERT INTO tsyswebTabControls (TabID,ControlID,RowID,ColumnID,state) values (@tabid,1,2,2,'')";
                var param10 = new[] { DB.NewDBParameter("@tabid", tabID) };
                DB.ExecuteNonQuery(sql, param10);

                sql = "INSERT INTO tsyswebTabControls (TabID,ControlID,RowID,ColumnID,state) values (@tabid,11,4,3,'')";
                var param11 = new[] { DB.NewDBParameter("@tabid", tabID) };
                DB.ExecuteNonQuery(sql, param11);

                sql = "INSERT INTO tsyswebTabControls (TabID,ControlID,RowID,ColumnID,state) values (@tabid,10,5,3,'')";
                var param12 = new[] { DB.NewDBParameter("@tabid", tabID) };
                DB.ExecuteNonQuery(sql, param12);

                sql = "INSERT INTO tsyswebTabControls (TabID,ControlID,RowID,ColumnID,state) values (@tabid,26,6,3,'')";
                var param13 = new[] { DB.NewDBParameter("@tabid", tabID) };
                DB.ExecuteNonQuery(sql, param13);

                sql = "INSERT INTO tsyswebTabControls (TabID,ControlID,RowID,ColumnID,state) values (@tabid,12,2,1,'')";
                var param14 = new[] { DB.NewDBParameter("@tabid", tabID) };
                DB.ExecuteNonQuery(sql, param14);

                sql = "INSERT INTO tsyswebTabControls (TabID,ControlID,RowID,ColumnID,state) values (@tabid,18,4,1,'')";
                var param15 = new[] { DB.NewDBParameter("@tabid", tabID) };
                DB.ExecuteNonQuery(sql, param15);

                sql = "INSERT INTO tsyswebTabControls (TabID,ControlID,RowID,ColumnID,state) values (@tabid,13,3,1,'')";
                var param16 = new[] { DB.NewDBParameter("@tabid", tabID) };
                DB.ExecuteNonQuery(sql, param16);

                // A chart control's state names the chart report and sets its chart type, height,
                // top count and legend options.
                sql = "INSERT INTO tsyswebTabControls (TabID,ControlID,RowID,ColumnID,state) values (@tabid,21,5,1,'<state><chartreport>web50repchartAssettype</chartreport><charttype>Pie</charttype><txtheight>auto</txtheight><txtshowtop>100</txtshowtop><showdata>false</showdata><showlegend>true</showlegend><legendposition>e</legendposition></state>')";
                var param17 = new[] { DB.NewDBParameter("@tabid", tabID) };
                DB.ExecuteNonQuery(sql, param17);

                sql = "INSERT INTO tsyswebTabControls (TabID,ControlID,RowID,ColumnID,state) values (@tabid,21,3,2,'<state><chartreport>web50repChartAssetSum</chartreport><charttype>Column</charttype><txtheight>auto</txtheight><txtshowtop>100</txtshowtop><showdata>false</showdata><showlegend>false</showlegend><legendposition>e</legendposition></state>')";
                var param18 = new[] { DB.NewDBParameter("@tabid", tabID) };
                DB.ExecuteNonQuery(sql, param18);

                sql = "INSERT INTO tsyswebTabControls (TabID,ControlID,RowID,ColumnID,state) values (@tabid,9,5,1,'')";
                var param19 = new[] { DB.NewDBParameter("@tabid", tabID) };
                DB.ExecuteNonQuery(sql, param19);

                sql = "INSERT INTO tsysWebTabControls (TabID,ControlID,RowID,ColumnID,state) VALUES (@tabID,34,2,3,NULL)";
                var param32 = new[] { DB.NewDBParameter("@tabID", tabID) };
                DB.ExecuteNonQuery(sql, param32);

                sql = "INSERT INTO tsysWebTabControls (TabID,ControlID,RowID,ColumnID,state) VALUES (@tabID,33,1,1,NULL)";
                var param33 = new[] { DB.NewDBParameter("@tabID", tabID) };
                DB.ExecuteNonQuery(sql, param33);

                sql = "INSERT INTO tsysWebTabControls (TabID,ControlID,RowID,ColumnID,state) VALUES (@tabID,45,3,3,NULL)";
                var param34 = new[] { DB.NewDBParameter("@tabID", tabID) };
                DB.ExecuteNonQuery(sql, param34);

                sql = "INSERT INTO tsysWebTabControls (TabID,ControlID,RowID,ColumnID,state) VALUES (@tabID,31,1,2,NULL)";
                var param35 = new[] { DB.NewDBParameter("@tabID", tabID) };
                DB.ExecuteNonQuery(sql, param35);

                //################## Tab 2 Servers
                sql = "INSERT INTO tsysWebTabs (TabName,PageID,TemplateID,Sortorder, GlobalTabs) VALUES ('Servers',@PageID,6,2,0)";
                var param20 = new[] { DB.NewDBParameter("@PageID", this.PageID) };
                DB.ExecuteInsert(sql, out tabID, param20);

                sql = "INSERT INTO tsyswebTabControls (TabID,ControlID,RowID,ColumnID,state) values (@tabid,1,1,2,'<state><SelectPage>4</SelectPage></state>')";
                var param21 = new[] { DB.NewDBParameter("@tabid", tabID) };
                DB.ExecuteNonQuery(sql, param21);

                sql = "INSERT INTO tsyswebTabControls (TabID,ControlID,RowID,ColumnID,state) values (@tabid,15,1,3,'<state><domain></domain><domainrole>2</domainrole><days>7</days></state>')";
                var param22 = new[] { DB.NewDBParameter("@tabid", tabID) };
                DB.ExecuteNonQuery(sql, param22);

                // Event-error controls carry a day range, a title, a row limit, a height and a
                // list of filter/operator/selector triples in their state XML.
                sql = "INSERT INTO tsyswebTabControls (TabID,ControlID,RowID,ColumnID,state) values (@tabid,25,1,1,'<state><days>7</days><title>Server errors</title><top>50</top><height>350</height><filters><filt><filter>1</filter><operator>1</operator><selector>3</selector></filt><filt><filter>2</filter><operator>1</operator><selector>9</selector></filt><filt><filter>3</filter><operator>1</operator><selector>9</selector></filt></filters></state>')";
                var param23 = new[] { DB.NewDBParameter("@tabid", tabID) };
                DB.ExecuteNonQuery(sql, param23);

                sql = "INSERT INTO tsyswebTabControls (TabID,ControlID,RowID,ColumnID,state) values (@tabid,25,2,1,'<state><days>7</days><title>Domain controller errors</title><top>50</top><height>350</height><filters><filt><filter>1</filter><operator>1</operator><selector>3</selector></filt><filt><filter>4</filter><operator>1</operator><selector>9</selector></filt><filt><filter>5</filter><operator>1</operator><selector>9</selector></filt></filters></state>')";
                var param24 = new[] { DB.NewDBParameter("@tabid", tabID) };
                DB.ExecuteNonQuery(sql, param24);

                sql = "INSERT INTO tsyswebTabControls (TabID,ControlID,RowID,ColumnID,state) values (@tabid,20,2,2,'<state><report>web40repallservers</report><reporttitle>Server: All servers</reporttitle><height>350</height></state>')";
                var param25 = new[] { DB.NewDBParameter("@tabid", tabID) };
                DB.ExecuteNonQuery(sql, param25);


                //####################3 Tab3 Software
                sql = "INSERT INTO tsysWebTabs (TabName,PageID,TemplateID,Sortorder,GlobalTabs) VALUES ('Software',@PageID,6,3,0)";
                var param4 = new[] { DB.NewDBParameter("@PageID", this.PageID) };
                DB.ExecuteInsert(sql, out tabID, param4);

                sql = "INSERT INTO tsyswebTabControls (TabID,ControlID,RowID,ColumnID,state) values (@tabid,1,2,2,'<state><SelectPage>2</SelectPage></state>')";
                var param26 = new[] { DB.NewDBParameter("@tabid", tabID) };
                DB.ExecuteNonQuery(sql, param26);

                sql = "INSERT INTO tsyswebTabControls (TabID,ControlID,RowID,ColumnID,state) values (@tabid,4,1,2,'')";
                var param27 = new[] { DB.NewDBParameter("@tabid", tabID) };
                DB.ExecuteNonQuery(sql, param27);

                sql = "INSERT INTO tsyswebTabControls (TabID,ControlID,RowID,ColumnID,state) values (@tabid,19,1,3,'')";
                var param28 = new[] { DB.NewDBParameter("@tabid", tabID) };
                DB.ExecuteNonQuery(sql, param28);

                sql = "INSERT INTO tsyswebTabControls (TabID,ControlID,RowID,ColumnID,state) values (@tabid,24,2,3,'')";
                var param29 = new[] { DB.NewDBParameter("@tabid", tabID) };
                DB.ExecuteNonQuery(sql, param29);

                sql = "INSERT INTO tsyswebTabControls (TabID,ControlID,RowID,ColumnID,state) values (@tabid,17,1,1,'')";
                var param30 = new[] { DB.NewDBParameter("@tabid", tabID) };
                DB.ExecuteNonQuery(sql, param30);

                sql = "INSERT INTO tsyswebTabControls (TabID,ControlID,RowID,ColumnID,state) values (@tabid,20,3,2,'<state><report>web40repsoftchangeslast24h</report><reporttitle>Software: Changes in the last 24 hours</reporttitle><height>350</height></state>')";
                var param31 = new[] { DB.NewDBParameter("@tabid", tabID) };
                DB.ExecuteNonQuery(sql, param31);

                //### Tab 4 Hardware

                sql = "INSERT INTO tsysWebTabs (TabName,PageID,TemplateID,Sortorder,GlobalTabs) VALUES ('Hardware',@PageID,3,4,0)";
                var param5 = new[] { DB.NewDBParameter("@PageID", this.PageID) };
                DB.ExecuteInsert(sql, out tabID, param5);

                sql = "INSERT INTO tsyswebTabControls (TabID,ControlID,RowID,ColumnID,state) values (@tabid,1,2,2,'<state>  <SelectPage>3</SelectPage></state>')";
                var param36 = new[] { DB.NewDBParameter("@tabid", tabID) };
                DB.ExecuteNonQuery(sql, param36);

                sql = "INSERT INTO tsyswebTabControls (TabID,ControlID,RowID,ColumnID,state) values (@tabid,6,4,2,'')";
                var param37 = new[] { DB.NewDBParameter("@tabid", tabID) };
                DB.ExecuteNonQuery(sql, param37);

                sql = "INSERT INTO tsyswebTabControls (TabID,ControlID,RowID,ColumnID,state) values (@tabid,5,1,2,'')";
                var param38 = new[] { DB.NewDBParameter("@tabid", tabID) };
                DB.ExecuteNonQuery(sql, param38);

                sql = "INSERT INTO tsyswebTabControls (TabID,ControlID,RowID,ColumnID,state) values (@tabid,21,2,1,'<state><chartreport>web50repbiosage</chartreport><charttype>Pie</charttype><txtheight>auto</txtheight><txtshowtop>100</txtshowtop><showdata>false</showdata><showlegend>true</showlegend><legendposition>e</legendposition></state>')";
                var param39 = new[] { DB.NewDBParameter("@tabid", tabID) };
                DB.ExecuteNonQuery(sql, param39);

                sql = "INSERT INTO tsyswebTabControls (TabID,ControlID,RowID,ColumnID,state) values (@tabid,21,2,1,'<state><chartreport>web50repchartcompmanufacturer</chartreport><charttype>Pie</charttype><txtheight>auto</txtheight><txtshowtop>100</txtshowtop><showdata>false</showdata><showlegend>true</showlegend><legendposition>e</legendposition></state>')";
                var param40 = new[] { DB.NewDBParameter("@tabid", tabID) };
                DB.ExecuteNonQuery(sql, param40);

                sql = "INSERT INTO tsyswebTabControls (TabID,ControlID,RowID,ColumnID,state) values (@tabid,16,3,1,'')";
                var param41 = new[] { DB.NewDBParameter("@tabid", tabID) };
                DB.ExecuteNonQuery(sql, param41);

                sql = "INSERT INTO tsyswebTabControls (TabID,ControlID,RowID,ColumnID,state) values (@tabid,1,3,2,'<state><SelectPage>7</SelectPage></state>')";
                var param42 = new[] { DB.NewDBParameter("@tabid", tabID) };
                DB.ExecuteNonQuery(sql, param42);

                //###########Tab5 Ad

                sql = "INSERT INTO tsysWebTabs (TabName,PageID,TemplateID,Sortorder,GlobalTabs) VALUES ('Active Directory',@PageID,2,5,0)";
                var param6 = new[] { DB.NewDBParameter("@PageID", this.PageID) };
                DB.ExecuteInsert(sql, out tabID, param6);

                sql = "INSERT INTO tsyswebTabControls (TabID,ControlID,RowID,ColumnID,state) values (@tabid,7,1,1,'')";
                var param43 = new[] { DB.NewDBParameter("@tabid", tabID) };
                DB.ExecuteNonQuery(sql, param43);

                sql = "INSERT INTO tsyswebTabControls (TabID,ControlID,RowID,ColumnID,state) values (@tabid,8,2,1,'')";
                var param44 = new[] { DB.NewDBParameter("@tabid", tabID) };
                DB.ExecuteNonQuery(sql, param44);

                sql = "INSERT INTO tsyswebTabControls (TabID,ControlID,RowID,ColumnID,state) values (@tabid,2,2,2,'')";
                var param45 = new[] { DB.NewDBParameter("@tabid", tabID) };
                DB.ExecuteNonQuery(sql, param45);

                sql = "INSERT INTO tsyswebTabControls (TabID,ControlID,RowID,ColumnID,state) values (@tabid,1,1,2,'<state><SelectPage>6</SelectPage></state>')";
                var param46 = new[] { DB.NewDBParameter("@tabid", tabID) };
                DB.ExecuteNonQuery(sql, param46);

                //###########Tab 6 General

                sql = "INSERT INTO tsysWebTabs (TabName,PageID,TemplateID,Sortorder,GlobalTabs) VALUES ('General',@PageID,6,6,0)";
                var param7 = new[] { DB.NewDBParameter("@PageID", this.PageID) };
                DB.ExecuteInsert(sql, out tabID, param7);

                sql = "INSERT INTO tsyswebTabControls (TabID,ControlID,RowID,ColumnID,state) values (@tabid,15,2,3,'<state><domain></domain>  <domainrole>3</domainrole>  <days>7</days></state>')";
                var param47 = new[] { DB.NewDBParameter("@tabid", tabID) };
                DB.ExecuteNonQuery(sql, param47);

                sql = "INSERT INTO tsyswebTabControls (TabID,ControlID,RowID,ColumnID,state) values (@tabid,1,1,2,'<state><SelectPage>5</SelectPage></state>')";
                var param48 = new[] { DB.NewDBParameter("@tabid", tabID) };
                DB.ExecuteNonQuery(sql, param48);

                sql = "INSERT INTO tsyswebTabControls (TabID,ControlID,RowID,ColumnID,state) values (@tabid,22,1,3,'<state><bookmarks><b><title>Google</title><link>http://www.google.com</link></b><b><title>Ralvorix</title><link>http://www.inventory.example/</link></b></bookmarks></state>')";
                var param49 = new[] { DB.NewDBParameter("@tabid", tabID) };
                DB.ExecuteNonQuery(sql, param49);

                sql = "INSERT INTO tsyswebTabControls (TabID,ControlID,RowID,ColumnID,state) values (@tabid,21,2,1,'<state><chartreport>web50repchartwinlang</chartreport><charttype>Pie</charttype><txtheight>auto</txtheight><txtshowtop>100</txtshowtop><showdata>false</showdata><showlegend>true</showlegend><legendposition>e</legendposition></state>')";
                var param50 = new[] { DB.NewDBParameter("@tabid", tabID) };
                DB.ExecuteNonQuery(sql, param50);

                sql = "INSERT INTO tsyswebTabControls (TabID,ControlID,RowID,ColumnID,state) values (@tabid,21,1,1,'<state><chartreport>web50repchartwinOS</chartreport><charttype>Pie</charttype><txtheight>auto</txtheight><txtshowtop>100</txtshowtop><showdata>false</showdata><showlegend>true</showlegend><legendposition>e</legendposition></state>')";
                var param51 = new[] { DB.NewDBParameter("@tabid", tabID) };
                DB.ExecuteNonQuery(sql, param51);

                sql = "INSERT INTO tsyswebTabControls (TabID,ControlID,RowID,ColumnID,state) values (@tabid,20,2,2,'<state><report>web50repallscanningerrors</report><reporttitle>Error: All scanning errors</reporttitle><height>350</height></state>')";
                var param52 = new[] { DB.NewDBParameter("@tabid", tabID) };
                DB.ExecuteNonQuery(sql, param52);

                // A brand-new page also gets its helpdesk tab right away. The later call in
                // SetUserData then finds the tab and inserts nothing.
                SetHelpdeskTab(this.PageID);
            }
        }

        /// <summary>
        /// Adds a helpdesk tab with its controls to a page unless that page already has a tab with
        /// Helpdesk = 1, so repeated calls create at most one. When userid is given, pid is ignored
        /// and the page is found through the user's htblusers record. If no page matches, nothing
        /// is written.
        /// </summary>
        public static void SetHelpdeskTab(int pid, int userid = -1) {
            string pageId = pid.ToString();

            if (userid != -1) {
                // Joins the two tables on htblusers domain, a backslash and username, matched
                // against tsysWebUsers.Username. This is the same "domain\name" form as
                // WindowsName.
                string sql = "SELECT TOP 1 PageID from tsysWebUsers INNER JOIN htblusers ON htblusers.userdomain + '\\' + htblusers.username = tsysWebUsers.Username WHERE htblusers.userid = @userid";
                var param = new[] { DB.NewDBParameter("@userid", userid) };

                var dt = DB.ExecuteDataset(sql, param);
                if (dt.Rows.Count == 0) {
                    pageId = "";
                } else {
                    pageId = dt.Rows[0][0].ToString();
                }
            }

            // An empty pageId occurs only when a userid was given and no page was found.
            if (pageId != "") {
                {
                    string sql = "SELECT TabID FROM tsysWebTabs WHERE Helpdesk = 1 AND PageID = @pageID";
                    var param = new[] { DB.NewDBParameter("@pageID", pageId) };
                    if (DB.ExecuteDataset(sql, param).Rows.Count == 0) {
                        {
                            int tabID = 0;
                            // Sortorder 1000 is higher than any of the default tabs' 1 to 6, and
                            // the row is flagged Helpdesk = 1, which is what the existence check
                            // above looks for.
                            sql = "INSERT INTO tsysWebTabs (TabName,PageID,TemplateID,Sortorder,Helpdesk) VALUES ('Helpdesk',@PageID,6, 1000, 1)";
                            var param10 = new[] { DB.NewDBParameter("@PageID", pageId) };
                            DB.ExecuteInsert(sql, out tabID, param10);

                            sql = "INSERT INTO tsysWebTabControls (TabID,ControlID,RowID,ColumnID,state) VALUES (@tabID,36,2,3,NULL)";
                            var param30 = new[] { DB.NewDBParameter("@tabID", tabID) };
                            DB.ExecuteNonQuery(sql, param30);

                            sql = "INSERT INTO tsysWebTabControls (TabID,ControlID,RowID,ColumnID,state) VALUES (@tabID,34,1,3,NULL)";
                            var param11 = new[] { DB.NewDBParameter("@tabID", tabID) };
                            DB.ExecuteNonQuery(sql, param11);

                            sql = "INSERT INTO tsysWebTabControls (TabID,ControlID,RowID,ColumnID,state) VALUES (@tabID,33,2,1,NULL)";
                            var param12 = new[] { DB.NewDBParameter("@tabID", tabID) };
                            DB.ExecuteNonQuery(sql, param12);

                            sql = "INSERT INTO tsysWebTabControls (TabID,ControlID,RowID,ColumnID,state) VALUES (@tabID,32,1,1,NULL)";
                            var param13 = new[] { DB.NewDBParameter("@tabID", tabID) };
                            DB.ExecuteNonQuery(sql, param13);

                            sql = "INSERT INTO tsysWebTabControls (TabID,ControlID,RowID,ColumnID,state) VALUES (@tabID,21,2,2,'<bc.State>    <chartreport>web50repchartHDTicketTypesSummary</chartreport>    <charttype>Pie</charttype>    <txtheight>auto</txtheight>    <txtshowtop>100</txtshowtop>    <showdata>true</showdata>    <showlegend>true</showlegend>    <legendposition>ne</legendposition>  </bc.State>')";
                            var param14 = new[] { DB.NewDBParameter("@tabID", tabID) };
                            DB.ExecuteNonQuery(sql, param14);

                            sql = "INSERT INTO tsysWebTabControls (TabID,ControlID,RowID,ColumnID,state) VALUES (@tabID,31,1,2,NULL)";
                            var param15 = new[] { DB.NewDBParameter("@tabID", tabID) };
                            DB.ExecuteNonQuery(sql, param15);

                            // Picks the first reportid returned from htblreports, with no ORDER
                            // BY. The value is placed inside the state XML of the teammates
                            // control that follows.
                            string rptID = DB.ExecuteScalar("SELECT TOP 1 reportid FROM htblreports").ToString();

                            sql = "INSERT INTO tsysWebTabControls (TabID,ControlID,RowID,ColumnID,state) VALUES (@tabID,37,3,3,'<state><report>" + rptID + "</report><reporttitle>My teammates</reporttitle><height>200</height><top>100</top></state>')";
                            var param26 = new[] { DB.NewDBParameter("@tabID", tabID) };
                            DB.ExecuteNonQuery(sql, param26);

                            sql = "INSERT INTO tsysWebTabControls (TabID,ControlID,RowID,ColumnID,state) VALUES (@tabID,39,3,1,'<state><report>1</report><reporttitle>State by Agent</reporttitle><excludestates>1</excludestates></state>')";
                            var param28 = new[] { DB.NewDBParameter("@tabID", tabID) };
                            DB.ExecuteNonQuery(sql, param28);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Refreshed all the roles a users has, adding the roles he has based on web roles and based on his active directory membership.
        /// </summary>
        public void RefreshRoles() {
            // Get the active dirctory roles ( the ones where computers have interest in)
            List<Permission> webroles = new List<Permission>();
            // Both collections are cleared first, so a repeated call rebuilds the permissions
            // instead of adding to the previous ones.
            WindowsGroups.Clear();
            WebRoles.Clear();

            // For an authenticated request, the logon token's group SIDs are translated to account
            // names such as "DOMAIN\Group". A SID that cannot be translated is added as its raw
            // SID string instead.
            if (HttpContext.Current.User.Identity.IsAuthenticated) {
                if (HttpContext.Current.Request.LogonUserIdentity != null) {
                    if (HttpContext.Current.Request.LogonUserIdentity.Groups != null) {
                        foreach (IdentityReference roles in HttpContext.Current.Request.LogonUserIdentity.Groups) {
                            try {
                                WindowsGroups.Add(roles.Translate(typeof(NTAccount)).ToString());
                            } catch {
                                try {
                                    WindowsGroups.Add(roles.Value);
                                } catch {
                                }
                            }
                        }
                    }
                }
            } else {
                // Without an authenticated request, the groups come from CheckNTUser using the
                // domain, user name and stored password.
                ArrayList groups = CheckNTUser.GetAllGroups(UserName, _Password, UserDomain);
                foreach (object item in groups) {
                    WindowsGroups.Add(item.ToString());
                }
            }

            // Reset on every call. It ends up holding the user's groups, and possibly the user's
            // own name, that appear as members of some web role.
            MappedWindowsGroups = new List<string>();

            // The built-in account receives every value defined in the Permission enum.
            if (this.UserDomain == ".." && this.UserName.ToLower() == "unauthenticated") {
                webroles = Enum.GetValues(typeof(Permission)).Cast<Permission>().ToList();

            } else {
                // Retrieve and format the web roles
                Dictionary<int, WebRole> WebRoles = WebroleController.GetCachedWebRoles();
                // The names are lowered so that the membership test on the next line ignores case.
                List<string> windowsRoles = WindowsGroups.Cast<string>().ToList().ConvertAll(d => d.ToLower());
                // Keeps only the roles that list at least one of the user's Windows groups as a
                // member. The user's own account name is not tested here.
                Dictionary<int, WebRole> MappedWebRoles = WebRoles.Where(role => role.Value.Members.Any(m => windowsRoles.Contains(m.ToLower()))).ToDictionary(d => d.Key, d => d.Value);

                // With no group-mapped role, the role is taken from htblusers.Roleid for this
                // domain and user. Only the first row is used, and nothing is granted if the
                // cached role lookup returns null.
                if (MappedWebRoles.Count == 0) {
                    string sqlStr = "SELECT Roleid FROM htblusers WHERE userdomain = @domain AND username = @username AND Roleid IS NOT NULL";
                    var sqlParams = new[] { DB.NewDBParameter("@domain", this.UserDomain), DB.NewDBParameter("@username", this.UserName) };
                    DataTable dt = DB.ExecuteDataset(sqlStr, sqlParams);

                    if (dt.Rows.Count > 0) {//fallback, local website support roles
                        WebRole role = WebroleController.GetCachedWebRole((int)(dt.Rows[0]["Roleid"]));
                        if (role != null) {
                            webroles = role.Permissions;
                        }
                    }

                } else {
                    // Get the roles the users is gonna use
                    MappedWindowsGroups = WindowsGroups.Cast<string>().ToList().Where(d => WebRoles.Any(role => role.Value.Members.Any(m => m.ToLower() == d.ToLowerInvariant().Trim()))).ToList();

                    if (WebRoles.Any(r => r.Value.Members.Any(d => d.ToLower() == (this.UserDomain + "\\" + this.UserName).ToLowerInvariant().Trim()))) {
                        MappedWindowsGroups.Add(this.UserDomain + "\\" + this.UserName);
                    }

                    // Add the roles he has
                    foreach (KeyValuePair<int, WebRole> role in MappedWebRoles) {
                        // Takes the union of the permissions of every mapped role; WebRoles is a
                        // set, so a permission shared by several roles appears once.
                        foreach (Permission permission in role.Value.Permissions) {
                            if (!this.WebRoles.Contains(permission)) {
                                this.WebRoles.Add(permission);
                            }
                        }
                    }
                }
            }

            // Add roles member attribute has
            foreach (Permission role in webroles) {
                if (!WebRoles.Contains(role))
                    WebRoles.Add(role);
            }

            // Add website access for those in the members list
            {
                // WebsiteAccess from the first tsysConfig row decides who may use the site at all.
                // The built-in account is always let in.
                string value = DB.ExecuteDataset("SELECT TOP 1 WebsiteAccess FROM tsysConfig").Rows[0]["WebsiteAccess"].ToString();
                if (HasReadAccess(value) || (UserDomain == ".." && UserName.ToLower() == "unauthenticated")) {
                    WebRoles.Add(Permission.WebsiteAccess);
                }
            }
        }

        /// <summary>
        /// Grants read access when the configured list is empty or whitespace. Otherwise the value
        /// is split on commas, and access is granted if any trimmed, case-insensitive entry equals
        /// one of the user's Windows groups or their own "domain\name". For example, "CORP\Admins,
        /// CORP\jdoe" admits user jdoe in domain CORP through its second entry.
        /// </summary>
        private bool HasReadAccess(string value) {
            if (string.IsNullOrEmpty(value.Trim())) {
                return true;
            }

            foreach (string r in value.Split(System.Convert.ToChar(","))) {
                foreach (object g in WindowsGroups) {
                    if (g.ToString().ToLowerInvariant().Trim() == r.ToLowerInvariant().Trim()) {
                        return true;
                    }
                }
                if ((this.UserDomain + "\\" + this.UserName).ToLowerInvariant().Trim() == r.ToLowerInvariant().Trim()) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Only tests the WebRoles set, so it returns false for every permission until RefreshRoles
        /// has run.
        /// </summary>
        public bool IsInRole(Permission rolename) {
            return WebRoles.Contains(rolename);
        }
        /// <summary>
        /// Response.Redirect with only a URL ends the current response. Callers therefore never
        /// reach the code after a failed check.
        /// </summary>
        public void CheckUserWebsiteAccess() {
            if (!IsInRole(Permission.WebsiteAccess)) {
                HttpContext.Current.Response.Redirect(General.PathPrefix() + "noaccess.aspx?failed=1&nowebsiteaccess=true");
            }
        }
        /// <summary>
        /// Checks website access first, so a user without it is sent to the no-access page flagged
        /// nowebsiteaccess. The specific permission is tested only after that check passes. The
        /// query string carries the permission's description text.
        /// </summary>
        public void CheckRoleRedirect(Permission rolename) {
            CheckUserWebsiteAccess();

            if (!IsInRole(rolename)) {
                HttpContext.Current.Response.Redirect(General.PathPrefix() + "noaccess.aspx?failed=1&permission=" + GetPermissionDescription(rolename));
            }
        }

        /// <summary>
        /// Passes only for users with a non-zero AgentID. An inactive agent keeps AgentID 0 and is
        /// redirected.
        /// </summary>
        public void CheckAgentRedirect() {
            CheckUserWebsiteAccess();

            if (!IsAgent()) {
                HttpContext.Current.Response.Redirect(General.PathPrefix() + "noaccess.aspx?failed=1&permission=Agent");
            }
        }
        /// <summary>
        /// Any one of the listed permissions is enough. The description of every listed permission
        /// is still collected, so a refused user sees all of them, for example "A, B".
        /// </summary>
        public void CheckOrRolesRedirect(Permission[] webroles) {
            CheckUserWebsiteAccess();

            bool hasRequiredRole = false;
            var permissions = new List<string>();

            foreach (Permission r in webroles) {
                if (IsInRole(r))
                    hasRequiredRole = true;

                permissions.Add(GetPermissionDescription(r));
            }
            if (!hasRequiredRole) {
                HttpContext.Current.Response.Redirect(General.PathPrefix() + "noaccess.aspx?failed=1&permissions=" + String.Join(", ", permissions));
            }
        }

        /// <summary>
        /// Set from the default language when a constructor starts. It is replaced by the htblusers
        /// language column when a user row is found.
        /// </summary>
        public Language Lang {
            get;
            set;
        }

        /// <summary>
        /// Returns the cached culture name, filling it with "en-US" when it is empty.
        /// </summary>
        public string LanguageCulture {
            get {
                if (this.languageCulture == "") {
                    Language lang = this.Lang;
                    this.languageCulture = "en-US";
                }

                return this.languageCulture;
            }
            set {
                this.languageCulture = "";
            }
        }
        /// <summary>
        /// The setter writes the new value to tsyswebusers for this WindowsName straight away,
        /// besides caching it.
        /// </summary>
        public bool SortAscending {
            get {
                return sortAscending;
            }
            set {
                sortAscending = value;
                string sql = "update tsyswebusers set sortascending=@p1 where username=@username";
                var param = new[] { DB.NewDBParameter("@p1", value), DB.NewDBParameter("@username", WindowsName) };
                DB.ExecuteNonQuery(sql, param);
            }
        }

        /// <summary>
        /// Returns the DescriptionAttribute text declared on the enum member, or the member name
        /// when it has none. A value with no named member makes GetField return null, which throws
        /// here.
        /// </summary>
        public static string GetPermissionDescription(Permission value) {
            Type type = value.GetType();
            FieldInfo fieldInfo = type.GetField(value.ToString());

            var attributes = (DescriptionAttribute[])fieldInfo.GetCustomAttributes(typeof(DescriptionAttribute), false);
            return attributes.Length > 0 ? attributes[0].Description : value.ToString();
        }

        public bool IsAgent() {
            return (this.AgentID == 0 ? false : true);
        }

        /// <summary>
        /// Replaces the dictionary with six fixed keys. "newticket" starts as the boxed integer -5
        /// and the other five start as empty strings.
        /// </summary>
        private void SetSessions() {
            this.SessionObjects = new Dictionary<string, object>();
            this.SessionObjects.Add("firstrun", "");
            this.SessionObjects.Add("brows", "");
            this.SessionObjects.Add("updatecheck", "");
            this.SessionObjects.Add("assetcount", "");
            this.SessionObjects.Add("maxassets", "");
            this.SessionObjects.Add("newticket", (int)(-5));
        }

        /// <summary>
        /// Builds the user for the current request. An authenticated Windows identity is split into
        /// domain and name. Its htblusers row, or failing that its AD display name, fills the
        /// profile. An unauthenticated request becomes the built-in ".."/"Unauthenticated" account,
        /// whose htblusers row must exist.
        /// </summary>
        public WebUser() {
            License = new License();
            Lang = (Language)TranslationController.GetDefaultLanguage().Id;
            UserAgent = HttpContext.Current.Request.UserAgent;
            Browser = General.GetIEBrowserMode();

            if (HttpContext.Current.User.Identity.IsAuthenticated) {
                IsAnonymous = false;
                IsAuthenticated = true;
                string domain = HttpContext.Current.User.Identity.Name;
                // Expects a "DOMAIN\name" identity. A name without a backslash makes userparts[1]
                // throw.
                string[] userparts = domain.Split('\\');
                this.UserDomain = userparts[0];
                this.UserName = userparts[1];

                var t = "SELECT * FROM htblusers WHERE htblusers.username = @p1 AND htblusers.userdomain = @p2";
                var u = new[] { DB.NewDBParameter("@p1", this.UserName), DB.NewDBParameter("@p2", this.UserDomain) };
                DataTable user = DB.ExecuteDataset(t, u);

                // A row counts only when its first column is non-empty. Otherwise the AD-user
                // fallback below supplies just a display name, and UserID and AgentID stay 0.
                if (user.Rows.Count > 0 && user.Rows[0][0].ToString() != "") {
                    Displayname = user.Rows[0]["name"].ToString().Trim();
                    this.Lang = (Language)user.Rows[0]["language"];
                    if (Displayname == "") {
                        this.Displayname = this.UserDomain + "\\" + this.UserName;
                    }
                    this.UserID = (int)user.Rows[0]["userid"];
                    // TryParse writes 0 to Firstdayofweek when the column is NULL or not numeric,
                    // replacing the field's default of 1.
                    Int32.TryParse(user.Rows[0]["firstdayofweek"].ToString(), out this.Firstdayofweek);
                    this.NoMailAsUser = Utils.FixDbNull<bool>(user.Rows[0]["NoMailAsUser"]);
                    string sqlAgent = "SELECT agentid, active FROM htblagents WHERE userid=@p1";
                    var paramAgent = new[] { DB.NewDBParameter("@p1", this.UserID) };
                    DataTable dtAgent = DB.ExecuteDataset(sqlAgent, paramAgent);

                    if (dtAgent.Rows.Count > 0) {
                        this.Inactive = !Utils.FixDbNull<bool>(dtAgent.Rows[0]["active"]);
                        if (!this.Inactive) {
                            this.AgentID = (int)dtAgent.Rows[0]["agentid"];
                        }
                    }

                    // Int32.Parse throws if calendarview is NULL or not numeric, which aborts
                    // construction.
                    this.CalendarView = Int32.Parse(user.Rows[0]["calendarview"].ToString());

                    // The successful login is recorded with the client address and "domain\name"
                    // only when an htblusers row was found.
                    LoginAudit.Log(true, HttpContext.Current.Request.UserHostAddress, this.UserDomain + "\\" + this.UserName);
                } else {
                    string sql = "SELECT Displayname from tblADusers WHERE Username=@p1 and Userdomain=@p2";
                    var param = new[] { DB.NewDBParameter("@p1", this.UserName), DB.NewDBParameter("@p2", this.UserDomain) };
                    user = DB.ExecuteDataset(sql, param);
                    if (user.Rows.Count > 0 && user.Rows[0][0].ToString() != "") {
                        Displayname = user.Rows[0][0].ToString().Trim();
                    } else {
                        this.Displayname = this.UserDomain + "\\" + this.UserName;
                    }
                }
            } else {
                // The fixed ".." domain and "Unauthenticated" name are what RefreshRoles checks to
                // grant every permission.
                IsAnonymous = true;
                IsAuthenticated = false;
                this.UserDomain = "..";
                this.UserName = "Unauthenticated";
                this.Displayname = "Built-in admin";

                {
                    var t = "SELECT * FROM htblusers WHERE htblusers.username = @p1 AND htblusers.userdomain = @p2";
                    var u = new[] { DB.NewDBParameter("@p1", this.UserName), DB.NewDBParameter("@p2", this.UserDomain) };
                    DataTable user = DB.ExecuteDataset(t, u);
                    // Rows[0] assumes the built-in account's htblusers row exists; without it
                    // construction throws.
                    this.UserID = (int)user.Rows[0]["userid"];
                    Int32.TryParse(user.Rows[0]["firstdayofweek"].ToString(), out this.Firstdayofweek);
                    this.NoMailAsUser = Utils.FixDbNull<bool>(user.Rows[0]["NoMailAsUser"]);
                    this.CalendarView = Int32.Parse(user.Rows[0]["calendarview"].ToString());

                    string sqlAgent = "SELECT agentid, active FROM htblagents WHERE userid=@p1";
                    var paramAgent = new[] { DB.NewDBParameter("@p1", this.UserID) };
                    DataTable dtAgent = DB.ExecuteDataset(sqlAgent, paramAgent);

                    if (dtAgent.Rows.Count > 0) {
                        this.Inactive = !Utils.FixDbNull<bool>(dtAgent.Rows[0]["active"]);
                        if (!this.Inactive) {
                            this.AgentID = (int)dtAgent.Rows[0]["agentid"];
                        }
                    }
                }

            }

            // Fetched after UserID is final, so a user found only in the AD fallback gets the
            // settings for user id 0.
            this.CalendarSettings = CalendarController.GetUserCalendarSettings(this.UserID);

            // SetUserData needs the identity fields set above. The helpdesk cache is built last
            // because it receives this fully set-up user and the current session's id.
            SetUserData();
            SetSessions();

            Cache = new GARTATRO.WS.Exclude.JsHelpdeskCache(this).RefreshCache(HttpContext.Current.Session.SessionID, true);
        }

        /// <summary>
        /// Builds a user from explicitly supplied credentials and marks CustomAuth in every case.
        /// The rest of the flow matches the parameterless constructor: user row or AD fallback,
        /// then calendar settings, SetUserData, SetSessions and the cache.
        /// </summary>
        public WebUser(string userdomain, string username, string pass) {
            this.License = new License();
            Lang = (Language)TranslationController.GetDefaultLanguage().Id;
            UserAgent = HttpContext.Current.Request.UserAgent;
            Browser = General.GetIEBrowserMode();

            if (userdomain == "admin" && username == "admin" && pass == "admin" && bool.Parse(DB.ExecuteScalar("SELECT TOP 1 adminlogin FROM TsysConfig").ToString())) {
                IsAnonymous = true;
                IsAuthenticated = false;
                this.CustomAuth = true;
                this.UserDomain = "..";
                this.UserName = "Unauthenticated";
                this.Displayname = "Built-in admin";

                var t = "SELECT * FROM htblusers WHERE htblusers.username = @p1 AND htblusers.userdomain = @p2";
                var u = new[] { DB.NewDBParameter("@p1", this.UserName), DB.NewDBParameter("@p2", this.UserDomain) };
                DataTable user = DB.ExecuteDataset(t, u);

                if (user.Rows.Count > 0) {
                    this.UserID = (int)user.Rows[0]["userid"];
                    this.Lang = (Language)user.Rows[0]["language"];
                    Int32.TryParse(user.Rows[0]["firstdayofweek"].ToString(), out this.Firstdayofweek);
                    this.NoMailAsUser = Utils.FixDbNull<bool>(user.Rows[0]["NoMailAsUser"]);


                    {
                        string sqlAgent = "SELECT agentid, active FROM htblagents WHERE userid=@p1";
                        var paramAgent = new[] { DB.NewDBParameter("@p1", this.UserID) };
                        DataTable dtAgent = DB.ExecuteDataset(sqlAgent, paramAgent);
                        if (dtAgent.Rows.Count > 0) {
                            this.Inactive = !Utils.FixDbNull<bool>(dtAgent.Rows[0]["active"]);
                            if (!this.Inactive) {
                                this.AgentID = (int)dtAgent.Rows[0]["agentid"];
                            }
                        }
                    }

                    // The calendar view is read only when the built-in account's row exists.
                    // Without that row, UserID stays 0 and the field default of 1 remains.
                    this.CalendarView = Int32.Parse(user.Rows[0]["calendarview"].ToString());
                }
            } else {
                IsAnonymous = false;
                IsAuthenticated = true;
                this.CustomAuth = true;

                this.UserDomain = userdomain;
                this.UserName = username;
                // The password is kept so that RefreshRoles can look up the user's groups when the
                // request itself carries no authenticated identity.
                _Password = pass;

                var t = "SELECT * FROM htblusers WHERE htblusers.username = @p1 AND htblusers.userdomain = @p2";
                var u = new[] { DB.NewDBParameter("@p1", this.UserName), DB.NewDBParameter("@p2", this.UserDomain) };
                DataTable user = DB.ExecuteDataset(t, u);

                // Same rule as the parameterless constructor: the first column must be non-empty
                // for the row to count.
                if (user.Rows.Count > 0 && user.Rows[0][0].ToString() != "") {
                    Displayname = user.Rows[0]["name"].ToString().Trim();
                    this.Lang = (Language)user.Rows[0]["language"];
                    if (Displayname == "") {
                        this.Displayname = this.UserDomain + "\\" + this.UserName;
                    }

                    this.UserID = (int)user.Rows[0]["userid"];
                    Int32.TryParse(user.Rows[0]["firstdayofweek"].ToString(), out this.Firstdayofweek);
                    this.NoMailAsUser = Utils.FixDbNull<bool>(user.Rows[0]["NoMailAsUser"]);
                    this.CalendarView = Int32.Parse(user.Rows[0]["calendarview"].ToString());

                    {
                        string sqlAgent = "SELECT agentid, active FROM htblagents WHERE userid=@p1";
                        var paramAgent = new[] { DB.NewDBParameter("@p1", this.UserID) };
                        DataTable dtAgent = DB.ExecuteDataset(sqlAgent, paramAgent);
                        if (dtAgent.Rows.Count > 0) {
                            this.Inactive = !Utils.FixDbNull<bool>(dtAgent.Rows[0]["active"]);
                            if (!this.Inactive) {
                                this.AgentID = (int)dtAgent.Rows[0]["agentid"];
                            }
                        }
                    }
                } else {
                    string sql = "SELECT Displayname from tblADusers WHERE Username=@p1 and Userdomain=@p2";
                    var param = new[] { DB.NewDBParameter("@p1", this.UserName), DB.NewDBParameter("@p2", this.UserDomain) };
                    user = DB.ExecuteDataset(sql, param);
                    if (user.Rows.Count > 0 && user.Rows[0][0].ToString() != "") {
                        Displayname = user.Rows[0][0].ToString().Trim();
                    } else {
                        this.Displayname = this.UserDomain + "\\" + this.UserName;
                    }
                }
            }

            this.CalendarSettings = CalendarController.GetUserCalendarSettings(this.UserID);

            SetUserData();
            SetSessions();

            Cache = new GARTATRO.WS.Exclude.JsHelpdeskCache(this).RefreshCache(HttpContext.Current.Session.SessionID, true);
        }

        /// <summary>
        /// Sets only the display name. It touches neither the database nor HttpContext, so License,
        /// Cache, SessionObjects and MappedWindowsGroups stay null, and no permissions are loaded.
        /// </summary>
        public WebUser(string displayName) {
            Displayname = displayName;
        }

        /// <summary>
        /// Assigned at the end of both full constructors from the helpdesk cache refresh for the
        /// session.
        /// </summary>
        public GARTATRO.WS.Exclude.JsHelpdeskCache Cache;

        /// <summary>
        /// Null until RefreshRoles runs; afterwards it holds the entries described there.
        /// </summary>
        public List<string> MappedWindowsGroups;

        /// <summary>
        /// Returns the readonly list itself, so changes made by callers affect HasReadAccess and
        /// the role mapping.
        /// </summary>
        public ArrayList WindowsGroups {
            get {
                return this._WindowsGroups;
            }
        }
        /// <summary>
        /// Returns the readonly set itself, so a permission added by a caller is seen by IsInRole
        /// and the redirect checks.
        /// </summary>
        public HashSet<Permission> WebRoles {
            get {
                return this._WebRoles;
            }
        }
        /// <summary>
        /// Defaults to 1, but the constructors overwrite it through TryParse, which leaves 0 when
        /// the stored value does not parse.
        /// </summary>
        public int Firstdayofweek = 1;
        /// <summary>
        /// OrderedDictionary is not thread-safe. This separate object instance sits alongside
        /// Viewedtickets as a lock target for code that changes it.
        /// </summary>
        public object Lock_viewedtickets = new object();
        public Dictionary<string, object> SessionObjects;
        public OrderedDictionary Viewedtickets = new OrderedDictionary();

        public string TicketsSort = "10";
        /// <summary>
        /// Defaults to 1 and is replaced from htblusers.calendarview whenever a user row is read.
        /// </summary>
        public int CalendarView = 1;
        public bool NoMailAsUser = false;
    }
}
