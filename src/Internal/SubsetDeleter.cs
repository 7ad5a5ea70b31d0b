/*
 * Reduces overlapping name captures so that, among spans nested in one another, only one capture
 * remains. A capture's span is its Begin..End range, and one capture contains another when its
 * range encloses the other's. DeleteSubsets runs one reduction pass and runs a second pass only if
 * the first one grouped anything. It then keeps only the best-scored capture per FullName.
 * DeleteSubsetsOLD is a separate variant that compares shared boundaries and name length rather
 * than points.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Polar.NameExplorer.Internal {
    /// <summary>
    /// Delete subsets, keep Subsets with higher points value.
    /// </summary>
    internal class SubsetDeleter {

        /// <summary>
        /// Example: captures at 0–10 with 0.8 points and 0–5 with 0.9 form one group in the first
        /// pass, and only the 0–5 capture remains. The second pass then finds nothing nested, and
        /// the duplicate step leaves it as it is.
        /// </summary>
        public static List<CaptureNameData> DeleteSubsets( List<CaptureNameData> sourceNames) {
            

            List<CaptureNameData> newCaptureList = new List<CaptureNameData>();
            bool wasChanged = DeleteSubsetsIteration(sourceNames, newCaptureList);
            if (wasChanged) {
                List<CaptureNameData> newCaptureList2 = new List<CaptureNameData>();
                DeleteSubsetsIteration(newCaptureList, newCaptureList2);
                // A capture lying inside two overlapping enclosing captures can win both groups
                // and be added twice; the FullName pass removes such repeats.
                return DeleteDuplicateByFullName(newCaptureList2);
            }
            return DeleteDuplicateByFullName(newCaptureList);
        }
        /// <summary>
        /// For each FullName that occurs more than once, the highest-scored entry is added at the
        /// position of the name's first occurrence, and later occurrences add nothing. Ties go to
        /// the earliest entry because the sort is stable.
        /// </summary>
        private static List<CaptureNameData> DeleteDuplicateByFullName( List<CaptureNameData> names) {
            List<CaptureNameData> result = new List<CaptureNameData>();

            for(int k=0;k<names.Count;k++) {
                var resultDuplicate = names.FindAll(d => d.PersonNameData.FullName== names[k].PersonNameData.FullName);
                if(resultDuplicate.Count>1) {
                    if(result.Find(d=> d.PersonNameData.FullName == names[k].PersonNameData.FullName)==null ) {
                        CaptureNameData bestVersion = resultDuplicate.OrderByDescending(d => d.PersonNameData.PointScoreNameData.TotalNamePoints).FirstOrDefault();
                        result.Add(bestVersion);
                    }
                    
                } else {
                    result.Add(names[k]);
                }


            }

            return result;
        }
        /// <summary>
        /// A capture is kept when no other capture's span encloses it or lies inside it. A capture
        /// enclosed by another is skipped here, since its encloser's group covers it. A capture
        /// that encloses others but is enclosed by none forms a group with all of them, and only
        /// the group's winner is added. The return value tells whether any group was formed.
        /// </summary>
        private static bool DeleteSubsetsIteration(List<CaptureNameData> sourceNames, List<CaptureNameData> results) {
            bool wasChanged = false;
            List<CaptureNameData> temporaryList = new List<CaptureNameData>();


            foreach (var currentCapture in sourceNames) {

                // Both lists include the current capture and any capture with the identical span.
                // The next two lines filter these out, so two captures with exactly the same span
                // never count against each other.
                var topCandidates = sourceNames.FindAll(d => currentCapture.Begin >= d.Begin && currentCapture.End <= d.End);
                var downCandidates = sourceNames.FindAll(d => currentCapture.Begin <= d.Begin && currentCapture.End >= d.End);

                var topWithoutThisItem = topCandidates.FindAll(d => !(d.Begin == currentCapture.Begin && d.End == currentCapture.End));
                var downWithoutThisItem = downCandidates.FindAll(d => !(d.Begin == currentCapture.Begin && d.End== currentCapture.End));

                if ( topWithoutThisItem.Count==0 && downWithoutThisItem.Count==0 ) {
                    results.Add(currentCapture);
                    continue;
                }

                if(topWithoutThisItem.Count > 0) { continue; }

                // This is the same set as downWithoutThisItem: the captures lying inside the
                // current one.
                var itemsSubBeginning = sourceNames
                    .FindAll(d => currentCapture.Begin <= d.Begin && currentCapture.End >= d.End)
                    .FindAll(d => !(d.Begin == currentCapture.Begin && d.End == currentCapture.End));


                temporaryList.AddRange(itemsSubBeginning);
                temporaryList.Add(currentCapture);

                // The group always has at least two members here, since downWithoutThisItem was non-empty.
                if(temporaryList.Count > 1) {
                    wasChanged = true;
                    // The winner is the highest TotalNamePoints in the group, which may be a
                    // nested capture rather than the enclosing one.
                    var candidatesOrdered = temporaryList.OrderByDescending(s => s.PersonNameData.PointScoreNameData.TotalNamePoints).ToList();

                    if (candidatesOrdered.Count()>1) {
                        CaptureNameData firstItem = candidatesOrdered.First();
                        var candidatesWithMostRateItem = candidatesOrdered.FindAll(d => d.PersonNameData.PointScoreNameData.TotalNamePoints == firstItem.PersonNameData.PointScoreNameData.TotalNamePoints).ToList();
                        // Among captures tied on the top score, a further tie on FullName length
                        // goes to the one listed first, since the ordering is stable.
                        if(candidatesWithMostRateItem.Count() > 1) {                         
                            var biggestFullName=candidatesWithMostRateItem.OrderByDescending(s => s.PersonNameData.FullName.Length).First();//If points are the same, pick the longest full name.
                            results.Add(biggestFullName);
                        } else {
                            results.Add(firstItem);
                        }
                    } else {                        
                        results.Add(candidatesOrdered.First());
                    }
                } else if (temporaryList.Count == 1) {
                    results.AddRange(temporaryList);
                }
                // The group buffer is reused for the next capture, so it must be emptied here.
                temporaryList.Clear();
            }
            return wasChanged;
        }

        /// <summary>
        /// Older variant: keeps the longest full name among captures sharing a begin or an end.
        /// </summary>
        /// <param name="names"></param>
        /// <returns></returns>
        public static List<CaptureNameData> DeleteSubsetsOLD(List<CaptureNameData> names) {

            // Winners picked for several captures are stored once, as far as CaptureNameData's
            // equality identifies them; the set's enumeration order is not tied to the input
            // order.
            HashSet<CaptureNameData> notRedundantNameMap = new HashSet<CaptureNameData>();
            List<CaptureNameData> redundantNames = new List<CaptureNameData>();
            foreach (CaptureNameData capture in names) {

                // Collects the captures that start where this one starts or end where it ends,
                // excluding any with its exact span. Nested captures that share neither boundary
                // are not compared.
                var subSet1 = names.FindAll(d => d.Begin == capture.Begin).FindAll(d => !(d.Begin == capture.Begin && d.End == capture.End));
                var subSet2 = names.FindAll(d => d.End == capture.End).FindAll(d => !(d.Begin == capture.Begin && d.End == capture.End));

                redundantNames.AddRange(subSet1);
                redundantNames.AddRange(subSet2);
                redundantNames.Add(capture);

                // The longest FullName wins, not the highest score. On equal length the first
                // entry wins, which favours same-begin captures, then same-end ones, then the
                // capture itself.
                var longFullName = redundantNames.OrderByDescending(s => s.PersonNameData.FullName.Length).First();
                notRedundantNameMap.Add(longFullName);

                redundantNames.Clear();
            }
            return notRedundantNameMap.ToList();
        }

    }
}
