/*
 * Parses a single full-name string into a one-element list of CaptureNameData. The input is first
 * normalized: it is split on whitespace and most punctuation, rejoined with spaces, and trimmed of
 * dots, apostrophes, hyphens and spaces at its ends. It is then parsed by
 * FullNameParser.ParseFullNameSimple. Blank, unparsed and parsed input alike yield a capture
 * spanning the whole original string, with ParseName.OriginalName set to the original text, unless
 * an exception is thrown.
 */
using System;
using System.Collections.Generic;

namespace Polar.NameExplorer.Internal
{
    internal class NameParserInt
    {
        public static List<CaptureNameData> ParseName(string inFullName)
        {
            CaptureNameData result = ParseOneFullNameInternal(inFullName);
            return new List<CaptureNameData> { result };
        }

        private static CaptureNameData ParseOneFullNameInternal(string fullName)
        {
            string preparedFullName = PrepareFullName(fullName);

            if (string.IsNullOrWhiteSpace(preparedFullName))
            {
                CaptureNameData captureNameData = new CaptureNameData();
                captureNameData.PersonNameData = new PersonNameData { Original = fullName };
                captureNameData.Begin = 0;
                // End is inclusive and measured on the original text, not the prepared one: an
                // 11-character input gives 10, and an empty input gives -1.
                captureNameData.End = fullName.Length-1;
                captureNameData.PersonNameData.ParseName.OriginalName = fullName;
                return captureNameData;
            }

            PersonNameData personNameData = FullNameParser.ParseFullNameSimple(preparedFullName);

            // A rejected parse falls back to a record holding only the original text, with the
            // same span as a successful parse.
            if (personNameData == null)
            {
                CaptureNameData captureNameData = new CaptureNameData();
                captureNameData.PersonNameData = new PersonNameData { Original = fullName };
                captureNameData.Begin = 0;
                captureNameData.End = fullName.Length - 1;
                captureNameData.PersonNameData.ParseName.OriginalName = fullName;
                return captureNameData;
            }

            CaptureNameData capturedName = new CaptureNameData();
            capturedName.PersonNameData = personNameData;
            capturedName.Begin = 0;
            capturedName.End = fullName.Length - 1;
            capturedName.PersonNameData.ParseName.OriginalName = fullName;
            return capturedName;
        }

        private static string PrepareFullName(string fullName)
        {
            // The splitters leave out '.', apostrophe and '-', so initials and hyphenated or
            // apostrophe names survive, while "Smith, John (CEO)" becomes "Smith John CEO".
            string[] splittedWord = fullName.Split(_wordSplitters, StringSplitOptions.RemoveEmptyEntries);

            string result = string.Join(' ', splittedWord);

            // When the last word looks like an initial, only the start is trimmed, so "John Q."
            // keeps its trailing dot instead of becoming "John Q".
            if (IsException(splittedWord)) 
            {
                result = result.TrimStart(_trimExtBeginEndChars);
            }
            else
            {
                result = result.Trim(_trimExtBeginEndChars);
            }

            return result;
        }

        /// <summary>
        /// Needs at least two words, and the last word must have the form "A." or "J.R." with
        /// uppercase letters and dots in the shown places.
        /// </summary>
        private static bool IsException(string[] splittedWord)
        {
            if (splittedWord.Length < 2) 
            {
                return false;
            }

            var lastWord = splittedWord[splittedWord.Length - 1];

            if (!string.IsNullOrWhiteSpace(lastWord) && lastWord.Length == 2 && char.IsUpper(lastWord[0]) && lastWord[1] == '.')
            {
                return true;
            }
            if (!string.IsNullOrWhiteSpace(lastWord) && 
                lastWord.Length == 4 && char.IsUpper(lastWord[0]) && lastWord[1] == '.' && char.IsUpper(lastWord[2]) && lastWord[3] == '.')
            {
                return true;
            }
            
            return false;
        }


        /// <summary>
        ///     Word splitters
        /// </summary>
        private static char[] _wordSplitters
        {
            get;
            set;
        } = new[] { ' ', '/', '\\', ',', '@', '\n', '\r', '\t', '!', '"', '#', '$', '%', '&', '(', ')', '*', '+', ':', ';', '<', '=', '>', '?', '[', ']', '^', '_', '`', '{', '|', '}', '~' };

        /// <summary>
        ///     Trim on Begin and End personName
        /// </summary>
        private static char[] _trimExtBeginEndChars
        {
            get;
            set;
        } = new[] { ' ', '.', '\'', '-' };
    }
}
