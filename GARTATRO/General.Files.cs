using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Text;
using System.Web;
using System.Web.Script.Serialization;

namespace GARTATRO
{
    /// <summary>
    /// The files the site hands out: the QR codes of assets (~/QRCodes.aspx), ExportFile.aspx's and ~/export.aspx's exports.
    /// </summary>
    public static partial class General
    {
        #region QR codes

        /// <summary>
        /// ~/QRCodes.aspx?single=1: one QR code label of the first asset that AssetActions.aspx?action=qrcodesingle put in the
        /// session (QRIDS, QRhost), as a JPG image: typeselect 1 the asset's page (QRhost + asset.aspx?AssetID=), 2 its name,
        /// 3 its serial number; color its colour (hex), sizeselect the size option (3 is 112 pixels, each further one 37 more),
        /// showname 1 its name written beneath.
        /// </summary>
        public static void QRCodesSingle()
        {
            HttpContext context = HttpContext.Current;
            List<DataRow> assets = QRAssets(context);
            int option;
            int size = int.TryParse(context.Request["sizeselect"], out option) && option > 2 ? (option - 2) * 37 + 75 : 112;
            using (Bitmap label = QRLabel(assets[0], context, size, context.Request["showname"] == "1"))
            {
                context.Response.Clear();
                context.Response.ContentType = "image/jpeg";
                context.Response.AddHeader("Content-Disposition", "inline;filename=QRCode.jpg");
                label.Save(context.Response.OutputStream, ImageFormat.Jpeg);
                context.Response.End();
            }
        }

        /// <summary>
        /// ~/QRCodes.aspx: the labels of the assets that AssetActions.aspx?action=qrcodes put in the session (QRIDS, QRhost),
        /// a printable page of PNG images: typeselect and color as for a single one; ToAppend a text written beneath each.
        /// </summary>
        public static void QRCodes()
        {
            HttpContext context = HttpContext.Current;
            string toAppend = context.Request["ToAppend"] ?? "";
            StringBuilder html = new StringBuilder("<!DOCTYPE html>\r\n<html><head><title>QR Codes</title></head><body>\r\n");
            foreach (DataRow asset in QRAssets(context))
            {
                using (Bitmap label = QRLabel(asset, context, 150, true))
                using (MemoryStream png = new MemoryStream())
                {
                    label.Save(png, ImageFormat.Png);
                    html.Append("<div class=\"qrlabel\" style=\"display:inline-block;margin:10px;text-align:center\"><img alt=\"")
                        .Append(HttpUtility.HtmlAttributeEncode(CStr(asset["AssetName"]))).Append("\" src=\"data:image/png;base64,")
                        .Append(Convert.ToBase64String(png.ToArray())).Append("\" /><br />")
                        .Append(HttpUtility.HtmlEncode(toAppend)).Append("</div>\r\n");
                }
            }
            context.Response.Clear();
            context.Response.ContentType = "text/html";
            context.Response.Write(html.Append("</body></html>").ToString());
            context.Response.End();
        }

        static List<DataRow> QRAssets(HttpContext context)
        {
            List<DataRow> assets = new List<DataRow>();
            string ids = context.Session["QRIDS"] as string;
            foreach (string id in new JavaScriptSerializer().Deserialize<string[]>(ids ?? "[]"))
            {
                DataTable dt = DB.ExecuteDataset("SELECT tblAssets.AssetID, tblAssets.AssetName, tblAssetCustom.Serialnumber FROM tblAssets LEFT OUTER JOIN tblAssetCustom ON tblAssets.AssetID = tblAssetCustom.AssetID WHERE tblAssets.AssetID=@id", new IDbDataParameter[] { DB.NewDBParameter("@id", int.Parse(id, CultureInfo.InvariantCulture)) });
                if (dt.Rows.Count > 0)
                {
                    assets.Add(dt.Rows[0]);
                }
            }
            if (assets.Count == 0)
            {
                throw new HttpException(404, "No assets selected for QR codes.");
            }
            return assets;
        }

        static Bitmap QRLabel(DataRow asset, HttpContext context, int size, bool showName)
        {
            string host = context.Session["QRhost"] as string;
            if (string.IsNullOrEmpty(host))
            {
                host = context.Request.Url.GetLeftPart(UriPartial.Authority) + PathPrefix();
            }
            string content;
            switch (context.Request["typeselect"])
            {
                case "2": content = CStr(asset["AssetName"]); break;
                case "3": content = CStr(asset["Serialnumber"]); break;
                default: content = host.TrimEnd('/') + "/asset.aspx?AssetID=" + asset["AssetID"]; break;
            }
            Color color = Color.Black;
            try
            {
                color = ColorTranslator.FromHtml("#" + (context.Request["color"] ?? "").TrimStart('#'));
            }
            catch (Exception) { }
            ZXing.BarcodeWriter writer = new ZXing.BarcodeWriter
            {
                Format = ZXing.BarcodeFormat.QR_CODE,
                Options = new ZXing.QrCode.QrCodeEncodingOptions { Width = size, Height = size, Margin = 1, CharacterSet = "UTF-8" },
                Renderer = new ZXing.Rendering.BitmapRenderer { Foreground = color }
            };
            Bitmap code = writer.Write(content);
            if (!showName)
            {
                return code;
            }
            using (code)
            using (Font font = new Font(FontFamily.GenericSansSerif, 10))
            {
                Bitmap label = new Bitmap(code.Width, code.Height + 20);
                using (Graphics g = Graphics.FromImage(label))
                using (SolidBrush brush = new SolidBrush(color))
                {
                    g.Clear(Color.White);
                    g.DrawImage(code, 0, 0, code.Width, code.Height);
                    g.DrawString(CStr(asset["AssetName"]), font, brush, new RectangleF(0, code.Height, code.Width, 20), new StringFormat { Alignment = StringAlignment.Center });
                }
                return label;
            }
        }

        #endregion

        #region Exports

        /// <summary>
        /// ExportFile.aspx?type=trustedSite (linked from the custom actions' setup): the trusted sites file, the website's host
        /// (or ?host=) as TrustedSites.txt, as site/export.aspx hands it out.
        /// </summary>
        public static void ExportFile(string type)
        {
            HttpContext context = HttpContext.Current;
            if (type != "trustedSite")
            {
                return;
            }
            string host = string.IsNullOrEmpty(context.Request["host"]) ? context.Request.Url.Host : context.Request["host"];
            context.Response.Clear();
            context.Response.Charset = "UTF-8";
            context.Response.ContentEncoding = Encoding.UTF8;
            context.Response.ContentType = "text/csv";
            context.Response.AddHeader("Content-Disposition", "attachment;filename=TrustedSites.txt");
            context.Response.Write(host);
            context.Response.End();
        }

        /// <summary>
        /// ~/export.aspx?export=xls|csv|xml&amp;det=&lt;named query&gt;&amp;@&lt;parameter&gt;=... (the Export links of an asset's
        /// software, features, licence keys and antivirus, and of its Linux and Mac software): the rows of the report or named
        /// query det with the link's @ parameters, read as the report page reads them, as an Excel workbook, a CSV or an XML file.
        /// </summary>
        public static void Export()
        {
            HttpContext context = HttpContext.Current;
            string det = context.Server.UrlDecode(context.Request["det"]);
            string rname = det;
            DataTable rows = WS.Reportaspx.ReportRows(det, WS.Reportaspx.ReportParameters(context, ref rname));
            context.Response.Clear();
            byte[] file;
            switch (context.Request["export"])
            {
                case "csv":
                    List<object[]> lines = new List<object[]> { new object[rows.Columns.Count] };
                    for (int c = 0; c < rows.Columns.Count; c++)
                    {
                        lines[0][c] = rows.Columns[c].ColumnName;
                    }
                    foreach (DataRow row in rows.Rows)
                    {
                        lines.Add(row.ItemArray);
                    }
                    StringBuilder csv = new StringBuilder();
                    foreach (object[] values in lines)
                    {
                        csv.Append(string.Join(",", Array.ConvertAll(values, v => "\"" + Convert.ToString(v).Replace("\"", "\"\"") + "\""))).Append("\r\n");
                    }
                    file = Encoding.UTF8.GetBytes(csv.ToString());
                    context.Response.ContentType = "text/csv";
                    break;
                case "xml":
                    using (MemoryStream xml = new MemoryStream())
                    {
                        rows.TableName = det;
                        rows.WriteXml(xml);
                        file = xml.ToArray();
                    }
                    context.Response.ContentType = "text/xml";
                    break;
                default:
                    ExcelFile(rows, NPOI.SS.Util.WorkbookUtil.CreateSafeSheetName(det), det + ".xls");
                    return;
            }
            context.Response.Charset = "UTF-8";
            context.Response.AddHeader("Content-Disposition", "attachment;filename=" + det + "." + context.Request["export"]);
            context.Response.BinaryWrite(file);
            context.Response.End();
        }

        #endregion
    }
}
