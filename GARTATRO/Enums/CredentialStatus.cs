namespace GARTATRO.Enums {
    
    
    /// <summary>
    /// Status values returned when the credentials of a specific device are validated
    /// </summary>
    public enum CredentialStatus : int {
        
        CannotValidate = 1,
        
        LoginOK = 2,
        
        LoginFailure = 3,
        
        CannotValidateLocal = 4,
        
        CannotValidateDomainUPN = 5,
        
        CannotValidateDomainSAN = 6,
        
        CannotValidateGuestMode = 7,
        
        CannotValidateLocalOrDomain = 8,
        
        CannotValidateUnknown = 9,
    }
}
