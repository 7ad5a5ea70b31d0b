/*
 * Sets a ParseName's gender from its first-name field. Each phrase takes the gender of its first
 * name-type token that has one, and the ParseName takes the gender of the first phrase that
 * carries gender data. With no first-name field or phrase list, the gender becomes n.
 */
using Polar.NameExplorer.Internal;
using System;

namespace Polar.NameExplorer.Internal
{
    internal class GenderDataBuilder
    {
        internal static void BuildGenderData(ParseName parseName)
        {
            if (parseName.FirstNameField == null || parseName.FirstNameField.NamePhrases == null)
            {
                parseName.GenderData = new GenderData() { Gender = GenderConst.n };
                return;
            }

            BuildNamePhraseGender(parseName.FirstNameField);

            // If no phrase has gender data, parseName.GenderData is left as it was, not set to n.
            foreach (var namePhrase in parseName.FirstNameField.NamePhrases)
            {
                if (namePhrase.GenderData != null)
                {
                    parseName.GenderData = namePhrase.GenderData;
                    break;
                }
            }
        }

        private static void BuildNamePhraseGender(NameFieldData nameField)
        {
            if (nameField == null || nameField.NamePhrases == null)
                return;
            foreach (var namePhrase in nameField.NamePhrases)
            {
                foreach (var nameToken in namePhrase.NameTokens)
                {
                    // Only name-type tokens count; a phrase with none of them keeps whatever
                    // GenderData it already had.
                    if (nameToken.Type == NameTokenData.TypeConst.name && nameToken.GenderData != null)
                    {
                        namePhrase.GenderData = nameToken.GenderData;
                        break;
                    }
                }
            }
        }
    }
}
