// Stand-in for HumanName of the NameParserSharp package (namespace NameParser), which no registry
// here serves. Written from this project's callers: it splits a name on spaces into title, first,
// middle, last (prefixes and base) and suffix, and keeps each word's spelling and case.
using System;
using System.Collections.Generic;
using System.Linq;

namespace NameParser
{
    public class HumanName
    {
        private static readonly HashSet<string> _titles = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "mr", "mrs", "ms", "miss", "mx", "dr", "prof", "sir", "dame", "lord", "lady", "rev", "fr", "hon", "capt", "col", "gen", "lt", "sgt"
        };

        private static readonly HashSet<string> _suffixes = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "jr", "sr", "ii", "iii", "iv", "phd", "md", "esq"
        };

        private static readonly HashSet<string> _lastPrefixes = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "van", "von", "der", "den", "de", "da", "di", "del", "della", "du", "la", "le", "dos", "das", "bin", "ibn", "al"
        };

        private static readonly HashSet<string> _conjunctions = new HashSet<string>(StringComparer.OrdinalIgnoreCase) { "and", "&" };

        public HumanName(string fullName)
        {
            var words = (fullName ?? string.Empty).Split(' ', StringSplitOptions.RemoveEmptyEntries).ToList();

            // "and" or "&" between two names: this object takes the first, AdditionalName the second.
            int conjunction = words.Count > 2 ? words.FindIndex(1, words.Count - 2, w => _conjunctions.Contains(w)) : -1;
            if (conjunction > 0)
            {
                AdditionalName = new HumanName(string.Join(" ", words.Skip(conjunction + 1)));
                words = words.Take(conjunction).ToList();
            }

            int begin = 0;
            while (begin < words.Count && _titles.Contains(words[begin].TrimEnd('.')))
            {
                begin++;
            }

            int end = words.Count;
            while (end > begin && _suffixes.Contains(words[end - 1].TrimEnd('.')))
            {
                end--;
            }

            Title = string.Join(" ", words.Take(begin));
            Suffix = string.Join(" ", words.Skip(end));

            var rest = words.Skip(begin).Take(end - begin).ToList();
            if (rest.Count == 1)
            {
                if (begin > 0)
                {
                    LastBase = rest[0];
                }
                else
                {
                    First = rest[0];
                }
            }
            else if (rest.Count > 1)
            {
                First = rest[0];
                LastBase = rest[rest.Count - 1];

                int prefixBegin = rest.Count - 1;
                while (prefixBegin > 1 && _lastPrefixes.Contains(rest[prefixBegin - 1]))
                {
                    prefixBegin--;
                }

                LastPrefixes = string.Join(" ", rest.Skip(prefixBegin).Take(rest.Count - 1 - prefixBegin));
                Middle = string.Join(" ", rest.Skip(1).Take(prefixBegin - 1));
            }

            Last = (LastPrefixes + " " + LastBase).Trim();
        }

        public string Title { get; } = string.Empty;

        public string First { get; } = string.Empty;

        public string Middle { get; } = string.Empty;

        public string Last { get; } = string.Empty;

        public string Suffix { get; } = string.Empty;

        public string LastBase { get; } = string.Empty;

        public string LastPrefixes { get; } = string.Empty;

        /// <summary>
        /// The second person when the text joins two names with "and" or "&amp;", else null.
        /// </summary>
        public HumanName AdditionalName { get; }
    }
}
