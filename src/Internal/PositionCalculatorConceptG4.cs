/*
 * Finds where each name token lies in the original text and derives phrase spans from their
 * tokens. CalculatePosition handles each captured name within its own capture range. The fields
 * are searched in the order title, first, middle, last, qualifier, each starting after the end of
 * the previous field, and each token after the previous token, so repeated words map to successive
 * occurrences. Positions are zero-based and End is inclusive, with -1 marking text not found.
 * ShiftPosition moves already computed token positions by an offset and recomputes the phrase
 * spans.
 */
using System.Collections.Generic;
using System.Linq;

namespace Polar.NameExplorer.Internal
{
    internal class PositionCalculatorConceptG4
    {
        public static void CalculatePosition(List<CaptureNameData> captureNames, string inOriginalText)
        {
            foreach (var captureName in captureNames)
            {
                // The shift is 0 here, so positions are offsets into inOriginalText itself.
                CalcNamePartBeginEnd(captureName.PersonNameData.ParseName, captureName.Begin, captureName.End, inOriginalText, 0);
            }
        }

        internal static void ShiftPosition(ParseName parseName, int shiftPosition)
        {
            var nameTokens = ParseNameHelper.FlattenToNameTokens(parseName.TitleField, parseName.FirstNameField, parseName.MiddleNameField, parseName.LastNameField, parseName.QualifierField);
            foreach (var nameToken in nameTokens)
            {
                // Tokens without a ValidatedPart keep their positions; all others get the offset.
                if (nameToken.ValidatedPart == null)
                {
                    continue;
                }

                nameToken.Begin = shiftPosition + nameToken.Begin;
                nameToken.End = shiftPosition + nameToken.End;
            }

            var namePhrases = ParseNameHelper.FlattenToNamePhrases(parseName.TitleField, parseName.FirstNameField, parseName.MiddleNameField, parseName.LastNameField, parseName.QualifierField);
            foreach (var namePhrase in namePhrases)
            {
                // Phrase spans are rebuilt from the shifted tokens rather than shifted themselves,
                // so they stay equal to their first token's Begin and last token's End.
                CalculateOneNamePhraseDataPosition(namePhrase);
            }
        }

        internal static void CalcNamePartBeginEnd(ParseName parseName, int begin, int endMain, string inOriginalText, int shiftPosition)
        {
            CalculateNameTokenPosition(parseName.TitleField, inOriginalText, begin, endMain, shiftPosition);
            // If the field has no phrases or its last phrase was not found, the start point stays
            // where it was, so the next field is searched from the same place.
            var fieldEnd = GetEndNameFieldData(parseName.TitleField);
            if (fieldEnd != -1)
            {
                begin = fieldEnd + 1;
            }

            CalculateNameTokenPosition(parseName.FirstNameField, inOriginalText, begin, endMain, shiftPosition);
            fieldEnd = GetEndNameFieldData(parseName.FirstNameField);
            if (fieldEnd != -1)
            {
                begin = fieldEnd + 1;
            }

            CalculateNameTokenPosition(parseName.MiddleNameField, inOriginalText, begin, endMain, shiftPosition);
            fieldEnd = GetEndNameFieldData(parseName.MiddleNameField);
            if (fieldEnd != -1)
            {
                begin = fieldEnd + 1;
            }

            CalculateNameTokenPosition(parseName.LastNameField, inOriginalText, begin, endMain, shiftPosition);
            fieldEnd = GetEndNameFieldData(parseName.LastNameField);
            if (fieldEnd != -1)
            {
                begin = fieldEnd + 1;
            }

            CalculateNameTokenPosition(parseName.QualifierField, inOriginalText, begin, endMain, shiftPosition);
        }

        private static int GetEndNameFieldData(NameFieldData nameFieldData)
        {
            // -1 means the field gives no end to continue from: it is missing or empty, or its
            // last phrase has no position.
            if (nameFieldData == null || nameFieldData.NamePhrases == null || !nameFieldData.NamePhrases.Any())
            {
                return -1;
            }

            var lastNamePhrase = nameFieldData.NamePhrases.LastOrDefault();

            if (lastNamePhrase == null || lastNamePhrase.End == -1)
            {
                return -1;
            }

            return lastNamePhrase.End;
        }

        private static void CalculateNameTokenPosition(NameFieldData nameFieldData, string inOriginalText, int begin, int endMain, int shiftPosition)
        {
            if (nameFieldData == null)
            {
                return;
            }

            foreach (var namePhraseData in nameFieldData.NamePhrases)
            {
                foreach (var nameToken in namePhraseData.NameTokens)
                {
                    CalculateOneNameTokenPosition(nameToken, inOriginalText, begin, endMain, shiftPosition);
                    // The next token is searched only after this one, which keeps tokens in text
                    // order. A token not found leaves the start point where it was.
                    if (nameToken.End != -1)
                    {
                        begin = nameToken.End + 1;
                    }
                }

                CalculateOneNamePhraseDataPosition(namePhraseData);
            }
        }

        private static void CalculateOneNamePhraseDataPosition(NamePhraseData namePhraseData)
        {
            if (!namePhraseData.NameTokens.Any())
            {
                return;
            }

            // Begin comes from the first token and End from the last, so a -1 in either end token
            // carries into the phrase span.
            var begin = namePhraseData.NameTokens.FirstOrDefault();
            namePhraseData.Begin = begin.Begin;

            var end = namePhraseData.NameTokens.LastOrDefault();
            namePhraseData.End = end.End;
        }


        private static void CalculateOneNameTokenPosition(NameTokenData nameTokenData, string inOriginalText, int beginMain, int endMain, int shiftPosition)
        {
            if (nameTokenData == null)
            {
                return;
            }

            // Blank token text cannot be searched for and is marked not found.
            if (string.IsNullOrWhiteSpace(nameTokenData.Text))
            {
                nameTokenData.Begin = -1;
                nameTokenData.End = -1;
                return;
            }
            // Ordinal search from beginMain; a match is accepted when it starts at or before
            // endMain, and only its start is checked against that bound. For example, in "Dr John
            // Smith" the token "John" searched from 0 starts at 3, giving Begin 3 and End 3 + 4 -
            // 1 = 6.
            var begin = inOriginalText.IndexOf(nameTokenData.Text, beginMain, System.StringComparison.Ordinal);
            if (begin == -1 || begin > endMain)
            {
                nameTokenData.Begin = -1;
                nameTokenData.End = -1;
                return;
            }
            // Positions are found in inOriginalText and only then moved by shiftPosition, so the
            // search bounds beginMain and endMain are in unshifted terms.
            nameTokenData.Begin = begin;
            nameTokenData.End = begin + nameTokenData.Text.Length - 1;

            // with shiftPosition
            nameTokenData.Begin = shiftPosition + nameTokenData.Begin;
            nameTokenData.End = shiftPosition + nameTokenData.End;

        }

        /// <summary>
        /// Finds a span for a run of words. Each word is searched from beginMain, not from the
        /// previous word, and the run fails if any word is missing or ends past endMain, as End is
        /// inclusive. For example, in "Mary Ann Lee" with words "Mary" and "Ann", beginMain 0 and
        /// endMain 11, the starts are 0 and 5, so Begin is 0 and End is 5 + 3 - 1 = 7.
        /// </summary>
        private static void RescueCalcPositionOfOneNgramData(List<string> words, NamePartData namePartData, string inOriginalText, int beginMain, int endMain)
        {
            var beginWords = new List<int>();
            bool notFound = false;
            string lastWord = string.Empty;
            foreach (var word in words)
            {
                lastWord = word;
                var begin = inOriginalText.IndexOf(word, beginMain, System.StringComparison.Ordinal);
                if (begin == -1 )
                {
                    notFound = true;
                    break;
                }

                beginWords.Add(begin);
                if (begin + word.Length > endMain + 1)
                {
                    notFound = true;
                    break;
                }
            }

            // Any failure sets both ends to -1, so the part is either fully placed or marked not
            // found.
            if (!notFound)
            {
                namePartData.Begin = beginWords.First();
                namePartData.End = beginWords.Last() + lastWord.Length - 1;
            }
            else
            {
                namePartData.Begin = -1;
                namePartData.End = -1;
            }




            return;
        }

    }
}
