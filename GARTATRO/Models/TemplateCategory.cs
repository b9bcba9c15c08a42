/*
 * A plain id-and-name pair for grouping templates; since both values are an int and a string, the
 * copy made by Clone shares nothing mutable with the original.
 */
using GARTATRO;

namespace GARTATRO.Models
{
    public class TemplateCategory
    {
        public TemplateCategory(int TemplateCatergoryID, string Name)
        {
            this.TemplateCatergoryID = TemplateCatergoryID;
            this.Name = Name;
        }

        public int TemplateCatergoryID { get; set; }

        public string Name { get; set; }

        public TemplateCategory Clone()
        {
            TemplateCategory tClone = new TemplateCategory(this.TemplateCatergoryID, this.Name);
            return tClone;
        }
    }
}
