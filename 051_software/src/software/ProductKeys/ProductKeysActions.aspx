<%@ Page Language="C#" AutoEventWireup="true" CodeFile="ProductKeysActions.aspx.cs"
    Inherits="Software_ProductKeys_ProductKeysActions" ClientIDMode="AutoID" %>

<%@ Register Assembly="LansweeperExt" Namespace="LsiUtils" TagPrefix="LsiUtils" %>
<!doctype html public "-//w3c//dtd html 4.0 transitional//en">
<html>
<head runat="server">
    <title>Lansweeper - Rule actions</title>
</head>
<body>
<script language="C#" runat="server">
private static readonly string[] allowedColumns = { "Product", "Regkey", "Value", "Variations", "Enabled", "SerialID" };

protected override void LsiExecute()

{

    switch(Request.Form["action"])
    {

        case "add":
            conn.AddSql("INSERT INTO tsys_productkeys (Product,Regkey,Value,Variations,Enabled,SerialID) VALUES('', '', 'DigitalProductId', 0, 0, 1)");
            conn.AddParam("PID", Request.Form["PID"]);

            conn.Execute(false);
            Response.Write(conn.lid);
            break;

        case "delete":
            conn.AddSql("DELETE FROM tsys_productkeys WHERE AutoID=@ID");
            conn.AddParam("ID", Request.Form["ID"]);

            conn.Execute(false);
            break;
        
        case "update":
            // One value
            if (Request.Form["ColumnName"] != null)
            {
                string columnName = Request.Form["ColumnName"].ToString();
                string columnValue = Request.Form["ColumnValue"].ToString();
                if (!allowedColumns.Contains(columnName, StringComparer.OrdinalIgnoreCase))
                    return;

                string sql = "UPDATE tsys_productkeys SET {0} = @NewValue WHERE AutoID=@ID";
                conn.AddSql(string.Format(sql, columnName));
                conn.AddParam("ID", Request.Form["ID"]);
                conn.AddParam("NewValue", columnValue);
                conn.Execute(false);
            }
            else if (Request.Form["new"] != null)
            {
                var columns = Request.Form.AllKeys.Where(k => k != "action"
                                                    && k != "ID" && k != "new"
                                                    && k != "PID"
                                                    && allowedColumns.Contains(k, StringComparer.OrdinalIgnoreCase))
                                        .ToList();

                string sql = "INSERT INTO tsys_productkeys ({0}) VALUES({1})";
                string colsFormat = "", valsFormat = "";
                columns.ForEach(c => colsFormat += c + ",");
                columns.ForEach(c => valsFormat += "@" + c + ",");
                valsFormat += "@PID";
                colsFormat = colsFormat.TrimEnd(',');    //for last item
                conn.AddSql(string.Format(sql, colsFormat, valsFormat));
                conn.AddParam("PID", Request.Form["PID"]);
                columns.ForEach(c => conn.AddParam(c, Request.Form[c]));
                int newkey = conn.GetLRecords();
                conn.Execute(false);
                Response.Write(newkey);
                
            }
            
            break;

        case "toggleAll":
            if (string.IsNullOrEmpty(Request.Form["enable"]))
                return;

            bool enable = Request.Form["enable"] == "true";
            string sql1 = enable ? "UPDATE tsys_productkeys SET Enabled = 1 WHERE Enabled = 0"
                                : "UPDATE tsys_productkeys SET Enabled = 0";

            conn.AddSql(sql1);
            conn.Execute(false);
            break;
    }

}
</script>
</body>
</html>
