namespace GARTATRO.Enums {
    
    /// What a deployment schedule runs on (tsysPackageSchedule.LinkType): a report's assets, an asset group, or selected assets.
    public enum AssetFilterType : int {
        
        Report = 0,
        
        AssetGroup = 1,
        
        Softwares = 2,
    }
}
