/*
 * Fills and filters the alternate readings of every captured name. For each capture, the first,
 * middle and last fields are flattened into one phrase list, split into first/last alternates,
 * extended with multi-phrase and hyphen variants, and finally pruned by CleanAlternateItems. The
 * order matters: the multi-phrase step reads the alternates the split step added, and the cleaning
 * runs last so it also filters the hyphen variants.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.CompilerServices;
using Polar.NameExplorer.Internal;

namespace Polar.NameExplorer.Internal
{
    internal class AlternateParseNameBuilder
    {
        public static void BuildAlternateParseNames(List<CaptureNameData> captureNames, ParamBagData paramBagData)
        {
            foreach (var captureName in captureNames)
            {
                BuildAlternateNames(captureName.PersonNameData.ParseName, paramBagData);
            }
        }

        private static void BuildAlternateNames(ParseName parseName, ParamBagData paramBagData)
        {
            GenerateAllAlternateItems(parseName, paramBagData);

        }

        private static void GenerateAllAlternateItems(ParseName parseName, ParamBagData paramBagData)
        {
            // Fields are passed first, middle, last; the split alternates take their phrase order
            // from the list this returns.
            List<NamePhraseData> namePhrases = ParseNameHelper.FlattenToNamePhrases(new[] {
                parseName.FirstNameField,
                parseName.MiddleNameField,
                parseName.LastNameField
                 });

            AlternateNameGenerator.GenerateOneNameWordAlternateItems(parseName, namePhrases);

            AlternateNameGenerator.GenerateMultiNameAlternateItems(parseName);

            HyphenAlternateNameGenerator.GenerateHyphenMultiNameAlternateItems(parseName, paramBagData);

            CleanAlternateItems(parseName);
        }

        /// <summary>
        /// Keeps an alternate only when three conditions hold. Every multi-token phrase in its
        /// first and last names must consist of name tokens. Its last name must not start with an
        /// initial followed by more tokens. No first-name token may be of type prefixe. For
        /// example, a last name whose tokens are [initial, name] is dropped, while a last name that
        /// is a lone initial stays.
        /// </summary>
        private static void CleanAlternateItems(ParseName inParseName)
        {
            /// Rule: remove any decomposition in which initial chunks are in one name, 
            //because the initial chunks can end only on OUT field or in the MID name
            var validParseNameItems = new List<ParseName>();
            foreach (var alternateParseName in inParseName.AlternateParseNames)
            {
                var firstChunks = alternateParseName.FirstNameField.NamePhrases.SelectMany(d => d.NameTokens).ToList();
                var lastChunks = alternateParseName.LastNameField.NamePhrases.SelectMany(d => d.NameTokens).ToList();

                if (IsMultiNameHomogeneousTypeName(alternateParseName))
                {
                    if (lastChunks.Count > 1 && lastChunks.First().Type == NameTokenData.TypeConst.initial)
                    {
                        continue;
                    }
                    if (firstChunks.Any(d => d.Type == NameTokenData.TypeConst.prefixe))
                    {
                        continue;
                    }
                    validParseNameItems.Add(alternateParseName);
                }
            }
            // The list is cleared and refilled in place, so anything holding a reference to it
            // sees the filtered result.
            inParseName.AlternateParseNames.Clear();
            inParseName.AlternateParseNames.AddRange(validParseNameItems);
        }

        /// <summary>
        /// Phrases with one token are not checked and pass; a phrase with two or more tokens passes
        /// only if each of them has type name. The middle field is not checked, and the first
        /// failing phrase ends the check.
        /// </summary>
        private static bool IsMultiNameHomogeneousTypeName(ParseName parseName)
        {


            bool IsMultiNameInNamePhrasesHomogeneousTypeName(List<NamePhraseData> firstNamePhrases)
            {
                bool returnFlag = true;
                foreach (var item in firstNamePhrases)
                {
                    if (item.NameTokens.Count > 1)
                    {
                        var nameTypeCounter = item.NameTokens.LongCount(d => d.Type == NameTokenData.TypeConst.name);

                        if (nameTypeCounter >= 0)
                        {
                            if (nameTypeCounter != item.NameTokens.Count)
                            {
                                returnFlag = false;
                                break;
                            }
                        }
                    }
                }
                return returnFlag;
            }

            if (!IsMultiNameInNamePhrasesHomogeneousTypeName(parseName.FirstNameField.NamePhrases))
                return false;

            if (!IsMultiNameInNamePhrasesHomogeneousTypeName(parseName.LastNameField.NamePhrases))
                return false;

            return true;
        }
    }
}
