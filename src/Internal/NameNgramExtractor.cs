/*
 * Finds candidate person names in free text. NameNgramExtractorCore supplies word n-grams with
 * positions, and each one is rejoined with single spaces and parsed by
 * FullNameParser.ParseFullNameExt. Each parsed n-gram becomes a CaptureNameData carrying that
 * n-gram's begin and end. Of several candidates with the same span only the first is kept, and a
 * candidate whose parsing throws is skipped.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Polar.NameExplorer.Internal
{
    internal class NameNgramExtractor
    {
        public static List<CaptureNameData> ExtractNamesOverNgram(string inOriginalText, ParamBagData paramBagData)
        {
            var ngramsWithPersonNameMaybe = NameNgramExtractorCore.ExtractExt(inOriginalText, paramBagData);

            List<CaptureNameData> result = ParseNamesFilterCalcPosition(ngramsWithPersonNameMaybe, inOriginalText);

            return result;
        }
        
        private static List<CaptureNameData> ParseNamesFilterCalcPosition(List<NgramData> personNameMaybe, string inOriginalText)
        {
            var captureName = new List<CaptureNameData>();
            
            foreach (NgramData ngramData in personNameMaybe)
            {
                try
                {
                    // The parser sees the words joined by single spaces, not the original spacing;
                    // the position comes from the n-gram, not from this string.
                    var fullnameData = FullNameParser.ParseFullNameExt(string.Join(" ", ngramData.Words));

                    if (fullnameData != null)
                    {
                        var captureNameData = new CaptureNameData
                        {
                            Begin = ngramData.Begin,
                            End = ngramData.End,
                            PersonNameData = fullnameData
                        };
                        
                        // Duplicates are matched on both Begin and End, so spans that overlap but
                        // differ are all kept.
                        var find = captureName.Find(d => d.Begin == captureNameData.Begin && d.End == captureNameData.End);
                        if(captureNameData != null && find == null)
                            captureName.Add(captureNameData);
                    }
                }
                catch (Exception)
                {
                    // An exception affects only this candidate; the loop goes on with the rest.
                    continue;
                }
            }

            return captureName;
        }
    }
}
