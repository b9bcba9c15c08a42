/*
 * Carries one custom field's id, type, name, value and two colours. White is stored as null in the
 * backing fields and read back as "#ffffff", and Clone copies every property through its setter.
 */
using System;

namespace GARTATRO.Models
{
    public class TicketCustomField
    {

        /// <summary>
        /// Null in either field means white; the getters turn null into "#ffffff".
        /// </summary>
        private string color, color2;

        public TicketCustomField()
        {
        }

        public int FieldId { get; set; }

        public int Type {get; set;}

        public string Name { get; set; }

        public string Color
        {
            get
            {
                string returnValue = "#ffffff";
                if (this.color != null)
                {
                    returnValue = this.color;
                }
                return returnValue;
            }
            // The comparison ignores case, so setting "#FFFFFF" stores null and the getter then
            // returns "#ffffff", while "#FF0000" is kept as given; a null value throws here
            // because ToLowerInvariant is called on it.
            set
            {
                this.color = value.ToLowerInvariant() != "#ffffff" ? value : null;
            }
        }

        public string Color2
        {
            get
            {
                string returnValue = "#ffffff";
                if (this.color2 != null)
                {
                    returnValue = this.color2;
                }
                return returnValue;
            }
            set
            {
                // Same rule as Color: any casing of white is stored as null, and other values are
                // kept exactly as passed.
                this.color2 = value.ToLowerInvariant() != "#ffffff" ? value : null;
            }
        }

        public string Value { get; set; }

        public TicketCustomField Clone()
        {
            TicketCustomField tClone = new TicketCustomField();
            tClone.Value = this.Value;
            tClone.Name = this.Name;
            tClone.Color = this.Color;
            tClone.Color2 = this.Color2;
            tClone.FieldId = this.FieldId;
            tClone.Type = this.Type;
            
            return tClone;
        }
    }
}
