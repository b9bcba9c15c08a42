/*
 * Int-backed scan failure codes 0 to 15 without Description attributes; DefaultError, at 0, is
 * also the type's default value.
 */
namespace GARTATRO {
    public enum ScanError : int {
        
        DefaultError = 0,
        
        AccessDenied = 1,
        
        RpcUnavailable = 2,
        
        IPUnresolvable = 3,
        
        PingFailed = 4,
        
        WMIServiceDisabled = 5,
        
        SSHError = 6,
        
        VmwareError = 7,
        
        /// <summary>
        /// Codes 8 to 13 carry a Linux prefix, while 6, 14 and 15 carry SSH.
        /// </summary>
        LinuxSoftwareError = 8,
        
        LinuxTtyRequired = 9,
        
        LinuxNoSudoRights = 10,
        
        LinuxNotInstalled = 11,
        
        LinuxWrongSudoPassword = 12,
        
        LinuxMacError = 13,
        
        SSHUndefinedCredentials = 14,
        
        SSHGlobalCredentials = 15,
    }
}
