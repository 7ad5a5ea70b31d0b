/*
 * Holds word n-grams with their character span, Begin being the first index and End the last,
 * grouped into packs.
 */
using System.Collections.Generic;

namespace Polar.NameExplorer.Internal {
    internal class NgramData {
        public int Begin { get; set; }
        public int End { get; set; }
        public List<string> Words { get; set; } = new List<string>();
    }
    internal class NgramPackData {
        public List<NgramData> Ngrams { get; set; } = new List<NgramData>();
    }
}
