/*
 * Scores every name token in the first, middle and last name fields with a value between 0.01 and
 * 1, and gives each phrase the mean of its tokens' scores. A token found in a name list, or one
 * with no ValidatedPart, scores 1. Otherwise the token starts at 1 point and, only when IsMlDid is
 * set, gains points from its NER and part-of-speech tags; the sum is divided by the tag count plus
 * one and by 100. When a parse name has alternates, only the alternates are scored, never the
 * outer parse name.
 */
using Catalyst;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Polar.NameExplorer.Internal
{
    internal class PointsNameCalculatorConceptG4
    {
        public static void CalculateScorePoints(List<CaptureNameData> captureNames)
        {
            foreach (var one in captureNames)
            {
                try
                {
                    var parseName = one.PersonNameData.ParseName;
                    // With alternates present, the outer parse name's own fields are not scored.
                    if (parseName.AlternateParseNames != null && parseName.AlternateParseNames.Any())
                    {
                        foreach (var alternateName in parseName.AlternateParseNames)
                        {
                            CalculateScorePointsOneParseName(alternateName);
                        }
                    }
                    else
                    {
                        CalculateScorePointsOneParseName(parseName);
                    }
                }
                catch (Exception)
                { // an exception in one item lets the loop go on with the next
                }
            }
        }



        private static void CalculateScorePointsOneParseName(ParseName parseName)
        {
            if (parseName == null)
            {
                return;
            }

           NameTokensScorePointsCalculation(parseName.FirstNameField?.NamePhrases);
           NameTokensScorePointsCalculation(parseName.MiddleNameField?.NamePhrases);
           NameTokensScorePointsCalculation(parseName.LastNameField?.NamePhrases);
        }


        private static void NameTokensScorePointsCalculation(List<NamePhraseData> namePhrases)
        {
            if (namePhrases == null || !namePhrases.Any())
            {
                return;
            }
            // Tokens are scored in a first pass so that the second pass averages fresh values. For
            // example, tokens scoring 1 and 0.01 give the phrase 0.505.
            foreach(var namePhrase in namePhrases)
            {
                foreach (var nameToken in namePhrase.NameTokens)
                {
                    PointsCalculationForOneNameToken(nameToken);
                }
            }

            foreach (var namePhrase in namePhrases)
            {
                // A phrase without tokens keeps whatever Points it already had.
                if (namePhrase.NameTokens.Any())
                {
                    var sumPoints = namePhrase.NameTokens.Sum(d => d.Points);
                    namePhrase.Points = sumPoints / namePhrase.NameTokens.Count;
                }
            }
        }



        private static void PointsCalculationForOneNameToken(NameTokenData nameToken)
        {
            float scorePoints = 0;
            const float maxPoints = 100;
            const float minPoints = 1;

            // A token with no ValidatedPart gets minPoints, which is 1, the same score as a
            // name-list hit.
            if (nameToken.ValidatedPart == null)
            {
                nameToken.Points = minPoints;
                return;
            }

            if (nameToken.ValidatedPart.IsInNameList) // 1 = 100 percent if it is included in one of the name lists
            {
                nameToken.Points = 1f;
                return;
            }

            scorePoints += minPoints; // 1 points + 1 points for each ML point

            scorePoints = MLPointsCalculation(nameToken, scorePoints, maxPoints, minPoints, out int itemToCount);

            // if DID taggers are applied normalize the sum by the count of items
            // IsMlDid is set true after application of any DID tagger
            if (nameToken.ValidatedPart.IsMlDid)
            {
                // Example: NER Person plus POS PROPN gives 1 + 100 + 100 = 201 with itemToCount 2,
                // so 201 / 3 / 100 = 0.67, the highest this path can reach. NER Location plus POS
                // NOUN gives 3 / 3 / 100 = 0.01.
                nameToken.Points = scorePoints / (itemToCount + 1) / maxPoints;
                return;
            }
            

            // if no IsMlDid normalize one item to maximum 1
            // Without IsMlDid the taggers add nothing, so this is always 1/100 = 0.01.
            nameToken.Points = scorePoints / maxPoints;
        }


        /// <summary>
        /// Same scoring as above, except that a name-list hit adds 100 points and still collects ML
        /// points instead of returning 1 at once.
        /// </summary>
        private static void PointsCalculationForOneNameTokenOLD1(NameTokenData nameToken)
        {
            float scorePoints = 0;
            const float maxPoints = 100;
            const float minPoints = 1;

            if (nameToken.ValidatedPart == null)
            {
                nameToken.Points = minPoints;
                return;
            }

            if (nameToken.ValidatedPart.IsInNameList) // 100 points = 100 percent if it is included in one of the name lists
            {
                scorePoints += maxPoints;
            }
            else
            {
                scorePoints += minPoints; // 1 points + 1 ML point
            }

            scorePoints = MLPointsCalculation(nameToken, scorePoints, maxPoints, minPoints, out int itemToCount);

            // if DID taggers are applied normalize the sum by the count of items
            // IsMlDid is set true after application of any DID tagger
            if (nameToken.ValidatedPart.IsMlDid)
            {
                nameToken.Points = scorePoints / (itemToCount + 1) / maxPoints;
                return;
            }


            // if no IsMlDid normalize one item to maximum 1
            nameToken.Points = scorePoints / maxPoints;
        }

        /// <summary>
        /// Returns the points unchanged with a count of 0 unless IsMlDid is set. A Person entity
        /// adds 100, and Organization or Location adds 1. Any non-blank POS tag adds at least 1,
        /// and a PROPN tag on a Person adds 100. Every branch that adds points also raises
        /// itemToCount by one.
        /// </summary>
        private static float MLPointsCalculation(NameTokenData nameToken, float scorePoints, float maxPoints, float minPoints, out int itemToCount)
        {
            itemToCount = 0;

            if (!nameToken.ValidatedPart.IsMlDid)
            {
                return scorePoints;
            }

            // The entity-type comparisons are exact and case-sensitive; any other value adds
            // nothing and is not counted.
            if (nameToken.ValidatedPart.NerEntityTypes == "Person")
            {
                itemToCount++;
                scorePoints += maxPoints;
            }
            else if (nameToken.ValidatedPart.NerEntityTypes == "Organization"
                || nameToken.ValidatedPart.NerEntityTypes == "Location")
            {
                scorePoints += minPoints;
                itemToCount++;
            }

            if (!string.IsNullOrWhiteSpace(nameToken.ValidatedPart.PosTagType))
            {
                // Tags are matched against the enum member names, such as "PROPN", produced by
                // ToString.
                if (nameToken.ValidatedPart.PosTagType == PartOfSpeech.PROPN.ToString())
                {
                    if (nameToken.ValidatedPart.NerEntityTypes == "Person")
                    {
                        scorePoints += maxPoints;
                        itemToCount++;
                    }
                    else if (string.IsNullOrWhiteSpace(nameToken.ValidatedPart.NerEntityTypes))
                    {
                        scorePoints += minPoints;
                        itemToCount++;
                    }
                    else
                    {
                        scorePoints += minPoints;
                        itemToCount++;
                    }
                }
                else if (nameToken.ValidatedPart.PosTagType == PartOfSpeech.PRON.ToString()
                    || nameToken.ValidatedPart.PosTagType == PartOfSpeech.VERB.ToString()
                    || nameToken.ValidatedPart.PosTagType == PartOfSpeech.NOUN.ToString()
                    || nameToken.ValidatedPart.PosTagType == PartOfSpeech.ADP.ToString()
                    || nameToken.ValidatedPart.PosTagType == PartOfSpeech.ADJ.ToString()
                    )
                {
                    scorePoints += minPoints;
                    itemToCount++;
                }
                else
                {
                    scorePoints += minPoints;
                    itemToCount++;
                }
            }

            return scorePoints;
        }
    }
}
