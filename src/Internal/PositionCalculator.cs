/*
 * Locates each part of a captured name (first, middle, last, last-name prefixes and full name)
 * inside the span the capture covers in the original text, and writes the result into the part's
 * Begin and End. The words of a part are searched in order from the capture's Begin. When that
 * fails, a looser search matches each word from the span start on its own. A part that cannot be
 * placed gets -1 for both positions.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Polar.NameExplorer.Internal
{
    internal class PositionCalculator
    {
        private static void CalculateOriginalNamePartsPosition(List<CaptureNameData> captureNames, string inOriginalText)
        {
            foreach (var captureName in captureNames)
            {
                CalcNamePartBeginEnd(captureName, inOriginalText);
            }
        }

        private static void CalcNamePartBeginEnd(CaptureNameData captureNameData, string inOriginalText)
        {
            var startOfNgram = captureNameData.Begin;
            var endOfNgram = captureNameData.End;

            // Find takes the first part of each type; a type with no part gives null, which
            // CalcPositionOfOneNgramData skips, so nothing is updated for it.
            CalcPositionOfOneNgramData(
                captureNameData.PersonNameData.OriginalNameParts.Find(d => d.Type == NamePartTypeConst.first),
                inOriginalText, startOfNgram, endOfNgram, 0);

            CalcPositionOfOneNgramData(
                captureNameData.PersonNameData.OriginalNameParts.Find(d => d.Type == NamePartTypeConst.middle),
                inOriginalText, startOfNgram, endOfNgram, 0);

            CalcPositionOfOneNgramData(
                captureNameData.PersonNameData.OriginalNameParts.Find(d => d.Type == NamePartTypeConst.last),
                inOriginalText, startOfNgram, endOfNgram, 0);

            CalcPositionOfOneNgramData(
                captureNameData.PersonNameData.OriginalNameParts.Find(d => d.Type == NamePartTypeConst.lastprefixes),
                inOriginalText, startOfNgram, endOfNgram, 0);

            CalcPositionOfOneNgramData(
                captureNameData.PersonNameData.OriginalNameParts.Find(d => d.Type == NamePartTypeConst.fullname),
                inOriginalText, startOfNgram, endOfNgram, 0);
        }

        /// <summary>
        /// A null part is left untouched, and blank text gets -1 for both positions. A one-word
        /// part is found by IndexOf from beginMain and rejected if it starts after endMain.
        /// shiftPosition is added to the final values; every call here passes 0.
        /// </summary>
        private static void CalcPositionOfOneNgramData(NamePartData namePartData, string inOriginalText,
            int beginMain, int endMain, int shiftPosition)
        {
            if (namePartData == null)
                return;

            if (string.IsNullOrWhiteSpace(namePartData.Text))
            {
                namePartData.Begin = -1; namePartData.End = -1;
                return;
            }

            // Splitting on single spaces decides between the one-word search and the word-by-word
            // search.
            var words = namePartData.Text.Split(' ', StringSplitOptions.RemoveEmptyEntries).ToList();
            if (words.Count == 1)
            {
                var position = inOriginalText.IndexOf(namePartData.Text, beginMain, StringComparison.Ordinal);
                if (position == -1 || position > endMain)
                {
                    namePartData.Begin = -1; namePartData.End = -1;
                }
                else
                {
                    namePartData.Begin = position;
                    namePartData.End = position + namePartData.Text.Length - 1;
                }
            }
            else
            {
                List<int> positions = new List<int>();

                var startPositionSearching = beginMain;
                bool calculateFail = false;
                string lastWord = string.Empty;

                foreach (var word in words)
                {
                    lastWord = word;
                    var position = inOriginalText.IndexOf(word, startPositionSearching, StringComparison.Ordinal);
                    if (position == -1)
                    {
                        calculateFail = true;
                        break;
                    }
                    positions.Add(position);
                    startPositionSearching = position + word.Length;
                    // Rejects a word whose last character lies past endMain. With a span ending at
                    // 16, "Lee" found at 14 ends at 16 and passes, while "Lee" found at 15 would
                    // end at 17 and fail.
                    if (startPositionSearching > endMain + 1)
                    {
                        calculateFail = true;
                        break;
                    }
                }
                if (!calculateFail)
                {
                    namePartData.Begin = positions.First();
                    // End is the index of the last word's final character, which makes the range
                    // inclusive.
                    namePartData.End = positions.Last() + lastWord.Length - 1;
                }
                else
                {
                    RescueCalcPositionOfOneNgramData(words, namePartData, inOriginalText, beginMain, endMain);
                }
            }
            namePartData.Begin = shiftPosition + namePartData.Begin;
            namePartData.End = shiftPosition + namePartData.End;
        }

        /// <summary>
        /// Works like the ordered search, but every word is looked up from beginMain rather than
        /// after the previous word. A word is therefore placed at its first occurrence from the
        /// span start, even if an earlier word was found after it. Any word that is missing or ends
        /// past endMain sets both positions to -1.
        /// </summary>
        private static void RescueCalcPositionOfOneNgramData(List<string> words, NamePartData namePartData,
            string inOriginalText, int beginMain, int endMain)
        {
            List<int> positions = new List<int>();

            var startPositionSearching = beginMain; 

            bool calculateFail = false;
           
            string lastWord = string.Empty;
            foreach (var word in words)
            {
                lastWord = word;
                var position = inOriginalText.IndexOf(word, startPositionSearching, StringComparison.Ordinal);
                if (position == -1)
                {
                    calculateFail = true;
                    break;
                }
                positions.Add(position);

                if (position + word.Length > endMain + 1)
                {
                    calculateFail = true;
                    break;
                }
            }

            if (!calculateFail)
            {
                namePartData.Begin = positions.First();
                namePartData.End = positions.Last() + lastWord.Length - 1;
            }
            else
            {
                namePartData.Begin = -1; namePartData.End = -1;
            }
        }
    }
}
