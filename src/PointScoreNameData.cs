/*
 * Point totals for a parsed name: overall, first-name and last-name.
 */
namespace Polar.NameExplorer
{
    public class PointScoreNameData
    {
        public double TotalNamePoints { get; set; }

        public double FirstNamePoints { get; set; }

        public double LastNamePoints { get; set; }
    }

}
