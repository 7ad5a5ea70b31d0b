/*
 * Decides whether middle-name phrases belong to the first name or the last name, and moves them
 * there. Middle phrases are paired by index as a middlefirstname and a middlelastname phrase. Each
 * pair is judged by token validity and average country percent, and once a pair goes to the last
 * name, every later pair goes there too. The result tells whether any phrase was moved.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Polar.NameExplorer.Internal
{
    internal class MiddleNameResolver
    {
        /// <summary>
        /// MiddleNameField.NamePhrases must be non-null. FirstNameField, LastNameField and their
        /// phrase lists must be non-null once the count checks pass.
        /// </summary>
        public static bool MiddleNamesConclusion(ParseName parseName, ParamBagData paramBagData)
        {
            if (parseName.MiddleNameField == null || !parseName.MiddleNameField.NamePhrases.Any())
                return false;
            List<NamePhraseData> middleFirstNames = parseName.MiddleNameField.NamePhrases.FindAll(d => d.Type == NamePhraseData.TypeConst.middlefirstname);
            List<NamePhraseData> middleLastNames = parseName.MiddleNameField.NamePhrases.FindAll(d => d.Type == NamePhraseData.TypeConst.middlelastname);
            if (!middleFirstNames.Any() && !middleLastNames.Any())
                return false;
            // Pairing needs equal counts; for example, two middlefirstname phrases with one
            // middlelastname phrase leave everything unchanged.
            if (middleFirstNames.Count != middleLastNames.Count)
                return false;
            //score calculation
            List<NamePhraseData> moveToFirstNames = new List<NamePhraseData>();
            List<NamePhraseData> moveToLastNames = new List<NamePhraseData>();
            int fusionCriteriaFirstLast = 0;// 0 is not set, -1 for first , 1 for last
            for (int i = 0; i < middleFirstNames.Count; i++)
            {
                // Re-evaluation happens only while the decision is unset or first. For example,
                // with pairs A, B and C, where A favours first and B favours last, A's first-name
                // phrase moves to the first name and B's and C's last-name phrases move to the
                // last name.
                if (fusionCriteriaFirstLast == -1 || fusionCriteriaFirstLast == 0)
                {
                    var namePhraseFirstName = middleFirstNames[i];
                    var namePhraseLastName = middleLastNames[i];
                    // A first-name candidate with any non-name token, or with no tokens, sends
                    // this pair and all later pairs to the last name.
                    if (!CheckIsAllNameTokenValidByRules(namePhraseFirstName))
                    {
                        fusionCriteriaFirstLast = 1;
                    }
                    else
                    {
                        var scoreFirstName = CalculateScore(namePhraseFirstName);
                        var scoreLastName = CalculateScore(namePhraseLastName);
                        // A tie goes to the last name; for example, both scores are 0 when neither
                        // phrase has country elements.
                        if (scoreFirstName > scoreLastName)
                            fusionCriteriaFirstLast = -1;
                        else
                            fusionCriteriaFirstLast = 1;
                    }
                }
                if (fusionCriteriaFirstLast == -1)
                {
                    // Only the chosen side of the pair moves, its partner is discarded here, and
                    // the middle field itself is not changed.
                    moveToFirstNames.Add(middleFirstNames[i]);
                }
                else if (fusionCriteriaFirstLast == 1)
                {
                    moveToLastNames.Add(middleLastNames[i]);
                }
            }
            int firstNamesCountBefore = parseName.FirstNameField.NamePhrases.Count;
            int lastNamesCountBefore = parseName.LastNameField.NamePhrases.Count;
            parseName.FirstNameField.NamePhrases.AddRange(moveToFirstNames);
            // Moved last-name phrases go in front of the existing ones, keeping middle order,
            // while moved first-name phrases are appended after the existing ones.
            parseName.LastNameField.NamePhrases.InsertRange(0, moveToLastNames);
            // With equal non-zero counts, every pair moves exactly one phrase, so execution that
            // reaches this point returns true.
            if (firstNamesCountBefore != parseName.FirstNameField.NamePhrases.Count || lastNamesCountBefore != parseName.LastNameField.NamePhrases.Count)
                return true;
            return false;
        }

        /// <summary>
        /// Averages Percent over every country element of every token; for example, percents 60 and
        /// 20 give 40. No tokens or no elements give 0.
        /// </summary>
        private static double CalculateScore(NamePhraseData namePhrase)
        {
            if (namePhrase == null || namePhrase.NameTokens == null || !namePhrase.NameTokens.Any())
                return 0;
            var countryElements = namePhrase.NameTokens.Select(d => d.CountryElements).Where(e => e != null).SelectMany(e => e).ToList();
            if (countryElements == null || !countryElements.Any())
                return 0;
            return countryElements.Average(d => d.Percent);
        }

        private static bool CheckIsAllNameTokenValidByRules(NamePhraseData namePhrase)
        {
            //Checking if is all NameTokens is Name
            if (namePhrase == null || namePhrase.NameTokens == null || !namePhrase.NameTokens.Any())
                return false;
            foreach (var nameToken in namePhrase.NameTokens)
            {
                if (nameToken.Type != NameTokenData.TypeConst.name)
                {
                    return false;
                }
            }
            return true;
        }
    }
}
