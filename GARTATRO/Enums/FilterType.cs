/*
 * Lists the ticket attributes and views a filter can refer to, with a display label on each held
 * in DescriptionAttribute. Values run without gaps from 0 to 36. The labels are user-facing
 * wording and often rename the member, so code that shows a label and code that switches on the
 * member see different words.
 */
namespace GARTATRO.Enums {

    /// <summary>
    /// The values are explicit ints 0 to 36 with no gaps. A cast from any int in that range lands
    /// on exactly one member.
    /// </summary>
    public enum FilterType : int {

        [System.ComponentModel.Description("State")]
        State = 0,

        [System.ComponentModel.Description("Type")]
        Type = 1,

        [System.ComponentModel.Description("Priority")]
        Priority = 2,

        [System.ComponentModel.Description("Agent team")]
        Team = 3,

        [System.ComponentModel.Description("Source")]
        Source = 4,

        /// <summary>
        /// The member is Client but its label reads "User". Likewise Team shows as "Agent team".
        /// </summary>
        [System.ComponentModel.Description("User")]
        Client = 5,

        [System.ComponentModel.Description("Agent")]
        Agent = 6,

        [System.ComponentModel.Description("Custom field")]
        CustomField = 7,

        [System.ComponentModel.Description("Shown custom field")]
        ShownCustomField = 8,

        /// <summary>
        /// LastchangedDate and DateCreated (9, 10) each have a "short" twin at 19 and 20 whose
        /// label adds "short". The pairs are not adjacent in value.
        /// </summary>
        [System.ComponentModel.Description("Changed")]
        LastchangedDate = 9,

        [System.ComponentModel.Description("Created")]
        DateCreated = 10,

        [System.ComponentModel.Description("SLA")]
        SLA = 11,

        [System.ComponentModel.Description("Assets")]
        Assets = 12,

        [System.ComponentModel.Description("Metro image")]
        MetroUsersImage = 13,

        [System.ComponentModel.Description("User image")]
        UserImage = 14,

        [System.ComponentModel.Description("Agent image")]
        AgentImage = 15,

        [System.ComponentModel.Description("Personal")]
        Personal = 16,

        /// <summary>
        /// TicketDetails is labelled "Description", not with its own name.
        /// </summary>
        [System.ComponentModel.Description("Description")]
        TicketDetails = 17,

        [System.ComponentModel.Description("Follow up")]
        FollowUp = 18,

        [System.ComponentModel.Description("Changed short")]
        LastchangedDateShort = 19,

        [System.ComponentModel.Description("Created short")]
        DateCreatedShort = 20,

        [System.ComponentModel.Description("CC users")]
        CCusers = 21,

        [System.ComponentModel.Description("Last editor")]
        LastEditor = 22,

        [System.ComponentModel.Description("Notes")]
        Notes = 23,

        [System.ComponentModel.Description("Subject")]
        Subject = 24,

        [System.ComponentModel.Description("Created after")]
        CreatedAfter = 25,

        [System.ComponentModel.Description("Created before")]
        CreatedBefore = 26,

        [System.ComponentModel.Description("Inbox")]
        Inbox = 27,

        [System.ComponentModel.Description("Spam")]
        Spam = 28,

        [System.ComponentModel.Description("Trash")]
        Trash = 29,

        [System.ComponentModel.Description("Unassigned")]
        Unassigned = 30,

        [System.ComponentModel.Description("SLA over time")]
        SLAOverTime = 31,

        [System.ComponentModel.Description("Agents")]
        Agents = 32,

        [System.ComponentModel.Description("Subscribed")]
        Subscribed = 33,

        [System.ComponentModel.Description("Label")]
        Label = 34,

        [System.ComponentModel.Description("Watcher")]
        Watcher = 35,

        /// <summary>
        /// Category, 36, is the highest value and the last member.
        /// </summary>
        [System.ComponentModel.Description("Category")]
        Category = 36
    }
}
