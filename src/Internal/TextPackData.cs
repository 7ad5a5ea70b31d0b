/*
 * A text fragment, StringPart, empty by default, with integer Begin and End.
 */
namespace Polar.NameExplorer.Internal
{
    internal class TextPackData
    {
        public int Begin { get; set; }
        public int End { get; set; }
        public string StringPart { get; set; } = "";
    }
}
