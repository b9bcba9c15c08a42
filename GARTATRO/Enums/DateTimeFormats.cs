/*
 * Int-backed format choices numbered 0 to 6, with no Description attributes.
 */
namespace GARTATRO.Enums {
    
    
    public enum DateTimeFormats : int {
        
        Date = 0,

        ShortDateTime = 1,

        DateTime = 2,

        LongDateTime = 3,

        ShortTime = 4,

        Time = 5,


        LongTime = 6
    }
}
