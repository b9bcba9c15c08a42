/*
 * Int-backed default states 1 to 4, each with Description text; 0, the type's default, names no
 * member.
 */
namespace GARTATRO.Enums {
    
    
    public enum DefaultState : int {
        
        [System.ComponentModel.Description("Closed")]
        Closed = 1,
        
        [System.ComponentModel.Description("Open")]
        Open = 2,
        
        [System.ComponentModel.Description("In Progress")]
        InProgress = 3,
        
        [System.ComponentModel.Description("Awaiting Reply")]
        AwaitingReply = 4,
    }
}
