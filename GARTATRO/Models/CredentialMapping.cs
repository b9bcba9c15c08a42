/*
 * Ties a mapping string of a given mapping type and item ID to a set of credentials keyed by int.
 * PrintIP gives a zero-padded form of the mapping string, and ToString lists the mapping and then
 * each credential through Credential.ToString.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using GARTATRO.Enums;

namespace GARTATRO.Models
{
    public class CredentialMapping
    {
        private CredentialMappingType _Type;
        private string _Mapping;
        private Dictionary<int,Credential> _Credentials;
        private string _ItemID;

        /// <summary>
        /// Leaves Credentials null; ToString reads Credentials.Values, so it throws
        /// NullReferenceException unless Credentials is set first.
        /// </summary>
        public CredentialMapping() { }

        public CredentialMapping(CredentialMappingType type, string mapping, Dictionary<int, Credential> credentials, string itemID) : this()
        {
            this.Type = type;
            this.Mapping = mapping;
            this.Credentials = credentials;
            this.ItemID = itemID;
        }

        public CredentialMappingType Type
        {
            get { return this._Type; }
            set { this._Type = value; }
        }

        public string Mapping
        {
            get { return this._Mapping; }
            set { this._Mapping = value; }
        }

        public Dictionary<int,Credential> Credentials
        {
            get { return this._Credentials; }
            set { this._Credentials = value; }
        }

        public string ItemID
        {
            get { return this._ItemID; }
            set { this._ItemID = value; }
        }

        /// <summary>The mapping as the mappings list sorts it: each IPv4 address with its octets in three digits, so that IP ranges sort by number.</summary>
        public string PrintIP
        {
            get { return System.Text.RegularExpressions.Regex.Replace(this.Mapping ?? "", @"\b(\d{1,3})\.(\d{1,3})\.(\d{1,3})\.(\d{1,3})\b", m => string.Join(".", m.Groups.Cast<System.Text.RegularExpressions.Group>().Skip(1).Select(g => g.Value.PadLeft(3, '0')))); }
        }

        /// <summary>
        /// The copy shares the same Credentials dictionary, so adding or removing credentials
        /// through either object shows in both.
        /// </summary>
        public CredentialMapping Clone() {
            CredentialMapping r = new CredentialMapping(this.Type,
                this.Mapping,
                this.Credentials,
                this.ItemID);
    
            return r;
        }

        public override string ToString() {
            System.Text.StringBuilder sb = new System.Text.StringBuilder("*** CredentialMapping ***   \n");
            sb.Append("ItemID : " + this.ItemID + "\n");
            sb.Append("Type : " + this.Type + "\n");
            sb.Append("Mapping : " + this.Mapping + "\n");
            sb.Append("Credentials : \n");
            foreach(Credential c in this.Credentials.Values) {
                sb.Append(c + "\n");
            }
            sb.Append("******   \n");
            return sb.ToString();
        }
    }
}
