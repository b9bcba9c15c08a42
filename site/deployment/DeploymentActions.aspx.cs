/*
 * Backs the deployment actions page: on each load it checks the current user against the
 * Deployment permission, then has CF.DeploymentActions.Load assign every public field through ref
 * arguments.
 */
using System;
using System.Collections.Generic;
using System.Data;
using GARTATRO;
using CF = GARTATRO.CF;

public partial class Deployment_DeploymentActions : NoViewStatePage
{
    public DataTable stepTypes;
    public DataTable packages;
    public DataTable steps;
    public DataTable StepConditions;
    public DataRow CurrentPackage;
    public DataRow CurrentStep;
    public DataTable ConditionTypes;
    public Dictionary<int, DataTable> ConditionNames;
    public DataTable Software;
    public DataTable ScanServers;
    public int licensedAssets;
    public List<String> oss;

    protected void Page_Load(object sender, EventArgs e)
    {
        // The role check runs ahead of the Load call.
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.Deployment);

        // Fields passed by ref can be assigned by the callee; before this call the tables, rows,
        // dictionary and list are null and licensedAssets is 0.
        CF.DeploymentActions.Load(
            ref stepTypes,
            ref packages,
            ref steps,
            ref StepConditions,
            ref CurrentStep,
            ref CurrentPackage,
            ref ConditionTypes,
            ref ConditionNames,
            ref Software,
            ref ScanServers,
            ref licensedAssets,
            ref oss
        );
    }
}
