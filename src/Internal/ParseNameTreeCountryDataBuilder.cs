/*
 * Fills in country elements across the whole parse tree of one ParseName. Middle phrases are
 * handled first, then the first- and last-name phrases, and then the same steps run for each
 * alternate parse name. First-name-type phrases use the first-names country dictionary and
 * last-name-type phrases use the last-names one. Any exception silently stops the remaining steps
 * but keeps the results already written.
 */
using Polar.NameExplorer.Internal;
using System;
using System.Linq;

namespace Polar.NameExplorer.Internal
{
    internal class ParseNameTreeCountryDataBuilder
    {
        internal static void BuildCountryDataOfParseNameTree(ParseName parseName, ParamBagData paramBagData)
        {
            try
            {
                // A middle field whose NamePhrases is null throws in FindAll, and the catch then
                // skips the first and last name fields and all alternates.
                MiddleNameBuilder(parseName.MiddleNameField, paramBagData);

                NamePhraseCountryDataBuilder.BuildNamePhraseCountryElements(parseName?.FirstNameField?.NamePhrases, paramBagData.NameLists.FirstNamesCountries, paramBagData);
                NamePhraseCountryDataBuilder.BuildNamePhraseCountryElements(parseName?.LastNameField?.NamePhrases, paramBagData.NameLists.LastNamesCountries, paramBagData);

                if (parseName.AlternateParseNames != null)
                {
                    if (parseName.AlternateParseNames.Any())
                    {
                        // A null alternate passes null phrase lists down, and both builders treat
                        // those as no-ops.
                        foreach (var alternateParseName in parseName.AlternateParseNames)
                        {
                            MiddleNameBuilder(alternateParseName?.MiddleNameField, paramBagData);
                            NamePhraseCountryDataBuilder.BuildNamePhraseCountryElements(alternateParseName?.FirstNameField?.NamePhrases, paramBagData.NameLists.FirstNamesCountries, paramBagData);
                            NamePhraseCountryDataBuilder.BuildNamePhraseCountryElements(alternateParseName?.LastNameField?.NamePhrases, paramBagData.NameLists.LastNamesCountries, paramBagData);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        private static void MiddleNameBuilder(NameFieldData middleNameField, ParamBagData paramBagData)
        {
            if (middleNameField == null)
                return;
            // Middle phrases of any other type get no country elements here.
            NamePhraseCountryDataBuilder.BuildNamePhraseCountryElements(middleNameField.NamePhrases.FindAll(d => d.Type == NamePhraseData.TypeConst.middlefirstname), paramBagData.NameLists.FirstNamesCountries, paramBagData);
            NamePhraseCountryDataBuilder.BuildNamePhraseCountryElements(middleNameField.NamePhrases.FindAll(d => d.Type == NamePhraseData.TypeConst.middlelastname), paramBagData.NameLists.LastNamesCountries, paramBagData);
        }
    }
}
