/*
 * Supplies a fixed table of last-name prefixes and the countries that use each one. The table is a
 * settable static list that is shared by all callers.
 */
using System.Collections.Generic;

namespace Polar.NameExplorer.Internal
{
    /// <summary>
    /// Last-name prefixes, in lower case as they stand in a name, with the countries where they are
    /// used. FilterByPrefix matches the prefix text exactly.
    /// </summary>
    internal static class PrefixList
    {
        /// <summary>
        /// There are seventeen entries, one per word, so a prefix of several words such as "van
        /// der" is matched word by word. Example: "van" gives NL and BE, and "der" gives NL, BE and
        /// DE. Only NL and BE are common to both. Short prefixes such as "de" and "da" are separate
        /// entries from "del", "della", "den" and "der". Countries are listed per entry, so a word
        /// used in many places, like "de", carries the longest list.
        /// </summary>
        public static List<PrefixItemData> PrefixItems { get; set; } = new List<PrefixItemData>
        {
            new PrefixItemData { Prefix = "van", Country = { "NL", "BE" } },
            new PrefixItemData { Prefix = "von", Country = { "DE", "AT", "CH" } },
            new PrefixItemData { Prefix = "der", Country = { "NL", "BE", "DE" } },
            new PrefixItemData { Prefix = "den", Country = { "NL", "BE" } },
            new PrefixItemData { Prefix = "de", Country = { "FR", "ES", "PT", "IT", "NL", "BE" } },
            new PrefixItemData { Prefix = "da", Country = { "IT", "PT", "BR" } },
            new PrefixItemData { Prefix = "di", Country = { "IT" } },
            new PrefixItemData { Prefix = "del", Country = { "ES", "IT" } },
            new PrefixItemData { Prefix = "della", Country = { "IT" } },
            new PrefixItemData { Prefix = "du", Country = { "FR", "BE" } },
            new PrefixItemData { Prefix = "la", Country = { "FR", "IT", "ES" } },
            new PrefixItemData { Prefix = "le", Country = { "FR", "BE" } },
            new PrefixItemData { Prefix = "dos", Country = { "PT", "BR" } },
            new PrefixItemData { Prefix = "das", Country = { "PT", "BR" } },
            new PrefixItemData { Prefix = "bin", Country = { "MY", "SA", "AE" } },
            new PrefixItemData { Prefix = "ibn", Country = { "SA", "AE" } },
            new PrefixItemData { Prefix = "al", Country = { "SA", "AE" } },
        };
    }
}
