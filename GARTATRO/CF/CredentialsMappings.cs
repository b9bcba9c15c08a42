/*
 * Loads one page of credential mappings for the current request into the caller's ref tuple,
 * reading paging, sorting and filter options from the request. Type filter "0" means unfiltered
 * paging. Otherwise the first 100 mappings of that type are loaded, whatever page was asked for.
 */
using GARTATRO.Controllers;
using GARTATRO.Enums;
using GARTATRO.Models;
using System;
using System.Collections.Generic;
using System.Web;

namespace GARTATRO.CF
{
    public class CredentialsMappings
    {
        public CredentialsMappings()
        {
        }

        static public void Load(object sender, EventArgs e, ref Tuple<int, Dictionary<string, CredentialMapping>> mappings)
        {
            HttpContext context = HttpContext.Current;
            string filter = context.Request["mappingtypefilter"] ?? "0";
            string searchfilter = context.Request["mappingtargetfilter"] ?? "";
            // Pages are 100 items wide, so page 2 starts at offset 200. Defaults are page 0, sort
            // 2 and ascending order.
            int offset = int.Parse(context.Request["page"] ?? "0");
            int sort = int.Parse(context.Request["mappingssort"] ?? "2");
            string order = context.Request["mappingsorder"] ?? "asc";
            if (filter != "0")
            {       //filter given indicates we are in filtermode
                // The filter value is cast to CredentialMappingType, so it must parse as an
                // integer.
                mappings = CredentialMappingsController.GetCachedCredentialMappings(0, 100, sort, order, searchfilter, (CredentialMappingType)int.Parse(filter));
            }
            else
            {       // no filter meanst standard mode, use offset
                mappings = CredentialMappingsController.GetCachedCredentialMappings(offset * 100, 100, sort, order, searchfilter, null);
            }
        }
    }
}
