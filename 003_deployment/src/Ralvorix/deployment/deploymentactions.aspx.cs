using System;
using GARTATRO;
using System.Data;
using System.Web;


namespace ASP
{
    public partial class deployment_deploymentactions_aspx : global::Deployment_DeploymentActions, System.Web.IHttpHandler
    {
        private void __Render__control1(System.Web.UI.HtmlTextWriter writer, System.Web.UI.Control parameterContainer)
        {
            Response.CacheControl = "no-cache";
            Response.AddHeader("Pragma", "no-cache");
            Response.Expires = -1;

            if (Request["action"] == "loadPackages")
            {
                writer.Write("\r\n    <script type=\"text/javascript\">\r\n        $(document).ready(function () {\r\n            $(\"#packageTbl\").on(\"rowadded\", function (e, data) {\r\n                var img;\r\n                if (data.aData[0] == \"True\") {\r\n                    img = $(\"<img />\", { src: \"");
                writer.Write(HttpUtility.HtmlEncode(ResolveUrl("~/")));
                writer.Write("images/package.png\"}).addClass(\"icon2\");\r\n                                }else {\r\n                                    img = $(\"<img />\", { src: \"");
                writer.Write(HttpUtility.HtmlEncode(ResolveUrl("~/")));
                writer.Write("images/package_disabled.png\"}).addClass(\"icon2\");\r\n                }\r\n                $(\"td:eq(0)\", data.nRow).html(img);\r\n                var link = $(\"<a />\", { href: \"");
                writer.Write(HttpUtility.HtmlEncode(ResolveUrl("~/")));
                writer.Write("deployment/DeploymentActions.aspx?action=duplicatePackage&packageid=\"+data.aData[4], rel:\"packageTbl\"});\r\n                                var img = $(\"<img />\", { src: \"");
                writer.Write(HttpUtility.HtmlEncode(ResolveUrl("~/")));
                writer.Write("images/copy.png\" }).addClass(\"left icon2\");\r\n                $(\"td:last\", data.nRow).append(link.append(img));\r\n                $(\"td:last\", data.nRow).append($(\"<a />\", { href: \"#\", rel: \"delpackage\", \"class\": \"table-action-deletelink\" }).append($(\"<img />\", { src: \"");
                writer.Write(HttpUtility.HtmlEncode(ResolveUrl("~/")));
                writer.Write("images/delete16.png\", \"class\": \"left icon2\" })));\r\n            });\r\n            var id;\r\n            ");

                if (packages.Rows.Count != 0)
                {
                    if (Request["packageID"] == null)
                    {
                        writer.Write("\r\n                    id = \"");
                        writer.Write(HttpUtility.HtmlEncode(packages.Rows[0]["packageID"]));
                        writer.Write("\";\r\n                ");
                    }
                    else
                    {
                        writer.Write("\r\n                    id = \"");
                        writer.Write(HttpUtility.HtmlEncode(Request["packageID"]));
                        writer.Write("\";\r\n                ");
                    }
                    writer.Write("\r\n\r\n            $(\"#packageTbl td[axis='packageID']\").filter(function() {\r\n                return $(this).text() == id;\r\n            }).parent().addClass(\"selectedrow\");\r\n            \r\n            currentPackageID = id;\r\n            ");
                }

                writer.Write("\r\n            if (currentPackageID) $(\"#packageDetails\").load(\"DeploymentActions.aspx?action=getSteps&id=\" + currentPackageID);\r\n            $(\"#packageTbl\").on(\"enabledchanged\", function (e, row, enabled) {\r\n                var img = row.find(\"td:eq(0) img\");\r\n                if (enabled) {\r\n                    row.removeClass(\"disabledRow\");\r\n                    img.attr(\"src\", \"");
                writer.Write(HttpUtility.HtmlEncode(ResolveUrl("~/")));
                writer.Write("images/package.png\");\r\n                }else {\r\n                    row.addClass(\"disabledRow\");\r\n                    img.attr(\"src\", \"");
                writer.Write(HttpUtility.HtmlEncode(ResolveUrl("~/")));
                writer.Write("images/package_disabled.png\");\r\n                }\r\n            });\r\n            $(\"#importBtn\").click(function () {\r\n                StandardDialog(\"");
                writer.Write(HttpUtility.HtmlEncode(ResolveUrl("~/")));
                writer.Write("deployment/DeploymentActions.aspx?action=LoadImportPackage\", \"Import Package\", \"");
                writer.Write(HttpUtility.HtmlEncode(ResolveUrl("~/")));
                writer.Write("images/import.png\");\r\n                return false;\r\n            });\r\n        });\r\n    </script>\r\n    <div class=\"configbar\">Installer Packages</div>\r\n    <div class=\"content\">\r\n                    <a class=\"btn\" title=\"New Package\" rel=\"packageTbl\" id=\"newPackageBtn\" href=\"");
                writer.Write(HttpUtility.HtmlEncode(ResolveUrl("~/")));
                writer.Write("deployment/DeploymentActions.aspx?action=addPackage\">\r\n                        <img class=\"icon\" src=\"");
                writer.Write(HttpUtility.HtmlEncode(ResolveUrl("~/")));
                writer.Write("images/plus.png\" /><span> New Package</span>\r\n                    </a>\r\n                    <a class=\"btn\" title=\"Import Package\" href=\"#\" id=\"importBtn\" style=\"margin-left: 5px\">\r\n                        <img src=\"");
                writer.Write(HttpUtility.HtmlEncode(ResolveUrl("~/")));
                writer.Write("images/import.png\" class=\"icon\" /><span> Import</span>\r\n                    </a>\r\n                    <img class=\"infoIcon\" src=\"");
                writer.Write(HttpUtility.HtmlEncode(ResolveUrl("~/")));
                writer.Write("images/info.png\" title=\"A package is a list of steps (installers, commands, scripts) that the scanning service runs on the assets it is deployed to.\" />\r\n                    <table id=\"packageTbl\" class=\"configtable\" cellspacing=\"0\">\r\n                        <thead>\r\n                            <tr>\r\n                                <th style=\"width: 20px;\"></th>\r\n                                <th class=\"dummy\">Enabled</th>\r\n                                <th class=\"enabled\"></th>\r\n                                <th>Name</th>\r\n                                <th class=\"dummy\">ID</th>\r\n                                <th></th>\r\n                            </tr>\r\n                        </thead>\r\n                        <tbody>");

                foreach (DataRow row in packages.Rows)
                {
                    writer.Write("\r\n                            <tr id=\"");
                    writer.Write(HttpUtility.HtmlEncode(row["packageID"]));
                    writer.Write("\" ");
                    if (!(bool)row["Enabled"]) { Response.Write("class ='disabledRow'"); }
                    writer.Write(">\r\n                                <td>");
                    if ((bool)row["Enabled"])
                    {
                        writer.Write("<img src=\"");
                        writer.Write(HttpUtility.HtmlEncode(ResolveUrl("~/")));
                        writer.Write("images/package.png\" />");
                    }
                    else
                    {
                        writer.Write("<img src=\"");
                        writer.Write(HttpUtility.HtmlEncode(ResolveUrl("~/")));
                        writer.Write("images/package_disabled.png\" />");
                    }
                    writer.Write("</td>\r\n                                <td class=\"dummy\">");
                    writer.Write(HttpUtility.HtmlEncode(row["enabled"].ToString()));
                    writer.Write("</td>\r\n                                <td class=\"enabled\"></td>\r\n                                <td class=\"pName\" axis=\"packageName\" style=\"max-width: 200px; width: 200px\">");
                    writer.Write(HttpUtility.HtmlEncode(row["packageName"]));
                    writer.Write("</td>\r\n                                <td class=\"dummy\" axis=\"packageID\">");
                    writer.Write(HttpUtility.HtmlEncode(row["packageID"]));
                    writer.Write("</td>\r\n                                <td>\r\n                                    <a href=\"#\" rel=\"delpackage\" class=\"table-action-deletelink\"><img src=\"");
                    writer.Write(HttpUtility.HtmlEncode(ResolveUrl("~/")));
                    writer.Write("images/delete16.png\" class=\"left icon2\"/></a>\r\n                                </td>\r\n                            </tr>\r\n                            ");
                }

                writer.Write("\r\n                            <tr class=\"dummy\">\r\n                                <td><img src=\"");
                writer.Write(HttpUtility.HtmlEncode(ResolveUrl("~/")));
                writer.Write("images/package.png\" /></td>\r\n                                <td class=\"dummy\">True</td>\r\n                                <td class=\"enabled\"></td>\r\n                                <td class=\"pName\" axis=\"packageName\"></td>\r\n                                <td class=\"dummy\" axis=\"packageID\"></td>\r\n                                <td>\r\n                                    <a href=\"#\" rel=\"delpackage\" class=\"table-action-deletelink\"><img src=\"");
                writer.Write(HttpUtility.HtmlEncode(ResolveUrl("~/")));
                writer.Write("images/delete16.png\" class=\"left icon2\"/></a>\r\n                                </td>\r\n                            </tr>\r\n                        </tbody>\r\n                    </table>\r\n                </div>\r\n    ");
            }
            else if ((Request["action"] == "addStep" || Request["action"] == "editStep") && !IsPostBack)
            {
                bool editStep = Request["action"] == "editStep";
                writer.Write("\r\n    <script type=\"text/javascript\">\r\n        $(document).ready(\r\n            function () {\r\n                displayMsi($('#pathTxt'),$('#msiRow'));\r\n                $(\".spinner\").spinner();\r\n                $(\".spinner\").numeric();\r\n                ");
                if (Request["stepId"] != null)
                {
                    writer.Write("\r\n                setTypeForm(\"");
                    writer.Write(HttpUtility.HtmlEncode(steps.Rows.Find(Request["stepId"])["StepType"]));
                    writer.Write("\",$(\".typeSection\"),\".conditionTypeSection\");   \r\n                ");
                }
                else
                {
                    writer.Write("\r\n                setTypeForm(\"installer\", $(\".typeSection\"),\".conditionTypeSection\");   \r\n                ");
                }
                WriteUTF8ResourceString(writer, 105004, 437, true);

                if (editStep && bool.Parse(CurrentStep["editmode"].ToString()))
                {
                    switch (int.Parse(CurrentStep["StepType"].ToString()))
                    {
                        case 1:
                            writer.Write("\r\n                $(\"#installCustomCheck\").prop(\"checked\",true);\r\n                $(\"#installCommandTxt\").val(\"");
                            writer.Write(HttpUtility.JavaScriptStringEncode(CurrentStep["Commandline"].ToString()));
                            WriteUTF8ResourceString(writer, 105441, 455, true);
                            break;
                        case 3:
                            writer.Write("\r\n                $(\"#killCustomCheck\").prop(\"checked\",true);\r\n                $(\"#killCommandTxt\").val(\"");
                            writer.Write(HttpUtility.JavaScriptStringEncode(CurrentStep["Commandline"].ToString()));
                            WriteUTF8ResourceString(writer, 105896, 371, true);
                            break;
                        case 4:
                            writer.Write("\r\n                $(\"#scriptCustomCheck\").prop(\"checked\",true);\r\n                $(\"#scriptCommandTxt\").val(\"");
                            writer.Write(HttpUtility.JavaScriptStringEncode(CurrentStep["Commandline"].ToString()));
                            writer.Write("\");\r\n                enableField(true, $('#scriptCommandTxt'));\r\n                enableField(false, $('#scriptParamsTxt, #scriptParamTxt'));\r\n                createInstallCommand();\r\n                createKillCommand();\r\n                        ");
                            break;
                    }
                }
                else
                {
                    writer.Write("\r\n                createInstallCommand();\r\n                createKillCommand();\r\n                createScriptCommand(); \r\n                ");
                }

                writer.Write("\r\n            }\r\n        ); \r\n    </script>\r\n<div id=\"StepDialogContent\" class=\"smallGeneralMargin\" style=\"font-size:12px;\">\r\n");
                parameterContainer.Controls[0].RenderControl(writer);
                writer.Write("\r\n</div>\r\n  ");
            }
            else if (Request["action"] == "addPackage" && !IsPostBack)
            {
                writer.Write("\r\n<script type=\"text/javascript\">\r\n    $(document).ready(function () {\r\n        $(\".spinner\").spinner();\r\n        $(\".spinner\").numeric();\r\n    });\r\n</script>\r\n<div id=\"PackageDialogContent\" class=\"smallGeneralMargin\" style=\"font-size:12px;\">\r\n");
                parameterContainer.Controls[1].RenderControl(writer);
                writer.Write("\r\n</div>\r\n");
            }
            else if (Request["action"] == "getSteps" && Request["id"] != "" && CurrentPackage != null)
            {
                writer.Write("\r\n<script type=\"text/javascript\">\r\n    var imagePaths = {\r\n        Installer: \"");
                writer.Write(HttpUtility.HtmlEncode(ResolveUrl("~/")));
                writer.Write("images/installer2.png\",\r\n        Command: \"");
                writer.Write(HttpUtility.HtmlEncode(ResolveUrl("~/")));
                writer.Write("images/terminal16.png\",\r\n        KillProcess: \"");
                writer.Write(HttpUtility.HtmlEncode(ResolveUrl("~/")));
                writer.Write("images/minus.png\",\r\n        Script: \"");
                writer.Write(HttpUtility.HtmlEncode(ResolveUrl("~/")));
                writer.Write("images/file.png\",\r\n        Condition: \"");
                writer.Write(HttpUtility.HtmlEncode(ResolveUrl("~/")));
                writer.Write("images/flag_green.png\",\r\n        MSIUninstaller : \"");
                writer.Write(HttpUtility.HtmlEncode(ResolveUrl("~/")));
                WriteUTF8ResourceString(writer, 107534, 1504, true);
                writer.Write(HttpUtility.HtmlEncode(ResolveUrl("~/")));
                WriteUTF8ResourceString(writer, 109038, 310, true);
                writer.Write(HttpUtility.HtmlEncode(ResolveUrl("~/")));
                WriteUTF8ResourceString(writer, 109348, 602, true);
                writer.Write(HttpUtility.HtmlEncode(ResolveUrl("~/")));
                WriteUTF8ResourceString(writer, 109950, 574, true);
                writer.Write(HttpUtility.HtmlEncode(ResolveUrl("~/")));
                WriteUTF8ResourceString(writer, 110524, 467, true);
                writer.Write(GARTATRO.General.PathPrefix());
                writer.Write("deployment/DeploymentActions.aspx?action=getSteps&id=\" + ");
                writer.Write(HttpUtility.HtmlEncode(Request["id"]));
                writer.Write(");\r\n                        $(this).attr('href', '");
                writer.Write(GARTATRO.General.PathPrefix());
                writer.Write("deployment/DeploymentActions.aspx?action=editStep&id=' + ");
                writer.Write(HttpUtility.HtmlEncode(Request["id"]));
                WriteUTF8ResourceString(writer, 110991, 850, true);
                writer.Write(HttpUtility.JavaScriptStringEncode(CurrentPackage["PackageName"].ToString()));
                writer.Write("\";\r\n            $(\"#packageTitle\").text(title);\r\n            $(\".spinner\").numeric();\r\n            $(\".spinner\").spinner();\r\n            if(");
                writer.Write(HttpUtility.HtmlEncode(CurrentPackage["ShutdownOption"]));
                WriteUTF8ResourceString(writer, 111841, 437, true);
                writer.Write(HttpUtility.HtmlEncode(CurrentPackage["Enabled"]));
                WriteUTF8ResourceString(writer, 112278, 498, true);

                if (GARTATRO.User.Current().License.Edition == GARTATRO.LicenseType.Freeware || GARTATRO.User.Current().License.Status == GARTATRO.LicenseStatus.ExpiredKey || GARTATRO.User.Current().License.Status == GARTATRO.LicenseStatus.InvalidKey)
                {
                    WriteUTF8ResourceString(writer, 112776, 289, true);
                }
                else
                {
                    writer.Write("\r\n                    if (\"");
                    writer.Write(GARTATRO.CF.DeploymentActions.IsShareFilledIn());
                    writer.Write("\".toLowerCase() == \"true\") {\r\n                        StandardDialog(\"");
                    writer.Write(GARTATRO.General.PathPrefix());
                    writer.Write("deployment/ScheduleActions.aspx?action=addConfig&source=package&packageID=");
                    writer.Write(HttpUtility.HtmlEncode(Request["id"]));
                    WriteUTF8ResourceString(writer, 113065, 978, true);
                    writer.Write(HttpUtility.HtmlEncode(ResolveUrl("~/")));
                    writer.Write("deployment/packageshares.aspx'>here</a> to enter the details.\", \"Warning\", \"warning\");\r\n                    }\r\n                    ");
                }

                WriteUTF8ResourceString(writer, 114043, 338, true);
                writer.Write(GARTATRO.General.PathPrefix());
                writer.Write("deployment/DeploymentActions.aspx?action=editStep&id=\"+");
                writer.Write(HttpUtility.HtmlEncode(Request["id"]));
                WriteUTF8ResourceString(writer, 114381, 446, true);
                writer.Write(GARTATRO.General.PathPrefix());
                writer.Write("deployment/DeploymentActions.aspx?action=getSteps&id=\" + ");
                writer.Write(HttpUtility.HtmlEncode(Request["id"]));
                WriteUTF8ResourceString(writer, 114827, 1151, true);
                writer.Write(GARTATRO.General.PathPrefix());
                writer.Write("deployment/DeploymentActions.aspx?action=editPackageDescription&id=\"+");
                writer.Write(HttpUtility.HtmlEncode(Request["id"]));
                WriteUTF8ResourceString(writer, 115978, 365, true);
                writer.Write(GARTATRO.General.PathPrefix());
                writer.Write("deployment/DeploymentActions.aspx?action=editPackageName&PackageID=\"+");
                writer.Write(HttpUtility.HtmlEncode(Request["id"]));
                writer.Write(", { value: value });\r\n            $(\"#packageTbl tr\").filter(function() {\r\n                if( $(this).find(\"td[axis=PackageID]\").html() == \"");
                writer.Write(HttpUtility.HtmlEncode(Request["id"]));
                WriteUTF8ResourceString(writer, 116343, 720, true);
                writer.Write(GARTATRO.General.PathPrefix());
                writer.Write("deployment/DeploymentActions.aspx?action=editShutdownTime&id=");
                writer.Write(HttpUtility.HtmlEncode(Request["id"]));
                WriteUTF8ResourceString(writer, 117063, 422, true);
                writer.Write(GARTATRO.General.PathPrefix());
                writer.Write("deployment/DeploymentActions.aspx?action=editTimeout&id=");
                writer.Write(HttpUtility.HtmlEncode(Request["id"]));
                writer.Write("', { mins: mins, hours: hours });\r\n            }\r\n        }, 500); \r\n    });\r\n   \r\n    \r\n    $(\"#enabledCheck\").on(\"change\", function() {\r\n        var enabled;\r\n        var row = $(\"#packageTbl tr#\" + ");
                writer.Write(HttpUtility.HtmlEncode(Request["id"]));
                WriteUTF8ResourceString(writer, 117485, 413, true);
                writer.Write(HttpUtility.HtmlEncode(ResolveUrl("~/")));
                WriteUTF8ResourceString(writer, 117898, 291, true);
                writer.Write(HttpUtility.HtmlEncode(ResolveUrl("~/")));
                writer.Write("images/package_disabled.png\");\r\n        }\r\n        $.post('");
                writer.Write(GARTATRO.General.PathPrefix());
                writer.Write("deployment/DeploymentActions.aspx?action=editEnabled&packageID=");
                writer.Write(HttpUtility.HtmlEncode(Request["id"]));
                writer.Write("', { enabled: enabled});\r\n    });\r\n    \r\n    $(\"#rescanChk\").on(\"change\", function() {\r\n        $.post('");
                writer.Write(GARTATRO.General.PathPrefix());
                writer.Write("deployment/DeploymentActions.aspx?action=editRescan&id=");
                writer.Write(HttpUtility.HtmlEncode(Request["id"]));
                writer.Write("', { value: $(this).is(\":checked\") });\r\n    });\r\n    \r\n\r\n    $(\".shutdownOption\").on(\"change\", function() {\r\n        if ($(this).is(\":checked\")) {\r\n            $(\".shutdownSpinner\").spinner(\"enable\");\r\n            $.post('");
                writer.Write(GARTATRO.General.PathPrefix());
                writer.Write("deployment/DeploymentActions.aspx?action=editShutdownOption&id=");
                writer.Write(HttpUtility.HtmlEncode(Request["id"]));
                writer.Write("', { value: $(this).val() });\r\n        } else {\r\n            $(\".shutdownSpinner\").spinner(\"disable\");\r\n            $.post('");
                writer.Write(GARTATRO.General.PathPrefix());
                writer.Write("deployment/DeploymentActions.aspx?action=editShutdownOption&id=");
                writer.Write(HttpUtility.HtmlEncode(Request["id"]));
                writer.Write("', { value: 0 });\r\n        }\r\n    });\r\n\r\n    $(\"[name='RunMode']\").on(\"change\", function() {\r\n            $.post('");
                writer.Write(GARTATRO.General.PathPrefix());
                writer.Write("deployment/DeploymentActions.aspx?action=editRunMode&id=");
                writer.Write(HttpUtility.HtmlEncode(Request["id"]));
                WriteUTF8ResourceString(writer, 118189, 2155, true);
                writer.Write(HttpUtility.HtmlEncode(ResolveUrl("~/")));
                writer.Write("deployment/DeploymentActions.aspx?action=changeStepNr', \r\n                    { packageID: \"");
                writer.Write(HttpUtility.HtmlEncode(Request["id"]));
                writer.Write("\", stepID: currentID, stepNr: currentNr,\r\n                        swapID: swapID, swapNr: swapNr}, function() {\r\n                            $(\"#packageDetails\").load(\"");
                writer.Write(GARTATRO.General.PathPrefix());
                writer.Write("deployment/DeploymentActions.aspx?action=getSteps&id=\" + ");
                writer.Write(HttpUtility.HtmlEncode(Request["id"]));
                WriteUTF8ResourceString(writer, 120344, 1006, true);
                writer.Write(GARTATRO.General.PathPrefix());
                writer.Write("deployment/DeploymentActions.aspx?action=ExportPackage&PackageID=");
                writer.Write(HttpUtility.HtmlEncode(Request["id"]));
                WriteUTF8ResourceString(writer, 121350, 532, true);
                writer.Write(HttpUtility.HtmlAttributeEncode(CurrentPackage["PackageName"].ToString()));
                writer.Write("\" spellcheck=\"false\"/></td>\r\n        </tr>\r\n        <tr>\r\n            <td><label class=\"bold\">Package Description</label></td>\r\n        </tr>\r\n        <tr>\r\n<td colspan=\"4\"><textarea id=\"packageDescription\" class=\"stylish\" spellcheck=\"false\">");
                writer.Write(HttpUtility.HtmlEncode(CurrentPackage["Description"].ToString()));
                WriteUTF8ResourceString(writer, 121882, 415, true);
                writer.Write(GARTATRO.General.PathPrefix());
                writer.Write("deployment/DeploymentActions.aspx?action=addStep&id=");
                writer.Write(HttpUtility.HtmlEncode(Request["id"]));
                writer.Write("\">\r\n                    <img width=\"10\" height=\"10\" style=\"padding-top: 2px\" src=\"");
                writer.Write(HttpUtility.HtmlEncode(ResolveUrl("~/")));
                WriteUTF8ResourceString(writer, 122297, 1592, true);

                foreach (DataRow row in steps.Rows)
                {
                    writer.Write("\r\n                            <tr id=\"");
                    writer.Write(HttpUtility.HtmlEncode(row["PackageStepID"]));
                    writer.Write("\">\r\n                                <td>\r\n                                </td>\r\n                                <td axis=\"nr\" class=\"lock\">");
                    writer.Write(HttpUtility.HtmlEncode(row["StepNr"]));
                    writer.Write("</td>\r\n                                <td axis=\"stepID\" class=\"dummy\">");
                    writer.Write(HttpUtility.HtmlEncode(row["PackageStepID"]));
                    writer.Write("</td><td axis=\"name\">");
                    writer.Write(HttpUtility.HtmlEncode(row["StepName"]));
                    writer.Write("</td>\r\n                                <td axis=\"type\" class=\"leftColumn lock\">");
                    writer.Write(HttpUtility.HtmlEncode(row["StepType"]));
                    writer.Write("</td>\r\n                                <td axis=\"succes\" nr=\"");
                    writer.Write(HttpUtility.HtmlEncode(row["OnSuccess"]));
                    writer.Write("\" class=\"lock ");
                    if (int.Parse(row["OnSuccess"].ToString()) == -2)
                    {
                        Response.Write("greenText");
                    }
                    else if (int.Parse(row["OnSuccess"].ToString()) == -3)
                    {
                        Response.Write("redText");
                    }
                    writer.Write("\">\r\n                                    ");
                    switch (int.Parse(row["OnSuccess"].ToString()))
                    {
                        case -1: Response.Write("Next"); break;
                        case -2: Response.Write("Stop(Success)"); break;
                        case -3: Response.Write("Stop(Failure)"); break;
                        default: Response.Write("Step " + row["OnSuccess"]); break;
                    }
                    writer.Write("\r\n                                </td>\r\n                                <td axis=\"fail\" nr=\"");
                    writer.Write(HttpUtility.HtmlEncode(row["OnFailure"]));
                    writer.Write("\" class=\"lock ");
                    if (int.Parse(row["OnFailure"].ToString()) == -2)
                    {
                        Response.Write("greenText");
                    }
                    else if (int.Parse(row["OnFailure"].ToString()) == -3)
                    {
                        Response.Write("redText");
                    }
                    writer.Write("\">\r\n                                    ");
                    switch (int.Parse(row["OnFailure"].ToString()))
                    {
                        case -1: Response.Write("Next"); break;
                        case -2: Response.Write("Stop(Success)"); break;
                        case -3: Response.Write("Stop(Failure)"); break;
                        default: Response.Write("Step " + row["OnFailure"]); break;
                    }
                    WriteUTF8ResourceString(writer, 123889, 335, true);
                }

                WriteUTF8ResourceString(writer, 124224, 1328, true);

                int shutdownTime = int.Parse(CurrentPackage["ShutdownTime"].ToString());
                double secsSD = shutdownTime % 3600d % 60d;
                double minsSD = System.Math.Floor(shutdownTime % 3600d / 60d);
                double hoursSD = System.Math.Floor(shutdownTime / 3600d);

                writer.Write("\r\n                    <div id=\"shutdownOptions\">\r\n                        <input id=\"shutdownChk\" class=\"shutdownOption\" type=\"checkbox\" name=\"shutdownOption\" value=\"1\" style=\"margin: 0px; vertical-align: middle;\" ");
                if (int.Parse(CurrentPackage["ShutdownOption"].ToString()) == 1) { Response.Write("checked"); }
                writer.Write("/> <label for=\"shutdownChk\" style=\"vertical-align: middle;\">Shutdown</label>\r\n                        <input id=\"rebootChk\" class=\"shutdownOption\" type=\"checkbox\" name=\"shutdownOption\" value=\"2\" style=\"margin: 0px; vertical-align: middle;\" ");
                if (int.Parse(CurrentPackage["ShutdownOption"].ToString()) == 2) { Response.Write("checked"); }
                WriteUTF8ResourceString(writer, 125552, 457, true);
                writer.Write(HttpUtility.HtmlEncode((object)secsSD));
                WriteUTF8ResourceString(writer, 126009, 323, true);
                writer.Write(HttpUtility.HtmlEncode((object)minsSD));
                WriteUTF8ResourceString(writer, 126332, 321, true);
                writer.Write(HttpUtility.HtmlEncode((object)hoursSD));
                WriteUTF8ResourceString(writer, 126653, 298, true);

                Int64 timeout = int.Parse(CurrentPackage["Timeout"].ToString());
                double mins = System.Math.Floor(timeout % 3600d / 60d);
                double hours = System.Math.Floor((double)timeout / 3600);

                writer.Write("\r\n                <span>\r\n                    <input class=\"spinner timeoutSpinner\" id=\"timeoutMinSpn\" name=\"timeOutMins\" min=\"0\" value=\"");
                writer.Write(HttpUtility.HtmlEncode((object)mins));
                writer.Write("\"/>\r\n                    <span>Minutes</span>    \r\n                </span>\r\n                <span class=\"smallLeftMargin\">    \r\n                    <input class=\"spinner timeoutSpinner\" id=\"timeoutHourSpn\" name=\"timeOutHours\" min=\"0\" value=\"");
                writer.Write(HttpUtility.HtmlEncode((object)hours));
                writer.Write("\"/>\r\n                    <span>Hours</span>\r\n                </span> \r\n                <img class=\"infoIcon\" src=\"");
                writer.Write(HttpUtility.HtmlEncode(ResolveUrl("~/")));
                WriteUTF8ResourceString(writer, 126951, 434, true);
                if ((bool)CurrentPackage["Rescan"]) { Response.Write("checked"); }
                writer.Write("/></td>\r\n        </tr>\r\n        <tr>\r\n            <td><label for=\"enabledCheck\">Enabled</label></td>\r\n            <td><input type=\"checkbox\" id=\"enabledCheck\" value=\"true\" ");
                if ((bool)CurrentPackage["Enabled"]) { Response.Write("checked"); }
                WriteUTF8ResourceString(writer, 127385, 295, true);
                writer.Write(HttpUtility.HtmlEncode(CurrentPackage["RunMode"].ToString() == "-1" ? "checked" : ""));
                WriteUTF8ResourceString(writer, 127680, 348, true);
                writer.Write(HttpUtility.HtmlEncode(CurrentPackage["RunMode"].ToString() == "1" ? "checked" : ""));
                WriteUTF8ResourceString(writer, 128028, 287, true);
                writer.Write(HttpUtility.HtmlEncode(CurrentPackage["RunMode"].ToString() == "2" ? "checked" : ""));
                WriteUTF8ResourceString(writer, 128315, 295, true);
                writer.Write(HttpUtility.HtmlEncode(CurrentPackage["RunMode"].ToString() == "3" ? "checked" : ""));
                WriteUTF8ResourceString(writer, 128610, 420, true);
                writer.Write(HttpUtility.HtmlEncode(CurrentPackage["Createdby"].ToString()));
                writer.Write("</span></td>\r\n            <td style=\"padding: 0px 20px 0px 0px; vertical-align: top\"><span style=\"margin-left:20px;\">Last Changed By</span></td>\r\n            <td style=\"padding: 0px 20px 0px 0px; vertical-align: top\"><span class=\"italic\">");
                if (CurrentPackage["ChangedBy"].ToString() != "") { Response.Write(HttpUtility.HtmlEncode(CurrentPackage["ChangedBy"])); } else { Response.Write("Not Changed"); }
                WriteUTF8ResourceString(writer, 129030, 278, true);
                writer.Write(HttpUtility.HtmlEncode(((DateTime)CurrentPackage["Created"]).ToString(GARTATRO.User.Current().DateTimeFormat)));
                writer.Write("</span></td>\r\n            <td><span style=\"margin-left:20px; padding-right: 20px !important\">Change Date</span></td>\r\n            <td><span class=\"italic\">");
                if (CurrentPackage["Lastchanged"].ToString() != "") { Response.Write(((DateTime)CurrentPackage["Lastchanged"]).ToString(GARTATRO.User.Current().DateTimeFormat)); } else { Response.Write("Not Changed"); }
                writer.Write("</span></td>\r\n        </tr>\r\n    </table>\r\n    </div>\r\n</div>\r\n");
                writer.Write("\r\n");
            }
            else if (Request["action"] == "LoadImportPackage" && !IsPostBack)
            {
                WriteUTF8ResourceString(writer, 129308, 1281, true);
                writer.Write(HttpUtility.HtmlEncode(ResolveUrl("~/")));
                WriteUTF8ResourceString(writer, 130589, 576, true);
            }
        }
    }
}
