/*
 * Describes one value of a custom field: its ID, name, two colour strings, a visibility flag and,
 * optionally, a dictionary of linked HDCustomField items keyed by int. It also offers a copy
 * method and a short text form.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace GARTATRO.Models
{
    public class CustomFieldValue
    {
        private int _CustomFieldValueID;
        private string _Name;
        private string _Color1;
        private string _Color2;
        private bool _Visible;
        private Dictionary<int,HDCustomField> _LinkedFields;

        /// <summary>
        /// Stores linkedFields as given, without copying it, so the caller's dictionary and this
        /// object stay the same instance.
        /// </summary>
        public CustomFieldValue(int customFieldValueId, string name, string color1, string color2, bool visible, Dictionary<int,HDCustomField> linkedFields)
        {
            this.CustomFieldValueID = customFieldValueId;
            this.Name = name;
            this.Color1 = color1;
            this.Color2 = color2;
            this.Visible = visible;
            this.LinkedFields = linkedFields;
        }

        /// <summary>
        /// Leaves LinkedFields null, so any code that reads LinkedFields from a value built with
        /// this constructor must allow for null.
        /// </summary>
        public CustomFieldValue(int customFieldValueId, string name, string color1, string color2, bool visible)
        {
            this.CustomFieldValueID = customFieldValueId;
            this.Name = name;
            this.Color1 = color1;
            this.Color2 = color2;
            this.Visible = visible;
        }

        public int CustomFieldValueID
        {
            get { return this._CustomFieldValueID; }
            set { this._CustomFieldValueID = value; }
        }

        public string Name
        {
            get { return this._Name; }
            set { this._Name = value; }
        }

        public string Color1
        {
            get { return this._Color1; }
            set { this._Color1 = value; }
        }

        public string Color2
        {
            get { return this._Color2; }
            set { this._Color2 = value; }
        }

        public bool Visible
        {
            get { return this._Visible; }
            set { this._Visible = value; }
        }

        public Dictionary<int,HDCustomField> LinkedFields
        {
            get { return this._LinkedFields; }
            set { this._LinkedFields = value; }
        }
        /// <summary>
        /// Goes through the six-argument constructor, so a null LinkedFields stays null in the
        /// copy, and a non-null one is the same dictionary object, shared by both.
        /// </summary>
        public CustomFieldValue Clone() {
            CustomFieldValue r = new CustomFieldValue(this.CustomFieldValueID,
                this.Name,
                this.Color1,
                this.Color2,
                this.Visible,
                this.LinkedFields);
    
            return r;
        }

        /// <summary>
        /// Prints only the name, the colours and visibility; CustomFieldValueID and LinkedFields
        /// are left out, so two values that differ only in those give the same text.
        /// </summary>
        public override string ToString() {
            System.Text.StringBuilder sb = new System.Text.StringBuilder("*** CustomFieldValue ***   \n");
            sb.Append("Name : " + this.Name + "\n");
            sb.Append("Color1 : " + this.Color1 + "\n");
            sb.Append("Color2 : " + this.Color2 + "\n");
            sb.Append("Visible : " + this.Visible + "\n");
            sb.Append("******   \n");
            return sb.ToString();
        }
    }
}
