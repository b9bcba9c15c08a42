namespace GARTATRO.Enums {
    
    
    /// <summary>
    /// The parts of the configuration whose change UpdateController.Update stamps in tsysUpdate (one datetime column each, row Config = 1),
    /// so that whatever reads the configuration knows to read it again.
    /// </summary>
    public enum UpdateItem : int {
        TsysConfig = 1,
        HelpDeskConfig = 2,
        HelpDeskMailConfig = 3,
        OutgoingEmailTemplates = 4,
        AgentOptions = 5,
        webroleChanges = 6,
        License = 7,
        Productkeys = 8,
        Proxy = 9,
        Data = 10,
        Files = 11,
        Registry = 12,
        OidLookup = 13,
        EventsIgnore = 14,
        LogSchedule = 15,
        Waittime = 16,
        Deployment = 17,
        CredentialMappings = 18,
        AssetGroupScan = 19,
        DomainUserScanning = 20,
        ScheduledComputerScanning = 21,
        IpScanRanges = 22,
        IpExcluxions = 23,
        DomainExclusions = 24,
        AssetTypeExclusions = 25,
        DoNotScan = 26,
        AsDomains = 27,
        AsWorkgroups = 28,
        AsServers = 29,
        AsOU = 30,
        ASSites = 31,
    }

    public static class UpdateItemMethods
    {
        /// <summary>
        /// The column of tsysUpdate that holds the last change of this item.
        /// </summary>
        public static string GetDatabaseName(this UpdateItem value)
        {
            return value.ToString();
        }
    }
}
