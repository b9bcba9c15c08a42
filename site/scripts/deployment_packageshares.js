// ~/scripts/deployment_packageshares.js, the script of the deployment's Security Options page (~/deployment/PackageShares.aspx),
// which no file of the first commit holds (lost): written plainly, joining the page's controls to their actions.
$(function () {
    // the default share's Edit: its dialog (PackageShareActions.aspx?action=editshare), the page shown again after the save
    $("#editDefaultShare").click(function () {
        StandardDialog("PackageShareActions.aspx?action=editshare", "Default Package Share", function (data) {
            var answer = $.parseJSON(data);
            if (answer.Error) CustomAlert(answer.Emsg, "Error", "error");
            else location.reload();
        }, "Save");
        return false;
    });

    // the default run mode (DeploymentActions.aspx?action=changerunmode)
    $("input[name=defaultRunType]").change(function () {
        $.get("DeploymentActions.aspx", { action: "changerunmode", runMode: this.value });
    });

    // an IP range location's delete link: asked, then deleted as on the asset groups page (AssetgroupsActions.aspx?action=deliplocation)
    $("#iprangelocations").on("click", "a.table-action-deletelink", function () {
        var row = $(this).closest("tr"), location = row.find("td[axis=IPLocation]").text();
        CustomConfirm("Delete IP range location '" + htmlEncode(location) + "'?", function (ok) {
            if (ok) $.get("../configuration/Assetgroups/AssetgroupsActions.aspx", { action: "deliplocation", IPLocation: location }, function (data) {
                var answer = $.parseJSON(data);
                if (answer.Error) CustomAlert(answer.Emsg, "Error", "error");
                else row.remove();
            });
        });
        return false;
    });
});
