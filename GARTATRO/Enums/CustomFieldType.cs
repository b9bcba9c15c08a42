/*
 * Int-backed field input kinds, numbered 0 to 12 without gaps, each paired with Description text
 * that reads as a display label.
 */
namespace GARTATRO.Enums {
    
    
    public enum CustomFieldType : int {
        
        /// <summary>
        /// Textbox is 0, so an unset or default-initialised value of this type reads as Textbox.
        /// </summary>
        [System.ComponentModel.Description("Textbox")]
        Textbox = 0,
        
        [System.ComponentModel.Description("Textarea")]
        Textarea = 1,
        
        [System.ComponentModel.Description("Date")]
        Date = 2,
        
        [System.ComponentModel.Description("Checkbox")]
        Checkbox = 3,
        
        [System.ComponentModel.Description("Combobox")]
        Combobox = 4,
        
        [System.ComponentModel.Description("Radiobuttons")]
        Radiobuttons = 5,
        
        [System.ComponentModel.Description("Hyperlink")]
        Hyperlink = 6,
        
        [System.ComponentModel.Description("Currency")]
        Currency = 7,
        
        [System.ComponentModel.Description("Numeric")]
        Numeric = 8,
        
        [System.ComponentModel.Description("Time")]
        Time = 9,
        
        /// <summary>
        /// The Description text Color Combobox has a space the member name lacks, so label and name
        /// differ.
        /// </summary>
        [System.ComponentModel.Description("Color Combobox")]
        ColorCombobox = 10,
        
        [System.ComponentModel.Description("DateTime")]
        DateTime = 11,

        /// <summary>
        /// MultiSelect is the last member and has no trailing comma, so adding a member after it
        /// needs one.
        /// </summary>
        [System.ComponentModel.Description("Multi Select")]
        MultiSelect = 12
    }
}
