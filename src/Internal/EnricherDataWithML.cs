using System.Linq;
using System.Collections.Generic;
using System;
using Polar.NameExplorer.Internal;

namespace Polar.NameExplorer.Internal {
internal class EnricherDataWithML {

    /// <summary>
    /// Copies NER and POS tags from ML captures onto n-gram captures by span. For an ML span 10–20,
    /// an n-gram at 12–18 is contained and tags all its tokens. An n-gram at 5–25 is a container
    /// and tags only its tokens that lie inside 10–20. An n-gram with exactly the same span falls
    /// in both groups.
    /// </summary>
    public static void EnrichPosNerToNgramData(List<CaptureNameData> mlCaptureNames, List<CaptureNameData> ngramCaptureNames) {
        
        //Any recs found by ml
        if (ngramCaptureNames == null || mlCaptureNames == null || !mlCaptureNames.Any()) {
            //Add IsMlDid property to false.
            ArrangeMlInfoToAllValidatedPartData(ngramCaptureNames, false);
            return;
        }

        // Set only when at least one token received tags. If ML captures exist but nothing
        // matches, IsMlDid is left untouched rather than set to false.
        var isMlRecFound = false;
        //For each ml rec loop in the found ngrams records.  
        foreach (var mlCaptureNameData in mlCaptureNames) {
            /*
            * Find Match
            * Assign ml data found to all ngrams found in the same position.
            */

            var mlContained
                = ngramCaptureNames.FindAll(d => d.Begin >= mlCaptureNameData.Begin && d.End <= mlCaptureNameData.End);

            if (mlContained.Any()) {
                //assign pos data found 1 as per ml all found.
                foreach (var item in mlContained) {
                    if (TransferPosNerDataToAllNamePartsConceptG4(mlCaptureNameData, item)) {
                        isMlRecFound = true;
                    }
                }
            }

            var mlContainer
                = ngramCaptureNames.FindAll(d => d.Begin <= mlCaptureNameData.Begin && d.End >= mlCaptureNameData.End);

            //assign pos data found 2
            if (mlContainer.Any()) {
                foreach (var item in mlContainer) {
                    if (TransferPosNerDataToSpecificNamePartsConceptG4(mlCaptureNameData, item)) {
                        isMlRecFound = true;
                    }
                }
            }

            // Captures added here join the n-gram list during the loop, so later ML captures are
            // also checked against them.
            if (!mlContainer.Any() && !mlContained.Any()) {
                //No overlap, parse the ml name and add it to the ngram list.
                var writtenName = mlCaptureNameData.NlpCarrierData.FullName.Trim();
                // A space is required, so a lone word such as "Smith" is skipped while "John
                // Smith" is parsed.
                if (!string.IsNullOrWhiteSpace(writtenName) && writtenName.IndexOf(' ') >= 0) {
                    mlCaptureNameData.PersonNameData = FullNameParser.ParseFullNameSimple(writtenName);
                    if (mlCaptureNameData.PersonNameData != null) {
                        // Positions are first computed within writtenName, from 0 to Length - 1.
                        // ShiftPosition then gets the capture's Begin as the offset.
                        PositionCalculatorConceptG4.CalcNamePartBeginEnd(mlCaptureNameData.PersonNameData.ParseName, 0, writtenName.Length - 1, writtenName, 0);
                        PositionCalculatorConceptG4.ShiftPosition(mlCaptureNameData.PersonNameData.ParseName, mlCaptureNameData.Begin);

                        mlCaptureNameData.PersonNameData.Original = writtenName;

                        //add the ml data to the ngram list positionally
                        ngramCaptureNames.Add(mlCaptureNameData);

                        // The capture is tagged from its own ML data, so its tokens carry tags
                        // just like matched n-grams.
                        if (TransferPosNerDataToAllNamePartsConceptG4(mlCaptureNameData, mlCaptureNameData)) {
                            isMlRecFound = true;
                        }
                    }
                }
            }
        }

        //re-arrange all ml info to all ngram found
        if (isMlRecFound && ngramCaptureNames != null && mlCaptureNames != null &&
            mlCaptureNames.Any()) {
            ArrangeMlInfoToAllValidatedPartData(ngramCaptureNames, true);
        }
    }

    /// <summary>
    /// Every capture needs a non-null PersonNameData. Tokens without a ValidatedPart are skipped.
    /// </summary>
    private static void ArrangeMlInfoToAllValidatedPartData(List<CaptureNameData> ngramCaptureNames, bool isMlDid) {
        if (ngramCaptureNames == null) {
            return;
        }

        foreach (var ngram in ngramCaptureNames) {
            var nameFields = ngram.PersonNameData.ParseName;
            var nameTokens = ParseNameHelper.FlattenToNameTokens(new NameFieldData[] {
                nameFields.FirstNameField,
                nameFields.MiddleNameField,
                nameFields.LastNameField
            });

            foreach (var nameToken in nameTokens) {
                if (nameToken.ValidatedPart != null) {
                    nameToken.ValidatedPart.IsMlDid = isMlDid;
                }
            }
        }
    }

    /// <summary>
    /// Assign NerEntityTypes, PosTagType to NameField type.
    /// </summary>
    /// <returns>true if found a word in ml bag.</returns>
    internal static bool TransferPosNerDataToAllNamePartsConceptG4(CaptureNameData mlCaptureNameData, CaptureNameData ngramCaptureNameData) {
        var nameFields = ngramCaptureNameData.PersonNameData.ParseName;

        var nameTokens = ParseNameHelper.FlattenToNameTokens(new NameFieldData[] { nameFields.FirstNameField,
            nameFields.MiddleNameField, nameFields.LastNameField });

        return TransferMLToAllNamePhrases(mlCaptureNameData, nameTokens);
    }

    /// <summary>
    /// Assign NerEntityTypes, PosTagType to NameField type.
    /// </summary>
    /// <returns>true if found a word in ml bag.</returns>
    static bool TransferMLToAllNamePhrases(CaptureNameData mlCaptureNameData, List<NameTokenData> nameTokens) {

        // Returns true whenever at least one token exists, even if no value changed. Every token
        // here must have a non-null ValidatedPart.
        var isFound = false;
        foreach (var item in nameTokens) {
            item.ValidatedPart.NerEntityTypes = CheckIsExistValue(item.ValidatedPart.NerEntityTypes, mlCaptureNameData.NlpCarrierData.NerEntityTypes);
            item.ValidatedPart.PosTagType = CheckIsExistValue(item.ValidatedPart.PosTagType, mlCaptureNameData.NlpCarrierData.PosTagType);

            isFound = true;
        }

        return isFound;
    }

    /// <summary>
    /// Assign NerEntityTypes, PosTagType to NameField type.
    /// </summary>
    /// <returns>true if found a word in ml bag.</returns>
    private static bool TransferPosNerDataToSpecificNamePartsConceptG4(CaptureNameData mlCaptureNameData, CaptureNameData ngramCaptureNameData) {
        var nameFields = ngramCaptureNameData.PersonNameData.ParseName;

        var nameTokens = ParseNameHelper.FlattenToNameTokens(new NameFieldData[] { nameFields.FirstNameField,
            nameFields.MiddleNameField, nameFields.LastNameField });

        return TransferSpecificMLToNamePhrases(mlCaptureNameData, nameTokens);
    }

    /// <summary>
    /// Assign NerEntityTypes, PosTagType to NameField type.
    /// </summary>
    /// <returns>true if found a word in ml bag.</returns>
    private static bool TransferSpecificMLToNamePhrases(CaptureNameData mlCaptureNameData, List<NameTokenData> nameTokens) {

        // Only tokens lying wholly within the ML span are tagged. Returns true if at least one
        // was.
        var isFound = false;
        foreach (var item in nameTokens) {
            if (item.Begin >= mlCaptureNameData.Begin && item.End <= mlCaptureNameData.End) {
                item.ValidatedPart.NerEntityTypes = CheckIsExistValue(item.ValidatedPart.NerEntityTypes, mlCaptureNameData.NlpCarrierData.NerEntityTypes);
                item.ValidatedPart.PosTagType = CheckIsExistValue(item.ValidatedPart.PosTagType, mlCaptureNameData.NlpCarrierData.PosTagType);

                isFound = true;
            }
        }

        return isFound;
    }

    /// <summary>
    /// Validate by already exist if exist do not assign a new value.
    /// For example a Person can not be assigned a Country ML rec.
    /// </summary>
    private static string CheckIsExistValue(string destination, string source) {
        // A whitespace-only value counts as empty and is replaced. Any other existing value stays,
        // so the first tag written wins.
        if (string.IsNullOrWhiteSpace(destination)) {
            return source;
        }

        return destination;
    }
}
}
