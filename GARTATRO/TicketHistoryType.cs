namespace GARTATRO
{
    /// <summary>
    /// The ticket history types that WebUtils turns into notifications: the htblhistory.typeid values of Enums.HistoryType, by their notification names.
    /// </summary>
    public enum TicketHistoryType : int
    {
        TicketStateChanged = (int)Enums.HistoryType.StatusChanged,
        CustomisationChangedType = (int)Enums.HistoryType.TypeChanged,
        PriorityChangedType = (int)Enums.HistoryType.PriorityChanged,
        TeamUnassignedType = (int)Enums.HistoryType.TeamChanged,
        AgentAssigned = (int)Enums.HistoryType.AgentAssigned,
        TicketStateChangedFromMailbox = (int)Enums.HistoryType.NoteAddedAndStateChanged,
        UnassignedTicketType = (int)Enums.HistoryType.Unassigned,
        TransferredLocked = (int)Enums.HistoryType.AgentTransferClient,
        TransferredType = (int)Enums.HistoryType.AgentTransferAgent,
        QualifierChanged = (int)Enums.HistoryType.InternalNoteAddedAndStateChanged
    }
}
