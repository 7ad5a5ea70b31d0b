/*
 * Pairs a name's text with the list record that decided its gender.
 */
namespace Polar.NameExplorer.Internal
{
    internal class NamePackData
    {
        public string Text { get; set; }
        public NameDataPointData NameDataPointData { get; set; }
    }
}
