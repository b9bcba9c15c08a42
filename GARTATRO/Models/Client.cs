/*
 * Holds one client's contact and account details as a flat set of thirteen values, with a copy
 * method and a multi-line text form. Agent objects point to a Client, and Agent.ToString prints it
 * through the ToString here.
 */
using System.Linq;
using System.Web;

namespace GARTATRO.Models
{
    public class Client
    {
        private int _ClientID;
        private string _Name;
        private string _Image;
        private string _Userdomain;
        private string _Username;
        private string _Email;
        private string _Company;
        private string _Department;
        private string _Address;
        private string _Telephone;
        private string _Mobile;
        private string _Info;
        private string _UPN;
        /// <summary>
        /// Arguments are positional and twelve of them are strings, so a swapped pair compiles
        /// without any warning; Clone calls this constructor in the same order and must be kept in
        /// step if fields are added or reordered.
        /// </summary>
        public Client(int clientId, string name, string image, string userdomain, string username, string email, string company, string department, string address, string telephone, string mobile, string info, string upn)
        {
            this.ClientID = clientId;
            this.Name = name;
            this.Image = image;
            this.Userdomain = userdomain;
            this.Username = username;
            this.Email = email;
            this.Company = company;
            this.Department = department;
            this.Address = address;
            this.Telephone = telephone;
            this.Mobile = mobile;
            this.Info = info;
            this.UPN = upn;
        }
        /// <summary>
        /// Leaves ClientID at 0 and every string null, for callers that set the properties one by
        /// one afterwards.
        /// </summary>
        public Client() { }

        public int ClientID
        {
            get { return this._ClientID; }
            set { this._ClientID = value; }
        }

        public string Name
        {
            get { return this._Name; }
            set { this._Name = value; }
        }

        public string Image
        {
            get { return this._Image; }
            set { this._Image = value; }
        }

        public string Userdomain
        {
            get { return this._Userdomain; }
            set { this._Userdomain = value; }
        }

        public string Username
        {
            get { return this._Username; }
            set { this._Username = value; }
        }

        public string Email
        {
            get { return this._Email; }
            set { this._Email = value; }
        }

        public string Company
        {
            get { return this._Company; }
            set { this._Company = value; }
        }

        public string Department
        {
            get { return this._Department; }
            set { this._Department = value; }
        }

        public string Address
        {
            get { return this._Address; }
            set { this._Address = value; }
        }

        public string Telephone
        {
            get { return this._Telephone; }
            set { this._Telephone = value; }
        }

        public string Mobile
        {
            get { return this._Mobile; }
            set { this._Mobile = value; }
        }

        public string Info
        {
            get { return this._Info; }
            set { this._Info = value; }
        }

        public string UPN
        {
            get { return this._UPN; }
            set { this._UPN = value; }
        }

        /// <summary>
        /// Builds a new Client from all thirteen values; .NET strings cannot be changed in place,
        /// so the copy behaves independently of the original.
        /// </summary>
        public Client Clone() {
            Client r = new Client(this.ClientID,
                this.Name,
                this.Image,
                this.Userdomain,
                this.Username,
                this.Email,
                this.Company,
                this.Department,
                this.Address,
                this.Telephone,
                this.Mobile,
                this.Info,
                this.UPN);
    
            return r;
        }
        
        /// <summary>
        /// Prints one labelled line for each field except Telephone; a null string prints as
        /// nothing after its label, because concatenating null with a string yields the string.
        /// </summary>
        public override string ToString() {
            System.Text.StringBuilder sb = new System.Text.StringBuilder("*** Client ***   \n");
            sb.Append("ClientID : " + this.ClientID + "\n");
            sb.Append("Name : " + this.Name + "\n");
            sb.Append("Image : " + this.Image + "\n");
            sb.Append("Userdomain : " + this.Userdomain + "\n");
            sb.Append("Username : " + this.Username+ "\n");
            sb.Append("Email : " + this.Email+ "\n");
            sb.Append("Company : " + this.Company+ "\n");
            sb.Append("Department : " + this.Department+ "\n");
            sb.Append("Address : " + this.Address+ "\n");
            sb.Append("Mobile : " + this.Mobile+ "\n");
            sb.Append("Info : " + this.Info+ "\n");
            sb.Append("UPN : " + this.UPN + "\n");
            sb.Append("******   \n");
            return sb.ToString();
        }
    }
}
