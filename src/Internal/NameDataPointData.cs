namespace Polar.NameExplorer.Internal
{
    /// <summary>
    /// The name-list record that decided a first name's gender. CountryFrequency is the record's
    /// Frequency.
    /// </summary>
    internal class NameDataPointData
    {
        public string Gender { get; set; }
        public double GenderCertainty { get; set; }
        public string CountryCode { get; set; }
        public int CountryRank { get; set; }
        public int CountryFrequency { get; set; }
    }
}
