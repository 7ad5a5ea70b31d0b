using System.Collections.Generic;

namespace Polar.NameExplorer.Internal
{
    /// <summary>
    /// A last-name prefix as it stands in a name, and the two-letter codes of the countries that use
    /// it.
    /// </summary>
    internal class PrefixItemData
    {
        public string Prefix { get; set; }
        public List<string> Country { get; set; } = new List<string>();
    }
}
