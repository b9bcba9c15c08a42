/*
 * Int-backed reply kinds, each with Description text giving the trigger and, in parentheses, the
 * recipient; Undefined at 0 is also the default.
 */
namespace GARTATRO.Enums {
    
    
    public enum ReplyType : int {
        
        [System.ComponentModel.Description("Undefined")]
        Undefined = 0,
        
        [System.ComponentModel.Description("Ticket creation (Sent to user)")]
        Creation = 1,
        
        /// <summary>
        /// The U and A suffixes separate the same trigger sent to the user from the one sent to the
        /// agent, as the Description texts show.
        /// </summary>
        [System.ComponentModel.Description("Agent assigned (sent to user)")]
        AgentAssignedU = 2,
        
        [System.ComponentModel.Description("Agent assigned / subscribed (sent to agent)")]
        AgentAssignedA = 3,
        
        /// <summary>
        /// Numbering jumps from 3 to 7; values 4 to 6 name no member, so casting them yields an
        /// unnamed value.
        /// </summary>
        [System.ComponentModel.Description("Ticket creation (sent to all agents of team, if unassigned)")]
        CreationSendToTeam = 7,
        
        [System.ComponentModel.Description("Team change (sent to all agents of team, if unassigned)")]
        TeamChanged = 8,
        
        [System.ComponentModel.Description("State change (sent to user)")]
        StateChangedU = 9,
        
        [System.ComponentModel.Description("State change (sent to agent)")]
        StateChangedA = 10,
        
        [System.ComponentModel.Description("Agent update (sent to user)")]
        AgentUpdateU = 11,
        
        [System.ComponentModel.Description("Agent update (sent to agent)")]
        AgentUpdateA = 12,
        
        [System.ComponentModel.Description("User update (sent to user)")]
        UserUpdateU = 13,
        
        [System.ComponentModel.Description("User update (sent to agent)")]
        UserUpdateA = 14,
    }
}
