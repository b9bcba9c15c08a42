/*
 * Int-backed attachment origins 0 to 4, each Description matching its member name; FileCollection
 * at 0 is the default value.
 */
namespace GARTATRO.Enums {
    
    
    public enum TextAttachments : int {
        
        [System.ComponentModel.Description("FileCollection")]
        FileCollection = 0,
        
        [System.ComponentModel.Description("Inline")]
        Inline = 1,
        
        [System.ComponentModel.Description("Dragged")]
        Dragged = 2,
        
        [System.ComponentModel.Description("Template")]
        Template = 3,
        
        [System.ComponentModel.Description("FromOtherNote")]
        FromOtherNote = 4,
    }
}
