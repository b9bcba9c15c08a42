namespace GARTATRO.Enums {
    
    
    /// <summary>
    /// Kinds of scan. softwarescan and fullscan are the values of tsysCurrentScans.ScanType for a queued scan
    /// (Windows assets get a softwarescan, other assets a fullscan; the scan being processed is the value + 1).
    /// wakeup is the tsysScanQueue.Type that asks the scanning service to wake the asset up (wake on LAN).
    /// </summary>
    public enum ScanType : int {
        
        softwarescan = 1,
        
        fullscan = 3,
        
        wakeup = 5,
    }
}
