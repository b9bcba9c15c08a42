/*
 * Int-backed hover kinds 0 to 4, with Error set apart at 99.
 */
namespace GARTATRO.Enums {
    
    
    public enum HoverType : int {
        
        Asset = 0,
        
        User = 1,
        
        HelpdeskUser = 2,
        
        Ticket = 3,
        
        Event = 4,
        
        Error = 99,
    }
}
