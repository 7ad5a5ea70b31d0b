/*
 * Checks each phrase of a parsed first-name field against the first-name lists and the
 * excluded-word lists, and records the results on the tokens and phrases. VerifyEnrich walks the
 * phrases. VerifyEnrichOneNamePhrase first checks each name-typed token on its own, then checks
 * the whole phrase text when the phrase is made of several name tokens. Both levels use the same
 * lookup order over the two first-name dictionaries in paramBagData.NameLists, then test the build
 * and general exclude lists. Results are written in place into the ValidatedPart and DataPointData
 * of each token or phrase.
 */
using System.Linq;

namespace Polar.NameExplorer.Internal
{
    internal class FirstNameListVerifyEnrichG4
    {
        public static void VerifyEnrich(ParseName parseName, ParamBagData paramBagData)
        {
            // A missing parse name or first-name field, or a field with no phrases, leaves
            // everything untouched.
            if (parseName == null || parseName.FirstNameField == null ||
                !parseName.FirstNameField.NamePhrases.Any())
            {
                return;
            }

            foreach (var namePhrase in parseName.FirstNameField.NamePhrases)
            {
                VerifyEnrichOneNamePhrase(namePhrase, paramBagData);
            }
        }

        internal static void VerifyEnrichOneNamePhrase(NamePhraseData namePhrase, ParamBagData paramBagData)
        {
            foreach (var nameTokenData in namePhrase.NameTokens)
            {
                if (nameTokenData.Type == NameTokenData.TypeConst.name)
                {
                    VerifyEnrichOneNameToken(nameTokenData, paramBagData);
                }
                else
                {
                    // Tokens that are not of the name type are marked as listed without any
                    // lookup, so only name words can end up unlisted.
                    nameTokenData.ValidatedPart.IsInNameList = true;
                }
            }

            // The whole-phrase check runs after the token checks, so each token already carries
            // its own result when the phrase result is written.
            VerifyEnrichNamePhraseAsMultiNameAndHyphen(namePhrase, paramBagData);
        }
        
        /// <summary>
        ///     Checks the name lists and the excluded-word lists for NamePhrase like "Mary-Ann McDesperado" by Ngram.
        /// </summary>
        /// <param name="namePhrase"></param>
        /// <param name="paramBagData"></param>
        /// <returns></returns>
        private static void VerifyEnrichNamePhraseAsMultiNameAndHyphen(NamePhraseData namePhrase, ParamBagData paramBagData)
        {
            // Only phrases of two or more tokens, all name-typed and with non-blank text, are
            // looked up as a whole; a single token was already covered by the token check.
            if (namePhrase.NameTokens.Count() <= 1)
            {
                return;
            }

            if (!namePhrase.NameTokens.All(d => d.Type == NameTokenData.TypeConst.name))
            {
                return;
            }

            if (string.IsNullOrWhiteSpace(namePhrase.Text))
            {
                return;
            }

            // This sets or clears the phrase's list flag and stored entry; its return value is not
            // used here.
            CheckNamePhraseTextOverNameLists(namePhrase.Text, namePhrase, paramBagData);

            // The build list is matched on the exact text and the general list on the lower-cased
            // text, and a hit in the build list returns before the general list is tried. The
            // exclude flag is only ever set to true here, so an earlier true stays.
            if (ExcludedWords.FirstNameExcludeWordBuild.Contains(namePhrase.Text))
            {
                namePhrase.ValidatedPart.IsInExcludeList = true;
                return;
            }

            if (ExcludedWords.GeneralExcludeWords.Contains(namePhrase.Text.ToLowerInvariant()))
            {
                namePhrase.ValidatedPart.IsInExcludeList = true;
            }
        }

       
        /// <summary>
        ///     Checks the name lists and the excluded-word lists for NamePhrase like "Mary-Ann" by Ngram.
        /// </summary>
        /// <param name="namePhraseText"></param>
        /// <param name="namePhrase"></param>
        /// <param name="paramBagData"></param>
        /// <returns></returns>
        private static bool CheckNamePhraseTextOverNameLists(string namePhraseText, NamePhraseData namePhrase, ParamBagData paramBagData)
        {
            // direct reading FirstNamesMain by namePhraseText
            if (paramBagData.NameLists.FirstNamesMain.TryGetValue(namePhrase.Text, out var firstNamesMainData))
            {
                namePhrase.ValidatedPart.IsInNameList = true;
                namePhrase.DataPointData.NameListPartOfName = firstNamesMainData;
                return true;
            }

            // direct reading FirstNamesMainFolded by namePhraseText
            if (paramBagData.NameLists.FirstNamesMainFolded.TryGetValue(namePhrase.Text, out var firstNamesMainFoldedData))
            {
                namePhrase.ValidatedPart.IsInNameList = true;
                namePhrase.DataPointData.NameListPartOfName = firstNamesMainFoldedData;
                return true;
            }


            // When neither dictionary holds the text as written, the text is folded to ASCII. Only
            // if that changes it, the folded form is tried in the main dictionary and then the
            // folded one; the first hit wins and stops the search.
            var normalizedNameToken = AsciiConverter.FoldToASCII(namePhrase.Text);
            if (normalizedNameToken != namePhrase.Text)
            {
                // direct reading FirstNamesMain by NormalizedNameToken
                if (paramBagData.NameLists.FirstNamesMain.TryGetValue(normalizedNameToken, out var firstNamesMainData2))
                {
                    namePhrase.ValidatedPart.IsInNameList = true;
                    namePhrase.DataPointData.NameListPartOfName = firstNamesMainData2;
                    return true;
                }

                // direct reading FirstNamesMainFolded by NormalizedNameToken
                if (paramBagData.NameLists.FirstNamesMainFolded.TryGetValue(normalizedNameToken, out var firstNamesMainDataFolded2))
                {
                    namePhrase.ValidatedPart.IsInNameList = true;
                    namePhrase.DataPointData.NameListPartOfName = firstNamesMainDataFolded2;
                    return true;
                }
            }

            // With no hit in any of the lookups, the flag and the stored entry are reset, so any
            // earlier result on this phrase is overwritten.
            namePhrase.ValidatedPart.IsInNameList = false;
            namePhrase.DataPointData.NameListPartOfName = null;
            return false;
        }




        /// <summary>
        ///     Checks the name lists and the excluded-word lists for NameToken.
        /// </summary>
        /// <param name="nameTokenData"></param>
        /// <param name="paramBagData"></param>
        /// <returns></returns>
        private static void VerifyEnrichOneNameToken(NameTokenData nameTokenData, ParamBagData paramBagData)
        {
            // A blank token returns before both the lookups and the exclude checks, so its flags
            // stay as they were.
            if (string.IsNullOrWhiteSpace(nameTokenData.Text))
            {
                return;
            }

            // direct reading first_name_main by nameToken.Text
            if (paramBagData.NameLists.FirstNamesMain.TryGetValue(nameTokenData.Text, out var firstNamesMainData))
            {
                nameTokenData.ValidatedPart.IsInNameList = true;
                nameTokenData.DataPointData.NameListPartOfName = firstNamesMainData;
                // On a hit, the first entry of the matched collection is also copied onto the
                // token; if the collection is null, null is passed.
                NameDataHelperG4.CopyFirstNameToNameToken(firstNamesMainData?.FirstOrDefault(), nameTokenData);
            }
            else
            {

                // direct reading first_name_main by nameToken.Text
                if (paramBagData.NameLists.FirstNamesMainFolded.TryGetValue(nameTokenData.Text,
                    out var firstNamesMainDataFolded))
                {
                    nameTokenData.ValidatedPart.IsInNameList = true;
                    nameTokenData.DataPointData.NameListPartOfName = firstNamesMainDataFolded;
                    NameDataHelperG4.CopyFirstNameToNameToken(firstNamesMainDataFolded?.FirstOrDefault(), nameTokenData);
                }
                else
                {
                    // Same order as for whole phrases: the text as written in the main then the
                    // folded dictionary, then the ASCII-folded text in the same two, tried only
                    // when folding changed the text. Unlike the phrase check, a miss everywhere
                    // leaves the token's list flag and entry as they were instead of clearing
                    // them.
                    var normalizedNameToken = AsciiConverter.FoldToASCII(nameTokenData.Text);
                    if (normalizedNameToken != nameTokenData.Text)
                    {
                        // direct reading first_name_main by NormalizedNameToken
                        if (paramBagData.NameLists.FirstNamesMain.TryGetValue(normalizedNameToken,
                            out var firstNamesMainData2))
                        {
                            nameTokenData.ValidatedPart.IsInNameList = true;
                            nameTokenData.DataPointData.NameListPartOfName = firstNamesMainData2;
                            NameDataHelperG4.CopyFirstNameToNameToken(firstNamesMainData2?.FirstOrDefault(),
                                nameTokenData);
                        }
                        else
                        {
                            // direct reading first_name_main by NormalizedNameToken
                            if (paramBagData.NameLists.FirstNamesMainFolded.TryGetValue(normalizedNameToken,
                                out var firstNamesMainData3))
                            {
                                nameTokenData.ValidatedPart.IsInNameList = true;
                                nameTokenData.DataPointData.NameListPartOfName = firstNamesMainData3;
                                NameDataHelperG4.CopyFirstNameToNameToken(firstNamesMainData3?.FirstOrDefault(),
                                    nameTokenData);
                            }
                        }
                    }
                } 
            }


            // The exclude lists are checked whether or not a list hit was found, so a token can be
            // both listed and excluded. The build list uses the exact text and the general list
            // the lower-cased text, and a build-list hit returns first.
            if (ExcludedWords.FirstNameExcludeWordBuild.Contains(nameTokenData.Text))
            {
                nameTokenData.ValidatedPart.IsInExcludeList = true;
                return;
            }

            if (ExcludedWords.GeneralExcludeWords.Contains(nameTokenData.Text.ToLowerInvariant()))
            {
                nameTokenData.ValidatedPart.IsInExcludeList = true;
            }
        }



    }
}
