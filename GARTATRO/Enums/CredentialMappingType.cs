/*
 * Int-backed kinds of target a credential can be mapped to, each labelled by a Description
 * attribute.
 */
namespace GARTATRO.Enums {
    
    
    public enum CredentialMappingType : int {
        
        /// <summary>
        /// Numbering starts at 1, so the default value 0 names no member.
        /// </summary>
        [System.ComponentModel.Description("IP Address")]
        IPAddress = 1,
        
        [System.ComponentModel.Description("IP Range")]
        IPRange = 2,
        
        [System.ComponentModel.Description("Windows Computer")]
        WindowsComputer = 3,
        
        [System.ComponentModel.Description("Workgroup or Domain")]
        WorkgroupOrDomain = 4,
    }
}
