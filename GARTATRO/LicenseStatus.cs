/*
 * Int-backed key states 0 to 3; InvalidKey, at 0, is the default.
 */
namespace GARTATRO {
    public enum LicenseStatus : int {
        
        InvalidKey = 0,
        
        ValidKey = 1,
        
        ExpiredKey = 2,
        
        Banned = 3,
    }
}
