/*
 * Cleans text and name n-grams for name extraction. Two trimming passes strip delimiter characters
 * from the ends of each n-gram's joined words. One re-locates the n-gram by searching the original
 * text and drops n-grams left empty; the other shifts Begin and End by the number of characters
 * removed. Other helpers pad punctuation with spaces, collapse whitespace runs, normalize line
 * breaks and capitalize words. The only shared state is the private static character sets, and
 * each method otherwise works on its arguments alone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Polar.NameExplorer.Internal {
    internal class TextNormalizer {

        /// <summary>
        /// These are the same characters FilterNamesExt treats as forbidden; Normalize surrounds
        /// each one with spaces.
        /// </summary>
        private static char[] _normalizerChars { get; set; } = { '/', '\\', ',', '@', '\n', '\r', '\t', '!', '"', '#', '$', '%', '&', '(', ')', '*', '+', ':', ';', '<', '=', '>', '?', '[', ']', '^', '_', '`', '{', '|', '}', '~' };
        /// <summary>
        /// This set adds space and period, but not apostrophe or hyphen, so a trailing "-" or "'"
        /// survives the second trimming pass.
        /// </summary>
        private static char[] _trimBeginEndChars { get; set; } = { ' ', '/', '\\', '.', ',', '@', '\n', '\r', '\t', '!', '"', '#', '$', '%', '&', '(', ')', '*', '+', ':', ';', '<', '=', '>', '?', '[', ']', '^', '_', '`', '{', '|', '}', '~' };
        /// <summary>
        /// Only these four characters are stripped by the first trimming pass, so brackets or
        /// commas at the ends stay.
        /// </summary>
        private static char[] _trimExtBeginEndChars { get; set; } = { ' ', '.', '\'', '-' };


        /// <summary>
        /// Example: the words "-", "John" and "Smith." join to "- John Smith.". Trimming the start
        /// removes "- " and trimming the end removes ".", leaving "John" and "Smith", whose
        /// positions are then searched in inOriginalText from the old Begin. N-grams trimmed to
        /// nothing are removed from their pack. The packs are changed in place, and the same list
        /// is returned.
        /// </summary>
        public static List<NgramPackData> TrimDelimiterCharsBeginEndFullNameInNgrams(List<NgramPackData> ngramPacks, string inOriginalText) {

            foreach (var ngramPackData in ngramPacks) {
                foreach (var ngramData in ngramPackData.Ngrams) {
                    string words = string.Join(' ', ngramData.Words);
                    string newWordsOnlyBegPart = words.TrimStart(_trimExtBeginEndChars);
                    int beginDifference = words.Length - newWordsOnlyBegPart.Length;

                    // A final initial such as "K." in "Anna K." keeps its period, while the start
                    // is trimmed regardless.
                    string endWithExceptions = IsException(ngramData) ? newWordsOnlyBegPart : newWordsOnlyBegPart.TrimEnd(_trimExtBeginEndChars);

                    string newWords = endWithExceptions;

                    // beginDifference and endDifference only signal that something changed; Begin
                    // and End are recomputed by search, not by arithmetic.
                    int endDifference = newWordsOnlyBegPart.Length - newWords.Length;

                    if (beginDifference > 0 || endDifference > 0) {
                        if (string.IsNullOrWhiteSpace(newWords)) {
                            // The -1/-1 pair marks the n-gram for removal in the loop below.
                            ngramData.Begin = -1;
                            ngramData.End = -1;
                        } else {
                            var newWordsArray = newWords.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                            ngramData.Words.Clear();
                            ngramData.Words.AddRange(newWordsArray.ToList());
                            // The search starts at the old Begin, which still lies at or before
                            // the first kept word, because trimming removed only leading
                            // characters.
                            CalculateBeginEnd(ngramData, inOriginalText);
                        }
                    }
                }
            }
            //Remove ngram where empty names
            foreach (var ngramPackData in ngramPacks) {
                for (int i = 0; i < ngramPackData.Ngrams.Count; i++) {
                    if (ngramPackData.Ngrams[i].Begin == -1 && ngramPackData.Ngrams[i].End == -1) {
                        ngramPackData.Ngrams.RemoveAt(i);
                        // Stepping back after RemoveAt keeps the element that moved into slot i
                        // from being skipped.
                        i--;
                    }
                }
            }
            return ngramPacks;
        }

        private static bool IsException(NgramData ngramData) {

            string last = ngramData.Words.LastOrDefault();
            // Returns true only for two or more words ending in an uppercase letter followed by a
            // period, as in "Anna K."; a lone "K." is not an exception.
            if (ngramData.Words.Count >= 2 && !string.IsNullOrWhiteSpace(last) && last.Length == 2 && char.IsUpper(last[0]) && last[1] == '.') {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Each word is searched ordinally from just past the previous match, so repeated words map
        /// to successive occurrences. Example: in "Mr John Smith" with Begin 3, "John" is found at
        /// 3 and "Smith" at 8, giving Begin 3 and End 8+5-1 = 12, the index of the last character.
        /// If any word is not found, Begin and End keep their old values.
        /// </summary>
        private static void CalculateBeginEnd(NgramData ngramData, string inText) {
            List<int> indexList = new List<int>();
            int index = ngramData.Begin;
            foreach (string word in ngramData.Words) {
                index = inText.IndexOf(word, index, StringComparison.Ordinal);
                if (index == -1) { return; } //should not happen.
                indexList.Add(index);
                index += word.Length;
            }
            ngramData.Begin = indexList.First();
            ngramData.End = indexList.Last() + ngramData.Words.Last().Length - 1;
        }


        /// <summary>
        /// Unlike the pass above, positions are shifted arithmetically, which assumes the joined
        /// words match the original text character for character. Example: "(John" and "Smith)"
        /// with Begin 10 and End 21 become "John" and "Smith" with Begin 11 and End 20. An n-gram
        /// trimmed to nothing keeps an empty word list and stays in its pack.
        /// </summary>
        public static List<NgramPackData> TrimDelimiterCharsFromBeginAndEndFullNameInAllNgrams(List<NgramPackData> ngramPacks) {

            foreach (var ngramPackData in ngramPacks) {
                foreach (var ngramData in ngramPackData.Ngrams) {
                    string words = string.Join(' ', ngramData.Words);
                    string newWordsOnlyBegPart = words.TrimStart(_trimBeginEndChars);
                    int beginDifference = words.Length - newWordsOnlyBegPart.Length;
                    if (beginDifference > 0) {
                        ngramData.Begin = ngramData.Begin + beginDifference;
                    }

                    string newWords = newWordsOnlyBegPart.TrimEnd(_trimBeginEndChars);
                    int endDifference = newWordsOnlyBegPart.Length - newWords.Length;
                    if (endDifference > 0) {
                        ngramData.End = ngramData.End - endDifference;
                    }
                    if (beginDifference > 0 || endDifference > 0) {
                        var newWordsArray = newWords.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                        ngramData.Words.Clear();
                        ngramData.Words.AddRange(newWordsArray.ToList());
                    }
                }

            }

            return ngramPacks;
        }

        #region Capitalization

        /// <summary>
        /// Example: "ANNA-MARIA von SMITH" is lowercased to "anna-maria von smith", capitalized per
        /// word to "Anna-maria Von Smith", then capitalized per hyphen part to "Anna-Maria Von
        /// Smith". Runs of spaces collapse to one and repeated hyphens to one. Lowercasing is
        /// culture-invariant, but uppercasing uses the current culture.
        /// </summary>
        public static string FirstCharOfAllWordsToUpper( string inText) {
            if (string.IsNullOrWhiteSpace(inText)) { return inText; }

            inText = inText.ToLowerInvariant();
            string result = String.Empty;
            var wordsList = inText.Split(" ", StringSplitOptions.RemoveEmptyEntries).ToList();
            foreach(var word in wordsList ) {
                result +=" "+ word.First().ToString().ToUpper()+word.Substring(1);
            }
            result=result.Trim();

            if (!inText.Contains('-')) {
                return result;
            }

            var wordsByHyphen = result.Split('-', StringSplitOptions.RemoveEmptyEntries).ToList();
            result = string.Empty;
            foreach(var word in wordsByHyphen) {
                // Each hyphen part gets a leading "-", which the final Trim('-') removes; a hyphen
                // at either end of the name is lost as well.
                result += "-" + word.First().ToString().ToUpper() + word.Substring(1);
            }
            result = result.Trim();

            return result.Trim('-');
        }
        /// <summary>
        /// Only the first character changes, so "mcDONALD" becomes "McDONALD".
        /// </summary>
        public static string FirstCharToUpperOneWord(string word) {
            if (string.IsNullOrWhiteSpace(word)) { return word; }
            return word.First().ToString().ToUpper() + word.Substring(1);
        }
        /// <summary>
        /// Works like FirstCharOfAllWordsToUpper but without lowercasing or hyphen handling, so
        /// "mcDONALD jr" becomes "McDONALD Jr". Runs of spaces collapse to one and the ends are
        /// trimmed.
        /// </summary>
        public static string FirstCharToUpper( string inText) {
            if (string.IsNullOrWhiteSpace(inText)) { return inText; }

            var wordsList = inText.Split(' ', StringSplitOptions.RemoveEmptyEntries).ToList();
            string result = String.Empty;
            foreach (var word in wordsList) {
                result += " " + word.First().ToString().ToUpper() + word.Substring(1);
            }
            return result.Trim();
        }
        #endregion

        /// <summary>
        /// Every character from _normalizerChars is surrounded by spaces, so "Smith,Anna" becomes
        /// "Smith , Anna" and a line break becomes " \n ". Existing spaces are kept, so runs of
        /// several spaces can result.
        /// </summary>
        public static string Normalize(string inText) {
            var textIn = new StringBuilder(inText);
            var outText = new StringBuilder();

            for (int index = 0; index < textIn.Length; index++) {
                char c = textIn[index];
                if (_normalizerChars.Contains(c)) {
                    outText.Append(' ');
                    outText.Append(c);
                    outText.Append(' ');
                } else {
                    outText.Append(c);
                }
            }
            return outText.ToString();
        }
        /// <summary>
        /// Collapses runs of spaces and tabs into one space, and with normalizeNewLine maps "\r\n"
        /// and lone '\r' to '\n': "a \t b\r\nc" gives "a b\nc". Ends are not trimmed; null or
        /// empty input is returned unchanged.
        /// </summary>
        public static string ReplaceMultipleSpaceWithOneWhiteSpace(string inText, bool normalizeNewLine = true) {
            if (inText == null || inText.Length <= 0) { return inText; }

            bool wasWhiteSpace = false;
            var outText = new StringBuilder(inText.Length);

            for (int index = 0; index < inText.Length; index++) {
                char c = inText[index];
                // With normalizeNewLine false, '\r' takes the last branch and is copied as is.
                // This branch leaves wasWhiteSpace untouched, so "a \r b" becomes "a \nb", whereas
                // "a \n b" keeps both spaces because '\n' resets the flag.
                if(c == '\r' && normalizeNewLine) {
                    if (index + 1 >= inText.Length || inText[index + 1] != '\n') {
                        outText.Append('\n');
                    }
                } else if (c == ' ' || c == '\t') {
                    if (!wasWhiteSpace) {
                        outText.Append(" ");
                        wasWhiteSpace = true;
                    }
                } else {
                    outText.Append(c.ToString());
                    wasWhiteSpace = false;
                }
            }

            return outText.ToString();
        }
        /// <summary>
        /// Every '\r' becomes '\n' whatever normalizeNewLine says, so "\r\n" yields "\n\n".
        /// Otherwise it matches ReplaceMultipleSpaceWithOneWhiteSpace, including the space flag
        /// left untouched after '\r'.
        /// </summary>
        public static string OLDReplaceMultipleSpaceWithOneWhiteSpace(string inText, bool normalizeNewLine=true) {
            if (inText == null || inText.Length <= 0) { return inText; }

            bool wasWhiteSpace = false;
            var outText = new StringBuilder(inText.Length);

            var charArray = inText.ToCharArray();
            foreach (char c in charArray) {
                if(c == '\r') {
                    outText.Append('\n');
                } else if (c == ' ' || c == '\t') {
                    if (!wasWhiteSpace) {
                        outText.Append(" ");
                        wasWhiteSpace = true;
                    }
                } else {
                    outText.Append(c.ToString());
                    wasWhiteSpace = false;
                }
            }

            return outText.ToString();
        }
    }
}
