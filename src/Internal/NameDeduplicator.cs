/*
 * Reduces a list of captured names whose text spans (Begin to End) overlap, so that nested
 * captures collapse to one winner. DeleteSubsets drives the process: each pass classifies every
 * item by whether another span contains it or lies inside it. Items with no relatives are kept,
 * items with a parent are left for that parent, and a parent picks one winner among itself and its
 * children. A second pass runs over the first pass's output when the first reports a merge. A
 * final step keeps one entry per identical FullName, preferring the highest TotalNamePoints.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Polar.NameExplorer.Internal
{
    internal class NameDeduplicator
    {
        /// <summary>
        /// The pass's results become the input of the retry, so the retry sees only survivors.
        /// Either way the output goes through the FullName dedupe last.
        /// </summary>
        public static List<CaptureNameData> DeleteSubsets(List<CaptureNameData> sourceNames)
        {
            var finalResults = new List<CaptureNameData>();

            if (DeleteSubsetsIteration(sourceNames, finalResults))
            {
                var finalResultsRetry = new List<CaptureNameData>();

                DeleteSubsetsIteration(finalResults, finalResultsRetry);

                return DeleteDuplicateByFullName(finalResultsRetry);
            }

            return DeleteDuplicateByFullName(finalResults);
        }

        /// <summary>
        /// Keeps list order by first occurrence of each FullName. For example, names [X(5 pts), Y,
        /// X(9 pts)] give [X(9 pts), Y]. The winner is placed where the first X stood, and the
        /// later X is skipped because result already holds that name.
        /// </summary>
        private static List<CaptureNameData> DeleteDuplicateByFullName( List<CaptureNameData> names )
        {
            List<CaptureNameData> result = new List<CaptureNameData>();
            for (int i = 0; i < names.Count; i++)
            {
                var candidates = names.FindAll(_ => _.PersonNameData.ParseName.FullName == names[i].PersonNameData.ParseName.FullName);

                if( candidates.Count > 1 )
                {
                    if (result.Find(_ => _.PersonNameData.ParseName.FullName == names[i].PersonNameData.ParseName.FullName) == null )
                    {
                        // OrderByDescending is stable, so when points tie, the candidate earliest
                        // in names wins.
                        var chosenOne = candidates.OrderByDescending(_ => _.PersonNameData.ParseName.PointScoreNameData.TotalNamePoints).FirstOrDefault();

                        result.Add(chosenOne);
                    }
                    continue;
                }

                result.Add( names[i] );
            }

            return result;
        }

        /// <summary>
        /// Items are checked against the full sourceNames, not against finalResults. Every item is
        /// therefore judged by its original neighbours, even after a parent has already chosen
        /// among them.
        /// </summary>
        private static bool DeleteSubsetsIteration(List<CaptureNameData> sourceNames, List<CaptureNameData> finalResults)
        {
            // This is reassigned, not accumulated, for each item that reaches the child step. It
            // ends up holding that step's value for the last such item.
            var hasRemovedItem = false;
            foreach (var captureNameData in sourceNames)
            {
                if (!CheckHasParentOrChild(sourceNames, finalResults, captureNameData))
                {
                    hasRemovedItem = DeduplicateChildrenFromThisItem(sourceNames, finalResults, captureNameData);
                }
            }

            return hasRemovedItem;
        }

        /// <summary>
        /// Candidates are the spans lying within captureNameData, minus any with exactly its span,
        /// plus the item itself. With A[0,10], B[0,4] and C[5,10], calling for A gives {B, C, A},
        /// and one of the three is added by score.
        /// </summary>
        private static bool DeduplicateChildrenFromThisItem(
            List<CaptureNameData> sourceNames,
            List<CaptureNameData> finalResults,
            CaptureNameData captureNameData )
        {
            List<CaptureNameData> candidates = sourceNames.FindAll(_ => captureNameData.Begin <= _.Begin)
                .FindAll(_ => captureNameData.End >= _.End)
                .FindAll(_ => !(_.Begin == captureNameData.Begin && _.End == captureNameData.End));

            candidates.Add(captureNameData);

            // Reached from DeleteSubsetsIteration only after CheckHasParentOrChild found at least
            // one child, so this branch is the one taken there.
            if (candidates.Count > 1)
            {
                DeduplicateBasedOnScorePoints(finalResults, candidates);
                return true;
            }
            
            if (candidates.Count == 1)
            {
                finalResults.AddRange(candidates);
            }

            return false;
        }

        /// <summary>
        /// Returns false and adds nothing if any candidate has a name-type token without country
        /// elements. A candidate whose processing throws is skipped and the rest are still scored.
        /// </summary>
        private static bool DeduplicateBasedOnCountryFrequency(List<CaptureNameData> candidates, List<CaptureNameData> finalResults)
        {
            List<(CaptureNameData, double)> calculatedList = new List<(CaptureNameData, double)>();
            foreach (var candidate in candidates)
            {
                try
                {
                    var namesTokens = ParseNameHelper.FlattenFullNameToNameTokens(candidate.PersonNameData.ParseName);
                    namesTokens = namesTokens.FindAll(_ => _.Type == NameTokenData.TypeConst.name);
                    if (!namesTokens.All(_ => _.CountryElements != null && _.CountryElements.Any())) return false;
                    
                    // Score is the sum of all country-element frequencies divided by the token
                    // count. For example, tokens with frequencies {0.4, 0.2} and {0.3} give 0.9 /
                    // 2 = 0.45.
                    double candidateScore = namesTokens
                        .SelectMany(_ => _.CountryElements)
                        .ToList()
                        .Sum(_ => _.Frequency) / namesTokens.Count();
                    
                    calculatedList.Add((candidate, candidateScore));
                }
                catch (Exception)
                {
                }
            }

            if (!calculatedList.Any()) return false;

            calculatedList = calculatedList.OrderByDescending(_ => _.Item2).ToList();
            if (calculatedList.Count() >= 2)
            {
                // The top score is compared only with the runner-up. A tie among the leaders falls
                // to the longest FullName.
                if (calculatedList[0].Item2 != calculatedList[1].Item2)
                {
                    finalResults.Add(calculatedList.FirstOrDefault().Item1);
                }
                else
                {
                    var finalResult = calculatedList.FindAll(_ => _.Item2 == calculatedList[0].Item2).OrderByDescending(_ => _.Item1.PersonNameData.ParseName.FullName.Length);
                    finalResults.Add(finalResult.FirstOrDefault().Item1);
                }
            }
            else
            {
                finalResults.Add(calculatedList.FirstOrDefault().Item1);
            }

            return true;
        }

        /// <summary>
        /// Expects at least one candidate, since First() is called on the sorted list. The highest
        /// TotalNamePoints wins, and ties go to the longest FullName. Because sorting is stable, a
        /// remaining tie keeps the candidate earliest in the list, which is the child order with
        /// the parent last.
        /// </summary>
        private static void DeduplicateBasedOnScorePoints(List<CaptureNameData> finalResults, List<CaptureNameData> candidates)
        {
            var candidatesOrdered = candidates.OrderByDescending(_ => _.PersonNameData.ParseName.PointScoreNameData.TotalNamePoints).ToList();

            if (candidatesOrdered.Count() > 1)
            {
                var firstItem = candidatesOrdered.First();
                var candidatesWithMostRateItem = candidatesOrdered.FindAll(_ => _.PersonNameData.ParseName.PointScoreNameData.TotalNamePoints == firstItem.PersonNameData.ParseName.PointScoreNameData.TotalNamePoints).ToList();
                if (candidatesWithMostRateItem.Count() > 1)
                {
                    var finalResult = candidatesWithMostRateItem.OrderByDescending(_ => _.PersonNameData.ParseName.FullName.Length).First();
                    finalResults.Add(finalResult);
                } else
                {
                    finalResults.Add(firstItem);
                }
            } else
            {
                finalResults.Add(candidatesOrdered.First());
            }
        }

        
        /// <summary>
        /// Makes the same selection as DeduplicateChildrenFromThisItem, with the score and length
        /// tie-break written inline instead of calling DeduplicateBasedOnScorePoints.
        /// </summary>
        private static bool DeduplicateChildrenFromThisItemOLD(
            List<CaptureNameData> sourceNames,
            List<CaptureNameData> finalResults,
            CaptureNameData captureNameData )
        {
            List<CaptureNameData> candidates = sourceNames.FindAll(_ => captureNameData.Begin <= _.Begin)
                .FindAll(_ => captureNameData.End >= _.End)
                .FindAll(_ => !(_.Begin == captureNameData.Begin && _.End == captureNameData.End));

            candidates.Add(captureNameData);

            if (candidates.Count > 1)
            {
                var candidatesOrdered = candidates.OrderByDescending(s => s.PersonNameData.ParseName.PointScoreNameData.TotalNamePoints).ToList();

                if (candidatesOrdered.Count() > 1)
                {
                    var firstItem = candidatesOrdered.First();
                    var candidatesWithMostRateItem = candidatesOrdered.FindAll(d => d.PersonNameData.ParseName.PointScoreNameData.TotalNamePoints == firstItem.PersonNameData.ParseName.PointScoreNameData.TotalNamePoints).ToList();
                    if (candidatesWithMostRateItem.Count() > 1)
                    {
                        var finalResult = candidatesWithMostRateItem.OrderByDescending(s => s.PersonNameData.ParseName.FullName.Length).First();
                        finalResults.Add(finalResult);
                    }
                    else
                    {
                        finalResults.Add(firstItem);
                    }
                }
                else
                {
                    finalResults.Add(candidatesOrdered.First());
                }
                return true;
            }

            if (candidates.Count == 1)
            {
                finalResults.AddRange(candidates);
            }

            return false;
        }

        /// <summary>
        /// Returns true when the item needs no further work in this pass. Returns false only when
        /// the item has children but no parent, so it must choose among them.
        /// </summary>
        private static bool CheckHasParentOrChild(List<CaptureNameData> sourceNames,
            List<CaptureNameData> finalResults, CaptureNameData captureNameData )
        {
            var topCandidates = sourceNames.FindAll(_ => captureNameData.Begin >= _.Begin)
                .FindAll(_ => captureNameData.End <= _.End);

            var downCandidates = sourceNames.FindAll(_ => captureNameData.Begin <= _.Begin)
                .FindAll(_ => captureNameData.End >= _.End);

            // Spans identical to the item count as neither parent nor child. Two captures with the
            // same Begin and End are therefore each kept here and are left to the FullName dedupe.
            var topWithoutThisItem = topCandidates.FindAll(_ => !(_.Begin == captureNameData.Begin && _.End == captureNameData.End));
            downCandidates = downCandidates.FindAll(_ => !(_.Begin == captureNameData.Begin && _.End == captureNameData.End));

            if (topWithoutThisItem.Count == 0 && downCandidates.Count == 0)
            {
                // An isolated span is kept as is.
                finalResults.Add(captureNameData);
                return true;
            }

            // Enter here if the child item's parent is found
            if (topWithoutThisItem.Count > 0)
            {
                return true;
            }
            
            return false;
        }

        /// <summary>
        /// Keeps candidates whose name-type tokens are all in the name list. A candidate with no
        /// name-type tokens passes, because All is true on an empty set.
        /// </summary>
        private static List<CaptureNameData> GetAllItemWithAllInNameList(List<CaptureNameData> candidates)
        {
            var result = new List<CaptureNameData>();

            foreach (var candidate in candidates)
            {
                var nameTokens = ParseNameHelper.FlattenFullNameToNameTokens(candidate.PersonNameData.ParseName).FindAll(_ => _.Type == NameTokenData.TypeConst.name);

                if (nameTokens.All(_ => _.ValidatedPart.IsInNameList)) result.Add(candidate);
            }

            return result;

        }

        /// <summary>
        /// Expects a non-empty list, because the chosen item is dereferenced. Only the longest
        /// FullName is tested: if any of its name tokens is outside the name list, null is
        /// returned, even when a shorter candidate would pass.
        /// </summary>
        private static CaptureNameData CheckAndChooseBasedIsAllInNameList(List<CaptureNameData> candidates)
        {
            var find = candidates.OrderByDescending(_ => _.PersonNameData.ParseName.FullName.Length).FirstOrDefault();

            if (ParseNameHelper.FlattenFullNameToNameTokens(find.PersonNameData.ParseName).FindAll(_ => _.Type == NameTokenData.TypeConst.name).All(_ => _.ValidatedPart.IsInNameList))
            {
                return find;
            }

            return null;
        }
    }
}
