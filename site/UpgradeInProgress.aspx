<%@ Page Language="C#" AutoEventWireup="true" Inherits="UpgradeInProgress" EnableViewState="false" %>
<!DOCTYPE html>
<html>
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>Upgrade in progress</title>
    <script type="text/javascript">
        // asks the website every 5 seconds whether the schema is up to date and the scanning service ready, then goes on
        function checkReady() {
            var x = new XMLHttpRequest();
            x.open('GET', 'UpgradeInProgress.aspx?action=checkReady&r=' + Math.random(), true);
            x.onload = function () {
                var a = x.responseText.split(',');
                if (a[1] == 'True') { window.location = 'Default.aspx'; return; }
                document.getElementById('currentschema').innerHTML = a[2];
                document.getElementById('updating').innerHTML = a.slice(3).join(',');
                setTimeout(checkReady, 5000);
            };
            x.send();
        }
        setTimeout(checkReady, 5000);
    </script>
</head>
<body>
    <h1>Upgrade in progress</h1>
    <p>The database is being upgraded or the scanning service is not running. This page goes on by itself when the website is ready.</p>
    <p>Database schema version: <strong id="currentschema"><%= CurrentSchema %></strong> (the website needs <%= GARTATRO.General.RequiredSchemaVersion %>)</p>
    <p>Scanning server updating the database: <strong id="updating"><%= Server.HtmlEncode(ServerCurrentlyUpdating) %></strong></p>
</body>
</html>
