/*
 * Int-backed condition kinds 1 to 4: file, registry, OS architecture and OS.
 */
namespace GARTATRO.Enums {
    
    
    public enum DeploymentConditionType : int {
        
        File = 1,
        
        Registry = 2,
        
        OSArchitecture = 3,
        
        OS = 4,
    }
}
