namespace GARTATRO.Enums {
    
    
    /// <summary>
    /// Asset types (tsysAssetTypes.AssetType, tblAssets.Assettype) that the code tests for.
    /// </summary>
    public static class AssetType {
        
        public const int Windows = -1;
        
        public const int Linux = 11;
        
        public const int Unix = 12;
        
        public const int Macintosh = 13;
        
        public const int Printer = 16;
        
        public const int Vmwareserver = 21;
    }
}
