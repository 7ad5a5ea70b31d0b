/*
 * Assigns country elements to name phrases. For each phrase, its name-type tokens first get their
 * own elements through NameTokenCountryDataBuilder. The phrase then takes elements from its own
 * name-list data point when that yields any. Otherwise it keeps existing elements, or takes them
 * from its only token, from its only name-type token, or from a per-country merge of all tokens
 * capped at the configured count.
 */
using Polar.NameExplorer.Internal;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Polar.NameExplorer.Internal
{
    internal class NamePhraseCountryDataBuilder
    {
        internal static void BuildNamePhraseCountryElements(List<NamePhraseData> namePhrases, Dictionary<String, CountryNameListData> namesCountries, ParamBagData paramBagData)
        {
            // A null list is a no-op, but each phrase's NameTokens must be non-null.
            if (namePhrases == null)
                return;

            foreach (var namePhraseData in namePhrases)
            {
                foreach (var nameTokenData in namePhraseData.NameTokens)
                {
                    if (nameTokenData.Type != NameTokenData.TypeConst.name)
                        continue;
                    NameTokenCountryDataBuilder.CalculateCountryElementsForNameToken(nameTokenData, namesCountries, paramBagData);
                }
                // This runs after the token loop because its fallbacks read the token country
                // elements computed just above.
                BuildOneNamePhraseCountryElements(namePhraseData, namesCountries, paramBagData);
            }
        }

        private static void BuildOneNamePhraseCountryElements(NamePhraseData namePhrase, Dictionary<String, CountryNameListData> namesCountries, ParamBagData paramBagData)
        {
            //taking NamePhrase
            if (CalculateCountryElementsForNamePhrase(namePhrase, namesCountries, paramBagData))
                return;
            //taking From NameTokens
            if (namePhrase.CountryElements != null && namePhrase.CountryElements.Any())
                return;

            if (namePhrase.NameTokens.Count == 1)
            {
                namePhrase.CountryElements = namePhrase.NameTokens?.FirstOrDefault()?.CountryElements;
                return;
            }
            //taking From NameTokens (Type == name)
            var nameTokensName = namePhrase.NameTokens.FindAll(d => d.Type == NameTokenData.TypeConst.name);
            // With several tokens of which none are name-type, nothing is assigned and the phrase
            // keeps its previous CountryElements.
            if (nameTokensName.Count() == 1)
            {
                namePhrase.CountryElements = nameTokensName.FirstOrDefault()?.CountryElements;
                return;
            }
            //taking From NameTokens (Type == name) aggregated
            if (nameTokensName.Count() > 1)
            {
                // The merge draws on every token with non-null elements, including tokens that are
                // not name-type.
                var countryElements = CalculateCountryElements(namePhrase.NameTokens.Select(d => d.CountryElements).Where(e => e != null).SelectMany(e => e).ToList(),
                    paramBagData.ConfigNameExtractor.MaxCountryElements);
                namePhrase.CountryElements = countryElements;
            }
        }

        /// <summary>
        /// Returns true only when the phrase's NameListPartOfName is non-empty and something
        /// survives the top-item cut. In that case it replaces CountryElements with a new list
        /// filled by NameTokenCountryDataBuilder.
        /// </summary>
        internal static bool CalculateCountryElementsForNamePhrase(NamePhraseData namePhrase, Dictionary<String, CountryNameListData> namesCountries, ParamBagData paramBagData)
        {
            //validation
            var namePhraseNameList = namePhrase?.DataPointData?.NameListPartOfName;
            if (namePhraseNameList == null || !namePhraseNameList.Any())
                return false;

            //cutting top name of source list
            IEnumerable<NameSourceGenericData> namePhraseNameListForCountry = null;
            namePhraseNameListForCountry = NameTokenCountryDataBuilder.CutTopNameListItem(paramBagData, namePhraseNameList, namePhraseNameListForCountry);

            if (!namePhraseNameListForCountry.Any())
                return false;

            //Calculation
            var frequencySum = namePhraseNameList.Sum(d => d.Frequency);
            namePhrase.CountryElements = new List<CountryElement>();
            NameTokenCountryDataBuilder.CalculateCountryElements(namePhrase.CountryElements, namesCountries, namePhraseNameListForCountry, frequencySum);
            return true;
        }

        /// <summary>
        /// Merges elements per country. Given PL (Frequency 10, Percent 50), PL (30, 70) and DE
        /// (60, 20), the total is 100, so PL gets Frequency 20, Certainty 40 and Percent 60, and DE
        /// gets 60, 60 and 20. After the sort, DE comes first.
        /// </summary>
        private static List<CountryElement> CalculateCountryElements(List<CountryElement> countryElements, int takeNTopCountOfCountryElement)
        {
            var countryElementsResult = new List<CountryElement>();
            var allSumResult = countryElements.Sum(d => d.Frequency);

            foreach (var countryElementGroup in countryElements.GroupBy(d => d.Country))
            {
                var fusionCountryElement = new CountryElement()
                {
                    Country = countryElementGroup.Key,
                    Frequency = countryElementGroup.Sum(d => d.Frequency) / countryElementGroup.Count(),
                    Certainty = countryElementGroup.Sum(d => d.Frequency) * 100 / allSumResult,
                    Percent = countryElementGroup.Sum(d => d.Percent) / countryElementGroup.Count()
                };
                countryElementsResult.Add(fusionCountryElement);
            }

            countryElementsResult = countryElementsResult.OrderByDescending(d => d.Certainty).ToList();
            // Only the highest-certainty entries up to the configured maximum are kept; a maximum
            // of zero or less yields an empty list.
            countryElementsResult = countryElementsResult.Take(takeNTopCountOfCountryElement).ToList();
            return countryElementsResult;
        }
    }
}
