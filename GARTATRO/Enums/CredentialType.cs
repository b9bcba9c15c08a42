/*
 * Int-backed credential kinds numbered 1 to 6, each with Description attribute text.
 */
namespace GARTATRO.Enums {
    
    
    public enum CredentialType : int {
        
        [System.ComponentModel.Description("Windows")]
        Windows = 1,
        
        [System.ComponentModel.Description("SNMP")]
        SNMP = 2,
        
        [System.ComponentModel.Description("SSH")]
        SSH = 3,
        
        [System.ComponentModel.Description("VMware")]
        VMware = 4,
        
        /// <summary>
        /// The Description text SNMP(v3) differs from the member name SNMPv3, so code reading
        /// labels gets the parenthesised form.
        /// </summary>
        [System.ComponentModel.Description("SNMP(v3)")]
        SNMPv3 = 5,
        
        [System.ComponentModel.Description("SSHCertificate")]
        SSHCertificate = 6,
    }
}
