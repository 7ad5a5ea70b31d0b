namespace Polar.NameExplorer.Internal
{
    /// <summary>
    /// One name found in the text. Begin and End are character offsets; End is inclusive.
    /// </summary>
    internal class CaptureNameData
    {
        public int Begin { get; set; }
        public int End { get; set; }
        public PersonNameData PersonNameData { get; set; }
        public NlpCarrierData NlpCarrierData { get; set; }
    }
}
