/*
 * Int-backed scan target kinds 1 to 11 without Description attributes; Eventlog variants follow at
 * 10 and 11.
 */
namespace GARTATRO.Enums {
    
    
    public enum ScanningTargetType : int {
        
        ADDomain = 1,
        
        Workgroup = 2,
        
        IPRange = 3,
        
        AssetGroup = 4,
        
        AssetType = 5,
        
        Report = 6,
        
        WindowsComputer = 7,
        
        ADComputerPath = 8,
        
        ADUserOrGroupPath = 9,
        
        WindowsComputerEventlog = 10,
        
        ADPathEventlog = 11,
    }
}
