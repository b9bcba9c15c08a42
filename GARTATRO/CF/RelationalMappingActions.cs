/*
 * Handles request-driven actions that maintain asset relation types and answers each one with a
 * JSON object written straight to the response. Load reads the action parameter: an edit or a
 * removal runs on any request, while adding runs only on a postback. Each handler follows the same
 * shape. It reads request values, does the database work and writes an audit entry. On any
 * exception it flags the reply as an error carrying the exception's message, and it writes to the
 * error log file only exceptions that are not the custom user-facing kind.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace GARTATRO.CF
{
    public static class RelationalMappingActions
    {
        /// <summary>
        /// Runs as a page load handler and takes the current page from the request's handler, so
        /// the cast requires that handler to be a Page.
        /// </summary>
        public static void Load(object sender, EventArgs e)
        {
            HttpContext context = HttpContext.Current;

            Page objPage = (Page)context.Handler;

            string action;
            if ((action = context.Request["action"]) != null)
            {
                switch (action)
                {
                    case "relationtypestable":
                        relationtypestable();
                        break;
                    case "removerelationtype":
                        removerelationtype();
                        break;
                }
            }

            // The same action parameter is checked again here, so a request whose action is
            // addrelationtype reaches addrelationtype only when it is a postback.
            if (objPage.IsPostBack)
            {
                string action2 = "";
                if ((action2 = context.Request["action"]) != null)
                {
                    if (action2 == "addrelationtype")
                    {
                        addrelationtype();
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Deletes a relation type only when no asset relation and no asset-user relation still
        /// refers to it. The two reference counts are summed, and any nonzero total stops the
        /// delete with a message the client can show.
        /// </summary>
        private static void removerelationtype()
        {
            WS.Exclude.JsReturnObject jsreturnobject = new WS.Exclude.JsReturnObject();

            Page objPage = (Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;
            int n;
            try
            {
                int relationType = int.Parse(context.Request["RelationType"]);

                string sqlqueryha = "SELECT Count(RelationID) FROM tblAssetRelations WHERE Type=@p1";

                // Both counts come from cast scalar results, so n ends as the total number of
                // references across the two relation tables.
                n = (int)DB.ExecuteScalar(sqlqueryha, DB.NewDBParameter("@p1", relationType));

                string sqlqueryba = "SELECT Count(RelationID) FROM tblAssetUserRelations WHERE Type=@p1";

                n += (int)DB.ExecuteScalar(sqlqueryba, DB.NewDBParameter("@p1", relationType));

                if (n != 0)
                {
                    // The message is pluralised from n. With n = 1 it reads 'There is still 1
                    // asset using this relation type', and with n = 3 it reads 'There are still 3
                    // assets'. Because this is a custom exception, it is not written to the error
                    // log file.
                    throw new Exceptions.CustomException("There " + (n > 1 ? "are" : "is" ) + " still " + n + " " + (n > 1 ? "assets" : "asset") + " using this relation type. Please assign another relation type to " + (n > 1 ? "these assets" : "this asset") + " first." , "");
                }

                string sqldel = "DELETE FROM tsysAssetRelationTypes WHERE RelationTypeID=@p1";

                DB.ExecuteNonQuery(sqldel, DB.NewDBParameter("@p1", relationType));

                // The audit entry names the type from the relationtypename request value, not from
                // the database row.
                AuditLog.Log(3, "Deleted relation type: '" + context.Request["relationtypename"] + "'. (Relation types)", User.Current());
            }
            catch (Exception ex)
            {
                // The type comparison is exact: only a CustomException itself skips the file log,
                // while any other exception, including a subclass, is logged.
                if (ex.GetType() != typeof(Exceptions.CustomException))
                {
                    ErrorLogging.LogToFile(ex, "");
                }
                jsreturnobject.Error = true;
                jsreturnobject.Emsg = ex.Message;
            }

            // The reply is written whether or not the delete succeeded.
            objPage.Response.Write(jsreturnobject.GetJson());
        }

        /// <summary>
        /// Updates a relation type's name, reverse name and both icons from the request. It also
        /// serves inline edits, where the client may post only a single value.
        /// </summary>
        private static void relationtypestable()
        {
            Page objPage = (Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;

            WS.Exclude.JsReturnObject jsreturnobject = new WS.Exclude.JsReturnObject();

            try
            {
                int relationType = int.Parse(context.Request["RelationType"]);

                // Each field falls back to the generic value parameter when its own parameter is
                // absent. An inline edit that posts only value therefore writes that same text
                // into every field it does not supply.
                string relationtypename = (context.Request["RelationTypename"] ?? context.Request["value"]);
                string relationtypenamereverse = (context.Request["RelationTypenameReverse"] ?? context.Request["value"]);

                string icon10 = (context.Request["RelationTypeIcon10"] ?? context.Request["value"]);
                string icon16 = (context.Request["RelationTypeIcon16"] ?? context.Request["value"]);



                string sqlStandardCheck = "SELECT Standard FROM tsysAssetRelationTypes WHERE RelationTypeID=@p1";

                // Standard types are locked: a Standard value whose text is 1 stops the update.
                // The lookup reads Rows[0], so the posted ID must exist in the table.
                if (DB.ExecuteDataset(sqlStandardCheck, DB.NewDBParameter("@p1", relationType)).Rows[0][0].ToString() == "1")
                {
                    throw new Exceptions.CustomException("This item is locked!!!", "");
                }

                string sqlquery = "UPDATE tsysAssetRelationTypes SET Name=@p2, RelationTypeIcon10=@p3, RelationTypeIcon16=@p4, ReverseName=@p6 WHERE RelationTypeID=@p1";


                DB.ExecuteNonQuery(sqlquery, DB.NewDBParameter("@p1", relationType),
                    DB.NewDBParameter("@p2", relationtypename),
                    DB.NewDBParameter("@p3", icon10),
                    DB.NewDBParameter("@p4", icon16),
                    DB.NewDBParameter("@p6", relationtypenamereverse));

                // The edited value is echoed back so the client can display it. On failure the
                // catch sends the original value instead, so the client can restore what was
                // shown.
                jsreturnobject.AddedRows.Add(new string[] { context.Request["value"] });

                // The audit text uses the posted name for full edits and the original value for
                // inline edits that post no name.
                if (context.Request["relationtypename"] == null)
                {
                    AuditLog.Log(1, "Altered relation type: '" + context.Request["originalvalue"] + "'. (Relation types)", User.Current());
                }
                else
                {
                    AuditLog.Log(1, "Altered relation type: '" + context.Request["relationtypename"] + "'. (Relation types)", User.Current());
                }
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(Exceptions.CustomException))
                {
                    ErrorLogging.LogToFile(ex, "");
                }
                jsreturnobject.Error = true;
                jsreturnobject.Emsg = ex.Message;
                jsreturnobject.AddedRows.Add(new string[] { context.Request["originalvalue"] });
            }

            objPage.Response.Write(jsreturnobject.GetJson());
        }

        /// <summary>
        /// Inserts a new relation type after checking that the posted checksum matches the name,
        /// reverse name and icon fields. It then returns the new row to the client's table as
        /// cells.
        /// </summary>
        private static void addrelationtype()
        {
            Page objPage = (Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;
            WS.Exclude.JsReturnObject jsreturnobject = new WS.Exclude.JsReturnObject();

            string icon10 = context.Request["icon10"];
            string icon16 = context.Request["icon16"];
            string name = context.Request["name"];
            string reversename = context.Request["reversename"];

            // When either name is empty, no work is done and no reply is written at all.
            if (name != "" && reversename != "")
            {
                try
                {
                    // The checksum covers the four values concatenated in this order. If it does
                    // not match, no row is inserted and the reply is written without an added row.
                    if (General.ValidChecksum(context.Request["chksm"], (name + reversename + icon10 + icon16)))
                    {
                        // The new ID is one above the current maximum but never below 200. With a
                        // maximum of 12 it becomes 200; with a maximum of 230 it becomes 231.
                        int relationType = (int)DB.ExecuteScalar("SELECT Max(RelationTypeID) FROM tsysAssetRelationTypes") + 1;

                        if (relationType < 200)
                        {
                            relationType = 200;
                        }

                        // Standard is inserted as 0, so the lock check in the edit handler does
                        // not apply to the new type.
                        string sql = "INSERT INTO tsysAssetRelationTypes(RelationTypeID, Name, Standard, RelationTypeIcon10, RelationTypeIcon16, ReverseName) VALUES(@p1,@p2,0,@p3,@p4,@p6)";

                        DB.ExecuteNonQuery(sql, DB.NewDBParameter("@p1", relationType),
                            DB.NewDBParameter("@p2", name),
                            DB.NewDBParameter("@p3", icon10),
                            DB.NewDBParameter("@p4", icon16),
                            DB.NewDBParameter("@p6", reversename));

                        // The cell order is icon image, name, reverse name, ID, icon10 and icon16.
                        // Every posted value is HTML-encoded before it is placed in a cell, and
                        // the ID is converted from the computed integer.
                        string[] row = { "<img src='" + General.PathPrefix() + "images/" + HttpUtility.HtmlEncode(icon16) + "'/>", HttpUtility.HtmlEncode(name), HttpUtility.HtmlEncode(reversename), relationType.ToString(), HttpUtility.HtmlEncode(icon10), HttpUtility.HtmlEncode(icon16) };

                        jsreturnobject.AddedRows.Add(row);

                        AuditLog.Log(2, "Added relation type: '" + name + "'. (Relation types)", User.Current());
                    }
                }
                catch (Exception ex)
                {
                    if (ex.GetType() != typeof(Exceptions.CustomException))
                    {
                        ErrorLogging.LogToFile(ex, "");
                    }
                    jsreturnobject.Error = true;
                    jsreturnobject.Emsg = ex.Message;
                    jsreturnobject.AddedRows.Add(new string[] { context.Request["originalvalue"] });
                }

                objPage.Response.Write(jsreturnobject.GetJson());
            }
        }

    }
}
