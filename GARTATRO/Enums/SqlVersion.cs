/*
 * Single member Sql2008 with value 10 and Description SQL2008.
 */
namespace GARTATRO.Enums {
    using System.ComponentModel;
    
    
    public enum SqlVersion : int {
        
        [Description("SQL2008")]
        Sql2008 = 10,
    }
}
