namespace GARTATRO.Enums {
    
    /// The fixed columns a ticket list can show, written into the shown-column ids as "1" + value, the scheme of FilterType:
    /// Status, Category, Priority, Team and Assets are FilterType.State, Type, Priority, Team and Assets; the others have
    /// no column of their own in this version (no FilterType member), the ticket row shows nothing for them.
    public enum KnownTicketCustomFields : int {
        
        Status = 0,
        
        Category = 1,
        
        Priority = 2,
        
        Team = 3,
        
        Assets = 12,
        
        Category1 = 40,
        
        Category2 = 41,
        
        Category3 = 42,
        
        Attachments = 43,
        
        CompanyName = 44,
        
        Tags = 45,
    }
}
