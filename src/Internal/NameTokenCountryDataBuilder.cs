/*
 * Builds a name token's per-country breakdown from the name-list entries attached to it. The
 * entries are ordered by frequency and optionally cut to a configured count. Each kept entry
 * becomes a CountryElement holding its share of the name's total frequency and its share of that
 * country's whole list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Polar.NameExplorer.Internal
{
    internal class NameTokenCountryDataBuilder
    {
        internal static void CalculateCountryElementsForNameToken(NameTokenData nameToken, Dictionary<string, CountryNameListData> countriesNameList, ParamBagData paramBagData)
        {
            var nameListData = nameToken?.DataPointData?.NameListPartOfName;
            if (nameListData == null) return; // do not rebuild ambiguous names: they count zero in nameToken.CountryElements and add nothing to the total name frequency
            IEnumerable<NameSourceGenericData> filteredDataOfOneNameFromNameList = null;
            filteredDataOfOneNameFromNameList = CutTopNameListItem(paramBagData, nameListData, filteredDataOfOneNameFromNameList);

            // The total is taken over all entries, not only the kept ones. When MaxCountryElements
            // cuts the list, the kept certainties can therefore add up to less than 100.
            float sumFrequencyForNameInAllCountry = nameListData.Sum(d => d.Frequency);
            // Any CountryElements the token already had are replaced.
            nameToken.CountryElements = new List<CountryElement>();

            CalculateCountryElements(nameToken.CountryElements, countriesNameList, filteredDataOfOneNameFromNameList, sumFrequencyForNameInAllCountry);
        }


        /// <summary>
        /// The incoming filtered sequence is overwritten in every case, since the three branches
        /// cover all integers; zero and negative limits both keep every entry. The returned
        /// sequence is lazy, so the ordering and Take run only when it is enumerated.
        /// </summary>
        public static IEnumerable<NameSourceGenericData> CutTopNameListItem(ParamBagData paramBagData, List<NameSourceGenericData> oneNameFromNameList, IEnumerable<NameSourceGenericData> filteredDataOfOneNameFromNameList)
        {
            IEnumerable<NameSourceGenericData> topDataOfOneNameFromNameList = oneNameFromNameList.OrderByDescending(d => d.Frequency);
            if (paramBagData.ConfigNameExtractor.MaxCountryElements > 0) // with a limit, take the items up to it
            {
                filteredDataOfOneNameFromNameList = topDataOfOneNameFromNameList.Take(paramBagData.ConfigNameExtractor.MaxCountryElements);
            }
            else if (paramBagData.ConfigNameExtractor.MaxCountryElements < 0)
            {
                filteredDataOfOneNameFromNameList = topDataOfOneNameFromNameList;
            }
            else if (paramBagData.ConfigNameExtractor.MaxCountryElements == 0)
            {
                filteredDataOfOneNameFromNameList = topDataOfOneNameFromNameList;
            }

            return filteredDataOfOneNameFromNameList;
        }

        public static void CalculateCountryElements(List<CountryElement> countryElements, Dictionary<string, CountryNameListData> countriesNameList, IEnumerable<NameSourceGenericData> oneNameFromNameList, float sumFrequencyForNameInAllCountry)
        {
            foreach (var name in oneNameFromNameList)
            {
                try
                {
                    // An entry without a country code becomes a ZZ element carrying only its
                    // frequency; Certainty and Percent stay at their defaults.
                    if (string.IsNullOrWhiteSpace(name.CountryCode))
                    {
                        countryElements.Add(new CountryElement()
                        {
                            Country = TwoLetterISORegionNameConst.ZZ,
                            Frequency = name.Frequency
                        });
                        continue;
                    }
                    // Entries whose country code is not a key of the dictionary are dropped
                    // without a trace.
                    if (countriesNameList.TryGetValue(name.CountryCode, out var countryNameList))
                    {
                        // Example: frequency 30 with a name total of 120 gives Certainty 25, and
                        // with a country list sum of 6000 gives Percent 0.5. A zero total does not
                        // throw here; floating-point division yields infinity or NaN instead.
                        float countryPart = name.Frequency * 100 / sumFrequencyForNameInAllCountry;
                        double countryPopulationPart = (name.Frequency * 100.0) / countryNameList.SumFrequency;

                        countryElements.Add(new CountryElement()
                        {
                            Country = name.CountryCode,
                            Frequency = name.Frequency,
                            Certainty = countryPart,
                            Percent = countryPopulationPart
                        });
                    }
                }
                catch (Exception)
                {
                }
            }
        }
    }
}
