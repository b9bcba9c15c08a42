/*
 * Int-backed license kinds numbered 0 to 9; Freeware, at 0, is the default value of the type.
 */
namespace GARTATRO {
    public enum LicenseType : int {
        
        Freeware = 0,
        
        Trial = 1,
        
        Standard = 2,
        
        Professional = 3,
        
        Premium = 4,
        
        Consultant = 5,
        
        Enterprise = 6,
        
        NetworkSupport = 7,
        
        Ultimate = 8,
        
        Corporate = 9,
    }
}
