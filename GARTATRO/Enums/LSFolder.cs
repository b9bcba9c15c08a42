/*
 * Maps each folder to a relative path, held in its description, with leading and trailing
 * backslashes so it can sit between a base directory and a file name.
 */
namespace GARTATRO.Enums {
    
    
    /// <summary>
    /// The values start at 1, so default(LSFolder), which is 0, names no folder.
    /// </summary>
    public enum LSFolder : int {
        
        [System.ComponentModel.Description("\\helpdesk\\files\\")]
        HelpdeskFiles = 1,
        
        [System.ComponentModel.Description("\\helpdesk\\templatefiles\\")]
        HelpdeskTemplateFiles = 2,
        
        [System.ComponentModel.Description("\\Knowledgebase\\kbfiles\\")]
        KbFiles = 3,
        
        [System.ComponentModel.Description("\\helpdesk\\logo\\")]
        HelpdeskLogo = 4,
        
        [System.ComponentModel.Description("\\DOCS\\Licenses\\")] // as LicenseActions.AddDoc writes it (Linux: case counts)
        LicenseDocs = 5,
    }
}
