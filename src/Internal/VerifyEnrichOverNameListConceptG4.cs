/*
 * Runs first-name, middle-name and last-name verification over captured names, on every alternate
 * parse when alternates exist and otherwise on the parse name itself. The two list entry points
 * differ only in how they handle failure: VerifyEnrichData drops an item whose verification
 * throws, while VerifyEnrichDataPreserveItems keeps it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Polar.NameExplorer.Internal
{
    internal class VerifyEnrichOverNameListConceptG4
    {
        public static List<CaptureNameData> VerifyEnrichData(List<CaptureNameData> captureNameDatas, ParamBagData paramBagData)
        {
            var recognizedNames = new List<CaptureNameData>();
            

            foreach (var one in captureNameDatas)
            {
                try
                {
                    VerifyEnrichDataOneExt(one.PersonNameData.ParseName, paramBagData);

                    // An item is added only when its verification finishes without throwing.
                    // Changes made before a failure are not undone, even though the item itself is
                    // excluded.
                    recognizedNames.Add(one);

                }
                catch (Exception)
                { // an exception in one item lets the loop go on with the next
                }
            }
            return recognizedNames;
        }


        public static List<CaptureNameData> VerifyEnrichDataPreserveItems(List<CaptureNameData> captureNameDatas, ParamBagData paramBagData)
        {
            var recognizedNames = new List<CaptureNameData>();


            foreach (var one in captureNameDatas)
            {
                try
                {
                    VerifyEnrichDataOneExt(one.PersonNameData.ParseName, paramBagData);

                    recognizedNames.Add(one);

                }
                catch (Exception)
                { // an exception in one item lets the loop go on with the next
                    // A failed item is still returned, possibly only partly verified.
                    recognizedNames.Add(one);
                }
            }
            return recognizedNames;
        }


        public static void VerifyEnrichDataOneExt(ParseName parseName, ParamBagData paramBagData)
        {
            if (parseName == null)
            {
                return;
            }

            // When alternates exist, only they are verified and the outer parse name's own fields
            // are left alone.
            if (parseName.AlternateParseNames == null || !parseName.AlternateParseNames.Any())
            {
                VerifyEnrichOne(parseName, paramBagData);
            }
            else
            {
                foreach (var pName in parseName.AlternateParseNames)
                {
                    VerifyEnrichOne(pName, paramBagData);
                }
            }
        }

        /// <summary>
        /// Runs the verifiers in a fixed order: first name, then middle name, then last name.
        /// </summary>
        private static void VerifyEnrichOne(ParseName parseName, ParamBagData paramBagData)
        {
            FirstNameListVerifyEnrichG4.VerifyEnrich(parseName, paramBagData);

            MiddleNameListVerifyEnrichG4.VerifyEnrich(parseName, paramBagData);

            LastNameListVerifyEnrichG4.VerifyEnrich(parseName, paramBagData);
        }
    }
}
