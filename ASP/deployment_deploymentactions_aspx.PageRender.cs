/*
 * Renders the deployment package screens as HTML fragments with embedded jQuery script, choosing
 * one fragment by the action request value: the package list, the add or edit step dialog, the new
 * package dialog, one package's details with its steps, and the import dialog. The scripts call
 * back into DeploymentActions.aspx with other actions to load fragments, save single fields, and
 * delete or reorder steps. In this way the list loads the details pane, the details pane opens the
 * step dialog, and the import dialog returns to the list. Data is read from the packages and steps
 * tables and from the CurrentPackage and CurrentStep rows, so these must be filled before
 * rendering. The step dialog's script calls helper functions that only the details fragment
 * defines.
 */
using System;
using GARTATRO;
using System.Data;
using System.Web;


namespace ASP
{
    public partial class deployment_deploymentactions_aspx : global::Deployment_DeploymentActions, System.Web.IHttpHandler
    {
        /// <summary>
        /// Writes the fragment picked by Request["action"]. An action that matches no branch, or a
        /// dialog action on a postback, writes nothing beyond the cache headers. For example,
        /// posting the step form back with addStep matches none of the conditions. Request and
        /// table values are encoded as they are written. JavaScriptStringEncode is used where a
        /// value lands inside a script string literal, and HtmlEncode or HtmlAttributeEncode
        /// elsewhere. The dialog branches render children of parameterContainer by index, so the
        /// order of those children matters.
        /// </summary>
        private void __Render__control1(System.Web.UI.HtmlTextWriter writer, System.Web.UI.Control parameterContainer)
        {
            // These headers tell browsers and proxies not to keep a copy. The scripts fetch the
            // same fragment URLs again with jQuery load after each change, so every reload shows
            // current data.
            Response.CacheControl = "no-cache";
            Response.AddHeader("Pragma", "no-cache");
            Response.Expires = -1;

            // Package list branch. ResolveUrl("~/") yields the application root with a trailing
            // slash. For an application at /app, the icon path becomes /app/images/package.png. It
            // is encoded and written before every image or page path in this method.
            if (Request["action"] == "loadPackages")
            {
                // Rows that the table script adds on the client raise rowadded. The handler
                // rebuilds the icon cell by comparing the first data value with the text "True".
                // It then appends a copy link and a delete link to the last cell, so added rows
                // look like the rows rendered by the loop below.
                writer.Write("\r\n    <script type=\"text/javascript\">\r\n        $(document).ready(function () {\r\n            $(\"#packageTbl\").on(\"rowadded\", function (e, data) {\r\n                var img;\r\n                if (data.aData[0] == \"True\") {\r\n                    img = $(\"<img />\", { src: \"");
                writer.Write(HttpUtility.HtmlEncode(ResolveUrl("~/")));
                writer.Write("images/package.png\"}).addClass(\"icon2\");\r\n                                }else {\r\n                                    img = $(\"<img />\", { src: \"");
                writer.Write(HttpUtility.HtmlEncode(ResolveUrl("~/")));
                writer.Write("images/package_disabled.png\"}).addClass(\"icon2\");\r\n                }\r\n                $(\"td:eq(0)\", data.nRow).html(img);\r\n                var link = $(\"<a />\", { href: \"");
                writer.Write(HttpUtility.HtmlEncode(ResolveUrl("~/")));
                // The copy link sends the fifth data value of the added row to duplicatePackage as
                // packageid.
                writer.Write("deployment/DeploymentActions.aspx?action=duplicatePackage&packageid=\"+data.aData[4], rel:\"packageTbl\"});\r\n                                var img = $(\"<img />\", { src: \"");
                writer.Write(HttpUtility.HtmlEncode(ResolveUrl("~/")));
                writer.Write("images/copy.png\" }).addClass(\"left icon2\");\r\n                $(\"td:last\", data.nRow).append(link.append(img));\r\n                $(\"td:last\", data.nRow).append($(\"<a />\", { href: \"#\", rel: \"delpackage\", \"class\": \"table-action-deletelink\" }).append($(\"<img />\", { src: \"");
                writer.Write(HttpUtility.HtmlEncode(ResolveUrl("~/")));
                writer.Write("images/delete16.png\", \"class\": \"left icon2\" })));\r\n            });\r\n            var id;\r\n            ");

                // With an empty packages table no id is written, so this script neither selects a
                // row nor assigns currentPackageID.
                if (packages.Rows.Count != 0)
                {
                    // The packageID query value picks the selected row when present; the import
                    // dialog navigates here with that value. Without it, the first package in the
                    // table is selected.
                    if (Request["packageID"] == null)
                    {
                        writer.Write("\r\n                    id = \"");
                        // The first row's packageID is HTML encoded and placed inside the script
                        // string as the id.
                        writer.Write(HttpUtility.HtmlEncode(packages.Rows[0]["packageID"]));
                        writer.Write("\";\r\n                ");
                    }
                    else
                    {
                        writer.Write("\r\n                    id = \"");
                        // The query value is written back as given after encoding. An id that
                        // matches no row selects nothing, but the details pane still asks getSteps
                        // for that id.
                        writer.Write(HttpUtility.HtmlEncode(Request["packageID"]));
                        writer.Write("\";\r\n                ");
                    }
                    // The selected row is found by the text of its hidden packageID cell, so id
                    // must equal that text exactly. With id 7, the row whose cell reads 7 gets
                    // selectedrow, and the details pane then loads getSteps&id=7.
                    writer.Write("\r\n\r\n            $(\"#packageTbl td[axis='packageID']\").filter(function() {\r\n                return $(this).text() == id;\r\n            }).parent().addClass(\"selectedrow\");\r\n            \r\n            currentPackageID = id;\r\n            ");
                }

                // Other code on the page can raise enabledchanged with a row and a flag; this
                // handler then swaps the row's disabledRow class and its icon.
                writer.Write("\r\n            if (currentPackageID) $(\"#packageDetails\").load(\"DeploymentActions.aspx?action=getSteps&id=\" + currentPackageID);\r\n            $(\"#packageTbl\").on(\"enabledchanged\", function (e, row, enabled) {\r\n                var img = row.find(\"td:eq(0) img\");\r\n                if (enabled) {\r\n                    row.removeClass(\"disabledRow\");\r\n                    img.attr(\"src\", \"");
                writer.Write(HttpUtility.HtmlEncode(ResolveUrl("~/")));
                writer.Write("images/package.png\");\r\n                }else {\r\n                    row.addClass(\"disabledRow\");\r\n                    img.attr(\"src\", \"");
                writer.Write(HttpUtility.HtmlEncode(ResolveUrl("~/")));
                // The import button opens the LoadImportPackage fragment in a dialog with the
                // import icon. Returning false keeps the browser from following the link's hash.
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
                // The header columns are icon, Enabled text, enabled, Name, hidden ID and actions.
                // They line up with the cells written for every package below and with the indexes
                // the scripts use: td:eq(0) for the icon and td:last for the action links.
                writer.Write("images/info.png\" title=\"A package is a list of steps (installers, commands, scripts) that the scanning service runs on the assets it is deployed to.\" />\r\n                    <table id=\"packageTbl\" class=\"configtable\" cellspacing=\"0\">\r\n                        <thead>\r\n                            <tr>\r\n                                <th style=\"width: 20px;\"></th>\r\n                                <th class=\"dummy\">Enabled</th>\r\n                                <th class=\"enabled\"></th>\r\n                                <th>Name</th>\r\n                                <th class=\"dummy\">ID</th>\r\n                                <th></th>\r\n                            </tr>\r\n                        </thead>\r\n                        <tbody>");

                // One table row per package. The row's id attribute is the packageID, and the
                // details pane's enabled checkbox uses it to find this row.
                foreach (DataRow row in packages.Rows)
                {
                    writer.Write("\r\n                            <tr id=\"");
                    writer.Write(HttpUtility.HtmlEncode(row["packageID"]));
                    writer.Write("\" ");
                    // The cast to bool requires Enabled to hold a boolean, so a database null here
                    // would throw. Disabled packages get the disabledRow class and the disabled
                    // icon.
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
                    // The hidden cell holds the text True or False. DataRow lookup by column name
                    // ignores case here, so "enabled" reads the same column as "Enabled".
                    writer.Write(HttpUtility.HtmlEncode(row["enabled"].ToString()));
                    writer.Write("</td>\r\n                                <td class=\"enabled\"></td>\r\n                                <td class=\"pName\" axis=\"packageName\" style=\"max-width: 200px; width: 200px\">");
                    writer.Write(HttpUtility.HtmlEncode(row["packageName"]));
                    writer.Write("</td>\r\n                                <td class=\"dummy\" axis=\"packageID\">");
                    writer.Write(HttpUtility.HtmlEncode(row["packageID"]));
                    writer.Write("</td>\r\n                                <td>\r\n                                    <a href=\"#\" rel=\"delpackage\" class=\"table-action-deletelink\"><img src=\"");
                    writer.Write(HttpUtility.HtmlEncode(ResolveUrl("~/")));
                    writer.Write("images/delete16.png\" class=\"left icon2\"/></a>\r\n                                </td>\r\n                            </tr>\r\n                            ");
                }

                // After all package rows, one more row with the dummy class is written. Its cells
                // are laid out like a package row, with an enabled icon, True, and empty name and
                // ID cells.
                writer.Write("\r\n                            <tr class=\"dummy\">\r\n                                <td><img src=\"");
                writer.Write(HttpUtility.HtmlEncode(ResolveUrl("~/")));
                writer.Write("images/package.png\" /></td>\r\n                                <td class=\"dummy\">True</td>\r\n                                <td class=\"enabled\"></td>\r\n                                <td class=\"pName\" axis=\"packageName\"></td>\r\n                                <td class=\"dummy\" axis=\"packageID\"></td>\r\n                                <td>\r\n                                    <a href=\"#\" rel=\"delpackage\" class=\"table-action-deletelink\"><img src=\"");
                writer.Write(HttpUtility.HtmlEncode(ResolveUrl("~/")));
                writer.Write("images/delete16.png\" class=\"left icon2\"/></a>\r\n                                </td>\r\n                            </tr>\r\n                        </tbody>\r\n                    </table>\r\n                </div>\r\n    ");
            }
            else if ((Request["action"] == "addStep" || Request["action"] == "editStep") && !IsPostBack)
            {
                // Step dialog, written only on the first request and not on the form's postback.
                // With editStep, it can also restore a command that was typed by hand.
                bool editStep = Request["action"] == "editStep";
                // displayMsi shows the MSI options row only when the trimmed path ends in .msi,
                // ignoring case. For example, SETUP.MSI shows the row and setup.exe hides it.
                writer.Write("\r\n    <script type=\"text/javascript\">\r\n        $(document).ready(\r\n            function () {\r\n                displayMsi($('#pathTxt'),$('#msiRow'));\r\n                $(\".spinner\").spinner();\r\n                $(\".spinner\").numeric();\r\n                ");
                // With a stepId, the form opens on that stored step's type. Rows.Find needs a
                // primary key on steps and returns null for an unknown id, after which the indexer
                // throws. Without a stepId, the installer section is shown.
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
                // Typing in a section's inputs rebuilds that section's command. Checking a
                // customCheck box makes the command field editable and its parts read-only,
                // clearing it does the reverse, and then all three builders run. Added condition
                // rows are clones of the hidden template, with ids like new_2, built from the
                // current row count. On submit, every row except the template becomes one entry
                // keyed by its position, holding type, row id, two specs, name or null, and value,
                // serialized into conditionsTxt.
                writer.Write("\r\n                $(\"#typeSelect\").change(function () {\r\n                    setTypeForm($(\"option:selected\", this).text(), $(\".typeSection\"), \".conditionTypeSection\");\r\n                });\r\n                $(\"#pathTxt\").on(\"keyup change\", function () {\r\n                    displayMsi($('#pathTxt'), $('#msiRow'));\r\n                });\r\n                $(\"#installerSection :input\").on(\"keyup change\", createInstallCommand);\r\n                $(\"#killprocessSection :input\").on(\"keyup change\", createKillCommand);\r\n                $(\"#scriptSection :input\").on(\"keyup change\", createScriptCommand);\r\n                $(\".customCheck\").change(function () {\r\n                    var section = $(this).closest(\".typeSection\");\r\n                    enableField(this.checked, section.find(\"[name=command]\"));\r\n                    enableField(!this.checked, section.find(\".commandPart\"));\r\n                    createInstallCommand();\r\n                    createKillCommand();\r\n                    createScriptCommand();\r\n                });\r\n                $(\"#addConditionBtn\").click(function () {\r\n                    $(\"#conditionTemplate\").clone().removeAttr(\"style\").attr(\"id\", \"new_\" + $(\"#conditionTbl tbody tr\").length).appendTo(\"#conditionTbl tbody\");\r\n                    return false;\r\n                });\r\n                $(\"#conditionTbl\").on(\"click\", \".delCondition\", function () {\r\n                    $(this).closest(\"tr\").remove();\r\n                    return false;\r\n                });\r\n                $(\"#stepFrm\").submit(function () {\r\n                    var conditions = {};\r\n                    $(\"#conditionTbl tbody tr\").not(\"#conditionTemplate\").each(function (i) {\r\n                        conditions[i] = [$(\".cType\", this).val(), this.id, $(\".cSpecOne\", this).val(), $(\".cSpecTwo\", this).val(), $(\".cName\", this).val() || null, $(\".cValue\", this).val()];\r\n                    });\r\n                    $(\"#conditionsTxt\").val(JSON.stringify(conditions));\r\n                });\r\n                ");

                // A hand-written command is restored only for editStep when editmode parses as
                // true. bool.Parse accepts True or False in any letter case and throws on any
                // other text.
                if (editStep && bool.Parse(CurrentStep["editmode"].ToString()))
                {
                    // StepType 1 fills the installer section, 3 the kill section and 4 the script
                    // section. The builder of the restored section is not called, because it would
                    // return at once with its custom box checked. The other two builders still
                    // fill their sections. A stored type other than these three writes no builder
                    // calls.
                    switch (int.Parse(CurrentStep["StepType"].ToString()))
                    {
                        case 1:
                            writer.Write("\r\n                $(\"#installCustomCheck\").prop(\"checked\",true);\r\n                $(\"#installCommandTxt\").val(\"");
                            // JavaScriptStringEncode escapes quotes and backslashes. A command
                            // such as "C:\Tools\a.exe" /q therefore stays one valid literal inside
                            // val("...").
                            writer.Write(HttpUtility.JavaScriptStringEncode(CurrentStep["Commandline"].ToString()));
                            writer.Write("\");\r\n                enableField(true, $('#installCommandTxt'));\r\n                enableField(false, $('#installParamsTxt'));\r\n                createKillCommand();\r\n                createScriptCommand();\r\n                        ");
                            break;
                        case 3:
                            writer.Write("\r\n                $(\"#killCustomCheck\").prop(\"checked\",true);\r\n                $(\"#killCommandTxt\").val(\"");
                            // Same as the installer case: the stored command fills killCommandTxt,
                            // and the process name field becomes read-only.
                            writer.Write(HttpUtility.JavaScriptStringEncode(CurrentStep["Commandline"].ToString()));
                            writer.Write("\");\r\n                enableField(true, $('#killCommandTxt'));\r\n                enableField(false, $('#processNameTxt'));\r\n                createInstallCommand();\r\n                createScriptCommand();\r\n                        ");
                            break;
                        case 4:
                            writer.Write("\r\n                $(\"#scriptCustomCheck\").prop(\"checked\",true);\r\n                $(\"#scriptCommandTxt\").val(\"");
                            // The script case makes both parameter field selectors read-only,
                            // scriptParamsTxt and scriptParamTxt.
                            writer.Write(HttpUtility.JavaScriptStringEncode(CurrentStep["Commandline"].ToString()));
                            writer.Write("\");\r\n                enableField(true, $('#scriptCommandTxt'));\r\n                enableField(false, $('#scriptParamsTxt, #scriptParamTxt'));\r\n                createInstallCommand();\r\n                createKillCommand();\r\n                        ");
                            break;
                    }
                }
                else
                {
                    // Adding a step, or editing one whose command is built from its fields, runs
                    // all three builders. Every command box then starts from the current field
                    // values.
                    writer.Write("\r\n                createInstallCommand();\r\n                createKillCommand();\r\n                createScriptCommand(); \r\n                ");
                }

                writer.Write("\r\n            }\r\n        ); \r\n    </script>\r\n<div id=\"StepDialogContent\" class=\"smallGeneralMargin\" style=\"font-size:12px;\">\r\n");
                // The step form is the first child control of parameterContainer; the package
                // dialog below renders the second.
                parameterContainer.Controls[0].RenderControl(writer);
                writer.Write("\r\n</div>\r\n  ");
            }
            else if (Request["action"] == "addPackage" && !IsPostBack)
            {
                // Package dialog, written only on the first request. Its spinner inputs accept
                // digits only, and the form is the second child of parameterContainer.
                writer.Write("\r\n<script type=\"text/javascript\">\r\n    $(document).ready(function () {\r\n        $(\".spinner\").spinner();\r\n        $(\".spinner\").numeric();\r\n    });\r\n</script>\r\n<div id=\"PackageDialogContent\" class=\"smallGeneralMargin\" style=\"font-size:12px;\">\r\n");
                parameterContainer.Controls[1].RenderControl(writer);
                writer.Write("\r\n</div>\r\n");
            }
            else if (Request["action"] == "getSteps" && Request["id"] != "" && CurrentPackage != null)
            {
                // Package details branch. It needs a non-empty id and a CurrentPackage row, and
                // writes nothing when either is missing. imagePaths maps a step type name to its
                // icon and is looked up with the text of each step's type cell. A type text with
                // no key there gives an image without a source.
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
                // The step dialog's script calls the helper functions defined here, so that dialog
                // works on a page that has already loaded this fragment. setTypeForm lower-cases
                // the type, so KillProcess shows #killprocessSection; disabled inputs are not
                // posted with the form. A non-MSI path C:\a.exe with parameters /S gives
                // "C:\a.exe" /S, and $.grep drops empty parts. Script paths ending .ps1 run
                // through powershell.exe, .vbs or .js through cscript.exe, and anything else
                // through cmd.exe /c.
                writer.Write("images/msi.png\"\r\n    };\r\n    // the step dialog (addStep/editStep): the fields of the step's type shown and posted, the others hidden and disabled\r\n    function setTypeForm(type, sections, conditionSections) {\r\n        type = type.toLowerCase();\r\n        $(\"#typeSelect option\").filter(function () { return $(this).text().toLowerCase() == type; }).prop(\"selected\", true);\r\n        sections.add(conditionSections).hide().find(\":input\").prop(\"disabled\", true);\r\n        $(\"#\" + type + \"Section\").show().find(\":input\").prop(\"disabled\", false);\r\n    }\r\n    function enableField(enable, field) {\r\n        field.prop(\"readonly\", !enable);\r\n    }\r\n    function displayMsi(path, row) {\r\n        row.toggle(/\\.msi$/i.test($.trim(path.val())));\r\n    }\r\n    // a step's command, built from its fields unless it is written by hand (custom)\r\n    function createInstallCommand() {\r\n        if ($(\"#installCustomCheck\").is(\":checked\")) return;\r\n        var path = $.trim($(\"#pathTxt\").val()), parts = [\"\\\"\" + path + \"\\\"\"];\r\n        if (/\\.msi$/i.test(path)) parts = [\"msiexec.exe\", $(\"#msiOperationSel\").val(), parts[0], $(\"#msiQuietChk:checked\").val(), $(\"#msiNoRestartChk:checked\").val()];\r\n        parts.push($.trim($(\"#installParamsTxt\").val()));\r\n        $(\"#installCommandTxt\").val($.grep(parts, function (p) { return p; }).join(\" \"));\r\n    }\r\n    function createKillCommand() {\r\n        if ($(\"#killCustomCheck\").is(\":checked\")) return;\r\n        var parts = [\"taskkill.exe /IM \\\"\" + $.trim($(\"#processNameTxt\").val()) + \"\\\"\", $(\"#forceParamChk:checked\").val(), $(\"#childKillParamChk:checked\").val()];\r\n        $(\"#killCommandTxt\").val($.grep(parts, function (p) { return p; }).join(\" \"));\r\n    }\r\n    function createScriptCommand() {\r\n        if ($(\"#scriptCustomCheck\").is(\":checked\")) return;\r\n        var path = $.trim($(\"#scriptPathTxt\").val());\r\n        var run = /\\.ps1$/i.test(path) ? \"powershell.exe -ExecutionPolicy Bypass -File\" : /\\.(vbs|js)$/i.test(path) ? \"cscript.exe //nologo\" : \"cmd.exe /c\";\r\n        $(\"#scriptCommandTxt\").val($.trim(run + \" \\\"\" + path + \"\\\" \" + $.trim($(\"#scriptParamsTxt\").val())));\r\n    }\r\n    $(function () {\r\n        // each step: its type's icon, its links up, down, delete and edit\r\n        $(\"#stepTbl tbody tr\").each(function () {\r\n            var row = $(this);\r\n            $(\"td:eq(0)\", row).html($(\"<img />\", { src: imagePaths[$(\"td[axis=type]\", row).text()] }));\r\n            $(\"td:last\", row).append($(\"<a />\", { href: \"#\", \"class\": \"stepUp\", title: \"Up\" }).append($(\"<img />\", { src: \"");
                writer.Write(HttpUtility.HtmlEncode(ResolveUrl("~/")));
                writer.Write("images/arrow_up.png\" })))\r\n                .append($(\"<a />\", { href: \"#\", \"class\": \"stepDown\", title: \"Down\" }).append($(\"<img />\", { src: \"");
                writer.Write(HttpUtility.HtmlEncode(ResolveUrl("~/")));
                writer.Write("images/arrow_down.png\" })))\r\n                .append($(\"<a />\", { href: \"#\", \"class\": \"stepDelete\", title: \"Delete\" }).append($(\"<img />\", { src: \"");
                writer.Write(HttpUtility.HtmlEncode(ResolveUrl("~/")));
                writer.Write("images/delete16.png\" })))\r\n                .append($(\"<a />\", { href: \"#\", \"class\": \"stepEdit\", title: \"Edit\" }).append($(\"<img />\", { src: \"");
                writer.Write(HttpUtility.HtmlEncode(ResolveUrl("~/")));
                // The dialog calls stepSaved with this bound to the link that opened it. After a
                // save, the details are reloaded and that link is pointed at editStep. The stepId
                // comes from the second value of the answer's first added row, so a later click
                // edits the saved step.
                writer.Write("images/edit16.png\" })));\r\n        });\r\n    });\r\n    // the step dialog's answer: its error shown, or the details reloaded with the saved step\r\n    function stepSaved(data) {\r\n        var answer = $.parseJSON(data);\r\n        if (answer.Error) {\r\n            CustomAlert(answer.Emsg, \"Error\", \"error\");\r\n            return;\r\n        }\r\n        $(\"#packageDetails\").load(\"");
                writer.Write(GARTATRO.General.PathPrefix());
                writer.Write("deployment/DeploymentActions.aspx?action=getSteps&id=\" + ");
                writer.Write(HttpUtility.HtmlEncode(Request["id"]));
                writer.Write(");\r\n                        $(this).attr('href', '");
                writer.Write(GARTATRO.General.PathPrefix());
                writer.Write("deployment/DeploymentActions.aspx?action=editStep&id=' + ");
                writer.Write(HttpUtility.HtmlEncode(Request["id"]));
                writer.Write(" + '&stepId=' + answer.AddedRows[0][1]);\r\n    }\r\n    $(function () {\r\n            var title = \"");
                // The package name is placed in a script string and then set with text(), so any
                // markup in a name shows as plain characters in the title.
                writer.Write(HttpUtility.JavaScriptStringEncode(CurrentPackage["PackageName"].ToString()));
                writer.Write("\";\r\n            $(\"#packageTitle\").text(title);\r\n            $(\".spinner\").numeric();\r\n            $(\".spinner\").spinner();\r\n            if(");
                // A ShutdownOption of 0 means neither Shutdown nor Reboot is chosen, so the delay
                // spinners start disabled. Values 1 and 2 check the matching box further down.
                writer.Write(HttpUtility.HtmlEncode(CurrentPackage["ShutdownOption"]));
                writer.Write(" == 0) {\r\n                $(\".shutdownSpinner\").spinner(\"disable\");\r\n            }\r\n            $(\"#enabledCheck\").prop(\"checked\", \"");
                // The Enabled value is written as its text and compared with "True", so the
                // checkbox is checked when the stored boolean is true.
                writer.Write(HttpUtility.HtmlEncode(CurrentPackage["Enabled"]));
                writer.Write("\" == \"True\");\r\n            $(\"#deployBtn\").click(function () {\r\n                ");

                // The license is checked while rendering, so the page holds just one of the two
                // deploy handlers. Freeware, an expired key or an invalid key get a warning. Any
                // other license gets the deploy dialog. A license change takes effect when this
                // fragment is loaded again.
                if (GARTATRO.User.Current().License.Edition == GARTATRO.LicenseType.Freeware || GARTATRO.User.Current().License.Status == GARTATRO.LicenseStatus.ExpiredKey || GARTATRO.User.Current().License.Status == GARTATRO.LicenseStatus.InvalidKey)
                {
                    writer.Write("\r\n                CustomAlert(\"Deployment is not part of this licence.\", \"Deployment\", \"warning\");\r\n                ");
                }
                else
                {
                    // The written result of IsShareFilledIn is lower-cased and compared with
                    // "true". A written True opens the ScheduleActions dialog for this package.
                    // Any other text shows a warning that links to the package share page.
                    writer.Write("\r\n                    if (\"");
                    writer.Write(GARTATRO.CF.DeploymentActions.IsShareFilledIn());
                    writer.Write("\".toLowerCase() == \"true\") {\r\n                        StandardDialog(\"");
                    writer.Write(GARTATRO.General.PathPrefix());
                    writer.Write("deployment/ScheduleActions.aspx?action=addConfig&source=package&packageID=");
                    writer.Write(HttpUtility.HtmlEncode(Request["id"]));
                    writer.Write("\", \"Deploy Package\", function () {});\r\n                    } else {\r\n                        CustomAlert(\"No package share is set up. Click <a href='");
                    writer.Write(HttpUtility.HtmlEncode(ResolveUrl("~/")));
                    writer.Write("deployment/packageshares.aspx'>here</a> to enter the details.\", \"Warning\", \"warning\");\r\n                    }\r\n                    ");
                }

                // Both add and edit open the step dialog with stepSaved as the Save callback. Edit
                // appends the clicked row's id attribute, the step id, as stepId.
                writer.Write("\r\n                return false;\r\n            });\r\n            $(\"#addStepBtn\").click(function () {\r\n                var link = this;\r\n                StandardDialog($(this).attr(\"href\"), \"Add Step\", function (data) { stepSaved.call(link, data); }, \"Save\");\r\n                return false;\r\n            });\r\n            $(\"#stepTbl\").on(\"click\", \"a.stepEdit\", function () {\r\n                var link = this;\r\n                StandardDialog(\"");
                writer.Write(GARTATRO.General.PathPrefix());
                writer.Write("deployment/DeploymentActions.aspx?action=editStep&id=\"+");
                writer.Write(HttpUtility.HtmlEncode(Request["id"]));
                // Before deleting, the script asks isReferenced whether other steps lead to this
                // one. The answer only changes the confirmation wording. After delStep, the whole
                // fragment is reloaded so that step numbers and links are current.
                writer.Write(" + \"&stepId=\" + $(this).closest(\"tr\").attr(\"id\"), \"Edit Step\", function (data) { stepSaved.call(link, data); }, \"Save\");\r\n                return false;\r\n            });\r\n            $(\"#stepTbl\").on(\"click\", \"a.stepDelete\", function () {\r\n                var stepID = $(this).closest(\"tr\").attr(\"id\");\r\n                $.get(\"DeploymentActions.aspx?action=isReferenced&id=\" + stepID, function (referenced) {\r\n                    CustomConfirm(referenced == \"True\" ? \"Other steps go on to this step. Delete it?\" : \"Delete this step?\", function (ok) {\r\n                        if (ok) $.post(\"DeploymentActions.aspx?action=delStep\", { stepID: stepID }, function () {\r\n                            $(\"#packageDetails\").load(\"");
                writer.Write(GARTATRO.General.PathPrefix());
                writer.Write("deployment/DeploymentActions.aspx?action=getSteps&id=\" + ");
                writer.Write(HttpUtility.HtmlEncode(Request["id"]));
                writer.Write(");\r\n                        });\r\n                    });\r\n                });\r\n                return false;\r\n            });\r\n            $(\"#packageDescription\").on(\"change\", function () {\r\n                $.post(\"");
                writer.Write(GARTATRO.General.PathPrefix());
                writer.Write("deployment/DeploymentActions.aspx?action=editPackageDescription&id=\"+");
                writer.Write(HttpUtility.HtmlEncode(Request["id"]));
                // Name and description are saved on every change. A new name is also trimmed,
                // shown in the title and copied into the package list. The target is the row whose
                // ID cell equals this id, or the row marked selectedrow.
                writer.Write(", { value: $(this).val() });\r\n            });\r\n            $(\"#packageName\").on(\"change\", function () {\r\n                var value = $.trim($(this).val());\r\n                $(\"#packageTitle\").text(value);\r\n                $.post(\"");
                writer.Write(GARTATRO.General.PathPrefix());
                writer.Write("deployment/DeploymentActions.aspx?action=editPackageName&PackageID=\"+");
                writer.Write(HttpUtility.HtmlEncode(Request["id"]));
                writer.Write(", { value: value });\r\n            $(\"#packageTbl tr\").filter(function() {\r\n                if( $(this).find(\"td[axis=PackageID]\").html() == \"");
                writer.Write(HttpUtility.HtmlEncode(Request["id"]));
                // Every spinner change restarts a 500 ms timer, so a burst of clicks sends one
                // post with the latest values. The delay is posted only while Shutdown or Reboot
                // is checked.
                writer.Write("\") return true;\r\n                return $(this).hasClass(\"selectedrow\");\r\n            }).find(\"td[axis=packageName]\").text(value);\r\n        });\r\n        var shutdownTimer;\r\n        $(\".shutdownSpinner\").on(\"spinstop change\", function () {\r\n            clearTimeout(shutdownTimer);\r\n            shutdownTimer = setTimeout(function () {\r\n                var secs = $(\"#shutdownSecSpn\").val(), mins = $(\"#shutdownMinSpn\").val(), hours = $(\"#shutdownHourSpn\").val();\r\n                if ($(\".shutdownOption:checked\").length) {\r\n                    $.post('");
                writer.Write(GARTATRO.General.PathPrefix());
                writer.Write("deployment/DeploymentActions.aspx?action=editShutdownTime&id=");
                writer.Write(HttpUtility.HtmlEncode(Request["id"]));
                // The timeout is posted only when hours and minutes add up to more than zero. For
                // example, 0 hours and 0 minutes sends nothing.
                writer.Write("', { secs: secs, mins: mins, hours: hours });\r\n                }\r\n            }, 500);\r\n        });\r\n        var timeoutTimer;\r\n        $(\".timeoutSpinner\").on(\"spinstop change\", function () {\r\n            clearTimeout(timeoutTimer);\r\n            timeoutTimer = setTimeout(function () {\r\n                var mins = $(\"#timeoutMinSpn\").val(), hours = $(\"#timeoutHourSpn\").val();\r\n                if (mins * 60 + hours * 3600 > 0) {\r\n                    $.post('");
                writer.Write(GARTATRO.General.PathPrefix());
                writer.Write("deployment/DeploymentActions.aspx?action=editTimeout&id=");
                writer.Write(HttpUtility.HtmlEncode(Request["id"]));
                // The enabled box finds the package list row whose id is this package, sets its
                // class and icon, and posts 1 or 0.
                writer.Write("', { mins: mins, hours: hours });\r\n            }\r\n        }, 500); \r\n    });\r\n   \r\n    \r\n    $(\"#enabledCheck\").on(\"change\", function() {\r\n        var enabled;\r\n        var row = $(\"#packageTbl tr#\" + ");
                writer.Write(HttpUtility.HtmlEncode(Request["id"]));
                writer.Write(");\r\n        if ($(this).is(\":checked\")) {\r\n            enabled = 1;\r\n            row.removeClass(\"disabledRow\");\r\n            row.find(\"td:eq(0) img\").attr(\"src\", \"");
                writer.Write(HttpUtility.HtmlEncode(ResolveUrl("~/")));
                writer.Write("images/package.png\");\r\n        } else {\r\n            enabled = 0;\r\n            row.addClass(\"disabledRow\");\r\n            row.find(\"td:eq(0) img\").attr(\"src\", \"");
                writer.Write(HttpUtility.HtmlEncode(ResolveUrl("~/")));
                writer.Write("images/package_disabled.png\");\r\n        }\r\n        $.post('");
                writer.Write(GARTATRO.General.PathPrefix());
                writer.Write("deployment/DeploymentActions.aspx?action=editEnabled&packageID=");
                writer.Write(HttpUtility.HtmlEncode(Request["id"]));
                writer.Write("', { enabled: enabled});\r\n    });\r\n    \r\n    $(\"#rescanChk\").on(\"change\", function() {\r\n        $.post('");
                writer.Write(GARTATRO.General.PathPrefix());
                writer.Write("deployment/DeploymentActions.aspx?action=editRescan&id=");
                writer.Write(HttpUtility.HtmlEncode(Request["id"]));
                // Checking a final action enables the delay spinners and posts the box's value: 1
                // for Shutdown, 2 for Reboot. Clearing it disables them and posts 0.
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
                // A second change handler clears the other box, so at most one final action stays
                // checked. Unchecking through prop raises no change event, so switching from
                // Shutdown to Reboot posts only 2. A move posts both step ids with their shown
                // numbers. Up on the first row, or Down on the last, finds no neighbour and does
                // nothing.
                writer.Write("', { value: $(this).val() });\r\n    });\r\n\r\n    $(\".shutdownOption\").on(\"change\", function () {\r\n        if (this.checked) $(\".shutdownOption\").not(this).prop(\"checked\", false);\r\n    });\r\n\r\n    // a step moved up or down: swapped with the step beside it\r\n    $(\"#stepTbl\").on(\"click\", \"a.stepUp, a.stepDown\", function () {\r\n        var row = $(this).closest(\"tr\");\r\n        var swap = $(this).hasClass(\"stepUp\") ? row.prev(\"tr\") : row.next(\"tr\");\r\n        if (swap.length == 0) return false;\r\n        var currentID = row.attr(\"id\"), currentNr = row.find(\"td[axis=nr]\").text();\r\n        var swapID = swap.attr(\"id\"), swapNr = swap.find(\"td[axis=nr]\").text();\r\n        $.post('");
                writer.Write(HttpUtility.HtmlEncode(ResolveUrl("~/")));
                writer.Write("deployment/DeploymentActions.aspx?action=changeStepNr', \r\n                    { packageID: \"");
                writer.Write(HttpUtility.HtmlEncode(Request["id"]));
                writer.Write("\", stepID: currentID, stepNr: currentNr,\r\n                        swapID: swapID, swapNr: swapNr}, function() {\r\n                            $(\"#packageDetails\").load(\"");
                writer.Write(GARTATRO.General.PathPrefix());
                writer.Write("deployment/DeploymentActions.aspx?action=getSteps&id=\" + ");
                writer.Write(HttpUtility.HtmlEncode(Request["id"]));
                // Export is a plain link to ExportPackage for this id, so the browser requests it
                // directly and no script handles it.
                writer.Write(");\r\n                        });\r\n        return false;\r\n    });\r\n    });\r\n</script>\r\n<div id=\"packageSettings\">\r\n    <div class=\"configbar\">\r\n        <span id=\"packageTitle\"></span>\r\n        <a class=\"btn\" id=\"deployBtn\" href=\"#\" style=\"margin-left: 10px\">Deploy Package</a>\r\n        <a class=\"btn\" id=\"exportBtn\" href=\"");
                writer.Write(GARTATRO.General.PathPrefix());
                writer.Write("deployment/DeploymentActions.aspx?action=ExportPackage&PackageID=");
                writer.Write(HttpUtility.HtmlEncode(Request["id"]));
                writer.Write("\">Export</a>\r\n    </div>\r\n    <div class=\"content\">\r\n    <table>\r\n        <tr>\r\n            <td><label for=\"packageName\" class=\"bold\">Package Name</label></td>\r\n            <td colspan=\"3\"><input type=\"text\" id=\"packageName\" class=\"stylish\" value=\"");
                // HtmlAttributeEncode fits the name into the quoted value attribute. The
                // description below uses HtmlEncode because it is element content.
                writer.Write(HttpUtility.HtmlAttributeEncode(CurrentPackage["PackageName"].ToString()));
                writer.Write("\" spellcheck=\"false\"/></td>\r\n        </tr>\r\n        <tr>\r\n            <td><label class=\"bold\">Package Description</label></td>\r\n        </tr>\r\n        <tr>\r\n<td colspan=\"4\"><textarea id=\"packageDescription\" class=\"stylish\" spellcheck=\"false\">");
                writer.Write(HttpUtility.HtmlEncode(CurrentPackage["Description"].ToString()));
                writer.Write("</textarea></td>\r\n        </tr>\r\n    </table>\r\n    <div class=\"configbar\">Steps\r\n                <a class=\"btn\" id=\"addStepBtn\" title=\"Add Step\" href=\"");
                writer.Write(GARTATRO.General.PathPrefix());
                writer.Write("deployment/DeploymentActions.aspx?action=addStep&id=");
                writer.Write(HttpUtility.HtmlEncode(Request["id"]));
                writer.Write("\">\r\n                    <img width=\"10\" height=\"10\" style=\"padding-top: 2px\" src=\"");
                writer.Write(HttpUtility.HtmlEncode(ResolveUrl("~/")));
                writer.Write("images/plus.png\" /><span> Add Step</span>\r\n                </a>\r\n    </div>\r\n    <table id=\"stepTbl\" class=\"configtable\" cellspacing=\"0\">\r\n                        <thead>\r\n                            <tr>\r\n                                <th style=\"width: 20px;\"></th>\r\n                                <th>Nr</th>\r\n                                <th class=\"dummy\">ID</th>\r\n                                <th>Name</th>\r\n                                <th>Type</th>\r\n                                <th>On Success</th>\r\n                                <th>On Failure</th>\r\n                                <th></th>\r\n                            </tr>\r\n                        </thead>\r\n                        <tbody>");

                // One row per step. The row's id attribute is PackageStepID, which the edit,
                // delete and move handlers read from the clicked row.
                foreach (DataRow row in steps.Rows)
                {
                    writer.Write("\r\n                            <tr id=\"");
                    writer.Write(HttpUtility.HtmlEncode(row["PackageStepID"]));
                    writer.Write("\">\r\n                                <td>\r\n                                </td>\r\n                                <td axis=\"nr\" class=\"lock\">");
                    // The shown step number is what a move posts as stepNr and swapNr.
                    writer.Write(HttpUtility.HtmlEncode(row["StepNr"]));
                    writer.Write("</td>\r\n                                <td axis=\"stepID\" class=\"dummy\">");
                    writer.Write(HttpUtility.HtmlEncode(row["PackageStepID"]));
                    writer.Write("</td><td axis=\"name\">");
                    writer.Write(HttpUtility.HtmlEncode(row["StepName"]));
                    writer.Write("</td>\r\n                                <td axis=\"type\" class=\"leftColumn lock\">");
                    writer.Write(HttpUtility.HtmlEncode(row["StepType"]));
                    // The nr attribute keeps the raw OnSuccess value. A value of -2 adds greenText
                    // and -3 adds redText. int.Parse needs integer text; a database null turns
                    // into empty text and throws.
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
                    // The target label is Next for -1, Stop(Success) for -2, Stop(Failure) for -3,
                    // and otherwise a step number. For example, OnSuccess 4 shows Step 4 with no
                    // colour class.
                    switch (int.Parse(row["OnSuccess"].ToString()))
                    {
                        case -1: Response.Write("Next"); break;
                        case -2: Response.Write("Stop(Success)"); break;
                        case -3: Response.Write("Stop(Failure)"); break;
                        default: Response.Write("Step " + row["OnSuccess"]); break;
                    }
                    // OnFailure is written the same way as OnSuccess, with the same colours and
                    // labels.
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
                    writer.Write("\r\n                                </td>\r\n                                <td></td>\r\n                            </tr>");
                }

                writer.Write("\r\n                        </tbody>\r\n    </table>\r\n    <table>\r\n        <tr>\r\n            <td class=\"bold\">Final Action</td>\r\n            <td>");

                // ShutdownTime holds seconds, split across three spinners. For 3725: hours are
                // floor(3725 / 3600) = 1, minutes are floor(125 / 60) = 2, and seconds are 125 %
                // 60 = 5.
                int shutdownTime = int.Parse(CurrentPackage["ShutdownTime"].ToString());
                double secsSD = shutdownTime % 3600d % 60d;
                double minsSD = System.Math.Floor(shutdownTime % 3600d / 60d);
                double hoursSD = System.Math.Floor(shutdownTime / 3600d);

                // The two boxes share a class and a name. Value 1 is Shutdown and value 2 is
                // Reboot, matching the ShutdownOption values checked next.
                writer.Write("\r\n                    <div id=\"shutdownOptions\">\r\n                        <input id=\"shutdownChk\" class=\"shutdownOption\" type=\"checkbox\" name=\"shutdownOption\" value=\"1\" style=\"margin: 0px; vertical-align: middle;\" ");
                if (int.Parse(CurrentPackage["ShutdownOption"].ToString()) == 1) { Response.Write("checked"); }
                writer.Write("/> <label for=\"shutdownChk\" style=\"vertical-align: middle;\">Shutdown</label>\r\n                        <input id=\"rebootChk\" class=\"shutdownOption\" type=\"checkbox\" name=\"shutdownOption\" value=\"2\" style=\"margin: 0px; vertical-align: middle;\" ");
                if (int.Parse(CurrentPackage["ShutdownOption"].ToString()) == 2) { Response.Write("checked"); }
                writer.Write("/> <label for=\"rebootChk\" style=\"vertical-align: middle;\">Reboot</label>\r\n                    </div>\r\n                    <span>\r\n                        <input class=\"spinner shutdownSpinner\" id=\"shutdownSecSpn\" min=\"0\" value=\"");
                // The doubles hold whole numbers, so they are written without a decimal part, for
                // example 5.
                writer.Write(HttpUtility.HtmlEncode((object)secsSD));
                writer.Write("\"/>\r\n                        <span>Seconds</span>\r\n                    </span>\r\n                    <span class=\"smallLeftMargin\">\r\n                        <input class=\"spinner shutdownSpinner\" id=\"shutdownMinSpn\" min=\"0\" value=\"");
                writer.Write(HttpUtility.HtmlEncode((object)minsSD));
                writer.Write("\"/>\r\n                        <span>Minutes</span>\r\n                    </span>\r\n                    <span class=\"smallLeftMargin\">\r\n                        <input class=\"spinner shutdownSpinner\" id=\"shutdownHourSpn\" min=\"0\" value=\"");
                writer.Write(HttpUtility.HtmlEncode((object)hoursSD));
                writer.Write("\"/>\r\n                        <span>Hours</span>\r\n                    </span>\r\n            </td>\r\n        </tr>\r\n        <tr>\r\n            <td class=\"bold\">Max. Duration</td>\r\n            <td>");

                // The timeout is split into minutes and hours only, so leftover seconds are not
                // shown. For example, 5430 shows 1 hour and 30 minutes. The value must fit an int
                // because it is parsed with int.Parse.
                Int64 timeout = int.Parse(CurrentPackage["Timeout"].ToString());
                double mins = System.Math.Floor(timeout % 3600d / 60d);
                double hours = System.Math.Floor((double)timeout / 3600);

                writer.Write("\r\n                <span>\r\n                    <input class=\"spinner timeoutSpinner\" id=\"timeoutMinSpn\" name=\"timeOutMins\" min=\"0\" value=\"");
                writer.Write(HttpUtility.HtmlEncode((object)mins));
                writer.Write("\"/>\r\n                    <span>Minutes</span>    \r\n                </span>\r\n                <span class=\"smallLeftMargin\">    \r\n                    <input class=\"spinner timeoutSpinner\" id=\"timeoutHourSpn\" name=\"timeOutHours\" min=\"0\" value=\"");
                writer.Write(HttpUtility.HtmlEncode((object)hours));
                writer.Write("\"/>\r\n                    <span>Hours</span>\r\n                </span> \r\n                <img class=\"infoIcon\" src=\"");
                writer.Write(HttpUtility.HtmlEncode(ResolveUrl("~/")));
                writer.Write("images/info.png\" title=\"The deployment stops when it runs longer.\"/>\r\n            </td>\r\n        </tr>\r\n        <tr>\r\n            <td><label for=\"rescanChk\">Rescan</label></td>\r\n            <td><input type=\"checkbox\" id=\"rescanChk\" value=\"true\" ");
                // Rescan and Enabled must hold booleans. The checked attribute is written when
                // they are true.
                if ((bool)CurrentPackage["Rescan"]) { Response.Write("checked"); }
                writer.Write("/></td>\r\n        </tr>\r\n        <tr>\r\n            <td><label for=\"enabledCheck\">Enabled</label></td>\r\n            <td><input type=\"checkbox\" id=\"enabledCheck\" value=\"true\" ");
                if ((bool)CurrentPackage["Enabled"]) { Response.Write("checked"); }
                writer.Write("/></td>\r\n        </tr>\r\n        <tr>\r\n            <td class=\"bold\">Run Mode</td>\r\n            <td>\r\n                <input type=\"radio\" name=\"RunMode\" id=\"runModeSelect\" value=\"-1\" ");
                // RunMode is compared as text. The values -1, 1, 2 and 3 each check one radio
                // button; any other value leaves all four unchecked.
                writer.Write(HttpUtility.HtmlEncode(CurrentPackage["RunMode"].ToString() == "-1" ? "checked" : ""));
                writer.Write("/> <label for=\"runModeSelect\">Select On Deployment</label>\r\n                <input type=\"radio\" name=\"RunMode\" id=\"runModeSystem\" value=\"1\" ");
                writer.Write(HttpUtility.HtmlEncode(CurrentPackage["RunMode"].ToString() == "1" ? "checked" : ""));
                writer.Write("/> <label for=\"runModeSystem\">System Account</label>\r\n                <input type=\"radio\" name=\"RunMode\" id=\"runModeCredentials\" value=\"2\" ");
                writer.Write(HttpUtility.HtmlEncode(CurrentPackage["RunMode"].ToString() == "2" ? "checked" : ""));
                writer.Write("/> <label for=\"runModeCredentials\">Scanning Credentials</label>\r\n                <input type=\"radio\" name=\"RunMode\" id=\"runModeLoggedOn\" value=\"3\" ");
                writer.Write(HttpUtility.HtmlEncode(CurrentPackage["RunMode"].ToString() == "3" ? "checked" : ""));
                writer.Write("/> <label for=\"runModeLoggedOn\">Currently Logged On</label>\r\n            </td>\r\n        </tr>\r\n    </table>\r\n    <table>\r\n        <tr>\r\n            <td style=\"padding: 0px 20px 0px 0px; vertical-align: top\"><span>Created By</span></td>\r\n            <td style=\"padding: 0px 20px 0px 0px; vertical-align: top\"><span class=\"italic\">");
                writer.Write(HttpUtility.HtmlEncode(CurrentPackage["Createdby"].ToString()));
                writer.Write("</span></td>\r\n            <td style=\"padding: 0px 20px 0px 0px; vertical-align: top\"><span style=\"margin-left:20px;\">Last Changed By</span></td>\r\n            <td style=\"padding: 0px 20px 0px 0px; vertical-align: top\"><span class=\"italic\">");
                // An empty ChangedBy, which includes a database null turned into empty text, shows
                // Not Changed.
                if (CurrentPackage["ChangedBy"].ToString() != "") { Response.Write(HttpUtility.HtmlEncode(CurrentPackage["ChangedBy"])); } else { Response.Write("Not Changed"); }
                writer.Write("</span></td>\r\n        </tr>\r\n        <tr>\r\n            <td style=\"padding: 0px 20px 0px 0px\"><span>Creation Date</span></td>\r\n            <td style=\"padding: 0px 20px 0px 0px\"><span class=\"italic\">");
                // Created must hold a DateTime. It is formatted with the current user's
                // DateTimeFormat.
                writer.Write(HttpUtility.HtmlEncode(((DateTime)CurrentPackage["Created"]).ToString(GARTATRO.User.Current().DateTimeFormat)));
                writer.Write("</span></td>\r\n            <td><span style=\"margin-left:20px; padding-right: 20px !important\">Change Date</span></td>\r\n            <td><span class=\"italic\">");
                // Lastchanged is tested through its text first, so a null value shows Not Changed
                // instead of reaching the DateTime cast.
                if (CurrentPackage["Lastchanged"].ToString() != "") { Response.Write(((DateTime)CurrentPackage["Lastchanged"]).ToString(GARTATRO.User.Current().DateTimeFormat)); } else { Response.Write("Not Changed"); }
                writer.Write("</span></td>\r\n        </tr>\r\n    </table>\r\n    </div>\r\n</div>\r\n");
                writer.Write("\r\n");
            }
            else if (Request["action"] == "LoadImportPackage" && !IsPostBack)
            {
                // Import dialog, written only on the first request. The form is multipart, so the
                // chosen file is sent, and ajaxSubmit expects a JSON answer. On success, the page
                // reloads with packageID set to the fourth value of the first added row. The
                // package list branch above reads that value to select the imported package.
                writer.Write("\r\n<script type=\"text/javascript\">\r\n    $(document).ready(function () {\r\n        // the package's file (ExportPackage's XML) uploaded; the list then opens the imported package\r\n        $(\"#importPackageBtn\").click(function () {\r\n            $(\"#importPackageFrm\").ajaxSubmit({\r\n                dataType: \"json\",\r\n                success: function (answer) {\r\n                    if (answer.Error) CustomAlert(answer.Emsg, \"Error\", \"error\");\r\n                    else window.location.href = \"?packageID=\" + answer.AddedRows[0][3];\r\n                }\r\n            });\r\n            return false;\r\n        });\r\n    });\r\n</script>\r\n<div id=\"ImportDialogContent\" class=\"smallGeneralMargin\" style=\"font-size:12px;\">\r\n<form id=\"importPackageFrm\" method=\"post\" enctype=\"multipart/form-data\" action=\"");
                writer.Write(HttpUtility.HtmlEncode(ResolveUrl("~/")));
                // The file field is named XML and the file picker offers .xml files.
                writer.Write("deployment/DeploymentActions.aspx?action=importPackage\">\r\n    <input type=\"file\" name=\"XML\" accept=\".xml\" />\r\n    <input type=\"button\" id=\"importPackageBtn\" value=\"Import\" />\r\n</form>\r\n</div>\r\n");
            }
        }
    }
}
