namespace GARTATRO.Enums {
    
    /// The kind of a ticket note (htblnotes.notetype): 1 public, 2 internal (3 is the ticket description).
    public enum NoteType : int {
        
        Public = 1,
        
        Private = 2,
    }
}
