/*
 * Int codes 0 to 12 naming translatable attributes, without Description attributes; ReplacementID
 * is 0 and the default.
 */
namespace GARTATRO.Enums {
    
    
    public enum TranslationAttribute : int {
        ReplacementID = 0,
        Color = 1,
        Icon = 2,
        TicketTypes = 3,
        Title = 4,
        Name = 5,
        Email = 6,
        Image = 7,
        UserName = 8,
        UserDomain = 9,
        LabelText = 10,
        UserID = 11,
        Active = 12,
    }
}
