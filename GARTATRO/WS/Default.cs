/*
 * Builds a user's dashboard tab. Load picks the tab from the query string or the first row of
 * dsTabs, checks that the tab belongs to the user's page or is global, and applies a template
 * change on postback. It then fills the widget picker list and lays out the tab's widgets.
 * Templates 1 to 8 define one to four column divs, and each widget is wrapped in a drag box that
 * is either rendered on the server right away or given a placeholder that a generated jQuery
 * script fills later. Widget positions are stored in tsysWebTabControls as RowID and ColumnID, and
 * the template number is stored on the tsysWebTabs row.
 */
using System;
using System.Linq;
using System.Web;
using System.Data;
using System.IO;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace GARTATRO.WS
{
    public static class Default
    {
        public static void Load(object sender, EventArgs e,
                                ref int tabID,
                                ref int templateID,
                                out int numberOfWidgets,
                                ref string loadertext,
                                ref DataTable dsTabs,
                                RadioButtonList template,
                                HtmlGenericControl pageHeader,
                                HtmlGenericControl mainWidgets,
                                DataList listDiv,
                                ref bool isGlobal)
        {
            Page page = (Page)HttpContext.Current.Handler;

            HttpContext context = HttpContext.Current;

            // A tabID query value overrides the caller's value; Convert.ToInt32 throws on
            // non-numeric text.
            if (context.Request.QueryString["tabID"] != null)
            {
                tabID = Convert.ToInt32(context.Request.QueryString["tabID"]);
            }

            // With no tab chosen, the first tab in dsTabs becomes the default; if dsTabs is empty,
            // tabID stays 0.
            if (tabID == 0 && dsTabs.Rows.Count > 0)
            {
                tabID = Convert.ToInt32(dsTabs.Rows[0]["tabid"]);
            }

            // Is this a global tab
            string globalCheck = "select GlobalTabs from TsysWebTabs where TabID = @tabid";

            string isGlobaltab = DB.ExecuteScalar(globalCheck, true, DB.NewDBParameter("@tabid", tabID)).ToString();

            // An empty result is treated as a non-global tab; any other value must parse as a
            // boolean or bool.Parse throws.
            if (isGlobaltab.Equals(""))
            {
                isGlobal = false;
            }
            else
            {
                isGlobal = bool.Parse(DB.ExecuteScalar(globalCheck, true, DB.NewDBParameter("@tabid", tabID)).ToString());
            }

            string query = "select templateID,PageID from TsysWebTabs where tabid = @p1";

            DataTable tabData = DB.ExecuteDataset(query, true, DB.NewDBParameter("@p1", tabID));

            // A missing tab ends Load with an exception before any layout is built.
            if (tabData.Rows.Count == 0)
            {
                throw new Exception("The tab you requested does not exist.");
            }
            else
            {
                // The tab must belong to the user's PageID unless it is global. Otherwise the
                // attempt is logged and the user is sent to Default.aspx, and Response.Redirect
                // ends the response so the layout code below does not run for this request.
                if ((int)tabData.Rows[0]["PageID"] != User.Current().PageID && !isGlobal)
                {
                    ErrorLogging.LogToFile(new Exception("This user is not allowed to see this tab (" + tabID + ")."), "");
                    context.Response.Redirect(General.PathPrefix() + "Default.aspx");
                }
            }

            if (tabData.Rows.Count > 0)
            {
                templateID = (int)tabData.Rows[0]["templateID"];
            }

            if (!page.IsPostBack)
            {
                // On first load property the selectedindex takes on the right value
                // At the second call this property returns -1 - So we have to save who old template ID was and sync this control with the property of the page
                // The template property will always contain the good information
                template.SelectedValue = templateID.ToString();
            }
            else if (template.SelectedValue != templateID.ToString() && ((int)tabData.Rows[0]["PageID"] == User.Current().PageID || User.Current().IsInRole(Enums.Permission.GlobalTabs)))
            {
                // This runs on a postback where the chosen template differs from the stored one,
                // and only if the user owns the tab's page or holds the GlobalTabs permission.
                // Widgets are repositioned for the new column count and the new template is saved
                // before the layout is built below.
                templateID = Convert.ToInt32(template.SelectedValue);
                AddWidgets(tabID, templateID);
                pageHeader.Style.Clear();
            }

            // Loadallcontrols runs on every request, with agent status passed as the edit-rights
            // flag.
            Loadallcontrols(listDiv, User.Current().IsAgent());
            // The layout is built after any template change has been saved, so it reads the new
            // templateID from the database.
            AddWidgets(tabID, page, out numberOfWidgets, mainWidgets, ref loadertext);
            General.WriteStatistics("Inno Setup CodeFile: DE", "1");
        }

        /// <summary>
        /// This function is called when user switch template
        /// </summary>
        /// <param name="oldtabID"></param>
        /// <param name="TemplateID"></param>
        private static void AddWidgets(int oldtabID, int TemplateID)
        {
            string tid = oldtabID.ToString();
            string templateid = TemplateID.ToString();
            // count is the row number and j the column within it; widgets are taken in their
            // current RowID, ColumnID order and dealt left to right across max columns. For max =
            // 2 and three widgets, the first gets column 1 and row 1, and the second gets column 2
            // and row 1. The third finds j = 2 >= 2, so j resets to 1 and count becomes 2, giving
            // column 1 and row 2.
            int count = 1;
            int j = 0;
            int max = 0;

            string query = "SELECT * FROM tsysWebTabControls WHERE TabID=@tid ORDER BY RowID,ColumnID";
            DataTable controls = DB.ExecuteDataset(query, DB.NewDBParameter("@tid", oldtabID));

            // Template numbers map to column counts; any number outside 1 to 8 throws before any
            // row is updated.
            switch (TemplateID)
            {
                case 1:// 1 column
                    max = 1;
                    break;
                case 2:
                case 3:
                case 4: // 2 columns
                    max = 2;
                    break;
                case 5:
                case 6:
                case 7: //3 columns
                    max = 3;
                    break;
                case 8: // 4 columns
                    max = 4;
                    break;
                default:
                    throw new Exception("This template id doesn't exist");
            }

            foreach (DataRow dr in controls.Rows)
            {
                if (j++ >= max)
                {
                    j = 1;
                    count++;
                }

                string update = "UPDATE tsysWebTabControls SET ColumnID=@col, RowID=@row WHERE TabControlID=@tabcontid";

                DB.ExecuteNonQuery(update,
                    DB.NewDBParameter("@tabcontid", (int)dr["TabControlID"]),
                    DB.NewDBParameter("@col", j),
                    DB.NewDBParameter("@row", count));
            }

            // The new template number is stored only after every widget row has been renumbered
            // for its column count.
            string update1 = "update tsysWebTabs set templateID=@templateid where tabid=@tabid";

            DB.ExecuteNonQuery(update1,
                DB.NewDBParameter("@templateid", templateid),
                DB.NewDBParameter("@tabid", tid));
        }

        /// <summary>
        /// Reads the tab row and its widgets, adds the column divs for the tab's template to
        /// mainWidgets, and places a drag box for each widget in its column. Widgets that are not
        /// preloaded get a line of jQuery appended to loadertext. numberOfWidgets counts every
        /// widget row read, including any whose control could not be built.
        /// </summary>
        private static void AddWidgets(int tabID, Page page, out int numberOfWidgets, HtmlGenericControl mainWidgets, ref string loadertext)
        {
            string query = "select * from tsysWebTabs where TabID=@p1";

            DataTable dsTabData = DB.ExecuteDataset(query, true, DB.NewDBParameter("@p1", tabID));

            // The tab row exists here because Load throws earlier for an unknown tab.
            page.Header.Title = dsTabData.Rows[0]["tabname"] + " - Ralvorix";

            // Load template
            int template = Convert.ToInt32(dsTabData.Rows[0]["templateID"]);

            // Display widgets
            string loadcontrolquery = "select * from TsysWebTabControls where tabID=@p1 " + (!User.Current().IsAgent() ? "AND ControlID NOT BETWEEN 32 AND 45 " : "") + "order by RowID,columnID";

            // For non-agents, widgets with ControlID 32 through 45 are left out of the query, so
            // they are neither counted nor rendered.
            DataTable widgetData = DB.ExecuteDataset(loadcontrolquery, true, DB.NewDBParameter("@p1", tabID));

            numberOfWidgets = widgetData.Rows.Count;

            // Each column div carries its column number in xml:lang, matching the ColumnID values
            // used when widgets are placed below.
            HtmlGenericControl column1 = new HtmlGenericControl("div");
            column1.ID = "column1";
            column1.Attributes.Add("class", "column");
            column1.Attributes.Add("xml:lang", "1");

            HtmlGenericControl column2 = new HtmlGenericControl("div");
            column2.ID = "column2";
            column2.Attributes.Add("class", "column");
            column2.Attributes.Add("xml:lang", "2");

            HtmlGenericControl column3 = new HtmlGenericControl("div");
            column3.ID = "column3";
            column3.Attributes.Add("class", "column");
            column3.Attributes.Add("xml:lang", "3");

            HtmlGenericControl column4 = new HtmlGenericControl("div");
            column4.ID = "column4";
            column4.Attributes.Add("class", "column");
            column4.Attributes.Add("xml:lang", "4");

            // The widths for each template add up to 100%. The "*width" declaration is the
            // star-prefixed property that only older Internet Explorer reads, and it narrows the
            // last column there. For a template outside 1 to 8, no column is attached to
            // mainWidgets, so placed widgets are not shown.
            if (template.Equals(1))
            {
                column1.Attributes.Add("style", "width:100%;float:left");
                mainWidgets.Controls.Add(column1);
            }
            else if (template.Equals(2))
            {
                column1.Attributes.Add("style", "width:50%;float:left");
                column2.Attributes.Add("style", "width:50%;float:left;*width:48%;");
                mainWidgets.Controls.Add(column1);
                mainWidgets.Controls.Add(column2);
            }
            else if (template.Equals(3))
            {
                column1.Attributes.Add("style", "width:25%;float:left");
                column2.Attributes.Add("style", "width:75%;float:left");
                mainWidgets.Controls.Add(column1);
                mainWidgets.Controls.Add(column2);
            }
            else if (template.Equals(4))
            {
                column1.Attributes.Add("style", "width:75%;float:left");
                column2.Attributes.Add("style", "width:25%;float:left;*width:23%;");
                mainWidgets.Controls.Add(column1);
                mainWidgets.Controls.Add(column2);
            }
            //3 column layout
            else if (template.Equals(5))
            {
                column1.Attributes.Add("style", "width:33%;float:left");
                column2.Attributes.Add("style", "width:34%;float:left");
                column3.Attributes.Add("style", "width:33%;float:left;*width:23%;");
                mainWidgets.Controls.Add(column1);
                mainWidgets.Controls.Add(column2);
                mainWidgets.Controls.Add(column3);
            }
            else if (template.Equals(6))
            {
                column1.Attributes.Add("style", "width:25%;float:left");
                column2.Attributes.Add("style", "width:50%;float:left");
                column3.Attributes.Add("style", "width:25%;float:left;*width:23%;");
                mainWidgets.Controls.Add(column1);
                mainWidgets.Controls.Add(column2);
                mainWidgets.Controls.Add(column3);
            }
            else if (template == 7)
            {
                column1.Attributes.Add("style", "width:50%;float:left");
                column2.Attributes.Add("style", "width:25%;float:left");
                column3.Attributes.Add("style", "width:25%;float:left;*width:23%;");
                mainWidgets.Controls.Add(column1);
                mainWidgets.Controls.Add(column2);
                mainWidgets.Controls.Add(column3);
            }
            // 4 column layout
            else if (template == 8)
            {
                column1.Attributes.Add("style", "width:25%;float:left");
                column2.Attributes.Add("style", "width:25%;float:left");
                column3.Attributes.Add("style", "width:25%;float:left");
                column4.Attributes.Add("style", "width:25%;float:left;*width:23%;");
                mainWidgets.Controls.Add(column1);
                mainWidgets.Controls.Add(column2);
                mainWidgets.Controls.Add(column3);
                mainWidgets.Controls.Add(column4);
            }

            if (widgetData.Rows.Count > 0)
            {
                // loadertext is reset only when the tab has widgets; with none, the caller's text
                // stays as it was.
                loadertext = ""; // Initialize it for when there are widgets to load
                for (int i = 0; i < widgetData.Rows.Count; i++)
                {
                    bool Where2Add = false;

                    // LoadControl returns null when the control row is missing or building the box
                    // fails; such a widget is skipped and gets no loader script.
                    Control control = LoadControl(widgetData.Rows[i]["TabControlID"].ToString(), Convert.ToInt32(widgetData.Rows[i]["ControlID"]), widgetData.Rows[i]["RowID"].ToString());

                    // Equals on the boxed cell value matches only when the column holds an Int32;
                    // a ColumnID outside 1 to 4 leaves the widget unplaced.
                    if (widgetData.Rows[i]["columnID"].Equals(1))
                    {
                        if (control != null)
                        {
                            column1.Controls.Add(control);
                            Where2Add = true;
                        }
                    }
                    else if (widgetData.Rows[i]["columnID"].Equals(2))
                    {
                        if (control != null)
                        {
                            column2.Controls.Add(control);
                            Where2Add = true;
                        }
                    }
                    else if (widgetData.Rows[i]["columnID"].Equals(3))
                    {
                        if (control != null)
                        {
                            column3.Controls.Add(control);
                            Where2Add = true;
                        }
                    }
                    else if (widgetData.Rows[i]["columnID"].Equals(4))
                    {
                        if (control != null)
                        {
                            column4.Controls.Add(control);
                            Where2Add = true;
                        }
                    }


                    if (Where2Add)
                    {

                        string curquery = "select * from TsysWebControls where ControlID=@p1";

                        DataTable widgetControlData = DB.ExecuteDataset(curquery, true, DB.NewDBParameter("@p1", widgetData.Rows[i]["ControlID"].ToString()));

                        // Internet Explorer versions below 11 never preload, matching the same
                        // override in LoadControl, so they always get the loading placeholder and
                        // the script.
                        if (HttpContext.Current.Request.Browser.Browser == "IE" && HttpContext.Current.Request.Browser.MajorVersion < 11)
                        {
                            widgetControlData.Rows[0]["Preload"] = false;
                        }

                        if (widgetControlData.Rows.Count > 0 && !(bool)widgetControlData.Rows[0]["Preload"])
                        {
                            // For a widget that is not preloaded, the script GETs the widget's
                            // path with its TabControlID and replaces the loading image in the box
                            // whose id is "drbox" plus that id. It then calls WidgetLoaded; on
                            // failure the box shows the response text.
                            loadertext += "$.get('" + Strings.StripLeftSlash(widgetControlData.Rows[0]["Path"].ToString()) + "', { TabControlID : " + widgetData.Rows[i]["TabControlID"] + "}, function(data) {\r\n" +
                                "$('#drbox" + widgetData.Rows[i]["TabControlID"] + "').html('');\r\n" +
                                "$('#drbox" + widgetData.Rows[i]["TabControlID"] + "').append(data);\r\n" +
                                "WidgetLoaded(" + widgetData.Rows[i]["TabControlID"] + ");\r\n" +
                                "}).fail(function (xhr, status, error) {$('#drbox" + widgetData.Rows[i]["TabControlID"] + "').html(xhr.responseText);});;\r\n";
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the drag box for one widget from its TsysWebControls row. The box has a title bar
        /// with icon, encoded name and action images, and a body that holds either the widget's
        /// server-rendered output or a loading image. Returns null when no row matches controlID or
        /// when building throws.
        /// </summary>
        private static Control LoadControl(string tabControlID, int controlID, string rowID)
        {
            string query = "select * from TsysWebControls where ControlID=@p1";

            DataTable dsControlData = DB.ExecuteDataset(query, true, DB.NewDBParameter("@p1", controlID));

            string controlname = "";

            if (dsControlData.Rows.Count > 0 && HttpContext.Current.Request.Browser.Browser == "IE" && HttpContext.Current.Request.Browser.MajorVersion < 11)
            {
                dsControlData.Rows[0]["Preload"] = false;
            }

            if (dsControlData.Rows.Count > 0)
            {
                try
                {
                    controlname = dsControlData.Rows[0]["ControlName"].ToString().Trim();

                    HtmlGenericControl dragbox = new HtmlGenericControl("div");
                    dragbox.Attributes.Add("class", @"dragbox drbox");
                    // The drag box stores the TabControlID in xml:lang and the row in lang,
                    // alongside the body's "drbox" id used by the loader script.
                    dragbox.Attributes.Add("xml:lang", tabControlID);
                    dragbox.Attributes.Add("lang", rowID);

                    HtmlGenericControl box_top = new HtmlGenericControl("div");
                    box_top.Attributes.Add("class", @"box_top");
                    box_top.Attributes.Add("style", @"padding-left:4px;");

                    // CanEdit adds only the edit image; both variants have the delete and move
                    // images.
                    if ((bool)dsControlData.Rows[0]["CanEdit"])
                    {
                        box_top.InnerHtml =
                        " <div><img id='WIcon" + tabControlID + "' src='" + Strings.StripLeftSlash(dsControlData.Rows[0]["Icon"].ToString()) + "' style='margin-bottom:-4px;' height='16' width='16'/></div>" +
                        "<span id='WTitle" + tabControlID + "'> " + HttpUtility.HtmlEncode(controlname) + " </span>" +
                        "<img class='DeleteWidget' src='images/close.png' height='16' width='16' title='Delete'/>" +
                        "<img class='arrow-4' src='images/move.png'  title='Move' height='16' width='16' />" +
                        "<img class='editb' src='images/edit.png' title='Edit' height='16' width='16'/>";
                    }
                    else
                    {
                        box_top.InnerHtml =
                        " <div><img id='WIcon" + tabControlID + "' src='" + Strings.StripLeftSlash(dsControlData.Rows[0]["Icon"].ToString()) + "' style='margin-bottom:-4px;' height='16' width='16'/></div>" +
                        "<span id='WTitle" + tabControlID + "'> " + HttpUtility.HtmlEncode(controlname) + " </span>" +
                        "<img class='DeleteWidget' src='images/close.png' height='16' width='16' title='Delete'/>" +
                        "<img class='arrow-4' src='images/move.png'  title='Move' height='16' width='16'/>";
                    }

                    dragbox.Controls.Add(box_top);

                    HtmlGenericControl container = new HtmlGenericControl("div");
                    container.Attributes.Add("class", @"box_main");
                    container.Attributes.Add("id", "drbox" + tabControlID);

                    if ((bool)dsControlData.Rows[0]["Preload"])
                    {
                        try
                        {
                            StringWriter sw = new StringWriter();
                            // Server.Execute runs the widget's page within this request and writes
                            // its output into the StringWriter. Any exception is shown in the box
                            // as its message instead of dropping the widget.
                            HttpContext.Current.Server.Execute(Strings.StripLeftSlash(dsControlData.Rows[0]["Path"].ToString()) + "?TabControlID=" + tabControlID, sw);
                            container.InnerHtml = sw.ToString();
                            sw.Dispose();
                        }
                        catch (Exception ex)
                        {
                            container.InnerHtml = "ERROR: " + ex.Message;
                        }
                    }
                    else
                    {
                        // Placeholder that the jQuery loader script from AddWidgets later
                        // replaces.
                        container.InnerHtml = "<div style='text-align:center'><img src='" + General.PathPrefix() + "images/loading.gif' width='32' heigth='32'/></div>";
                    }
                    dragbox.Controls.Add(container);
                    return dragbox;
                }
                catch
                {
                    return null;
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// This function is called at first load and when user select a new template
        /// </summary>
        /// <param name="listDiv"></param>
        /// <param name="hasEditRights"></param>
        private static void Loadallcontrols(DataList listDiv, bool hasEditRights)
        {
            HttpContext context = HttpContext.Current;

            // The picker filter comes from edit rights and the disablehelpdesk setting. With edit
            // rights and helpdesk on, there is no filter. With edit rights and helpdesk off, the
            // list is ControlID below 31, above 999, or equal to 31 or 34. Without edit rights, it
            // is ControlID below 31 (helpdesk off) or below 32 (helpdesk on), plus above 999.
            DataTable dt = DB.ExecuteDataset("select * from TsysWebControls" + (hasEditRights ?
                            !(bool)((DataTable)context.Application["hdsetup"]).Rows[0]["disablehelpdesk"] ? "" : " WHERE ControlID < 31 OR ControlID > 999 OR ControlID = 31 OR ControlID = 34" :
                            " WHERE ControlID < 3" + ((bool)((DataTable)context.Application["hdsetup"]).Rows[0]["disablehelpdesk"] ? "1" : "2") + " OR ControlID > 999")
                            + " order by ControlName", true);

            foreach (DataRow dr in dt.Rows)
            {
                // Icons lose their leading slash and names are HTML-encoded before binding, so the
                // list gets relative icon paths and encoded names.
                dr["icon"] = Strings.StripLeftSlash(dr["icon"].ToString());
                dr["ControlName"] = HttpUtility.HtmlEncode(dr["ControlName"].ToString());
            }

            listDiv.DataSource = dt;
            listDiv.DataBind();
        }
    }
}
