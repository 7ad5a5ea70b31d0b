/*
 * Rebuilds a ParseName's summary CountryData from its first- and last-name phrases, adding one
 * CountryPhrase with the phrase text for each phrase that has country elements.
 */
using Polar.NameExplorer.Internal;
using System.Collections.Generic;
using System.Linq;

namespace Polar.NameExplorer.Internal
{
    internal class ParseNameCountryDataBuilder
    {
        internal static void BuildParseNameCountryData(ParseName parseName, ParamBagData paramBagData)
        {
            // Any earlier CountryData is replaced, so repeated calls do not accumulate phrases.
            parseName.CountryData = new CountryData();
            BuildNameField(parseName.FirstNameField, parseName.CountryData, paramBagData, true);
            BuildNameField(parseName.LastNameField, parseName.CountryData, paramBagData, false);
        }

        /// <summary>
        /// A true flag sends phrases to the first-name list and false sends them to the last-name
        /// list. Phrases with null or empty elements are skipped, and the caller ignores the return
        /// value.
        /// </summary>
        private static bool BuildNameField(NameFieldData nameField, CountryData countryData, ParamBagData paramBagData, bool firstLastFlag)
        {
            if (nameField == null)
                return false;
            if (nameField != null && nameField.NamePhrases != null)
            {
                foreach (var nf in nameField.NamePhrases)
                {
                    if (nf.CountryElements != null && nf.CountryElements.Any())
                    {
                        var countryPhrase = new CountryPhrase() { Text = nf.Text };
                        countryPhrase.CountryElements.AddRange(nf.CountryElements);

                        if(firstLastFlag)
                            countryData.FirstNameCountryPhrases.Add(countryPhrase);
                        else
                            countryData.LastNameCountryPhrases.Add(countryPhrase);
                    }
                }
            }
            return true;
        }
    }
}
