/*
 * Validates space-separated phrases word by word through WordNameValidator.ValidateOneWord and
 * rejects phrases with no words. The two methods differ only in how they treat a phrase that is a
 * single one-letter word: ValidateForFullName always rejects it, and ValidateForNamePart rejects
 * it only when canBeOneWordLetter is false.
 */
using System.Linq;

namespace Polar.NameExplorer.Internal
{
    internal class PhraseNameValidator
    {
        public static bool ValidateForFullName(string phrase)
        {
            var wordList = phrase.Split(' ', System.StringSplitOptions.RemoveEmptyEntries);

            // An empty or whitespace-only phrase leaves no words after splitting and is rejected.
            if (wordList == null || !wordList.Any())
            {
                return false;
            }

            // "J" is rejected here, while "J K" passes this step and goes on to the per-word
            // check.
            if (wordList.Length == 1 && wordList[0].Length == 1)
            {
                return false;
            }

            foreach (string word in wordList)
            {
                if (!WordNameValidator.ValidateOneWord(word))
                {
                    return false;
                }
            }

            return true;
        }

        public static bool ValidateForNamePart(string phrase, bool canBeOneWordLetter = true)
        {
            var wordList = phrase.Split(' ', System.StringSplitOptions.RemoveEmptyEntries);

            if (wordList == null || !wordList.Any())
            {
                return false;
            }

            if (wordList.Length == 1 && wordList[0].Length == 1 && !canBeOneWordLetter)
            {
                return false;
            }

            foreach (string word in wordList)
            {
                if (!WordNameValidator.ValidateOneWord(word))
                {
                    return false;
                }
            }

            return true;
        }
    }
}
