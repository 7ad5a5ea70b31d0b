/*
 * Checks each phrase of a parsed last-name field against the last-name lists and the excluded-word
 * lists, in the same shape as the first-name checker but with the last-name dictionaries and the
 * last-name build list. VerifyEnrichOneNamePhrase checks name-typed tokens one by one and then,
 * for phrases of several name tokens, the whole phrase text. Results are written into each token's
 * or phrase's ValidatedPart and DataPointData. Unlike the first-name checker, matched list data is
 * not copied onto the token, and a short name is accepted without any lookup.
 */
using System.Linq;

namespace Polar.NameExplorer.Internal
{
    internal class LastNameListVerifyEnrichG4
    {
        public static void VerifyEnrich(ParseName parseName, ParamBagData paramBagData)
        {
            // Nothing happens for a missing parse name or last-name field, or for a field with no
            // phrases.
            if (parseName == null || parseName.LastNameField == null ||
                !parseName.LastNameField.NamePhrases.Any())
            {
                return;
            }

            foreach (var namePhrase in parseName.LastNameField.NamePhrases)
            {
                VerifyEnrichOneNamePhrase(namePhrase, paramBagData);
            }
        }

       
        public static void VerifyEnrichOneNamePhrase(NamePhraseData namePhrase, ParamBagData paramBagData)
        {
            foreach (var nameTokenData in namePhrase.NameTokens)
            {
                if (nameTokenData.Type == NameTokenData.TypeConst.name)
                {
                    VerifyEnrichOneNameToken(nameTokenData, paramBagData);
                }
                else
                {
                    // Non-name tokens count as listed without lookup, so only name words can
                    // remain unlisted.
                    nameTokenData.ValidatedPart.IsInNameList = true;
                }
            }

            // Runs after the token loop, so each token has its own result before the whole phrase
            // is judged.
            VerifyEnrichNamePhraseAsMultiNameAndHyphen(namePhrase, paramBagData);
        }
        /// <summary>
        ///     Checks the name lists and the excluded-word lists for NamePhrase like "Mary-Ann McDesperado" by Ngram.
        /// </summary>
        /// <param name="namePhrase"></param>
        /// <param name="paramBagData"></param>
        /// <returns></returns>
        private static void VerifyEnrichNamePhraseAsMultiNameAndHyphen(NamePhraseData namePhrase,
            ParamBagData paramBagData)
        {
            // A whole-phrase lookup needs at least two tokens, every one name-typed, and non-blank
            // text.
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

            CheckNamePhraseTextOverNameLists(namePhrase.Text, namePhrase, paramBagData);

            // The build list is matched on the exact text and the general list on the lower-cased
            // text. A hit in the build list returns before the general list is checked, and the
            // flag is only set to true here.
            if (ExcludedWords.LastNameExcludeWordBuild.Contains(namePhrase.Text))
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
            // direct reading last_name_main by namePhraseText
            if (paramBagData.NameLists.LastNamesMain.TryGetValue(namePhrase.Text, out var lastNamesMainData))
            {
                namePhrase.ValidatedPart.IsInNameList = true;
                namePhrase.DataPointData.NameListPartOfName = lastNamesMainData;
                return true;
            }

            // direct reading last_name_main by namePhraseText
            if (paramBagData.NameLists.LastNamesFolded.TryGetValue( namePhrase.Text, out var lastNamesMainFoldedData))
            {
                namePhrase.ValidatedPart.IsInNameList = true;
                namePhrase.DataPointData.NameListPartOfName = lastNamesMainFoldedData;
                return true;
            }


            // Neither dictionary holds the phrase as written, so its ASCII-folded form is tried in
            // the main then the folded dictionary, but only if folding changed the text; the first
            // hit wins.
            var normalizedNameToken = AsciiConverter.FoldToASCII(namePhrase.Text);
            if (normalizedNameToken != namePhrase.Text)
            {
                // direct reading last_name_main by NormalizedNameToken
                if (paramBagData.NameLists.LastNamesMain.TryGetValue(normalizedNameToken, out var lastNamesMainData2))
                {
                    namePhrase.ValidatedPart.IsInNameList = true;
                    namePhrase.DataPointData.NameListPartOfName = lastNamesMainData2;
                    return true;
                }

                // direct reading last_name_main by NormalizedNameToken
                if (paramBagData.NameLists.LastNamesFolded.TryGetValue(normalizedNameToken, out var lastNamesMainDataFolded2))
                {
                    namePhrase.ValidatedPart.IsInNameList = true;
                    namePhrase.DataPointData.NameListPartOfName = lastNamesMainDataFolded2;
                    return true;
                }
            }

            // No hit in any lookup clears the phrase's flag and stored entry, overwriting any
            // earlier result.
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
        private static bool VerifyEnrichOneNameToken(NameTokenData nameTokenData, ParamBagData paramBagData)
        {
            // A short name, as VerificatorHelper.IsShortName judges it, is marked listed and
            // returns at once, skipping both the dictionary lookups and the exclude lists.
            if (VerificatorHelper.IsShortName(nameTokenData.Text))
            {
                nameTokenData.ValidatedPart.IsInNameList = true;
                return true;
            }

            // direct reading last_name_main by nameToken.Text   
            if (paramBagData.NameLists.LastNamesMain.TryGetValue(nameTokenData.Text, out var lastNamesMainData))
            {
                nameTokenData.ValidatedPart.IsInNameList = true;
                nameTokenData.DataPointData.NameListPartOfName = lastNamesMainData;
            }
            else
            {
                // direct reading last_name_main by nameToken.Text
                if (paramBagData.NameLists.LastNamesFolded.TryGetValue(nameTokenData.Text,
                    out var lastNamesMainFoldedData))
                {
                    nameTokenData.ValidatedPart.IsInNameList = true;
                    nameTokenData.DataPointData.NameListPartOfName = lastNamesMainFoldedData;
                }
                else
                {
                    // The lookup order matches the phrase check, but here a miss in all four
                    // lookups leaves the token's flag and entry unchanged rather than clearing
                    // them.
                    var normalizedNameToken = AsciiConverter.FoldToASCII(nameTokenData.Text);
                    if (normalizedNameToken != nameTokenData.Text)
                    {
                        // direct reading last_name_main by NormalizedNameToken
                        if (paramBagData.NameLists.LastNamesMain.TryGetValue(normalizedNameToken,
                            out var lastNamesMainData2))
                        {
                            nameTokenData.ValidatedPart.IsInNameList = true;
                            nameTokenData.DataPointData.NameListPartOfName = lastNamesMainData2;
                        }
                        else
                        {
                            // direct reading last_name_main by NormalizedNameToken
                            if (paramBagData.NameLists.LastNamesFolded.TryGetValue(normalizedNameToken,
                                out var lastNamesMainDataFolded2))
                            {
                                nameTokenData.ValidatedPart.IsInNameList = true;
                                nameTokenData.DataPointData.NameListPartOfName = lastNamesMainDataFolded2;
                            }
                        }
                           
                    }
                }
            }

            // The exclude lists are checked whatever the lookup result, so a token can be listed
            // and excluded at once. Because of the else-if, at most one of the two lists sets the
            // flag.
            if (ExcludedWords.LastNameExcludeWordBuild.Contains(nameTokenData.Text))
            {
                nameTokenData.ValidatedPart.IsInExcludeList = true;
            }
            else if (ExcludedWords.GeneralExcludeWords.Contains(nameTokenData.Text.ToLowerInvariant()))
            {
                nameTokenData.ValidatedPart.IsInExcludeList = true;
            }

            // The result is true on every path, so it tells nothing about a list hit; the outcome
            // lives only in ValidatedPart.
            return true;
        }



    }
}
