/*
 * Per-extraction settings with defaults: both parsers on, score threshold 0.6 and end n-grams up
 * to 4. Analytics reads UseNgramTextParser and UseMlPosNerParser to choose which extractors run.
 */
using Polar.NameExplorer.Internal;

namespace Polar.NameExplorer
{
    public class ConfigNameExtractorData
    {
        public bool UseNgramTextParser { get; set; } = true;

        public double ScoreTrasholdExtractor { get; set; } = 0.6;

        public int MaxEndNgramSize { get; set; } = 4;

        public bool NormalizeText { get; set; } = true;

        public int MaxCountryElements { get; set; } = 3;

        /// <summary>
        /// When false, Analytics skips MLExtractor and hands a null ML list to the merge step.
        /// </summary>
        public bool UseMlPosNerParser { get; set; } = true;

        public bool UseMlPosParser { get; set; } = true;

        public bool UseMlNerParser { get; set; } = true;

        public int MinTextSizeForStartML { get; set; } = 50;
        
        public bool RemoveDuplicateFullName { get; set; } = true;

        public int AdvantageHyphenName { get; set; }
    }
}
