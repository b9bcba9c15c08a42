/*
 * Int codes 0 to 21 naming history items, without Description attributes.
 */
namespace GARTATRO.Enums {
    
    
    public enum HistoryItem : int {
        TypeID = 0,
        UserID = 1,
        TicketID = 2,
        Action = 3,
        Status = 4,
        TicketStateID = 5,
        TicketTypeID = 6,
        Priority = 7,
        TeamID = 8,
        AgentID = 9,
        AssetID = 10,
        ScheduleID = 11,
        NoteID = 12,
        FieldID = 13,
        RuleID = 14,
        /// <summary>
        /// UserID2, UserID3 and AgentID2 are codes separate from UserID and AgentID, at 15, 16 and
        /// 17.
        /// </summary>
        UserID2 = 15,
        UserID3 = 16,
        AgentID2 = 17,
        Type = 18,
        NewValue = 19,
        Date = 20,
        LuceneAdded = 21,
    }
}
