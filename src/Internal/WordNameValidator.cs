/*
 * Checks that one word has the shape of a capitalized name. It must start with an uppercase
 * letter, and a two-character word may end in a dot, an apostrophe or a lowercase letter. A longer
 * word may contain only letters, apostrophes and hyphens. Its pieces between apostrophes and
 * hyphens must be an uppercase letter if they are one character long, and lowercase after their
 * first character otherwise.
 */
using System.Linq;

namespace Polar.NameExplorer.Internal
{
    internal class WordNameValidator
    {
        public static bool ValidateOneWord(string word)
        {
            if(string.IsNullOrWhiteSpace(word)) return false;
            if (!char.IsUpper(word[0])) return false;
            if(word.Length == 1) return true;

            if (word.Length == 2)
            {
                if(word[1] == '.' || word[1]== '\'') return true;
                if (char.IsLower(word[1])) return true;
                return false;
            }

            if (!word.ToCharArray().All(c => char.IsLetter(c) || c == '\'' || c == '-'))
                return false;
            
            var splitedWord = word.Split(_splitters, System.StringSplitOptions.RemoveEmptyEntries);
            // With no separator, or separators only at the edges, one piece remains; "McDonald"
            // fails here because of its uppercase D.
            if (splitedWord.Length == 1)
            {
                if (!splitedWord[0][1..].ToCharArray().All(c => char.IsLower(c))) return false;
            }
            else
            {
                // "O'Neil" splits into "O" and "Neil": the one-letter piece must be uppercase and
                // the other must be lowercase after its first character, so it passes.
                foreach (string sword in splitedWord)
                {
                    if (sword.Length == 1)
                    {
                        if (!char.IsUpper(sword[0])) return false;
                    }
                    else
                    {
                        if (!sword[1..].ToCharArray().All(c => char.IsLower(c))) return false;
                    }
                }
            }

            return true;
        }

        private static char[] _splitters = new[] { '\'', '-' };
    }
}
