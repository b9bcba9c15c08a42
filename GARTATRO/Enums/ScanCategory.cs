namespace GARTATRO.Enums {
    
    
    /// <summary>
    /// Kinds of scheduled computer scanning: the values of tsysAdsischedule.Scantype
    /// (scanning targets "Windows Computer" and "Active Directory Computer Path").
    /// </summary>
    public enum ScanCategory : int {
        
        WindowsComputerScan = 1,
        
        AdPathComputerScan = 2,
    }
}
