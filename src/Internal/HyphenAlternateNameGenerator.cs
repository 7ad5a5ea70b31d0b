/*
 * Adds alternate parse names in which hyphenated phrases of the first or last name are broken into
 * separate phrases, one per token. The first-name pass runs over the existing alternates and
 * appends its results. The last-name pass then runs over the grown list, so it also splits last
 * names in the alternates just made. Each new alternate starts from
 * AlternateNameGenerator.CreateReadyParseName, gets the split field rebuilt, and gets the other
 * field cloned from the source.
 */
using System.Collections.Generic;
using System.Linq;

namespace Polar.NameExplorer.Internal
{
    using System;

    internal class HyphenAlternateNameGenerator
    {
        internal static void GenerateHyphenMultiNameAlternateItems(ParseName inParseName, ParamBagData paramBagData)
        {
            var newParseNames = new List<ParseName>();

            // first name
            foreach (var parseName in inParseName.AlternateParseNames)
            {
                if (parseName.FirstNameField.NamePhrases.Any(d => d.Text.Contains('-')))
                {
                    newParseNames.Add(CreateOneNameWordFromHyphen(parseName, false));
                }
            }
            // New items are collected and appended after the loop, since adding to the list while
            // enumerating it would throw. For example, one alternate with first name "Mary-Ann"
            // and last name "Lee-Ross" yields one split-first item; the second pass then splits
            // the last name of both, giving four alternates in all.
            inParseName.AlternateParseNames.AddRange(newParseNames);

            newParseNames.Clear();

            // last name
            foreach (var parseName in inParseName.AlternateParseNames)
            {
                if (parseName.LastNameField.NamePhrases.Any(d => d.Text.Contains('-')))
                {
                    newParseNames.Add(CreateOneNameWordFromHyphen(parseName, true));
                }
            }
            inParseName.AlternateParseNames.AddRange(newParseNames );
        }

        private static ParseName CreateMultiWordFromHyphen(ParseName parseName)
        {
            return null;
        }

        private static ParseName CreateOneNameWordFromHyphen(ParseName srcParseName, bool flagFirstLastName )
        {
            var newParseName = AlternateNameGenerator.CreateReadyParseName(srcParseName);

            List<NamePhraseData> nameField, newNameField;
            if (!flagFirstLastName)
            {
                nameField = srcParseName.FirstNameField.NamePhrases;
                newNameField = newParseName.FirstNameField.NamePhrases;
            }
            else
            {
                nameField = srcParseName.LastNameField.NamePhrases;
                newNameField = newParseName.LastNameField.NamePhrases;
            }

            foreach (var namePhrase in nameField)
            {
                // Only phrases whose text contains a hyphen are split; the rest are cloned whole,
                // keeping their order in the field.
                if (namePhrase.Text.Contains('-'))
                {
                    var namePhrasesSplited = SplitHyphen(namePhrase);
                    newNameField.AddRange(namePhrasesSplited);
                }
                else
                {
                    newNameField.Add(NamePhrasesCloner.CloneNamePhrase(namePhrase));
                }
            }

            // The field that is not being split is replaced by a clone of the source's, built from
            // new phrase and token objects, so the new alternate shares none with the source.
            if (!flagFirstLastName)
            {
                newParseName.LastNameField.NamePhrases =
                    NamePhrasesCloner.CloneNamePhrases(srcParseName.LastNameField.NamePhrases);
            }
            else
            {
                newParseName.FirstNameField.NamePhrases =
                    NamePhrasesCloner.CloneNamePhrases(srcParseName.FirstNameField.NamePhrases);
            }

            return newParseName;

        }


        private static List<NamePhraseData> SplitHyphen(NamePhraseData namePhrase)
        {
            var list = new List<NamePhraseData>();
            foreach (var nameToken in namePhrase.NameTokens)
            {
                // Each token, whatever its type, becomes a one-token phrase spanning that token's
                // positions; the new phrase's Type is left at its default.
                var newNamePhrase = new NamePhraseData { Text = nameToken.Text, Begin = nameToken.Begin, End = nameToken.End };
                newNamePhrase.NameTokens.Add(NamePhrasesCloner.CloneNameToken(nameToken));
                list.Add(newNamePhrase);
            }
            return list;
        }
    }
}
