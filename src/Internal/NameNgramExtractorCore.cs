/*
 * Finds word sequences in a text that may be personal full names and records where each starts and
 * ends in the original text. The text is normalized and cut into packs of ngrams from two words up
 * to the configured maximum, each pack starting at one word, with positions found in the
 * unnormalized text. Delimiter characters at the ends are trimmed, the packs are flattened, and
 * sequences failing simple casing and character checks are dropped. Results are sorted by start
 * position.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Polar.NameExplorer.Internal;

namespace Polar.NameExplorer.Internal
{
    /// <summary>
    /// Extracts candidate personal names with their begin and end position in the original text.
    /// </summary>
    internal class NameNgramExtractorCore
    {
        /// <summary>
        /// Characters that disqualify a word of two or more characters. Dot and hyphen are absent
        /// so forms like "J." or "Smith-Jones" pass, while ".." and "--" are rejected separately
        /// below.
        /// </summary>
        private static char[] _forbiddenManyChar { get; set; } = "\",@\n\r&()<>?[]{}*+:;=\t0123456789!/\\#$%_|`^~".ToCharArray();
        /// <summary>
        /// Checked only for one-character words, so a lone "." or "-" is rejected while a letter
        /// such as "J" passes.
        /// </summary>
        private static char[] _forbiddenOneChar { get; set; } = ".,-@\n\r\t!\"/\\#$%&()*+:;<=>?[]^_`{|}~".ToCharArray();

        /// <summary>
        /// Try to extract personal full name candidates (begin and end position in a string)
        /// from a string
        /// </summary>
        /// <param name="inOriginalText">The in original text.</param>
        /// <param name="paramBagData">The parameter bag data.</param>
        /// <returns></returns>
        public static List<NgramData> ExtractExt(string inOriginalText, ParamBagData paramBagData)
        {
            // Normalized text supplies the words, but positions are searched in inOriginalText, so
            // Begin and End refer to the caller's string.
            var ngramPacksRaw = NgramsMakerExt.MakeNgramsRangeOrdered(TextNormalizer.Normalize(inOriginalText), 2, paramBagData.ConfigNameExtractor.MaxEndNgramSize, inOriginalText);

            if (!ngramPacksRaw.Any())
            {
                return new List<NgramData>();
            }

            ngramPacksRaw = TextNormalizer.TrimDelimiterCharsBeginEndFullNameInNgrams(ngramPacksRaw, inOriginalText);
            var ngrams = Convert(ngramPacksRaw);

            var tempNgrams= new List<NgramData>();
            foreach (NgramData ngramData in ngrams)
            {
                if (MinimumCriteriaForNameCandidates(ngramData.Words))
                {
                    tempNgrams.Add(ngramData);
                }
            }

            // OrderBy is a stable sort, so ngrams sharing a start keep the order they had after
            // flattening.
            tempNgrams = tempNgrams.OrderBy(s=>s.Begin).ToList();

            return tempNgrams;
        }

        /// <summary>
        /// Convert/flatten personal name candidates object structure to upperlevel object.
        /// </summary>
        /// <param name="ngramPacks">The ngram packs.</param>
        /// <returns></returns>
        internal static List<NgramData> Convert(List<NgramPackData> ngramPacks)
        {
            // Pack order is kept, so the flattened list runs pack by pack and, inside each pack,
            // in that pack's own order.
            var flatten = new List<NgramData>();
            foreach (var ngramPack in ngramPacks)
            {
                foreach (var ngram in ngramPack.Ngrams)
                {
                   flatten.Add(ngram);
                }
            }
            return flatten;
        }

        /// <summary>
        /// Accepts a candidate of at least two words when at least two of them start with an
        /// uppercase letter and are two or more characters long, and no word holds a forbidden
        /// character. For example, ["John", "Smith"] passes, ["J", "Smith"] fails because "J" is
        /// too short to count, and ["J.", "Smith"] passes.
        /// </summary>
        private static bool MinimumCriteriaForNameCandidates(List<string> ngram)
        {
            if (ngram == null || !ngram.Any() || ngram.Count <= 1)
            {
                return false;
            }

            int counterBeginUpperCase = 0;

            foreach (string word in ngram)
            {
                if (char.IsUpper(word[0]) && word.Length >= 2)
                    counterBeginUpperCase++;

                if (word.Length == 1)
                {
                    if (_forbiddenOneChar.Contains(word[0]))
                        return false;
                }
                else
                {
                    if (word.IndexOfAny(_forbiddenManyChar) != -1)
                        return false;

                    if (word.Contains(".."))
                    {
                        return false;
                    }
                    if(word.Contains("--"))
                    {
                        return false;
                    }
                }

                if (word.Length == 0)
                    return false;
            }
            if (counterBeginUpperCase <= 1)
                return false;

            return true;
        }

        private static List<List<string>> ExtractPotentialPersonName(List<List<string>> ngramsWithWordUpperLetter)
        {
            var potentialPersonName = new List<List<string>>();
            foreach (List<string> rawNgram in ngramsWithWordUpperLetter)
            {
                var rawNgramCleaned = new List<string>();
                var foundUpperWordFlag = false;
                foreach (string word in rawNgram)
                {
                    if (char.IsUpper(word[0]))
                    {
                        rawNgramCleaned.Add(word);
                        foundUpperWordFlag = true;
                    }
                    else if(foundUpperWordFlag)
                    {
                        if (rawNgramCleaned.Count >= 2)
                            break;

                        rawNgramCleaned.Clear();
                        foundUpperWordFlag = false;
                    }
                }
            
                if(rawNgramCleaned.Count>=2)
                    potentialPersonName.Add(rawNgramCleaned);
            }
            return potentialPersonName;
        }
    }
}
