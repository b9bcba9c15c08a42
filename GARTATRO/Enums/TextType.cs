/*
 * Int-backed text kinds from -1 to 5, each with Description text matching its name.
 */
namespace GARTATRO.Enums {
    
    
    public enum TextType : int {
        
        /// <summary>
        /// Undefined is -1, not 0, so a default-initialised value reads as Note rather than
        /// Undefined.
        /// </summary>
        [System.ComponentModel.Description("Undefined")]
        Undefined = -1,
        
        [System.ComponentModel.Description("Note")]
        Note = 0,
        
        [System.ComponentModel.Description("Footer")]
        Footer = 1,
        
        [System.ComponentModel.Description("GlobalFooter")]
        GlobalFooter = 2,
        
        [System.ComponentModel.Description("EmailTemplate")]
        EmailTemplate = 3,
        
        [System.ComponentModel.Description("Template")]
        Template = 4,
        
        [System.ComponentModel.Description("Knowledgebase")]
        Knowledgebase = 5,
    }
}
