/*
 * Small value type that names a credential by ID, name and type, with an icon string looked up
 * from the type once, when it is built.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using GARTATRO.Enums;

namespace GARTATRO.Models
{
	public struct Credential
	{
		private int _CredID;
		private string _Name;
		private CredentialType _Type;
		public string Icon;
		/// <summary>
		/// : this() zeroes every field first, because a struct constructor must assign all fields
		/// before it can call property setters; Icon is set from Type only here, so a later change
		/// to Type leaves Icon unchanged.
		/// </summary>
		public Credential(int credID, string name, CredentialType type)
			: this()
		{
			this.CredID = credID;
			this.Name = name;
			this.Type = type;
			this.Icon = CredentialTypeMethods.GetIcon(this.Type);
		}

		public int CredID
		{
			get { return this._CredID; }
			set { this._CredID = value; }
		}

		public string Name
		{
			get { return this._Name; }
			set { this._Name = value; }
		}

		public CredentialType Type
		{
			get { return this._Type; }
			set { this._Type = value; }
		}
		public Credential Clone()
		{
			// Icon is copied over the value that the constructor looks up, so an Icon changed
			// after construction is kept in the copy.
			return new Credential(this.CredID, this.Name, this.Type) { Icon = this.Icon };
		}

		public override string ToString()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder("*** Credential ***   \n");
			sb.Append("CredID : " + this.CredID + "\n");
			sb.Append("Name : " + this.Name + "\n");
			sb.Append("Type : " + this.Type + "\n");
			sb.Append("Icon : " + this.Icon + "\n");
			sb.Append("******   \n");
			return sb.ToString();
		}
	}
}
