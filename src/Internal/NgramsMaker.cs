/*
 * Cuts text into word ngrams and can locate ngram lists in a text. MakeNgramsRangeOrdered groups
 * ngrams by start word, MakeNgramsRange groups them by size, and MakeNgramNSize gives the sliding
 * windows of one size. CalculateNgramsPosition turns a start-ordered list into NgramData with
 * character positions, reusing the search point of each start-word group to place the next group.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Polar.NameExplorer.Internal
{
    internal class NgramsMaker
    {
        /// <summary>
        /// Punctuation and line breaks are not splitters, so they stay inside words.
        /// </summary>
        private static char[] splitters { get; set; } = " \t".ToCharArray();

        /// <summary>
        /// Expects the order MakeNgramsRangeOrdered produces, where an ngram whose size equals the
        /// first one's begins a new start-word group. At that point the held group is flushed and
        /// the search restarts at the last word of the group's first ngram. With bigrams over "Ann
        /// Lee Roy" that is the start of "Lee", where [Lee, Roy] begins. Ngrams whose words are not
        /// found are left out.
        /// </summary>
        private static List<NgramData> CalculateNgramsPosition(List<List<string>> ngrams, string inText)
        {
            var firstGramSize = ngrams[0].Count;

            List<NgramData> returnedNgramData = new List<NgramData>();
            List<NgramData> tempReturnedNgramData = new List<NgramData>();

            int positionOfNgramSetInText = 0;

            bool startedFlag = false;

            for (int i = 0; i < ngrams.Count; i++)
            {
                if (startedFlag)
                {
                    if (firstGramSize == ngrams[i].Count)
                    {
                        returnedNgramData.AddRange(tempReturnedNgramData);
                        NgramData item = tempReturnedNgramData.First();
                        string lastWord = item.Words.Last();
                        positionOfNgramSetInText = item.End - lastWord.Length + 1;
                        tempReturnedNgramData.Clear();
                    }

                }
                var ngramData = CalculateBeginEnd(ngrams[i], inText, positionOfNgramSetInText);

                if (ngramData != null)
                {
                    tempReturnedNgramData.Add(ngramData);
                }

                startedFlag = true;
            }
            returnedNgramData.AddRange(tempReturnedNgramData);
            return returnedNgramData;
        }

        /// <summary>
        /// Looks for each word after the end of the previous one, so words are matched left to
        /// right. Begin is the first word's index and End is the index of the last word's final
        /// character.
        /// </summary>
        private static NgramData CalculateBeginEnd(List<string> words, string inText, int positionOfNgramSetInText)
        {
            List<int> positions = new List<int>();

            int startPositionSearching = positionOfNgramSetInText;

            foreach (string word in words)
            {
                int position = inText.IndexOf(word, startPositionSearching, StringComparison.Ordinal);
                if (position == -1)
                {
                    return null;
                }
                positions.Add(position);
                startPositionSearching = position + word.Length;
            }

            return new NgramData()
            {
                Words = words,
                Begin = positions.First(),
                End = positions.Last() + words.Last().Length - 1
            };
        }

        /// <summary>
        /// Orders by start word, then by size: for "a b c" with sizes 2 to 3 it returns [a b], [a b
        /// c], [b c]. Fewer words than startNgramSize returns an empty list, and endNgramSize is
        /// capped at the word count.
        /// </summary>
        public static List<List<string>> MakeNgramsRangeOrdered(string inText, int startNgramSize, int endNgramSize)
        {
            var tokens = inText.Split(splitters, StringSplitOptions.RemoveEmptyEntries);
            var ngrams = new List<List<string>>();

            int tokensCount = tokens.Count();

            if (tokensCount < startNgramSize)
                return ngrams;

            if (tokensCount < endNgramSize)
                endNgramSize = tokensCount;

            for (int i = 0; i < tokensCount; i++)
            {
                for (int j = startNgramSize; j <= endNgramSize; j++)
                {
                    if (i + j > tokensCount)
                        break;

                    var ngram = new List<string>();
                    for (int k = 0; k < j; k++)
                    {
                        var word = tokens[i + k];
                        ngram.Add(word);

                        if (ngram.Count >= j)
                        {
                            ngrams.Add(ngram);
                            break;
                        }
                    }
                }
            }
            return ngrams;
        }

        /// <summary>
        /// Same ngrams ordered by size first: "a b c" with sizes 2 to 3 gives [a b], [b c], [a b
        /// c].
        /// </summary>
        public static List<List<string>> MakeNgramsRange(string inText, int startNgramSize, int endNgramSize)
        {
            var words = inText.Split(splitters, StringSplitOptions.RemoveEmptyEntries).ToList();
            var ngrams = new List<List<string>>();

            if (words.Count < startNgramSize)
                return ngrams;

            if (words.Count < endNgramSize)
                endNgramSize = words.Count;

            for (int i = startNgramSize; i <= endNgramSize; i++)
            {
                var ngramNPart = MakeNgramNSize(words, i);
                ngrams.AddRange(ngramNPart);
            }

            return ngrams;
        }

        /// <summary>
        /// Slides a window of ngramSize words one word at a time and stops after the window that
        /// ends at the last word; for A, B, C and size 2 it returns [A B] and [B C].
        /// </summary>
        public static List<List<string>> MakeNgramNSize(List<string> inWords, int ngramSize)
        {
            var ngrams = new List<List<string>>();

            for (int i = 0; i < inWords.Count; i++)
            {
                var ngram = new List<string>();

                for (int j = 0; j < ngramSize; j++)
                {
                    var word = inWords[i + j];
                    ngram.Add(word);
                    if (i + j >= inWords.Count)
                    {
                        ngrams.Add(ngram);
                        break;
                    }

                }
                ngrams.Add(ngram);

                if (i + ngramSize >= inWords.Count)
                    break;

            }
            return ngrams;
        }
    }
}
