/*
 * Gender results: GenderData holds an overall gender code plus female and male percentages, a
 * frequency, and a per-country breakdown of GenderDataItem entries.
 */
using System.Collections.Generic;

namespace Polar.NameExplorer
{
    public class GenderData
    {
        /// <summary>
        /// Starts as GenderConst.n.
        /// </summary>
        public string Gender{ get; set; } = GenderConst.n;

        public double FemalePercent { get; set; }

        public double MalePercent { get; set; }

        public double Frequency { get; set; }

        public List<GenderDataItem> GenderDataItemByCountry { get; set; } = new List<GenderDataItem>();
    }

    public class GenderDataItem
    {
        public GenderDataItem()
        {
        }

        /// <summary>
        /// Has no default, unlike GenderData.Gender, so it stays null until assigned.
        /// </summary>
        public string Gender { get; set; }

        public double FemalePercent { get; set; }

        public double MalePercent { get; set; }

        public double Frequency { get; set; }

        public string Country { get; set; }
    }
}
