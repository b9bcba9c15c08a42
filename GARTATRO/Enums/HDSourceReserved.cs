namespace GARTATRO.Enums {
    
    // The ticket sources a fresh install holds that can't be deleted nor chosen as a deleted source's replacement
    // (GARTATRO.CF.TicketContentActions.DelSource refuses 2 and 3).
    public enum HDSourceReserved : int {
        
        EMAIL = 2,
        
        MANUALLY = 3,
    }
}
