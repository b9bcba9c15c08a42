// Stand-in for ActiveQueryBuilder's web controls (Active Database Software, not to be had): see QueryBuilder.cs.
// QueryBuilderControl holds a QueryBuilder; SqlEditor is a plain text box (id "sql-code") for the query's SQL,
// posted back into the QueryBuilder of the QueryBuilderControl it names (QueryBuilderControlID, else the first
// one beside it), which then raises SQLUpdated (sender: its QueryBuilder); StatusBar shows a message (id
// "qb-ui-editor-statusbar-message"); QueryBuilderControl writes the client object QB, whose refreshSql has nothing
// to redraw. The visual parts (SubQueryNavigationBar, Canvas, Grid, ObjectTree) draw nothing: the stand-in builds
// no query visually and parses none, so SqlError is never raised. Only the members Ralvorix calls.
using System;
using System.Collections.Specialized;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using ActiveDatabaseSoftware.ActiveQueryBuilder.Web.Server.Models;

namespace ActiveDatabaseSoftware.ActiveQueryBuilder.Web.Control
{
    public class QueryBuilderControl : WebControl
    {
        private readonly QueryBuilder queryBuilder = new QueryBuilder();

        public QueryBuilder QueryBuilder
        {
            get { return queryBuilder; }
        }

        public string Language { get; set; }
        public bool MultipleQueriesPerSession { get; set; }

        /// <summary>Raised when the query's SQL was changed (by the SqlEditor's post), with the QueryBuilder as sender.</summary>
        public event EventHandler SQLUpdated;

        public event SqlErrorEvenHandler SqlError;

        internal void OnSQLUpdated()
        {
            if (SQLUpdated != null)
            {
                SQLUpdated(queryBuilder, EventArgs.Empty);
            }
        }

        /// <summary>The builder's client object that the page's scripts call (QB.Web.Application.refreshSql, after the SQL
        /// editor's text was set): the real builder redraws its visual parts from that text; the stand-in has none to redraw.</summary>
        protected override void Render(HtmlTextWriter writer)
        {
            writer.Write("<script type=\"text/javascript\">var QB = { Web: { Application: { refreshSql: function () { } } } };</script>");
        }
    }

    public class SqlEditor : WebControl, IPostBackDataHandler
    {
        private string sql = "";

        public string QueryBuilderControlID { get; set; }

        /// <summary>The SQL shown, which is the SQL of the query builder it edits.</summary>
        public string SQL
        {
            get
            {
                QueryBuilderControl qb = FindQueryBuilderControl(NamingContainer);
                return qb != null ? qb.QueryBuilder.SQL : sql;
            }
            set
            {
                sql = value ?? "";
                QueryBuilderControl qb = FindQueryBuilderControl(NamingContainer);
                if (qb != null)
                {
                    qb.QueryBuilder.SQL = sql;
                }
            }
        }

        private QueryBuilderControl FindQueryBuilderControl(System.Web.UI.Control container)
        {
            if (container == null)
            {
                return null;
            }
            if (!string.IsNullOrEmpty(QueryBuilderControlID))
            {
                return container.FindControl(QueryBuilderControlID) as QueryBuilderControl;
            }
            foreach (System.Web.UI.Control c in container.Controls)
            {
                if (c is QueryBuilderControl)
                {
                    return (QueryBuilderControl)c;
                }
                if (!(c is INamingContainer))
                {
                    QueryBuilderControl found = FindQueryBuilderControl(c);
                    if (found != null)
                    {
                        return found;
                    }
                }
            }
            return null;
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            if (Page != null)
            {
                Page.RegisterRequiresPostBack(this);
            }
        }

        public bool LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            string posted = postCollection[postDataKey];
            if (posted == null || posted == SQL)
            {
                return false;
            }
            SQL = posted;
            return true;
        }

        public void RaisePostDataChangedEvent()
        {
            QueryBuilderControl qb = FindQueryBuilderControl(NamingContainer);
            if (qb != null)
            {
                qb.OnSQLUpdated();
            }
        }

        protected override void Render(HtmlTextWriter writer)
        {
            writer.Write("<textarea id=\"sql-code\" name=\"" + HttpUtility.HtmlAttributeEncode(UniqueID) + "\" rows=\"12\" style=\"width: 100%;\">");
            writer.Write(HttpUtility.HtmlEncode(SQL));
            writer.Write("</textarea>");
        }
    }

    public class StatusBar : WebControl
    {
        private readonly MessageObject message = new MessageObject { Text = "", Type = MessageObjectType.Information };

        public MessageObject Message
        {
            get { return message; }
        }

        protected override void Render(HtmlTextWriter writer)
        {
            writer.Write("<div id=\"qb-ui-editor-statusbar-message\"" + (message.Type == MessageObjectType.Error ? " style=\"color: red;\"" : "") + ">");
            writer.Write(HttpUtility.HtmlEncode(message.Text));
            writer.Write("</div>");
        }
    }

    /// <summary>The real builder's visual parts: the stand-in builds no query visually, so they draw nothing.</summary>
    public class SubQueryNavigationBar : WebControl
    {
        protected override void Render(HtmlTextWriter writer)
        {
        }
    }

    public class Canvas : SubQueryNavigationBar
    {
    }

    public class Grid : SubQueryNavigationBar
    {
    }

    public class ObjectTree : SubQueryNavigationBar
    {
        public int ItemsPerPage { get; set; }
        public int PreloadedPagesCount { get; set; }
        public ObjectsGroupingType GroupingType { get; set; }
        public ObjectsSortingType SortingType { get; set; }
    }
}
