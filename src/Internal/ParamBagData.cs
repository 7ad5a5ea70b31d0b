namespace Polar.NameExplorer.Internal {
    /// <summary>
    /// Used to store config for names extractors.
    /// </summary>
    internal class ParamBagData {
        public NameListsMemoryData NameLists { get; set; }
        /// <summary>
        /// A field, not a property, created non-null; NameLists has no default and starts null.
        /// </summary>
        public ConfigNameExtractorData ConfigNameExtractor = new ConfigNameExtractorData();
    }

    /// <summary>
    /// Name Extractor config builder settings.
    /// </summary>
    internal class ConfigBuilderData {
        /// <summary>
        /// Defaults to true.
        /// </summary>
        public bool IncludeFoldedToAscii { get; set; } = true;
    }
}
