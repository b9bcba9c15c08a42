namespace GARTATRO.Enums {
    
    /// Built-in ticket states (htblticketstates.ticketstateid): 1, closed (resolved).
    public enum TicketState : int {
        
        Resolved = 1,
    }
}
