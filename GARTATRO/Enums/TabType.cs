/*
 * Int-backed tab kinds: Ticket is 1, Tickets 0, others negative down to -4.
 */
namespace GARTATRO.Enums {
    
    
    public enum TabType : int {
        
        Ticket = 1,

        Tickets = 0,

        Calendar = -1,

        Summary = -2,
        
        KnowledgeBase = -3,

        Dashboard = -4,
    }
}
