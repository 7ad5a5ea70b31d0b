/*
 * Holds the loaded name lists in memory. Each map sends a name to every list row with that name,
 * with first and last names kept apart. The country maps hold the frequency sums.
 */
using System.Collections.Generic;

namespace Polar.NameExplorer.Internal
{
    /// <summary>
    /// The loaded name lists, keyed by name and by its ASCII-folded form, and the per-country
    /// totals.
    /// </summary>
    internal class NameListsMemoryData
    {
        public Dictionary<string, List<NameSourceGenericData>> FirstNamesMain { get; set; } = new Dictionary<string, List<NameSourceGenericData>>();
        /// <summary>
        /// Keyed by the folded form, so a spelling with or without diacritics reaches the same
        /// rows.
        /// </summary>
        public Dictionary<string, List<NameSourceGenericData>> FirstNamesMainFolded { get; set; } = new Dictionary<string, List<NameSourceGenericData>>();
        public Dictionary<string, List<NameSourceGenericData>> LastNamesMain { get; set; } = new Dictionary<string, List<NameSourceGenericData>>();
        public Dictionary<string, List<NameSourceGenericData>> LastNamesFolded { get; set; } = new Dictionary<string, List<NameSourceGenericData>>();
        /// <summary>
        /// Country totals, kept apart for first and last names.
        /// </summary>
        public Dictionary<string, CountryNameListData> FirstNamesCountries { get; set; } = new Dictionary<string, CountryNameListData>();
        public Dictionary<string, CountryNameListData> LastNamesCountries { get; set; } = new Dictionary<string, CountryNameListData>();
    }
}
