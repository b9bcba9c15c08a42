namespace GARTATRO.Enums {
    
    /// The status of a ticket history item (htblhistory.status): 1 new (still to be notified/mailed), 0 old (nothing to send).
    public enum HistoryItemStatus : int {
        
        Old = 0,
        
        New = 1,
    }
}
