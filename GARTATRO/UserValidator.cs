/*
 * Checks a login and password against the local machine or a Windows domain and returns a
 * CredentialStatus saying whether the check succeeded, failed, or could not be made.
 * ValidateCredentials picks the route from the login's form and the machine's domain membership,
 * then calls CheckMachineLogon or CheckDomainLogon. All three write the name they resolved into
 * the ref fullusername, so the caller gets it even when validation does not succeed. Exceptions
 * escaping either helper end in ValidateCredentials' catch as CannotValidateUnknown.
 */
using Microsoft.Win32;
using System;
using System.DirectoryServices.AccountManagement;
using System.Linq;

namespace GARTATRO
{
	public static class UserValidator
	{
		/// <summary>
		/// fullusername starts as the trimmed login, but the splits and lookups below use login
		/// untrimmed.
		/// </summary>
		public static GARTATRO.Enums.CredentialStatus ValidateCredentials(string login, string password, ref string fullusername)
		{
			fullusername = login.Trim();
			GARTATRO.Enums.CredentialStatus result;
			try
			{
				// The "0" default applies only when the key exists without this value; a missing
				// key makes GetValue return null, whose ToString throws into the catch.
				string text = Registry.GetValue("HKEY_LOCAL_MACHINE\\System\\CurrentControlSet\\control\\LSA", "forceguest", "0").ToString();
				if (text == "1")
				{
					result = GARTATRO.Enums.CredentialStatus.CannotValidateGuestMode;
				}
				else
				{
					// A login such as "A\B\c" cannot be split into one domain and one name, so it
					// is refused.
					if (login.Count((char c) => c == '\\') > 1)
					{
						result = GARTATRO.Enums.CredentialStatus.CannotValidate;
					}
					else
					{
						string domain = string.Empty;
						string username = string.Empty;
						if (login.Contains("\\"))
						{
							string[] array = login.Split(new char[]
							{
								'\\'
							});
							domain = array[0];
							username = array[1];
							if (string.IsNullOrWhiteSpace(domain))
							{
								if (NetUtil.IsInDomain())
								{
									string text2 = NetUtil.GetDomainName();
									if (string.IsNullOrEmpty(text2))
									{
										domain = ".";
									}
									else
									{
										domain = text2;
									}
								}
								else
								{
									domain = ".";
								}
							}

							if (domain == ".")
							{
								result = CheckMachineLogon(username, password, ref fullusername);
							}
							else
							{
								result = CheckDomainLogon(login, username, password, domain, ref fullusername);
							}
						}
						else
						{
							if (NetUtil.IsInDomain())
							{
								string domain2 = NetUtil.GetDomainName();
								GARTATRO.Enums.CredentialStatus credentialStatus = CheckDomainLogon(login, login, password, domain2, ref fullusername);
								// CheckDomainLogon returns LoginOK or LoginFailure only after
								// finding the account, so only those two are final; any other
								// status falls back to the machine check.
								if (credentialStatus == GARTATRO.Enums.CredentialStatus.LoginOK || credentialStatus == GARTATRO.Enums.CredentialStatus.LoginFailure)
								{
									result = credentialStatus;
								}
								else
								{
									GARTATRO.Enums.CredentialStatus credentialStatus2 = CheckMachineLogon(login, password, ref fullusername);
									if (credentialStatus2 == GARTATRO.Enums.CredentialStatus.CannotValidateLocal)
									{
										fullusername = domain2 + "\\" + login;
									}
									result = credentialStatus2;
								}
							}
							else
							{
								if (!login.Contains("@"))
								{
									fullusername = ".\\" + login;
									result = CheckMachineLogon(login, password, ref fullusername);
								}
								else
								{
									fullusername = login;
									// A bare "alice@example" off a domain is not checked at all,
									// and the login is reported as the full name.
									result = GARTATRO.Enums.CredentialStatus.CannotValidateLocalOrDomain;
								}
							}
						}
					}
				}
			}
			catch
			{
				result = GARTATRO.Enums.CredentialStatus.CannotValidateUnknown;
			}
			return result;
		}

		private static GARTATRO.Enums.CredentialStatus CheckMachineLogon(string username, string password, ref string fullUsername)
		{
			fullUsername = ".\\" + username;
			GARTATRO.Enums.CredentialStatus result;
			using (PrincipalContext principalContext = new PrincipalContext(ContextType.Machine))
			{
				result = (principalContext.ValidateCredentials(username, password) ? GARTATRO.Enums.CredentialStatus.LoginOK : GARTATRO.Enums.CredentialStatus.CannotValidateLocal);
			}
			return result;
		}

		/// <summary>
		/// username is only tested for "@"; sAMusername is the name looked up and validated.
		/// LoginFailure therefore means an existing account with a wrong password, while a missing
		/// account or an exception gives a CannotValidate status.
		/// </summary>
		private static GARTATRO.Enums.CredentialStatus CheckDomainLogon(string username, string sAMusername, string password, string domain, ref string fullUsername)
		{
			GARTATRO.Enums.CredentialStatus result;
			if (!username.Contains("@"))
			{
				try
				{
					fullUsername = domain + "\\" + sAMusername;
					using (PrincipalContext principalContext = new PrincipalContext(ContextType.Domain, domain))
					{
						bool flag = false;
						using (UserPrincipal userPrincipal = UserPrincipal.FindByIdentity(principalContext, IdentityType.SamAccountName, sAMusername))
						{
							flag = (userPrincipal != null);
						}
						if (flag)
						{
							result = (principalContext.ValidateCredentials(sAMusername, password) ? GARTATRO.Enums.CredentialStatus.LoginOK : GARTATRO.Enums.CredentialStatus.LoginFailure);
						}
						else
						{
							// An unknown SAM name gives CannotValidateUnknown rather than
							// LoginFailure, which lets a bare login on a domain member go on to
							// the machine check.
							result = GARTATRO.Enums.CredentialStatus.CannotValidateUnknown;
						}
					}
				}
				catch
				{
					result = GARTATRO.Enums.CredentialStatus.CannotValidateDomainSAN;
				}
			}
			else
			{
				fullUsername = username;
				try
				{
					fullUsername = sAMusername;
					using (PrincipalContext principalContext2 = new PrincipalContext(ContextType.Domain, domain))
					{
						bool flag = false;
						using (UserPrincipal userPrincipal2 = UserPrincipal.FindByIdentity(principalContext2, IdentityType.UserPrincipalName, sAMusername))
						{
							flag = (userPrincipal2 != null);
						}
						if (flag)
						{
							result = (principalContext2.ValidateCredentials(sAMusername, password) ? GARTATRO.Enums.CredentialStatus.LoginOK : GARTATRO.Enums.CredentialStatus.LoginFailure);
						}
						else
						{
							result = GARTATRO.Enums.CredentialStatus.CannotValidateDomainUPN;
						}
					}
				}
				catch
				{
					result = GARTATRO.Enums.CredentialStatus.CannotValidateDomainUPN;
				}
			}
			return result;
		}
	}
}
