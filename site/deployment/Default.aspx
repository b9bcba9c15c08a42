<%@ Page Language="C#" MasterPageFile="~/deployment/Deployment.master" AutoEventWireup="true" Inherits="GARTATRO.NoViewStatePage" ResponseEncoding="utf-8" EnableViewState="false" EnableEventValidation="false" %>
<%-- The installer packages (~/deployment/, the master's "Installer Packages" link): stands in no file of the first commit. Its
     plainest markup: the package list that DeploymentActions.aspx?action=loadPackages renders, its script, and the package's details. --%>
<asp:Content ID="Content1" ContentPlaceHolderID="HeadContent" runat="Server">
    <title>Deployment | Installer Packages</title>
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="MainContent" runat="Server">
    <style type="text/css">
        #packageTbl .dummy { display: none; }
        #packageTbl tr.selectedrow td { background-color: #dbe9f7; }
    </style>
    <script type="text/javascript">
        // The package list's own script (the product's jquery.dataTables.Tomextensions.js is lost), written plainly around the list
        // that loadPackages renders: a row's click selects it and loads its details; New Package opens the addPackage form as a
        // dialog, and a row's copy link asks for duplicatePackage: each answer's row (enabled, "", name, ID, "") is added from the
        // list's template row and handed to the list's rowadded handler; a delete link asks, then deletes through delPackage (or
        // cascadePackage, where the answer asks about the package's deployment configurations).
        var currentPackageID;
        function selectPackage(row) {
            $("#packageTbl tr.selectedrow").removeClass("selectedrow");
            currentPackageID = row.addClass("selectedrow").find("td[axis=packageID]").text();
            $("#packageDetails").load("DeploymentActions.aspx?action=getSteps&id=" + currentPackageID);
        }
        function packageAdded(data) {
            var answer = $.parseJSON(data);
            if (answer.Error) {
                CustomAlert(answer.Emsg, "Error", "error");
                return;
            }
            // one value a column: the icon's column shows the enabled state
            var aData = [answer.AddedRows[0][0]].concat(answer.AddedRows[0]);
            var template = $("#packageTbl tr.dummy");
            var row = template.clone().removeClass("dummy").attr("id", aData[4]).insertBefore(template);
            row.children("td").each(function (i) { $(this).html(aData[i]); });
            $("#packageTbl").trigger("rowadded", { nRow: row[0], aData: aData });
            selectPackage(row);
        }
        $(document).ready(function () {
            // each listed package's copy link, as the list's rowadded handler gives an added one (loadPackages writes only the delete link)
            $("#packageTbl tbody tr:not(.dummy)").each(function () {
                $("<a />", { href: "DeploymentActions.aspx?action=duplicatePackage&packageid=" + this.id, rel: "packageTbl" })
                    .append($("<img />", { src: "<%= GARTATRO.General.PathPrefix() %>images/copy.png", "class": "left icon2" })).prependTo($("td:last", this));
            });
            $("#packageTbl").on("click", "tbody tr", function (e) {
                if (!$(e.target).closest("a").length) selectPackage($(this));
            });
            $("#newPackageBtn").click(function () {
                StandardDialog(this.href, this.title, packageAdded, "Save");
                return false;
            });
            $("#packageTbl").on("click", "a[rel=packageTbl]", function () {
                $.get(this.href, packageAdded, "text");
                return false;
            });
            $("#packageTbl").on("click", "a[rel=delpackage]", function () {
                var row = $(this).closest("tr"), id = row.attr("id"), name = row.find("td[axis=packageName]").text();
                var deleted = function () {
                    if (row.hasClass("selectedrow")) $("#packageDetails").empty();
                    row.remove();
                };
                CustomConfirm("Delete package '" + htmlEncode(name) + "'?", function (ok) {
                    if (ok) $.get("DeploymentActions.aspx", { action: "delPackage", packageID: id, packagename: name }, function (data) {
                        var answer = $.parseJSON(data);
                        if (answer.ErrorType != "Cascade") deleted();
                        else CustomConfirm(answer.Emsg, function (ok) {
                            if (ok) $.get("DeploymentActions.aspx", { action: answer.Action, id: id }, deleted);
                        });
                    }, "text");
                });
                return false;
            });
        });
    </script>
    <div id="packages"><% Server.Execute(GARTATRO.General.PathPrefix() + "deployment/DeploymentActions.aspx?action=loadPackages" + (Request["packageID"] != null ? "&packageID=" + HttpUtility.UrlEncode(Request["packageID"]) : "")); %></div>
    <div id="packageDetails"></div>
</asp:Content>
