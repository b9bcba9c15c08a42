/*
 * Int-backed repeat periods, daily to yearly, numbered 1 to 4.
 */
namespace GARTATRO.Enums {
    
    
    public enum Period : int {
        
        Daily = 1,
        
        Weekly = 2,
        
        Monthly = 3,
        
        Yearly = 4,
    }
}
