/*
 * Decides whether a HumanName parse is accepted as a person name. FilterByMajorRules checks for no
 * additional name, non-blank first and last base, capitalized words, valid words through
 * PhraseNameValidator, and parts in input order. FilterByUpperCaseFirstChar is also used by
 * FullNameParser's simpler filter, and its callers must first make sure First and LastBase are not
 * blank.
 */
using System.Collections.Generic;
using System.Linq;

namespace Polar.NameExplorer.Internal
{
    internal class RuleNameFilter
    {
        /// <summary>
        /// Every rule must hold, and the first failure rejects the name. The blank checks come
        /// before FilterByUpperCaseFirstChar, which indexes First and LastBase directly.
        /// </summary>
        public static bool FilterByMajorRules(NameParser.HumanName parsed, string inFullName)
        {
            if (parsed.AdditionalName != null)
                return false;

            if (string.IsNullOrWhiteSpace(parsed.First + " " + parsed.Middle + " " + parsed.Last))
                return false;

            if (string.IsNullOrWhiteSpace(parsed.First)
                || string.IsNullOrWhiteSpace(parsed.LastBase))
                return false;

            if (!FilterByUpperCaseFirstChar(parsed)) 
                return false;

            // A single-letter first name such as "J" passes, because canBeOneWordLetter defaults
            // to true.
            if (!PhraseNameValidator.ValidateForNamePart(parsed.First)) 
                return false;
            
            if (!string.IsNullOrWhiteSpace(parsed.Middle) && !PhraseNameValidator.ValidateForNamePart(parsed.Middle))
                return false;

            if (!PhraseNameValidator.ValidateForNamePart(parsed.LastBase)) 
                return false;

            if (!FilterOrderOfParsedName(parsed, inFullName)) 
                return false;

            return true;
        }

        /// <summary>
        /// Takes the first occurrence of each part's text in the input, in the order title, first,
        /// middle, last base, and requires the positions never to decrease. If a parse of "Smith
        /// John" gave first "John" and last base "Smith", the positions [6, 0] would be rejected. A
        /// part that is not found gives -1, which fails after any earlier part at a position of 0
        /// or more.
        /// </summary>
        private static bool FilterOrderOfParsedName(NameParser.HumanName parsed, string inFullName)
        {
            bool IsSorted(List<int> arr)
            {
                // Zero or one position counts as sorted.
                int n = arr.Count - 1;
                if (n < 1)
                    return true;

                int i = 0;
                // i stops at the first pair that goes down; reaching n means there is no such
                // pair, and equal positions pass.
                while (i < n && arr[i] <= arr[i + 1])
                    i += 1;
                
                return (i == n);
            }

            List<int> indexList = new List<int>();

            if (!string.IsNullOrWhiteSpace(parsed.Title))
            {
                indexList.Add(inFullName.IndexOf(parsed.Title));
            }

            if (!string.IsNullOrWhiteSpace(parsed.First))
            {
                indexList.Add(inFullName.IndexOf(parsed.First));
            }

            if (!string.IsNullOrWhiteSpace(parsed.Middle))
            {
                indexList.Add(inFullName.IndexOf(parsed.Middle));
            }

            if (!string.IsNullOrWhiteSpace(parsed.LastBase))
            {
                indexList.Add(inFullName.IndexOf(parsed.LastBase));
            }

            return IsSorted(indexList);
        }

        public static bool FilterByUpperCaseFirstChar(NameParser.HumanName parsed)
        {
            // Only the first character of First is checked; the middle and last parts are checked
            // word by word below.
            if (!char.IsUpper(parsed.First[0]) || !char.IsUpper(parsed.LastBase[0]))
            {
                return false;
            }

            if (string.IsNullOrWhiteSpace(parsed.Last))
            {
                return false;
            }

            if (string.IsNullOrWhiteSpace(parsed.LastBase))
            {
                return false;
            }

            if (!string.IsNullOrWhiteSpace(parsed.Middle) && !IsAllFirstCharUpperCase(parsed.Middle))
            {
                return false; 
            }


            if (string.IsNullOrWhiteSpace(parsed.LastPrefixes))
            {
                // Without prefixes every word of Last must be capitalized. With prefixes only
                // LastBase is checked, so lowercase words are allowed only in the prefixes.
                if (!IsAllFirstCharUpperCase(parsed.Last) || !IsAllFirstCharUpperCase(parsed.LastBase))
                {
                    return false;
                }
            }
            else
            {
                if (!IsAllFirstCharUpperCase(parsed.LastBase))
                {
                    return false;
                }
            }

            return true;
        }
        
        private static bool IsAllFirstCharUpperCase(string phrase)
        {
            if (string.IsNullOrWhiteSpace(phrase))
            {
                return false;
            }

            // Empty entries are kept, so a double space makes an empty word that fails
            // IsFirstCharUpperCase: "Anna  Maria" is rejected.
            var words = phrase.Split(' ');
            foreach (string word in words)
            {
                if (!IsFirstCharUpperCase(word))
                {
                    return false;
                }
            }
            return true;
        }

        private static bool IsFirstCharUpperCase(string word)
        {
            if (string.IsNullOrWhiteSpace(word))
            {
                return false;
            }

            if (char.IsUpper(word[0]))
            {
                return true;
            }

            return false;
        }                
    }
}
