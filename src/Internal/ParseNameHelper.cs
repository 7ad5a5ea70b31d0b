/*
 * Flattens a ParseName's fields into lists of tokens or phrases, and copies captured names into a
 * ResultNames. The flatten methods keep the field order and the phrase order, so tokens come out
 * in the order they were built.
 */
using System.Collections.Generic;
using System.Linq;

namespace Polar.NameExplorer.Internal
{
    internal class ParseNameHelper
    {
        /// <summary>
        /// Unlike FlattenToNameTokens, this reads the first-name field and then the last-name field
        /// without null checks. Both fields and their phrase lists must therefore exist, and the
        /// title, middle and qualifier fields are not included.
        /// </summary>
        internal static List<NameTokenData> FlattenFullNameToNameTokens(ParseName parseName)
        {
            List<NameTokenData> nameTokenDataList = new List<NameTokenData>();

            nameTokenDataList.AddRange(parseName.FirstNameField.NamePhrases.SelectMany(d => d.NameTokens).ToList());
            nameTokenDataList.AddRange(parseName.LastNameField.NamePhrases.SelectMany(d => d.NameTokens).ToList());

            return nameTokenDataList;
        }

        /// <summary>
        /// Fields are read in argument order, and a null field or a null phrase list is skipped.
        /// </summary>
        internal static List<NameTokenData> FlattenToNameTokens(params NameFieldData[] nameFieldData)
        {
            var nameTokenDataList = new List<NameTokenData>();
            
            foreach (NameFieldData nameField in nameFieldData)
            {
                if (nameField != null && nameField.NamePhrases != null)
                {
                    List<NameTokenData> nameTokenDataResult = nameField.NamePhrases.SelectMany(d => d.NameTokens).ToList();
                    nameTokenDataList.AddRange(nameTokenDataResult);
                }
            }
            return nameTokenDataList;
        }

        /// <summary>
        /// Copies each capture's span onto its PersonNameData as a side effect, then adds only the
        /// ParseName to the result, keeping the input order.
        /// </summary>
        public static ResultNames Transfer(List<CaptureNameData> captureNames)
        {
            ResultNames resultNames = new ResultNames();
            foreach (CaptureNameData captureName in captureNames)
            {
                captureName.PersonNameData.Begin = captureName.Begin;
                captureName.PersonNameData.End = captureName.End;
                
                resultNames.ParseNames.Add(captureName.PersonNameData.ParseName);
            }
            return resultNames;
        }

        /// <summary>
        /// Skips nulls the same way as FlattenToNameTokens, but keeps whole phrases instead of their
        /// tokens.
        /// </summary>
        internal static List<NamePhraseData> FlattenToNamePhrases(params NameFieldData[] nameFieldData)
        {
            List<NamePhraseData> namePhraseDataList = new List<NamePhraseData>();

            foreach (NameFieldData nameField in nameFieldData)
            {
                if (nameField != null && nameField.NamePhrases != null)
                {
                    namePhraseDataList.AddRange(nameField.NamePhrases);
                }
            }

            return namePhraseDataList;
        }
    }
}
