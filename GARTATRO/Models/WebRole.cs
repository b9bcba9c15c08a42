/*
 * Pairs a role id and name with a permission list and a list of member strings. Clone hands the
 * same two List instances to the new role, so adding a permission to the clone also adds it to
 * this role.
 */
using System.Collections.Generic;
using GARTATRO.Enums;

namespace GARTATRO.Models
{
    public class WebRole
    {
        public WebRole(int roleid, string name, List<Permission> permissions, List<string> members)
        {
            this.RoleID = roleid;
            this.Name = name;
            this.Permissions = permissions;
            this.Members = members;
        }

        public int RoleID { get; set; }

        public string Name { get; set; }

        public List<Permission> Permissions { get; set; }

        public List<string> Members { get; set; }

        public WebRole Clone()
        {
            WebRole wClone = new WebRole(RoleID, Name, Permissions, Members);
            return wClone;
        }
    }
}
