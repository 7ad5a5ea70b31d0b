/*
 * Prepares the middle name field so that each middle phrase is verified both as a first name and
 * as a last name. PrepareMiddleNameField duplicates the phrase list: originals are retyped as
 * middlefirstname, clones are typed middlelastname, and the list is rebuilt as originals followed
 * by clones. VerifyEnrich then sends each phrase to the first-name or last-name verifier according
 * to that type.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Polar.NameExplorer.Internal
{
    internal class MiddleNameListVerifyEnrichG4
    {
        /// <summary>
        /// Each middle phrase is checked twice, once by the first-name verifier and once by the
        /// last-name verifier, through the pairs made by PrepareMiddleNameField.
        /// </summary>
        public static void VerifyEnrich(ParseName parseName, ParamBagData paramBagData)
        {
            // A null middle field or one with no phrases is left unchanged.
            if (parseName.MiddleNameField == null || !parseName.MiddleNameField.NamePhrases.Any())
            {
                return;
            }
            // Each call doubles the phrase list, so this must run only once per field. A second
            // call would retype and clone the clones as well, going from 2N to 4N phrases.
            PrepareMiddleNameField(parseName.MiddleNameField);

            foreach (var namePhrase in parseName.MiddleNameField.NamePhrases)
            {
                if (namePhrase.Type == NamePhraseData.TypeConst.middlefirstname)
                {
                    FirstNameListVerifyEnrichG4.VerifyEnrichOneNamePhrase(namePhrase, paramBagData);
                }
                else if (namePhrase.Type == NamePhraseData.TypeConst.middlelastname)
                {
                    LastNameListVerifyEnrichG4.VerifyEnrichOneNamePhrase(namePhrase, paramBagData);
                }
            }
        }

        private static void PrepareMiddleNameField(NameFieldData middleNameField)
        {
            if (!middleNameField.NamePhrases.Any())
            {
                return;
            }
            // Originals and clones are gathered into separate lists because the phrase list cannot
            // be modified while it is being enumerated; it is cleared and refilled afterwards. For
            // example, [A, B] becomes [A, B, A', B'].
            List<NamePhraseData> oldNamePhrases = new List<NamePhraseData>();
            List<NamePhraseData> clonedNamePhrases = new List<NamePhraseData>();

            foreach (NamePhraseData namePhrase in middleNameField.NamePhrases)
            {
                oldNamePhrases.Add(namePhrase);
                var clonedNamePhrase = Clone(namePhrase);
                clonedNamePhrases.Add(clonedNamePhrase);
            }

            middleNameField.NamePhrases.Clear();
            middleNameField.NamePhrases.AddRange(oldNamePhrases);
            middleNameField.NamePhrases.AddRange(clonedNamePhrases);
        }

        /// <summary>
        /// Besides returning a copy, this also changes the source phrase's Type to middlefirstname.
        /// The copy carries only Begin, End, Text, Type and copies of the tokens.
        /// </summary>
        public static NamePhraseData Clone(NamePhraseData namePhraseData)
        {
            var clonedNamePhrase = new NamePhraseData()
            {
                Begin = namePhraseData.Begin,
                End = namePhraseData.End,
                Text = namePhraseData.Text,
                Type = namePhraseData.Type,
            };

            foreach (var nameToken in namePhraseData.NameTokens)
            {
                var clonedNameToken = Clone(nameToken);
                clonedNamePhrase.NameTokens.Add(clonedNameToken);
            }

            // This overwrites the Type just copied, so the incoming type never survives on either
            // phrase.
            namePhraseData.Type = NamePhraseData.TypeConst.middlefirstname;
            clonedNamePhrase.Type = NamePhraseData.TypeConst.middlelastname;

            return clonedNamePhrase;
        }



        /// <summary>
        /// Copies only Begin, End, Text and Type; any other data already on the token is not
        /// carried over to the clone.
        /// </summary>
        public static NameTokenData Clone(NameTokenData nameTokenData)
        {
            var clonedNameToken = new NameTokenData()
            {
                Begin = nameTokenData.Begin,
                End = nameTokenData.End,
                Text = nameTokenData.Text,
                Type = nameTokenData.Type,
            };

            return clonedNameToken;
        }
    }
}
