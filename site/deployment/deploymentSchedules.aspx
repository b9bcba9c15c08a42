<%@ Page Language="C#" MasterPageFile="~/deployment/Deployment.master" AutoEventWireup="true" Inherits="GARTATRO.NoViewStatePage" ResponseEncoding="utf-8" EnableViewState="false" EnableEventValidation="false" %>
<%-- Scheduled Deployments (~/deployment/deploymentSchedules.aspx, the master's "Scheduled Deployments" link): stands in no file of the
     first commit. Its plainest markup: the schedules and the deployment configurations that ScheduleActions.aspx lists
     (GARTATRO.CF.DeploymentSchedules), in the boxes their scripts reload (#scheduleBox; loadConfigs holds its own #configBox);
     Add Schedule opens the schedule dialog, after whose save the schedules are listed again (a refused save shows why). --%>
<asp:Content ID="Content1" ContentPlaceHolderID="HeadContent" runat="Server">
    <title>Deployment | Scheduled Deployments</title>
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="MainContent" runat="Server">
    <script type="text/javascript">
        // the schedule dialog's script calls it (its lost helper): checks the radio buttons given
        function setLinkedRadioButtons(buttons) {
            buttons.prop("checked", true);
        }
        $(document).on("click", "#scheduleBox a.AddForm", function () {
            StandardDialog(this.href, this.title, function (data) {
                var answer = $.parseJSON(data);
                if (answer.Error) CustomAlert(answer.Emsg, "Error", "error");
                else $("#scheduleBox").load("ScheduleActions.aspx?action=loadSchedules");
            }, "Save");
            return false;
        });
    </script>
    <div class="configbar">Schedules</div>
    <div id="scheduleBox"><% Server.Execute("ScheduleActions.aspx?action=loadSchedules"); %></div>
    <div class="configbar">Deployments</div>
    <% Server.Execute("ScheduleActions.aspx?action=loadConfigs"); %>
</asp:Content>
