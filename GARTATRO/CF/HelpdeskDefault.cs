/*
 * Builds the helpdesk start page for the current user. Load picks a tab from the query string or
 * the first helpdesk tab, checks that the tab belongs to the user's page, and on a postback with a
 * different template saves the new layout through LoadTabs. Agents then get the widget catalog and
 * the widget columns: LoadWidgetPreLoaders places the boxes that GetNewWidget builds and collects
 * jQuery loader script for widgets rendered later. Non-agents instead get ticket counts, recent
 * changes, ticket types and knowledge-base articles. Results go back to the calling page through
 * the ref and out parameters.
 */
using GARTATRO;
using GARTATRO.Controllers;
using GARTATRO.WS;
using GARTATRO.WS.Exclude;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace GARTATRO.CF
{
  public static class HelpdeskDefault
  {
    #region Helpdesk pages
    public static void Load(object sender, EventArgs e, ref int tabID, ref int templateID, out int numberOfWidgets, ref string loadertext, ref DataTable dsTabs, RadioButtonList template, HtmlGenericControl pageHeader, HtmlGenericControl mainWidgets, DataList listDiv, ref JsReturnObject mytickets, ref JsReturnObject recentchanges, ref DataTable clienttickettypes, ref DataTable tickettypeicons, ref bool kbenabled, ref Dictionary<int, GARTATRO.Models.KBArticle> lastkb)
    {
      //Load tabs titles
      dsTabs = DB.ExecuteDataset("SELECT TabID, TabName, TemplateID, Sortorder FROM tsysWebTabs WHERE (PageID = @pageID) AND Helpdesk = 1 ORDER BY Sortorder", true, DB.NewDBParameter("@pageID", User.Current().PageID));
      var cp = (Page)System.Web.HttpContext.Current.Handler;
      var context = System.Web.HttpContext.Current;

      // A tabID in the query string replaces whatever value the caller passed in; Convert.ToInt32
      // throws on a non-numeric value.
      if (context.Request.QueryString["tabID"] != null)
      {
        tabID = Convert.ToInt32(context.Request.QueryString["tabID"]);
      }
      //If this is the first tab select it
      if (tabID == 0 && dsTabs.Rows.Count > 0)
        tabID = Convert.ToInt32(dsTabs.Rows[0]["tabid"]);

      // This lookup is not limited to helpdesk tabs, so ownership is checked by comparing PageID
      // with the user's page. A missing tab throws, while another page's tab is logged and
      // redirected to Default.aspx.
      var z = DB.ExecuteDataset("select templateID,PageID from TsysWebTabs where tabid = @p1", true, DB.NewDBParameter("@p1", tabID));
      if (z.Rows.Count == 0)
      {
        throw new Exception("The tab you requested does not exist.");
      }
      else if ((int)z.Rows[0]["PageID"] != User.Current().PageID)
      {
        ErrorLogging.LogToFile(new Exception("This user is not allowed to see this tab (" + tabID + ")."), "");
        context.Response.Redirect(General.PathPrefix() + "Default.aspx");
      }
      if (z.Rows.Count > 0)
        templateID = (int)z.Rows[0]["templateID"];

      //Set template list
      if (!cp.IsPostBack)
        template.SelectedValue = templateID.ToString();
      else if (template.SelectedValue != templateID.ToString()) //Check if it's a template change and save it
      {
        templateID = Convert.ToInt32(template.SelectedValue);
        LoadTabs(tabID, templateID);
        //Remove height styles (resize smaller when using smaller template as default page.aspx)
        pageHeader.Style.Clear();
      }
      // numberOfWidgets is an out parameter, so both branches must assign it.
      if (User.Current().IsAgent())
      {
        LoadHelpDeskControls(listDiv);
        LoadWidgetPreLoaders(tabID, cp, out numberOfWidgets, mainWidgets, ref loadertext);
      }
      else
        numberOfWidgets = 0;

      //Load default helpdesk filter; 
      lock (User.Current().TabsLock)
      {
        // The check and the Add sit under TabsLock so two concurrent requests cannot both see an
        // empty collection and add key 0 twice. The default filter is saved right after it is
        // created.
        if (User.Current().Tabs.Count == 0)
        {
          User.Current().Tabs.Add(0, HelpdeskActions2.AddSessionFilter(0, 0, 0, false, 0, 0, 0, 0, 0, 0, "", "", "", "", false));
          HelpdeskActions2.SaveFilterTabs();
        }
      }

      // The ticket-type query returns per-type totals of tickets the user sent or is related to,
      // mapped to replacement ids, plus every non-replaced type with total 0. UNION drops only
      // identical rows. A type with 3 tickets therefore yields both (tid, 3) and (tid, 0), and the
      // DESC sort puts the counted row first.
      if (!User.Current().IsAgent())
      {
        //Get my tickets
        HelpdeskActions.GetTicketCounts(ref mytickets, true);

        //query recent changes
        HelpdeskActions.LoadRecentActions(ref recentchanges, true);

        //Get ticket types
        clienttickettypes = DB.ExecuteDataset(
          @"SELECT DISTINCT CASE WHEN htbltickettypes.replacementid IS NULL THEN htbltickettypes.tickettypeid ELSE htbltickettypes.replacementid END AS tid, COUNT(htblticket.ticketid) AS total 
                                                        FROM htbltickettypes LEFT OUTER JOIN htblticket ON htblticket.tickettypeid = htbltickettypes.tickettypeid WHERE (htblticket.fromuserid = @p1 OR htblticket.ticketid IN (SELECT ticketid FROM htblticketuserrelation WHERE userid = @p1))
                                                        GROUP BY CASE WHEN htbltickettypes.replacementid IS NULL THEN htbltickettypes.tickettypeid ELSE htbltickettypes.replacementid END
                                                        UNION
                                                        SELECT DISTINCT CASE WHEN htbltickettypes.replacementid IS NULL THEN htbltickettypes.tickettypeid ELSE htbltickettypes.replacementid END AS tid, 0 AS total FROM htbltickettypes LEFT OUTER JOIN 
                                                        htblticket ON htblticket.tickettypeid = htbltickettypes.tickettypeid WHERE htbltickettypes.replacementid IS NULL
                                                        GROUP BY CASE WHEN htbltickettypes.replacementid IS NULL THEN htbltickettypes.tickettypeid ELSE htbltickettypes.replacementid END
                                                        ORDER BY total DESC", true, DB.NewDBParameter("@p1", User.Current().UserID));
        tickettypeicons = DB.ExecuteDataset("SELECT DISTINCT icon FROM htbltickettypes WHERE replacementid IS NULL", true);

        // Setup comes from row 0 of application state. The knowledge base is shown to clients only
        // when it is enabled and not agent-only, and articles load only if the session holds at
        // least one KB category.
        var setup = (DataTable)context.Application["hdsetup"];
        kbenabled = (bool)setup.Rows[0]["kbenabled"] && !(bool)setup.Rows[0]["kbagentonly"];
        if (kbenabled && ((Dictionary<int, bool>)context.Session["kbcategories"]).Count > 0)
        {
          lastkb = KBArticleController.GetAticleData2();
        }
      }
    }

    /// <summary>
    /// Re-deals every widget of the tab into the column count of the new template, keeping their
    /// existing row/column order, then stores the template id. An unknown template id throws before
    /// any row is updated.
    /// </summary>
    private static void LoadTabs(int tabId, int templateId)
    {
      var currentRow = 1;
      var currentColumn = 0;
      var currentColumns = 1;

      var thisTabId = tabId.ToString();
      var templateId2 = templateId.ToString();
      var wdgtable = DB.ExecuteDataset("SELECT * FROM tsysWebTabControls WHERE TabID=@tid ORDER BY RowID,ColumnID", DB.NewDBParameter("@tid", tabId));

      // Templates 1–8 map to 1, 2, 3 or 4 columns; LoadWidgetPreLoaders lays out the same ids with
      // matching div counts.
      switch (templateId)
      {
        case 1:
          currentColumns = 1;
          break;
        case 2:
        case 3:
        case 4:
          currentColumns = 2;
          break;
        case 5:
        case 6:
        case 7:
          currentColumns = 3;
          break;
        case 8:
          currentColumns = 4;
          break;
        default:
          throw new Exception("This template id doesn't exist");
      }

      foreach (DataRow r in wdgtable.Rows)
      {
        // The post-increment tests the old column before advancing. With 2 columns: widget 1 gets
        // 0→col 1 row 1, widget 2 gets col 2 row 1, and widget 3 finds 2 >= 2 and wraps to col 1
        // row 2.
        if (currentColumn++ >= currentColumns)
        {
          currentColumn = 1;
          currentRow++;
        }
        DB.ExecuteNonQuery("UPDATE tsysWebTabControls SET ColumnID=@col, RowID=@row WHERE TabControlID=@tabcontid", DB.NewDBParameter("@tabcontid", (int)r["TabControlID"]), DB.NewDBParameter("@col", currentColumn), DB.NewDBParameter("@row", currentRow));
      }

      // The template is written after the positions, so the stored template and widget columns
      // agree once both statements finish.
      DB.ExecuteNonQuery("update tsysWebTabs set templateID=@templateid where tabid=@tabid", DB.NewDBParameter("@templateid", templateId2), DB.NewDBParameter("@tabid", thisTabId));
    }

    /// <summary>
    /// Sets the page title from the tab name and builds four column divs, attaching only those the
    /// template uses. Each widget box goes into the div named by its columnID, and script is
    /// collected for boxes loaded after the page.
    /// </summary>
    private static void LoadWidgetPreLoaders(int tabId, Page cp, out int numberOfWidgets, HtmlGenericControl mainWidgets, ref string loadertext)
    {
      var dsCp = DB.ExecuteDataset("select * from tsysWebTabs where TabID=@p1", true, DB.NewDBParameter("@p1", tabId));
      // Rows[0] assumes the tab exists, which Load has already checked before calling here.
      cp.Header.Title = dsCp.Rows[0]["tabname"].ToString() + " - Ralvorix";
      var templateId = Convert.ToInt32(dsCp.Rows[0]["templateID"]);
      var dsWi = DB.ExecuteDataset("select * from TsysWebTabControls where tabID=@p1 order by RowID,columnID", true, DB.NewDBParameter("@p1", tabId));
      // The count includes widgets for which GetNewWidget later returns null.
      numberOfWidgets = dsWi.Rows.Count;

      HtmlGenericControl M1 = new HtmlGenericControl("div")
      {
        ID = "column1"
      };
      // xml:lang carries the column number on each column div, as it carries the tab control id on
      // widget boxes.
      M1.Attributes.Add("class", "column");
      M1.Attributes.Add("xml:lang", "1");
      HtmlGenericControl M2 = new HtmlGenericControl("div")
      {
        ID = "column2"
      };
      M2.Attributes.Add("class", "column");
      M2.Attributes.Add("xml:lang", "2");
      HtmlGenericControl M3 = new HtmlGenericControl("div")
      {
        ID = "column3"
      };
      M3.Attributes.Add("class", "column");
      M3.Attributes.Add("xml:lang", "3");
      HtmlGenericControl M4 = new HtmlGenericControl("div")
      {
        ID = "column4"
      };
      M4.Attributes.Add("class", "column");
      M4.Attributes.Add("xml:lang", "4");

      // Any template id outside 1–8 attaches no column. The *width declarations use the
      // star-property hack, which only old Internet Explorer versions read.
      if (templateId.Equals(1))
      {
        M1.Attributes.Add("style", "width:100%;float:left");
        mainWidgets.Controls.Add(M1);
      }
      else if (templateId.Equals(2))
      {
        M1.Attributes.Add("style", "width:50%;float:left");
        M2.Attributes.Add("style", "width:50%;float:left;*width:48%;");
        mainWidgets.Controls.Add(M1);
        mainWidgets.Controls.Add(M2);
      }
      else if (templateId.Equals(3))
      {
        M1.Attributes.Add("style", "width:25%;float:left");
        M2.Attributes.Add("style", "width:75%;float:left");
        mainWidgets.Controls.Add(M1);
        mainWidgets.Controls.Add(M2);
      }
      else if (templateId.Equals(4))
      {
        M1.Attributes.Add("style", "width:75%;float:left");
        M2.Attributes.Add("style", "width:25%;float:left;*width:23%;");
        mainWidgets.Controls.Add(M1);
        mainWidgets.Controls.Add(M2);
      }
      else if (templateId.Equals(5))
      {
        M1.Attributes.Add("style", "width:33%;float:left");
        M2.Attributes.Add("style", "width:34%;float:left");
        M3.Attributes.Add("style", "width:33%;float:left;*width:23%;");
        mainWidgets.Controls.Add(M1);
        mainWidgets.Controls.Add(M2);
        mainWidgets.Controls.Add(M3);
      }
      else if (templateId.Equals(6))
      {
        M1.Attributes.Add("style", "width:25%;float:left");
        M2.Attributes.Add("style", "width:50%;float:left");
        M3.Attributes.Add("style", "width:25%;float:left;*width:23%;");
        mainWidgets.Controls.Add(M1);
        mainWidgets.Controls.Add(M2);
        mainWidgets.Controls.Add(M3);
      }
      else if (templateId == 7)
      {
        M1.Attributes.Add("style", "width:50%;float:left");
        M2.Attributes.Add("style", "width:25%;float:left");
        M3.Attributes.Add("style", "width:25%;float:left;*width:23%;");
        mainWidgets.Controls.Add(M1);
        mainWidgets.Controls.Add(M2);
        mainWidgets.Controls.Add(M3);
      }
      else if (templateId == 8)
      {
        M1.Attributes.Add("style", "width:25%;float:left");
        M2.Attributes.Add("style", "width:25%;float:left");
        M3.Attributes.Add("style", "width:25%;float:left");
        M4.Attributes.Add("style", "width:25%;float:left;*width:23%;");
        mainWidgets.Controls.Add(M1);
        mainWidgets.Controls.Add(M2);
        mainWidgets.Controls.Add(M3);
        mainWidgets.Controls.Add(M4);
      }

      if (dsWi.Rows.Count > 0)
      {
        // loadertext is cleared only when the tab has widgets; otherwise the caller's value is
        // kept.
        loadertext = "";
        foreach (DataRow d in dsWi.Rows)
        {
          bool strNewCntrl = false;
          // A null result (unknown control or an exception while building) leaves strNewCntrl
          // false, so no script is generated for it.
          System.Web.UI.Control cntrl = GetNewWidget(d["TabControlID"].ToString(), Convert.ToInt32(d["ControlID"]), d["RowID"].ToString());
          if (d["columnID"].Equals(1))
          {
            if (cntrl != null)
            {
              M1.Controls.Add(cntrl);
              strNewCntrl = true;
            }
          }
          else if (d["columnID"].Equals(2))
          {
            if (cntrl != null)
            {
              M2.Controls.Add(cntrl);
              strNewCntrl = true;
            }
          }
          else if (d["columnID"].Equals(3))
          {
            if (cntrl != null)
            {
              M3.Controls.Add(cntrl);
              strNewCntrl = true;
            }
          }
          else if (d["columnID"].Equals(4))
          {
            if (cntrl != null)
            {
              M4.Controls.Add(cntrl);
              strNewCntrl = true;
            }
          }

          if (strNewCntrl)
          {
            // The control row is read again here because GetNewWidget does not return its Preload
            // flag. Rows[0] exists because a non-null widget implies the control was found.
            DataTable dtt = DB.ExecuteDataset("select * from TsysWebControls where ControlID=@p1", DB.NewDBParameter("@p1", d["ControlID"].ToString()));

            // Internet Explorer below version 11 always gets async loading, matching the same
            // override in GetNewWidget, so the placeholder and the script stay in step.
            if (HttpContext.Current.Request.Browser.Browser == "IE" && HttpContext.Current.Request.Browser.MajorVersion < 11)
            {
              dtt.Rows[0]["Preload"] = false;
            }
            // For each non-preloaded widget, a jQuery GET to its page passes TabControlID and
            // replaces the placeholder, then calls WidgetLoaded. On failure it shows the response
            // text. For TabControlID 12 the script targets #drbox12, the id GetNewWidget gives the
            // box_main div.
            if (dtt.Rows.Count > 0 && !(bool)dtt.Rows[0]["Preload"])
            {
              loadertext += "$.get('../" + Strings.StripLeftSlash(dtt.Rows[0]["Path"].ToString()) + "', { TabControlID : " + d["TabControlID"] + "}, function(data) {\r\n";
              loadertext += "$('#drbox" + d["TabControlID"] + "').html('');\r\n";
              loadertext += "$('#drbox" + d["TabControlID"] + "').append(data);\r\n";
              loadertext += "WidgetLoaded(" + d["TabControlID"] + ");\r\n";
              loadertext += "}).fail(function (xhr, status, error) {$('#drbox" + d["TabControlID"] + "').html(xhr.responseText);});;\r\n";
            }
          }
        }
      }
    }

    /// <summary>
    /// Get new widget (dragbox) for widgets and startpage
    /// </summary>
    /// <param name="strTabControlID">TabControlID</param>
    /// <param name="controlid">Widget ID</param>
    /// <returns></returns>
    private static System.Web.UI.Control GetNewWidget(string strTabControlID, int controlid, string strRowID)
    {
      // Returns null when the control id has no row or when building the box throws;
      // LoadWidgetPreLoaders then skips it.
      string strControlName = "";

      DataTable dt = DB.ExecuteDataset("select * from TsysWebControls where ControlID=@p1", DB.NewDBParameter("@p1", controlid));
      // Preload is changed only on the in-memory row, so old Internet Explorer gets the loading
      // placeholder without the stored setting changing.
      if (dt.Rows.Count > 0 && HttpContext.Current.Request.Browser.Browser == "IE" && HttpContext.Current.Request.Browser.MajorVersion < 11)
      {
        dt.Rows[0]["Preload"] = false;
      }
      if (dt.Rows.Count > 0)
      {
        try
        {
          strControlName = dt.Rows[0]["ControlName"].ToString().Trim();
          HtmlGenericControl ctl2 = new HtmlGenericControl("div");
          ctl2.Attributes.Add("class", "dragbox drbox");
          // xml:lang holds the tab control id and lang the row id of the widget box.
          ctl2.Attributes.Add("xml:lang", strTabControlID);
          ctl2.Attributes.Add("lang", strRowID);

          HtmlGenericControl ctl1 = new HtmlGenericControl("div");
          ctl1.Attributes.Add("class", "box_top");
          ctl1.Attributes.Add("style", "padding-left:4px;");

          // Editable widgets get an extra edit button; both variants carry delete and move buttons
          // with translated, HTML-encoded titles.
          if ((bool)dt.Rows[0]["CanEdit"])
          {
            ctl1.InnerHtml = " <div><img id='WIcon" + strTabControlID + "' src='../" + Strings.StripLeftSlash(dt.Rows[0]["Icon"].ToString()) + "' style='margin-bottom:-4px;' height='16' width='16'/></div><span id='WTitle" + strTabControlID + "'> " + HttpUtility.HtmlEncode(strControlName) + " </span>" + "<img class='DeleteWidget' src='" + GARTATRO.General.PathPrefix() + "images/close.png' height='16' width='16' title='" + HttpUtility.HtmlEncode(Tr.Do("Delete", Tr.TranslationEncoding.Javascript)) + "'/>" + "<img class='arrow-4' src='" + General.PathPrefix() + "images/move.png'  title='" + HttpUtility.HtmlEncode(Tr.Do("Move", Tr.TranslationEncoding.Javascript)) + "' height='16' width='16' />" + "<img class='editb' src='" + General.PathPrefix() + "images/edit.png' title='" + HttpUtility.HtmlEncode(Tr.Do("Edit", Tr.TranslationEncoding.Javascript)) + "' height='16' width='16'/>";
          }
          else
          {
            ctl1.InnerHtml = " <div><img id='WIcon" + strTabControlID + "' src='../" + Strings.StripLeftSlash(dt.Rows[0]["Icon"].ToString()) + "' style='margin-bottom:-4px;' height='16' width='16'/></div><span id='WTitle" + strTabControlID + "'> " + HttpUtility.HtmlEncode(strControlName) + " </span>" + "<img class='DeleteWidget' src='" + GARTATRO.General.PathPrefix() + "images/close.png' height='16' width='16' title='" + HttpUtility.HtmlEncode(Tr.Do("Delete", Tr.TranslationEncoding.Javascript)) + "'/>" + "<img class='arrow-4' src='" + General.PathPrefix() + "images/move.png'  title='" + HttpUtility.HtmlEncode(Tr.Do("Move", Tr.TranslationEncoding.Javascript)) + "' height='16' width='16'/>";
          }

          ctl2.Controls.Add(ctl1);

          //box_main div
          HtmlGenericControl ctl3 = new HtmlGenericControl("div");
          ctl3.Attributes.Add("class", "box_main");
          // This id is the target of the loader script built in LoadWidgetPreLoaders.
          ctl3.Attributes.Add("id", "drbox" + strTabControlID);

          // A preloaded widget is rendered on the server inside this request through
          // Server.Execute with its TabControlID. An exception shows its message in the box
          // instead of failing the whole page.
          if ((bool)dt.Rows[0]["Preload"])
          {
            try
            {
              using (StringWriter sw = new StringWriter())
              {
                System.Web.HttpContext.Current.Server.Execute("../" + Strings.StripLeftSlash(dt.Rows[0]["Path"].ToString()) + "?TabControlID=" + strTabControlID, sw, true);
                ctl3.InnerHtml = sw.ToString();
              }
            }
            catch (Exception ex)
            {
              ctl3.InnerHtml = "ERROR: " + ex.Message;
            }
          }
          else //If this widget can be async loaded, add preloader image (then when clientpage is finished loading it get call this page) This will reduce the amount of calls on page load of the helpdesk
          {
            // The loading image stays until the jQuery call from loadertext replaces the box's
            // content.
            ctl3.InnerHtml = "<div style='text-align:center'><img src='" + General.PathPrefix() + "images/loading.gif' width='32' heigth='32'/></div>";
          }

          ctl2.Controls.Add(ctl3);


          return ctl2;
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
    /// Binds the catalog of widgets agents can add. NoHelpdesk &lt;&gt; 1 also excludes rows where
    /// NoHelpdesk is NULL, since that comparison is unknown in SQL. Sorting uses the untranslated
    /// names.
    /// </summary>
    private static void LoadHelpDeskControls(DataList listDiv)
    {
      DataTable dt = DB.ExecuteDataset("select * from TsysWebControls WHERE NoHelpdesk <> 1 order by ControlName");
      foreach (DataRow row in dt.Rows)
      {
        // The icon path and name are rewritten in the in-memory table before binding, with the
        // name translated for HTML output.
        row["icon"] = Strings.StripLeftSlash(row["icon"].ToString());
        row["ControlName"] = Tr.Do(row["ControlName"].ToString(), Tr.TranslationEncoding.Html);
      }
      listDiv.DataSource = dt;
      listDiv.DataBind();
    }
    #endregion
  }
}
