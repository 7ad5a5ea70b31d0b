using System;
using System.Collections.Generic;
using System.Linq;

namespace Polar.NameExplorer.Internal
{
    internal class FilterByPrefix
    {
        /// <summary>
        /// Analyzes the last-name tokens: where they hold prefixes, the name after them must share a country with the first prefix.
        /// </summary>
        public static List<CaptureNameData> DeleteByPrefix(List<CaptureNameData> captureNames)
        {
            var captureNamesFiltered = new List<CaptureNameData>();
            foreach (var captureName in captureNames)
            {
                // A capture whose check throws is kept, not dropped.
                try
                {
                    if (IsValidByPrefixRuleCriteria(captureName))
                        captureNamesFiltered.Add(captureName);
                }
                catch (Exception)
                {
                    captureNamesFiltered.Add(captureName);
                }
            }
            return captureNamesFiltered;
        }

        /// <summary>
        /// When last-name prefixes are followed by tokens, the first token after the last prefix
        /// must share a country with the first prefix's PrefixList entry. Order is judged by Begin
        /// and End positions. Prefix text must match exactly; unknown prefixes pass. A null
        /// CountryElements on that token throws, so the capture is kept.
        /// </summary>
        private static bool IsValidByPrefixRuleCriteria(CaptureNameData captureName)
        {
            var nameTokensAll = ParseNameHelper.FlattenToNameTokens(captureName.PersonNameData.ParseName.LastNameField);
            var prefixTokens = nameTokensAll.FindAll(d => d.Type == NameTokenData.TypeConst.prefixe);
            //There are no prefixes
            if (!prefixTokens.Any())
                return true;
            var lastPrefixNameToken = prefixTokens.LastOrDefault();

            //is there some next tokens after last prefix tokens
            var nameTokensAfterPrefixLast = nameTokensAll.FindAll(d => d.Begin > lastPrefixNameToken.End);
            if (!nameTokensAfterPrefixLast.Any())
                return true;
            var prefixFirst = prefixTokens.FirstOrDefault();
            var prefixItemData = PrefixList.PrefixItems.Find(d => d.Prefix == prefixFirst.Text);
            if (prefixItemData == null)
                return true;

            //checking if some country of nameTokensAfterPrefixLast.FirstOrDefault() is in prefixItemData.Country
            if (!nameTokensAfterPrefixLast.FirstOrDefault().CountryElements.Any(d => prefixItemData.Country.Any(s => s == d.Country)))
                return false;
            return true;
        }
    }
}
