/*
 * Reduces a list of captured names to those worth keeping. First, one entry per distinct FullName
 * survives, the one with the highest score. Then each survivor must pass a series of rejection
 * checks in order. The result is a new list in input order, and the argument list itself is not
 * modified.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Polar.NameExplorer.Internal {
    /// <summary>
    /// Filters captured names: removes duplicates, low scored and malformed names.
    /// </summary>
    internal class FilterNamesExt {
        /// <summary>
        /// Characters that disqualify a whole name when they appear anywhere in FullName;
        /// TextNormalizer pads the same set with spaces. Period, hyphen and apostrophe are absent,
        /// so the narrower checks below handle them.
        /// </summary>
        static char[] _forbidden = { '/', '\\', ',', '@', '\n', '\r', '\t', '!', '"', '#', '$', '%', '&', '(', ')', '*', '+', ':', ';', '<', '=', '>', '?', '[', ']', '^', '_', '`', '{', '|', '}', '~' };
        public static List<CaptureNameData> Filter(List<CaptureNameData> captureNameDatas) {

            captureNameDatas = RemoveDuplicateByFullNameByPoints(captureNameDatas);

            List<CaptureNameData> captureNameDataList = new List<CaptureNameData>();
            foreach(var item in captureNameDatas ) {
                // The score must be strictly above 0.600: a name with exactly 0.6 points is
                // dropped, one with 0.61 is kept.
                if(item.PersonNameData.PointScoreNameData.TotalNamePoints <= 0.600 ) {
                    continue;
                }
                // A name missing either its First or its Last part is dropped, whatever its score.
                if( string.IsNullOrWhiteSpace(item.PersonNameData.First) || string.IsNullOrWhiteSpace(item.PersonNameData.Last) ) {
                    continue;
                }
                if(item.PersonNameData.FullName.IndexOfAny(_forbidden) != -1) {
                    continue;
                }
                // An en dash touching a space on either side, as in "Anna – Smith", rejects the
                // name, while a dash inside a word such as "Anna–Maria" still passes.
                if (item.PersonNameData.FullName.IndexOf("– ",StringComparison.Ordinal) != -1) {
                    continue;
                }
                if (item.PersonNameData.FullName.IndexOf(" –", StringComparison.Ordinal) != -1) {
                    continue;
                }
                // An apostrophe followed by a space rejects the name, while one inside a word such
                // as "O'Neil" is allowed.
                if (item.PersonNameData.FullName.IndexOf("' ", StringComparison.Ordinal) != -1) {
                    continue;
                }
                var words=item.PersonNameData.FullName.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                // Periods are tolerated only in words of one or two characters: "J. Smith" passes,
                // but "Dr. Smith" and "Smith.Jones" are dropped because those words are longer
                // than two.
                bool hasLongWordWithPeriod = words.Any(word => word.Length > 2 && word.Contains('.'));

                if(hasLongWordWithPeriod) {                 
                    continue;
                }

                captureNameDataList.Add(item);
            }
            return captureNameDataList;
        }
        /// <summary>
        /// If two names are the same (FullName), then delete the duplicate name, keep only the one with most points.
        /// </summary>
        /// <param name="captureNameDatas"></param>
        /// <returns></returns>
        private static List<CaptureNameData> RemoveDuplicateByFullNameByPoints(List<CaptureNameData> captureNameDatas) {
            // The result keeps the order in which each FullName first appears. Each lookup scans
            // the whole input, so the cost grows with the square of the count.
            List<CaptureNameData> uniqueCaptureNames = new List<CaptureNameData>();
            foreach(var captureNameData in captureNameDatas ) {
                // Any exception while examining an entry drops that entry from the result instead
                // of stopping the loop.
                try {
                    // Entries with an empty or whitespace FullName never reach the output.
                    if (String.IsNullOrWhiteSpace(captureNameData.PersonNameData.FullName)) { continue; }
                    // This name was already handled when its first occurrence was met.
                    if (uniqueCaptureNames.Find(d => d.PersonNameData.FullName == captureNameData.PersonNameData.FullName) != null) { continue; }
                    var sameNames = captureNameDatas.FindAll(d => d.PersonNameData.FullName == captureNameData.PersonNameData.FullName);
                    if (sameNames.Count() == 1) {
                        uniqueCaptureNames.Add(sameNames.First());
                    } else {
                        // OrderByDescending is stable, so among equal top scores the earliest
                        // entry in the input wins.
                        var maxPoints = sameNames.OrderByDescending(d=> d.PersonNameData.PointScoreNameData.TotalNamePoints).FirstOrDefault();
                        uniqueCaptureNames.Add(maxPoints);
                    }
                } catch(Exception) {
                }
            }
           
            return uniqueCaptureNames;
        }

    }
}
