/*
 * Int-backed kinds of event change record, numbered 0 to 13 without gaps, each with Description
 * text; Reminder takes 0, so it is also the default value.
 */
namespace GARTATRO.Enums {
    
    
    public enum EventInfoType : int {
        
        [System.ComponentModel.Description("Reminder")]
        Reminder = 0,
        
        /// <summary>
        /// Values 1 to 5 name whole-event steps such as creation, deletion and being added or
        /// removed, per their Description texts.
        /// </summary>
        [System.ComponentModel.Description("Event created")]
        Created = 1,
        
        [System.ComponentModel.Description("Added to event")]
        AddedToEvent = 2,
        
        [System.ComponentModel.Description("Date altered")]
        DateAltered = 3,
        
        [System.ComponentModel.Description("Removed from event")]
        RemovedFromEvent = 4,
        
        [System.ComponentModel.Description("Event deleted")]
        Deleted = 5,
        
        /// <summary>
        /// From 6 to 13 each member name begins with Altered while its Description puts the changed
        /// part first, for example Title altered for AlteredTitle.
        /// </summary>
        [System.ComponentModel.Description("Description altered")]
        AlteredDescription = 6,
        
        [System.ComponentModel.Description("Reminder altered")]
        AlteredReminder = 7,
        
        [System.ComponentModel.Description("Event type altered")]
        AlteredType = 8,
        
        [System.ComponentModel.Description("Altered agent access")]
        AlteredAccess = 9,
        
        [System.ComponentModel.Description("Altered agents linked to event")]
        AlteredAgents = 10,
        
        [System.ComponentModel.Description("Altered teams linked to event")]
        AlteredTeams = 11,
        
        [System.ComponentModel.Description("Title altered")]
        AlteredTitle = 12,
        
        [System.ComponentModel.Description("Owner altered")]
        AlteredOwner = 13,
    }
}
