/*
 * Int-backed ticket origins 1 to 6; 0, the default, names none.
 */
namespace GARTATRO.Enums {
    
    
    public enum TicketSource : int {
        
        Website = 1,
        
        Email = 2,
        
        API = 3,
        
        Phone = 4,
        
        InPerson = 5,
        
        Custom = 6,
    }
}
