using System;
using System.Collections.Generic;
using System.Linq;


namespace Polar.NameExplorer.Internal
{
    /// <summary>
    /// Builds ngrams grouped into packs by start word and records where each ngram lies in the
    /// original text.
    /// </summary>
    internal class NgramsMakerExt
    {
        private static char[] splitters { get; set; } = " \t".ToCharArray();

        /// <summary>
        /// Make ngram subsets ordered by confidence or weight (from bigram to Ngram(n)
        /// </summary>
        /// <param name="inText">The in text.</param>
        /// <param name="startNgramSize">Size of the start ngram.</param>
        /// <param name="endNgramSize">End size of the ngram.</param>
        /// <param name="originalText">The original text.</param>
        /// <returns></returns>
        public  static List<NgramPackData> MakeNgramsRangeOrdered(string inText, int startNgramSize, int endNgramSize, string originalText)
        {
            // Only space and tab split words, so a line break stays inside a word.
            var words = inText.Split(splitters, StringSplitOptions.RemoveEmptyEntries);
            var ngramPacks= new List<NgramPackData>();

            int wordCount = words.Count();
            if (wordCount < startNgramSize)
                return ngramPacks;

            // The largest ngram size is capped at the word count.
            if (wordCount < endNgramSize)
                endNgramSize = wordCount;

            // Search start in the original text for the current pack. It only moves forward, so a
            // repeated word maps to its later occurrence.
            int positionOfNgramSetInText = 0;

            for (int i = 0; i < wordCount ; i++)
            {
                var ngramPackData = new NgramPackData();

                // A pack holds the ngrams that start at word i, in ascending size. Example: 4
                // words with sizes 2..3 give i=0 → [0-1],[0-2]; i=1 → [1-2],[1-3]; i=2 → [2-3];
                // i=3 → no pack.
                for (int j = startNgramSize; j <= endNgramSize; j++)
                {
                    if (i + j > wordCount)
                        break;

                    var ngramData = new NgramData();
                    for (int k = 0; k < j; k++)
                    {
                        var word = words[i + k];
                        ngramData.Words.Add(word);

                        if (ngramData.Words.Count >= j)
                        {
                            ngramData = CalculateBeginEnd(ngramData, originalText, positionOfNgramSetInText);
                            ngramPackData.Ngrams.Add(ngramData);
                            break;
                        }
                    }
                }

                //collect packs only with at least one ngram
                if (ngramPackData.Ngrams.Any())
                {
                    ngramPacks.Add(ngramPackData);

                    // The next pack starts at word i+1, so its search starts right after word i,
                    // the first word of this pack's shortest ngram.
                    var firstNgram = ngramPackData.Ngrams.First();
                    string firstWord = firstNgram.Words.First();
                    positionOfNgramSetInText = firstNgram.Begin + firstWord.Length;
                }
            }
            return ngramPacks;
        }

        /// <summary>
        /// Each word is searched after the end of the previous one. Begin and End are inclusive.
        /// Example: "Dr John Smith" with [John, Smith] gives Begin 3 and End 8+5-1=12. Returns null
        /// if any word is not found.
        /// </summary>
        private static NgramData CalculateBeginEnd(NgramData ngramData, string inText, int positionOfNgramSetInText)
        {
            List<int> positions = new List<int>();

            int startPositionSearching = positionOfNgramSetInText;

            foreach (string word in ngramData.Words)
            {
                int position = inText.IndexOf(word, startPositionSearching, StringComparison.Ordinal);
                if (position == -1)
                {
                    return null;
                }
                positions.Add(position);
                startPositionSearching = position + word.Length;
            }

            ngramData.Begin = positions.First();
            ngramData.End = positions.Last() + ngramData.Words.Last().Length-1;

            return ngramData;
        }
    }

}
