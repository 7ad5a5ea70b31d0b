namespace Polar.NameExplorer.Internal
{
    /// <summary>
    /// What the ML parser found at one span: its text and its entity type or part of speech.
    /// </summary>
    internal class NlpCarrierData
    {
        public string FullName { get; set; }
        public string NerEntityTypes { get; set; }
        public string PosTagType { get; set; }
    }
}
