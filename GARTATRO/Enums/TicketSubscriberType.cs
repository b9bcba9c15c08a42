namespace GARTATRO.Enums {
    
    /// The kind of a ticket subscriber (htblticketsubscribers.type): 1, the agent the ticket is or was assigned to,
    /// kept as subscriber when tickets are merged.
    public enum TicketSubscriberType : int {
        
        Agent = 1,
    }
}
