/*
 * Runs the enrichment pipeline in place over every captured name. For each ParseName it builds
 * country data for the tree, selects alternates, sets text begin and end positions, sets the
 * gender, and then builds the summary CountryData. An exception for one name is swallowed, so the
 * remaining names are still processed.
 */
using Polar.NameExplorer.Internal;
using System;
using System.Collections.Generic;

namespace Polar.NameExplorer.Internal
{
    internal class ParsedNameTreesBuilder
    {
        public static void BuildParsedNameTrees(List<CaptureNameData> captureNames, ParamBagData paramBagData)
        {
            foreach (var captureName in captureNames)
            {
                try
                {
                    BuildOneParseNameExt(captureName.PersonNameData.ParseName, paramBagData);
                }
                catch (Exception) { }
            }
        }

        /// <summary>
        /// The summary CountryData step copies phrase country elements set by the first step, so it
        /// has to come after it.
        /// </summary>
        private static void BuildOneParseNameExt(ParseName parseName, ParamBagData paramBagData)
        {
            ParseNameTreeCountryDataBuilder.BuildCountryDataOfParseNameTree(parseName, paramBagData);
            AlternateParseNamesSelector.SelectAlternateParseNames(parseName, paramBagData);
            NameFieldTextBeginEndBuilder.BuildTextBeginEndOfWholeParseNameTree(parseName, paramBagData);
            GenderDataBuilder.BuildGenderData(parseName);
            ParseNameCountryDataBuilder.BuildParseNameCountryData(parseName, paramBagData);
        }
    }
}
