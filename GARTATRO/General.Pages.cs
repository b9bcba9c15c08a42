using System;
using System.Data;
using System.IO;
using System.Web;
using NPOI.SS.UserModel;
using NPOI.HSSF.UserModel;

namespace GARTATRO
{
    /// <summary>
    /// The quick search (~/quicksearch.aspx, ~/goto.aspx) and the licence compliance export (~/exportlicenses.aspx).
    /// </summary>
    public static partial class General
    {
        #region Quick search

        // The result types of the named query web50fullsearch (tsysDBObjects): each row is one asset (searchfield its AssetID,
        // thumbnail its type's icon), ticket (its ticketid), helpdesk user (its userid) or user (domain\username, also its
        // thumbnail; line1 its display name, which quicksearch.aspx follows with the account where they differ).
        public const int SearchAsset = 1, SearchTicket = 2, SearchHelpdeskUser = 3, SearchUser = 4;

        /// <summary>
        /// ~/goto.aspx?t=&lt;type&gt;&amp;s=&lt;search field&gt;: the page of a quick search result; a type it doesn't know
        /// searches again for q.
        /// </summary>
        public static string ProcessSearch(string type, string field, string query)
        {
            int searchType;
            int.TryParse(type, out searchType);
            field = field ?? "";
            switch (searchType)
            {
                case SearchAsset:
                    return PathPrefix() + "asset.aspx?AssetID=" + HttpUtility.UrlEncode(field);
                case SearchTicket:
                    return PathPrefix() + "helpdesk/ticket.aspx?tid=" + HttpUtility.UrlEncode(field);
                case SearchHelpdeskUser:
                    return PathPrefix() + "hduser.aspx?uid=" + HttpUtility.UrlEncode(field);
                case SearchUser:
                    int slash = field.IndexOf('\\');
                    return PathPrefix() + "user.aspx?username=" + HttpUtility.UrlEncode(field.Substring(slash + 1))
                        + "&userdomain=" + HttpUtility.UrlEncode(slash < 0 ? "" : field.Substring(0, slash));
                default:
                    return PathPrefix() + "quicksearch.aspx?q=" + HttpUtility.UrlEncode(query ?? "");
            }
        }

        /// <summary>
        /// The picture of a quick search result: an asset's type icon, a user's photo, a ticket's or helpdesk user's image.
        /// </summary>
        public static string MakeSearchImageOK(string thumbnail, int type)
        {
            switch (type)
            {
                case SearchAsset:
                    return PathPrefix() + "images/" + HttpUtility.UrlPathEncode(string.IsNullOrEmpty(thumbnail) ? "unknown16.png" : thumbnail);
                case SearchUser:
                    thumbnail = thumbnail ?? "";
                    int slash = thumbnail.IndexOf('\\');
                    return PathPrefix() + "thumbnail.aspx?user=" + HttpUtility.UrlEncode(thumbnail.Substring(slash + 1))
                        + "&domain=" + HttpUtility.UrlEncode(slash < 0 ? "" : thumbnail.Substring(0, slash)) + "&size=24";
                case SearchHelpdeskUser:
                    return PathPrefix() + "images/user.png";
                default:
                    return PathPrefix() + "images/ticket.png";
            }
        }

        #endregion

        #region Licence export

        /// <summary>
        /// ~/exportlicenses.aspx?type=software|oslicenses ("Export to Excel" of licensecalc.aspx and licensecalcOS.aspx): the
        /// licence compliance rows of the named query that page shows (web50licenses, web50OSlicenses) as an Excel workbook.
        /// </summary>
        public static void ExportLicense()
        {
            HttpContext context = HttpContext.Current;
            bool os = context.Request["type"] == "oslicenses";
            DataTable rows = DB.ExecuteObject(os ? "web50OSlicenses" : "web50licenses", true, new IDbDataParameter[0]);
            ExcelFile(rows, os ? "OS licenses" : "Licenses", (os ? "OSLicenses" : "Licenses") + ".xls");
        }

        /// <summary>
        /// Hands out rows as an Excel workbook (the licence export, ~/export.aspx?export=xls): a sheet of their columns' names
        /// and their values, numbers as numbers.
        /// </summary>
        public static void ExcelFile(DataTable rows, string sheetName, string fileName)
        {
            HttpContext context = HttpContext.Current;
            IWorkbook book = new HSSFWorkbook(); // .xls: NPOI's .xlsx zips through SharpZipLib, whose code page lookup fails on Mono once MimeKit registered its encodings
            ISheet sheet = book.CreateSheet(sheetName);
            IRow head = sheet.CreateRow(0);
            for (int c = 0; c < rows.Columns.Count; c++)
            {
                head.CreateCell(c).SetCellValue(rows.Columns[c].ColumnName);
            }
            for (int r = 0; r < rows.Rows.Count; r++)
            {
                IRow row = sheet.CreateRow(r + 1);
                for (int c = 0; c < rows.Columns.Count; c++)
                {
                    object value = rows.Rows[r][c];
                    if (value is int || value is long || value is short || value is decimal || value is double || value is float)
                    {
                        row.CreateCell(c).SetCellValue(Convert.ToDouble(value));
                    }
                    else
                    {
                        row.CreateCell(c).SetCellValue(value == DBNull.Value ? "" : value.ToString());
                    }
                }
            }

            using (MemoryStream file = new MemoryStream())
            {
                book.Write(file);
                context.Response.Clear();
                context.Response.ContentType = "application/vnd.ms-excel";
                context.Response.AddHeader("Content-Disposition", "attachment;filename=" + fileName);
                context.Response.BinaryWrite(file.ToArray());
                context.Response.End();
            }
        }

        #endregion
    }
}
