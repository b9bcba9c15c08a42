/*
 * Queries the Windows network API through P/Invoke to get the machine's LAN group name and to
 * check whether the machine is joined to a domain. Both calls return buffers allocated by
 * netapi32, and these are given back through NetApiBufferFree once the needed values have been
 * read.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace GARTATRO
{
    public static class NetUtil
    {

        /// <summary>
        /// Mirrors the native level-100 workstation record; with Sequential layout, the fields must
        /// stay in this order for PtrToStructure to read them correctly.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        private sealed class WKSTA_INFO_100
        {
            public int wki100_platform_id;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string wki100_computername;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string wki100_langroup;
            public int wki100_ver_minor;
            public int wki100_ver_major;
        }

        [DllImport("netapi32.dll", CharSet = CharSet.Auto)]
        private static extern int NetWkstaGetInfo(
            string server,
            int level,
            out IntPtr info);

        [DllImport("netapi32.dll")]
        private static extern int NetApiBufferFree(IntPtr pBuf);

        public const int ErrorSuccess = 0;

        [DllImport("Netapi32.dll", SetLastError=true, CharSet=CharSet.Unicode)]
        internal extern static int NetGetJoinInformation(
            [MarshalAs(UnmanagedType.LPWStr)] string server, 
            out IntPtr domain, 
            out NetJoinStatus status);

        /// <summary>
        /// Level 100 asks for this record about the local machine (null server). A non-zero result
        /// throws Win32Exception with that code before any buffer is read; otherwise the string is
        /// copied into a managed object, and the finally block frees the native buffer even if
        /// marshaling throws.
        /// </summary>
        internal static string GetDomainName()
        {
            IntPtr pWkstaInfo = IntPtr.Zero;
            int result = NetWkstaGetInfo(null, 100, out pWkstaInfo);
            if (result != ErrorSuccess)
                throw new Win32Exception(result);
            try
            {
                WKSTA_INFO_100 wkstaInfo =
                    (WKSTA_INFO_100)Marshal.PtrToStructure(pWkstaInfo, typeof(WKSTA_INFO_100));
                //This should be the workgroup
                return wkstaInfo.wki100_langroup;
            }
            finally
            {
                NetApiBufferFree(pWkstaInfo);
            }
        }

        /// <summary>
        /// Members take the implicit values 0 to 3 and are compared with the status written by
        /// native code, so their order must not change.
        /// </summary>
        public enum NetJoinStatus
        {
            NetSetupUnknownStatus,

            /// <summary>
            /// The computer is not joined.
            /// </summary>
            NetSetupUnjoined,

            /// <summary>
            /// The computer is a member of a workgroup.
            /// </summary>
            NetSetupWorkgroupName,

            /// <summary>
            /// The computer is a member of a domain
            /// </summary>
            NetSetupDomainName
        }

        public static bool IsInDomain()
        {
            NetJoinStatus status = NetJoinStatus.NetSetupUnknownStatus;

            IntPtr pDomain = IntPtr.Zero;
            int result;
            try
            {
                result = NetGetJoinInformation(null, out pDomain, out status);
            }
            catch (Exception ex) when (ex is DllNotFoundException || ex is EntryPointNotFoundException)
            {
                return false; // no netapi32 (not Windows): not in a domain
            }

            // The domain buffer is freed whenever it was filled, whatever the result; true comes
            // only from a successful call that reports domain membership, so a workgroup or
            // unjoined machine gives false.
            if (pDomain != IntPtr.Zero)
            {
                NetApiBufferFree(pDomain);
            }
            if (result == ErrorSuccess)
            {
                if (status == NetJoinStatus.NetSetupDomainName)
                {
                    return true;
                }
                return false;
            }
            return false;
        }
    }
}
