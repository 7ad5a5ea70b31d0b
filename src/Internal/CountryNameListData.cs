namespace Polar.NameExplorer.Internal
{
    internal class CountryNameListData
    {
        /// <summary>
        /// Sum of the frequencies of all names of one country.
        /// </summary>
        public int SumFrequency { get; set; }
    }
}
