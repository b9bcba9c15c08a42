namespace GARTATRO.Enums {
    
    /// What the ticket list shows when hovering a ticket (htblsetup.ticketshover): 0 the ticket description,
    /// 1 the last public note, 2 the last internal note.
    public enum TicketPage : int {
        
        AgentPage = 1,
        
        PublicPage = 2,
    }
}
