// Stand-in for ActiveQueryBuilder's web controls (Active Database Software, not to be had): see QueryBuilder.cs.
// QueryBuilderControl holds a QueryBuilder; SqlEditor is a plain text box (id "sql-code") for the query's SQL,
// posted back into the QueryBuilder of the QueryBuilderControl it names (QueryBuilderControlID, else the first
// one beside it); StatusBar shows a message (id "qb-ui-editor-statusbar-message"). Only the members Ralvorix calls.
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

        protected override void Render(HtmlTextWriter writer)
        {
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
}
