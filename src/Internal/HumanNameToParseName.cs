/*
 * Converts the parts of a NameParser.HumanName into the ParseName structure of fields, phrases and
 * tokens. TransferHumanNameToParseName creates a field only for each non-blank part: title, first,
 * middle, last with an optional prefix phrase, and suffix as the qualifier. Title, prefixes and
 * suffix each become a single phrase, while first, middle and last base are split into several
 * phrases on spaces, and a hyphenated word stays one phrase with several tokens. FillNamePhrase
 * adds one token per word; for the name type it marks one-letter words, or words with a dot as the
 * second character, as initials.
 */
using System;
using System.Collections.Generic;

namespace Polar.NameExplorer.Internal
{
    internal class HumanNameToParseName
    {
        /// <summary>
        /// Only fields for non-blank parts are assigned; fields for blank parts keep whatever
        /// parseName already held.
        /// </summary>
        internal static void TransferHumanNameToParseName(NameParser.HumanName parsed, ParseName parseName, string originalName)
        {
            parseName.OriginalName = originalName;
            
            if (!string.IsNullOrWhiteSpace(parsed.Title))
            {
                parseName.TitleField = new NameFieldData();
                
                var namePhraseData = SplitTextToOneNamePhrase(parsed.Title, NameTokenData.TypeConst.title);
                parseName.TitleField.NamePhrases.Add(namePhraseData);
            }

            if (!string.IsNullOrWhiteSpace(parsed.First))
            {
                parseName.FirstNameField = new NameFieldData();
                
                List<NamePhraseData> namePhraseDataList = SplitTextToManyNamePhrases(parsed.First, NameTokenData.TypeConst.name);
                parseName.FirstNameField.NamePhrases.AddRange(namePhraseDataList);
            }
            
            if (!string.IsNullOrWhiteSpace(parsed.Middle))
            {
                parseName.MiddleNameField = new NameFieldData();
                
                List<NamePhraseData> namePhraseDataList = SplitTextToManyNamePhrases(parsed.Middle, NameTokenData.TypeConst.name);
                parseName.MiddleNameField.NamePhrases.AddRange(namePhraseDataList);
            }

            // Without prefixes, the last field exists only when both Last and LastBase hold text,
            // and its phrases come from LastBase.
            if (string.IsNullOrWhiteSpace(parsed.LastPrefixes))
            {
                if (!string.IsNullOrWhiteSpace(parsed.Last) && !string.IsNullOrWhiteSpace(parsed.LastBase))
                {
                    parseName.LastNameField = new NameFieldData();
                    
                    List<NamePhraseData> namePhraseDataList = SplitTextToManyNamePhrases(parsed.LastBase, NameTokenData.TypeConst.name);

                    parseName.LastNameField.NamePhrases.AddRange(namePhraseDataList);
                }
            }
            else
            {
                // With prefixes, the field always exists and starts with the prefix phrase,
                // followed by the LastBase phrases when present. That is why ConverterG4 takes the
                // field's last phrase as the base of the last name.
                parseName.LastNameField = new NameFieldData();
                
                NamePhraseData prefixNamePhraseData = SplitTextToOneNamePhrase(parsed.LastPrefixes, NameTokenData.TypeConst.prefixe);
                parseName.LastNameField.NamePhrases.Add(prefixNamePhraseData);

                if (!string.IsNullOrWhiteSpace(parsed.Last) && !string.IsNullOrWhiteSpace(parsed.LastBase))
                {
                    List<NamePhraseData> namePhraseDataList = SplitTextToManyNamePhrases(parsed.LastBase, NameTokenData.TypeConst.name);
                    parseName.LastNameField.NamePhrases.AddRange(namePhraseDataList);
                }
            }

            if (!string.IsNullOrWhiteSpace(parsed.Suffix))
            {
                parseName.QualifierField = new NameFieldData();

                var namePhraseData = SplitTextToOneNamePhrase(parsed.Suffix, NameTokenData.TypeConst.qualifier);
                parseName.QualifierField.NamePhrases.Add(namePhraseData);
            }
        }

        /// <summary>
        /// Returns an empty list, never null, for blank text or a blank type. Otherwise it takes
        /// one of three paths: a single word, text containing a hyphen, or text split on spaces
        /// only.
        /// </summary>
        private static List<NamePhraseData> SplitTextToManyNamePhrases(string text, string type)
        {
            if (string.IsNullOrWhiteSpace(text) || string.IsNullOrWhiteSpace(type))
            {
                return new List<NamePhraseData>();
            }

            // A single word with no space or hyphen becomes one phrase with one token.
            if (!text.Contains('-') && !text.Contains(' '))
            {
                var namePhraseData = CreateOneNamePhrase(text, type);
                
                var namePhraseDataList = new List<NamePhraseData>();
                if(namePhraseData != null)
                    namePhraseDataList.Add(namePhraseData);
                    
                return namePhraseDataList;
            }

            // Each space-separated word is first trimmed of its outer hyphens. For example
            // "Anna-Maria -Lee" gives a phrase "Anna-Maria" with the tokens Anna and Maria, then a
            // phrase "Lee". A word made only of hyphens trims to empty and is dropped by
            // CreateOneNamePhrase.
            if (text.Contains('-'))
            {
                var namePhraseDataList = new List<NamePhraseData>();
                
                string[] splited = text.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < splited.Length; i++)
                {
                    string original = splited[i];
                    string namePhrase = original.Trim('-');
                    
                    if (namePhrase.Contains('-'))
                    {
                        // Empty pieces are removed, so "A--B" yields the tokens A and B while the
                        // phrase text stays "A--B".
                        var namePhraseData = CreateOneNamePhraseFromManyWords(namePhrase.Split('-', StringSplitOptions.RemoveEmptyEntries), namePhrase, type);
                        if (namePhraseData != null) namePhraseDataList.Add(namePhraseData);
                    }
                    else
                    {
                        var namePhraseData = CreateOneNamePhrase(namePhrase, type);
                        if(namePhraseData != null) 
                            namePhraseDataList.Add(namePhraseData);
                    }
                }
                return namePhraseDataList;
            }
            else
            {
                var namePhraseDataList = new List<NamePhraseData>();

                string[] splitedText = text.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                foreach (string word in splitedText)
                {
                    var namePhraseData = CreateOneNamePhrase(word, type);
                    if(namePhraseData != null) 
                        namePhraseDataList.Add(namePhraseData);
                }
                return namePhraseDataList;
            }
        }

        /// <summary>
        /// The phrase keeps the whole hyphenated text as its Text, while each piece adds its own
        /// token; null or no pieces yield null.
        /// </summary>
        private static NamePhraseData CreateOneNamePhraseFromManyWords(string[] splitToHyphenWords, string originalNamePhraseText, string type)
        {
            if (splitToHyphenWords == null || splitToHyphenWords.Length == 0)
            {
                return null;
            }

            var namePhraseData = new NamePhraseData();
            namePhraseData.Text = originalNamePhraseText;
            
            foreach (string word in splitToHyphenWords)
            {
                FillNamePhrase(word, type, namePhraseData);
            }

            return namePhraseData;
        }

        private static NamePhraseData CreateOneNamePhrase(string word, string type)
        {
            if (string.IsNullOrWhiteSpace(word) || string.IsNullOrWhiteSpace(type))
            {
                return null;
            }

            var namePhraseData = new NamePhraseData();
            FillNamePhrase(word, type, namePhraseData);
            namePhraseData.Text = word;

            return namePhraseData;
        }

        private static void FillNamePhrase(string word, string type, NamePhraseData namePhraseData)
        {
            var nameTokenData = new NameTokenData {Text = word};

            if (type == NameTokenData.TypeConst.name)
            {
                if (IsInitial(word))
                {
                    nameTokenData.Type = NameTokenData.TypeConst.initial;
                }
                else
                {
                    nameTokenData.Type = type;
                }
            }
            else
            {
                nameTokenData.Type = type;
            }

            namePhraseData.NameTokens.Add(nameTokenData);
        }

        /// <summary>
        /// Unlike the many-phrase split, blank input returns an empty phrase object rather than
        /// nothing, and callers add it to the field. The text is rejoined with single spaces, so
        /// "Dr.  med" becomes "Dr. med" with two tokens.
        /// </summary>
        private static NamePhraseData SplitTextToOneNamePhrase(string text, string type)
        {
            if (string.IsNullOrWhiteSpace(text) || string.IsNullOrWhiteSpace(type))
            {
                return new NamePhraseData();
            }

            var namePhraseData = new NamePhraseData();

            var splitedText = text.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            foreach (string word in splitedText)
            {
                FillNamePhrase(word, type, namePhraseData);
            }
            namePhraseData.Text = string.Join(' ', splitedText);
            
            return namePhraseData;
        }

        /// <summary>
        /// An empty or one-character word, or one whose second character is a dot, counts as an
        /// initial: "J", "J." and "J.R." do, "Jo" and "Jr." do not.
        /// </summary>
        private static bool IsInitial(string text)
        {
            if (text.Length <= 1)
            {
                return true;
            }

            if (text[1] == '.')
            {
                return true;
            }

            return false;
        }
    }
}
