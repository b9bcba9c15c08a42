/*
 * Checks Windows credentials through a network logon with LogonUserW and sorts the outcome into a
 * UserLevel. On success, Check reads the token's group list with GetTokenInformation. A group
 * equal to a SID it builds sets LocalAdmin, and a group string ending in "-512" sets DomainAdmin.
 * On failure, the Win32 error code selects BadPass, NotInDomain, BlankPass, RequestFailed or
 * Error. The result travels in a JsReturnObject: the level number in Emsg, plus the message and
 * the resolved domain and user as rows. GetAllGroups logs on the same way and returns the token's
 * group names.
 */
using System;
using System.Linq;
using System.Web;
using System.Security.Cryptography;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Security;
using System.ComponentModel;
using Microsoft.CSharp;
using System.Web.UI;
using System.Collections;

namespace GARTATRO
{
    public partial class CheckNTUser
    {
        /// <summary>
        /// The token, SID and buffers these calls return are released at the end of Check with
        /// CloseHandle, FreeSid and Marshal.FreeHGlobal.
        /// </summary>
        [DllImport("ADVAPI32.dll", SetLastError = true)]
        static extern bool LogonUserW([MarshalAs(UnmanagedType.LPWStr)] string pszUsername, [MarshalAs(UnmanagedType.LPWStr)] string pszDomain, [MarshalAs(UnmanagedType.LPWStr)] string pszPassword, uint dwLogonType, uint dwLogonProvider, out IntPtr phToken);

        [DllImport("Kernel32.dll")]
        static extern Int32 GetLastError();
        /// <summary>
        /// The length is declared as IntPtr so the same variable te can be passed in and can also
        /// receive the required size.
        /// </summary>
        [DllImport("ADVAPI32.DLL")]
        private static extern bool GetTokenInformation(IntPtr TokenHandle, TOKEN_INFORMATION_CLASS TokenInformationClass, IntPtr TokenInformation, IntPtr TokenInformationLength, out IntPtr ReturnLength);
        [DllImport("advapi32.dll", SetLastError = true)]
        static extern bool AllocateAndInitializeSid(ref SidIdentifierAuthority pIdentifierAuthority, Byte nSubAuthorityCount, UInt32 dwSubAuthority0, UInt32 dwSubAuthority1, UInt32 dwSubAuthority2, UInt32 dwSubAuthority3, UInt32 dwSubAuthority4, UInt32 dwSubAuthority5, UInt32 dwSubAuthority6, UInt32 dwSubAuthority7, out IntPtr pSid);
        [DllImport("advapi32.dll", SetLastError = true)]
        static extern void FreeSid(IntPtr pSid);
        [DllImport("advapi32.dll")]
        static extern bool EqualSid(IntPtr pSid1, IntPtr pSid2);
        [DllImport("advapi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        static extern bool ConvertSidToStringSid(IntPtr pSid, out IntPtr pStringSid);
        [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        internal static extern bool CloseHandle(IntPtr handle);

        /// <summary>
        /// Check returns the integer value of these members as text, e.g. LocalAdmin becomes "1".
        /// </summary>
        public enum UserLevel
        {
            Unknown = -1,
            DomainAdmin = 0,
            LocalAdmin = 1,
            Normal = 2,
            Error = 3,
            BlankPass = 4,
            RequestFailed = 5,
            NotInDomain = 6,
            BadPass = 7
        }

        /// <summary>
        /// Only LOGON32_LOGON_NETWORK is passed, cast to uint; the provider argument is given as a
        /// literal 0.
        /// </summary>
        public enum LogonType
        {
            LOGON32_PROVIDER_DEFAULT = 0,
            LOGON32_LOGON_INTERACTIVE = 2,
            LOGON32_LOGON_NETWORK = 3,
            LOGON32_LOGON_BATCH = 4,
            LOGON32_LOGON_SERVICE = 5,
            LOGON32_LOGON_UNLOCK = 7,
            LOGON32_LOGON_NETWORK_CLEARTEXT = 8,
            LOGON32_LOGON_NEW_CREDENTIALS = 9
        }

        /// <summary>
        /// Marshalled as exactly six inline bytes, so Value must hold six bytes before the struct
        /// is passed by ref.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct SidIdentifierAuthority
        {
            [MarshalAs(UnmanagedType.ByValArray, ArraySubType = UnmanagedType.I1, SizeConst = 6)]
            public byte[] Value;
        }

        public struct SID_AND_ATTRIBUTES
        {
            public IntPtr Sid;
            public UInt32 Attributes;
        }

        public struct TOKEN_USER
        {
            public SID_AND_ATTRIBUTES User;
        }

        /// <summary>
        /// The one-element array only fixes the header layout; Check reads every entry, including
        /// the first, by pointer arithmetic.
        /// </summary>
        public struct TOKEN_GROUPS
        {
            public UInt32 GroupCount;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public SID_AND_ATTRIBUTES[] Groups;
        }

        /// <summary>
        /// Only the class that is queried is declared.
        /// </summary>
        public enum TOKEN_INFORMATION_CLASS
        {
            TokenGroups = 2
        }

        //DO not change defined resultcode values as they are used in .NET part to retrieve userlevel
        public static GARTATRO.WS.Exclude.JsReturnObject Check(string username, string password, string domain, string thisdom)
        {
            // Unknown is returned unless a branch below replaces it.
            CheckNTUser.UserLevel ul = CheckNTUser.UserLevel.Unknown;
            IntPtr te = IntPtr.Zero;
            IntPtr tok1a, tok2 = IntPtr.Zero;
            IntPtr tok1 = IntPtr.Zero;
            tok1a = IntPtr.Zero;
            GARTATRO.WS.Exclude.JsReturnObject jro = new WS.Exclude.JsReturnObject();
            string message = "";
            // An empty domain becomes ".", which LogonUserW treats as the local machine; the
            // replaced value is also what gets returned.
            if (domain == "")

                domain = ".";
            try
            {
                SidIdentifierAuthority SIA = new SidIdentifierAuthority();
                SIA.Value = new Byte[] { 0, 0, 0, 0, 0, 5 };
                // A network logon only validates the credentials and yields a token; success sets
                // Normal, which the group check below can raise.
                if (LogonUserW(username, domain, password, (uint)CheckNTUser.LogonType.LOGON32_LOGON_NETWORK, 0, out tok1a))
                {
                    ul = CheckNTUser.UserLevel.Normal;
                    bool safe = true;
                    if (username.Contains("@"))
                    {
                        try
                        {
                            using (WindowsIdentity wi = new WindowsIdentity(tok1a))
                            {
                                string[] nameParts = wi.Name.Split(new char[] { '\\' });
                                if (nameParts.Length > 1)
                                {
                                    if (String.IsNullOrEmpty(nameParts[0]) == false)
                                        domain = nameParts[0];
                                    if (String.IsNullOrEmpty(nameParts[1]) == false)
                                        username = nameParts[1];
                                }
                            }
                        }
                        catch { }
                    }
                    // A blank password that still logs on is reported as BlankPass and skips the
                    // group check. tok2 stays zero, so the following query fails.
                    if (password == "")
                    {
                        ul = CheckNTUser.UserLevel.BlankPass;
                        safe = false;
                    }
                    else
                    {
                        // The first call passes no buffer and only learns the needed size into te.
                        // It is expected to fail, and only an error code other than 122 clears
                        // safe.
                        if (!GetTokenInformation(tok1a, TOKEN_INFORMATION_CLASS.TokenGroups, IntPtr.Zero, te, out te))
                            if (GetLastError() != 122)
                                safe = false;
                        tok2 = Marshal.AllocHGlobal(te);
                    }
                    // The second call fills tok2. It runs on both branches, but its result is used
                    // only when safe is still true.
                    bool gotGroups = GetTokenInformation(tok1a, TOKEN_INFORMATION_CLASS.TokenGroups, tok2, te, out te);
                    if (safe)
                    {
                        if (gotGroups)
                        {
                            TOKEN_GROUPS tokenGroups = (TOKEN_GROUPS)Marshal.PtrToStructure(tok2, typeof(TOKEN_GROUPS));
                            bool isAdmin = false, isDomAdmin = false;
                            // A SID is built from SIA with two sub-authorities, and a token group
                            // equal to it marks isAdmin; tok1 is freed with FreeSid at the end.
                            AllocateAndInitializeSid(ref SIA, 2, 32, 544, 0, 0, 0, 0, 0, 0, out tok1);
                            try
                            {
                                int ftsidAttr = Marshal.SizeOf(new SID_AND_ATTRIBUTES());
                                for (Int64 groupIndex = 0; groupIndex < (long)tokenGroups.GroupCount; groupIndex++)
                                {
                                    IntPtr ptrSidString = IntPtr.Zero;
                                    // Entries start after the GroupCount header, which is padded
                                    // to IntPtr.Size, so entry n is at tok2 + IntPtr.Size +
                                    // n*stride. For example, on 64-bit with 16-byte entries, entry
                                    // 2 sits at offset 8 + 32 = 40.
                                    SID_AND_ATTRIBUTES groupEntry = (SID_AND_ATTRIBUTES)Marshal.PtrToStructure(new IntPtr(tok2.ToInt64() + groupIndex * ftsidAttr + IntPtr.Size), typeof(SID_AND_ATTRIBUTES));
                                    // If the conversion fails, ptrSidString stays zero and
                                    // PtrToStringAuto gives null, so that entry is skipped.
                                    ConvertSidToStringSid(groupEntry.Sid, out ptrSidString);
                                    string strSid = Marshal.PtrToStringAuto(ptrSidString);

                                    if (strSid != null)
                                    {
                                        if (EqualSid(tok1, groupEntry.Sid))
                                        {
                                            isAdmin = true;
                                        }
                                        // A SID string longer than 15 characters that ends in
                                        // "-512" sets isDomAdmin.
                                        if (strSid.Length > 15 && strSid.Substring(strSid.Length - 4) == "-512")
                                        {
                                            isDomAdmin = true;
                                        }
                                    }
                                    // Each converted string is released inside the loop, so
                                    // nothing is kept per group.
                                    if (ptrSidString != IntPtr.Zero)
                                    {
                                        Marshal.FreeHGlobal(ptrSidString);
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                // An error while walking the groups resets the level to Unknown,
                                // but any flag already set still raises the level below.
                                ul = CheckNTUser.UserLevel.Unknown;
                                message = ex.Message;
                            }
                            if (isAdmin)
                            {
                                ul = CheckNTUser.UserLevel.LocalAdmin;
                            }
                            // DomainAdmin is applied last, so it wins when both flags are set.
                            if (isDomAdmin)
                            {
                                ul = CheckNTUser.UserLevel.DomainAdmin;
                            }
                        }
                    }
                }
                else
                {
                    // The code is read with GetLastWin32Error, which is valid because LogonUserW
                    // is declared with SetLastError. Codes other than the three handled below
                    // become NotInDomain when the domain differs, and Error otherwise.
                    int i = Marshal.GetLastWin32Error();
                    message = i.ToString() + " : " + new System.ComponentModel.Win32Exception(i).Message;
                    if (i == 1326)  // Unknown username/password 
                    {
                        // The comparison is exact and case-sensitive. For example, domain "OTHER"
                        // with thisdom "CORP" gives NotInDomain, while "CORP" gives BadPass; "."
                        // counts as local.
                        if (domain != "" && domain != "." && thisdom != domain)
                        {
                            ul = CheckNTUser.UserLevel.NotInDomain;
                        }
                        else
                        {
                            ul = CheckNTUser.UserLevel.BadPass;
                        }
                    }

                    else if (i == 1327)  // Blank password
                        ul = CheckNTUser.UserLevel.BlankPass;
                    else if (i == 1385)  // No logonuser privs
                        ul = CheckNTUser.UserLevel.RequestFailed;
                    else if (domain != "" && domain != "." && thisdom != domain)
                        ul = CheckNTUser.UserLevel.NotInDomain;
                    else
                        ul = CheckNTUser.UserLevel.Error;
                }
            }
            catch (Exception ex)
            {
                ul = CheckNTUser.UserLevel.Unknown;
                message = ex.Message;
            }
            // Cleanup runs after the try/catch so every handle and buffer obtained is released on
            // both success and error; the zero checks skip whatever was never allocated.
            if (tok1a != IntPtr.Zero)
                CloseHandle(tok1a);
            if (tok1 != IntPtr.Zero)
                FreeSid(tok1);
            if (tok2 != IntPtr.Zero)
                Marshal.FreeHGlobal(tok2);
            // Emsg holds the level number as text. Row 0 is the error message, empty on success.
            // Row 1 is the domain and username after any rewriting above.
            jro.Emsg = "" + ((int)ul);
            jro.AddedRows.Add(new string[] { message });
            jro.AddedRows.Add(new string[] { domain, username });
            return jro;
        }
        /// <summary>
        /// Pointer size reflects the running worker process, not the operating system.
        /// </summary>
        internal static bool CheckIfIIS64bit()
        {
            if (IntPtr.Size == 8)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Logs on the same way as Check and lists each token group as a translated account name,
        /// falling back to the raw SID string. A rejected logon or any other failure returns
        /// whatever was gathered, possibly an empty list.
        /// </summary>
        internal static ArrayList GetAllGroups(string strUserName, string password, string domain)
        {
            IntPtr tokenHandle = IntPtr.Zero;
            if (domain == "")
                domain = ".";
            ArrayList groups = new ArrayList();

            try
            {
                SidIdentifierAuthority SIA = new SidIdentifierAuthority();
                SIA.Value = new Byte[] { 0, 0, 0, 0, 0, 5 };

                if (LogonUserW(strUserName, domain, password, (uint)CheckNTUser.LogonType.LOGON32_LOGON_NETWORK, 0, out tokenHandle))
                {
                    using (WindowsIdentity wi = new WindowsIdentity(tokenHandle))
                    {
                        {
                            foreach (IdentityReference x in wi.Groups)
                            {
                                try
                                {
                                    // Translation can fail for groups with no account name, which
                                    // is why the raw value is tried next.
                                    groups.Add(x.Translate(typeof(NTAccount)).ToString());
                                }
                                catch
                                {
                                    try
                                    {
                                        groups.Add(x.Value);
                                    }
                                    catch { }
                                }
                            }
                        }
                    }
                }
            }
            catch { }

            // The logon token is closed whether or not the group walk succeeded.
            if (tokenHandle != IntPtr.Zero)
                CloseHandle(tokenHandle);
            return groups;
        }
    }
}
