/*
 * Drops captured names that are duplicates or do not look like a person name. Filter first
 * collapses entries that share a FullName through RemoveDuplicateByFullNameByPoints. It then
 * rejects a candidate whose total score is at or below the configured threshold, whose first or
 * last name is blank, or whose full or parsed text holds a forbidden character or dash/apostrophe
 * pattern. It also rejects one whose first or last name has a word longer than two characters that
 * contains a dot. Survivors keep the order in which their FullName first appeared.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Polar.NameExplorer.Internal
{
    internal class FilterNamesExtG4
    {
        /// <summary>
        /// Any one of these characters anywhere in FullName or ParsedName rejects the candidate;
        /// apostrophe, period and en dash are absent here and are judged by the pattern checks
        /// below instead.
        /// </summary>
        private static char[] _forbidden = new char[]
        {
        '/', '\\', ','  , '@',
        '\n' ,'\r', '\t', '!', '"', '#','$', '%', '&',
        '(' ,')' ,'*' ,'+' ,':' ,';' ,'<' ,'=' ,
        '>' ,'?' ,'[' ,']' ,'^' ,'_' ,'`' ,
        '{' ,'|' ,'}' ,'~',
        };

        public static List<CaptureNameData> Filter(List<CaptureNameData> captureNameDatas, ParamBagData paramBagData)
        {
            captureNameDatas = RemoveDuplicateByFullNameByPoints(captureNameDatas);
            
            var captureNameDatasTemp = new List<CaptureNameData>();
            foreach (var captureNameData in captureNameDatas)
            {
                // The comparison is <=, so a score exactly equal to the threshold is rejected too.
                if (captureNameData.PersonNameData.ParseName.PointScoreNameData.TotalNamePoints <= paramBagData.ConfigNameExtractor.ScoreTrasholdExtractor)
                    continue;
                if (String.IsNullOrWhiteSpace(captureNameData.PersonNameData.ParseName.FirstName))
                    continue;
                if (String.IsNullOrWhiteSpace(captureNameData.PersonNameData.ParseName.LastName))
                    continue;
                if (HasForbiddenChar(captureNameData.PersonNameData.ParseName.FullName) ||
                    HasForbiddenChar(captureNameData.PersonNameData.ParseName.ParsedName))
                    continue;
                // A two-character initial such as "J." passes, but a longer word with a dot, such
                // as "Dr." or "A.B.", rejects the whole candidate.
                if(captureNameData.PersonNameData.ParseName.FirstName.Split(' ', StringSplitOptions.RemoveEmptyEntries).Any(word => word.Length > 2 && word.Contains('.')))
                    continue;
                if (captureNameData.PersonNameData.ParseName.LastName.Split(' ', StringSplitOptions.RemoveEmptyEntries).Any(word => word.Length > 2 && word.Contains('.')))
                    continue;

                captureNameDatasTemp.Add(captureNameData);
            }
            return captureNameDatasTemp;
        }

        private static bool HasForbiddenChar(string text)
        {
            if (text.IndexOfAny(_forbidden) != -1)
                return true;

            // An en dash next to a space on either side counts as forbidden, while an en dash
            // joining two words with no spaces does not.
            if (text.IndexOf("– ", StringComparison.Ordinal) != -1)
                return true;
            if (text.IndexOf(" –", StringComparison.Ordinal) != -1)
                return true;

            // An apostrophe followed by a space, as in "O' Neil", is rejected, while "O'Neil"
            // passes.
            if (text.IndexOf("' ", StringComparison.Ordinal) != -1)
                return true;
            return false;
        }

        /// <summary>
        /// Keeps one entry per distinct non-blank FullName, placed where that FullName first
        /// occurs, and drops entries whose FullName is blank. When an exception occurs for an
        /// entry, the catch skips that entry.
        /// </summary>
        private static List<CaptureNameData> RemoveDuplicateByFullNameByPoints(List<CaptureNameData> captureNameDatas)
        {
            var captureDatasNew = new List<CaptureNameData>();

            foreach (var captureNameData in captureNameDatas)
            {
                try
                {
                    if (String.IsNullOrWhiteSpace(captureNameData.PersonNameData.ParseName.FullName))
                        continue;
                    // Only the first occurrence of a FullName does any work, because it resolves
                    // the whole group and later matches are then found in captureDatasNew.
                    if (captureDatasNew.Find(d => d.PersonNameData.ParseName.FullName == captureNameData.PersonNameData.ParseName.FullName) == null)
                    {
                        var captureDatas = captureNameDatas.FindAll(d => d.PersonNameData.ParseName.FullName == captureNameData.PersonNameData.ParseName.FullName);
                        if (captureDatas.Count() == 1)
                        {
                            captureDatasNew.Add(captureDatas.First());
                        }
                        else
                        {
                            // Among the duplicates, the group with the longest ParsedName wins,
                            // and on equal lengths the group seen first wins. Within that group
                            // the highest TotalNamePoints wins. A null ParsedName throws on
                            // Key.Length, so the catch drops this FullName.
                            var captureNameBigGroup = captureDatas
                                .GroupBy(d => d.PersonNameData.ParseName.ParsedName).OrderByDescending(g => g.Key.Length).First().ToList();
                            var captureName = captureNameBigGroup.OrderByDescending(d => d.PersonNameData.ParseName.PointScoreNameData.TotalNamePoints).FirstOrDefault();
                            captureDatasNew.Add(captureName);
                        }

                    }
                }
                catch (Exception)
                {
                }
            }
            return captureDatasNew;
        }
    }
}
