/*
 * Checks the EditConfiguration permission, then loads the helpdesk setup data into public fields,
 * and turns boolean strings into a checkbox attribute.
 */
using System;
using System.Data;
using System.Web;
using GARTATRO.Models;

public partial class configuration_HelpdeskSetup_Default : GARTATRO.NoViewStatePage
{
    public DataTable DsPriorities;
    public DataRow DsSetup;
    public DataTable DsAgentExclusions;
    public DataTable DsOtherExclusions;
    public System.Collections.Generic.Dictionary<int, EventType> DicEventTypes;
    public DataTable DsTicketTypes;
    public DataTable DsShownClientRelations;
    public DataTable DsSLAs;
    public DataRow businesshours;
    
    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.EditConfiguration);

        // One call fills every field by reference, so they stay null until Page_Load reaches this
        // point.
        GARTATRO.WS.HelpdeskSetup.Load(ref this.DsPriorities, ref this.DsSetup, ref this.DsAgentExclusions, ref this.DsOtherExclusions,
                                 ref this.DicEventTypes, ref this.DsTicketTypes, ref this.DsShownClientRelations,
                                 ref this.DsSLAs, ref businesshours);
    }

    public string ConvertChecked(string s)
    {
        bool ok = false;
        // TryParse leaves ok false for null, empty or unparsable input: "true" or "True" yields
        // the checked attribute, while "yes" yields an empty string.
        bool.TryParse(s, out ok);
        if (ok) return "checked='checked'";
        else return "";
    }
}
