/*
 * Int-backed access levels from None at -1 to 4; ClientAccess, at 0, is the default.
 */
namespace GARTATRO.Enums {
    
    
    public enum TicketAccessType : int {
        
        None = -1,
        
        ClientAccess = 0,
        
        AgentAccess = 1,
        
        AgentInternalOnly = 2,
        
        AgentViewOnly = 3,
        
        ClientAndAgentInternalOnly = 4,
    }
}
