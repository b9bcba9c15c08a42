/*
 * Backs the deployment schedule page in the same way as the actions page: each load checks the
 * Deployment permission, then CF.DeploymentSchedules.Load assigns the schedule, configuration,
 * package, asset, report, execution and scanning-server fields through ref arguments.
 */
using System;
using System.Collections.Generic;
using System.Data;
using GARTATRO;
using CF = GARTATRO.CF;

public partial class deployment_ScheduleActions : NoViewStatePage
{
    public DataTable Schedules;
    public DataRow CurrentSchedule;  

    public DataTable Configs;
    public DataRow CurrentConfig;

    public DataTable Packages;
    public DataTable AssetGroups;
    public DataTable Reports;
    public DataTable Assets;
    public DataTable SelectedAsset;
    public Dictionary<int, List<String>> SelectedAssets;

    public DataRow Settings;
    public Dictionary<String, DateTime> Executions;
    public Dictionary<String, DateTime> Execution;

    public DataTable ScanningServers;

    public int licensedAssets;

    protected void Page_Load(object sender, EventArgs e)
    {
        
        // The permission check comes before any data is loaded.
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.Deployment);

        // Arguments bind by position, so their order must follow the callee's parameters, and
        // CurrentSchedule comes after Configs here rather than in declaration order.
        CF.DeploymentSchedules.Load(
            ref Schedules,
            ref Configs,
            ref CurrentSchedule,
            ref CurrentConfig,
            ref Packages,
            ref AssetGroups,
            ref Reports,
            ref Assets,
            ref SelectedAsset, ref SelectedAssets,
            ref Settings,
            ref Executions,
            ref Execution,
            ref ScanningServers,
            ref licensedAssets
        );
    }
}
