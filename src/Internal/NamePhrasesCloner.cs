/*
 * Copies name phrases and tokens into new objects and joins consecutive phrases into one phrase. A
 * phrase copy carries text, span and type plus fresh copies of its tokens, and a null phrase or
 * token copies to null.
 */
using System;
using System.Collections.Generic;

namespace Polar.NameExplorer.Internal
{
    class NamePhrasesCloner
    {
        internal static List<NamePhraseData> CloneNamePhrases(List<NamePhraseData> namePhrases)
        {
            var list = new List<NamePhraseData>();
            foreach (var namePhrase in namePhrases)
            {
                list.Add(CloneNamePhrase(namePhrase));
            }
            return list;
        }

        internal static NamePhraseData CloneNamePhrase(NamePhraseData namePhrase)
        {
            if (namePhrase == null)
            {
                return null;
            }

            // Only Text, Begin, End and Type are carried over, plus cloned tokens; the phrase's
            // ValidatedPart and DataPointData are not copied from the source.
            var newNamePhrase = new NamePhraseData { Text = namePhrase.Text, Begin = namePhrase.Begin, End = namePhrase.End, Type = namePhrase.Type };
            newNamePhrase.NameTokens.AddRange(CloneNameTokens(namePhrase.NameTokens));
            return newNamePhrase;
        }

        private static List<NameTokenData> CloneNameTokens(List<NameTokenData> nameTokens)
        {
            var list = new List<NameTokenData>();
            foreach (var nameToken in nameTokens)
            {
                list.Add(CloneNameToken(nameToken));
            }
            return list;
        }

        internal static NameTokenData CloneNameToken(NameTokenData nameToken)
        {
            if (nameToken == null)
            {
                return null;
            }

            // A token copy gets a clone of ValidatedPart through ValidatedPartData.Clone, along
            // with text, span and type; DataPointData is not taken from the source.
            return new NameTokenData()
            {
                ValidatedPart = ValidatedPartData.Clone(nameToken.ValidatedPart),
                Text = nameToken.Text,
                Begin = nameToken.Begin,
                End = nameToken.End,
                Type = nameToken.Type
            };

        }

        /// <summary>
        /// Joins len phrases starting at index position into one phrase covering all their tokens;
        /// the indexes must lie within the list, or the indexer throws. For example, phrases "Mary"
        /// at 0-3 and "Ann" at 5-7, with position 0 and len 2, give Begin 0, End 7 and Text "Mary
        /// Ann".
        /// </summary>
        internal static NamePhraseData CloneAndJoinToNamePhrase( List<NamePhraseData> inNamePhrases, int position, int len)
        {
            var retVal = new NamePhraseData();
            retVal.Begin = inNamePhrases[position].Begin;
            retVal.Text = string.Empty;
            for (var i = position; i < position + len; i++)
            {
                retVal.NameTokens.AddRange(CloneNameTokens(inNamePhrases[i].NameTokens));
                retVal.End = inNamePhrases[i].End;
                // Each text is appended after a space, leaving a leading space that the Trim below
                // removes.
                retVal.Text = retVal.Text + " " + inNamePhrases[i].Text;
            }

            retVal.Text = retVal.Text.Trim();
            return retVal;
         }

        /// <summary>
        ///     Join 2 NamePhrases. 
        /// </summary>
        private static NamePhraseData JoinNameTokenBeginEnd(NamePhraseData first, NamePhraseData second)
        {
            // Same join as above for exactly two phrases, with the space added directly so no trim
            // is needed.
            var tmpNamePhrase = new NamePhraseData {Begin = first.Begin, End = second.End, Text = first.Text + " " + second.Text };
            tmpNamePhrase.NameTokens.AddRange(CloneNameTokens(first.NameTokens));
            tmpNamePhrase.NameTokens.AddRange(CloneNameTokens(second.NameTokens));
            return tmpNamePhrase;
        }
    }
}
