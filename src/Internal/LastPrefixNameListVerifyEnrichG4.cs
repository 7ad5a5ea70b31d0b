/*
 * Runs the excluded-word checks over name parts typed as last-name prefixes and marks each such
 * part as found in the name list. Parts that are null, blank or of another type are skipped.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Polar.NameExplorer.Internal
{
    class LastPrefixNameListVerifyEnrichG4
    {
        public static void VerifyEnrich(List<NamePartData> nameParts, NameListsMemoryData determineNameLists)
        {
            if (nameParts == null || !nameParts.Any())
            {
                return;
            }

            foreach (var nameTokenPart in nameParts)
            {
                if (nameTokenPart == null || string.IsNullOrWhiteSpace(nameTokenPart.Text) ||
                    nameTokenPart.Type != NamePartTypeConst.lastprefixes)
                {
                    continue;
                }

                // The call replaces the part's ValidatedPart with a fresh one, so the list flag
                // must be set after it; if it were set before, it would be lost.
                VerifyEnrichOneLastNamePart(nameTokenPart, determineNameLists);
                nameTokenPart.ValidatedPart.IsInNameList = true;
            }
        }

        public static bool VerifyEnrichOneLastNamePart(NamePartData destNamePartData, NameListsMemoryData determineNameLists)
        {

            // A new ValidatedPartData discards any earlier flags. The first-name build list is
            // matched on the exact text and, only if that misses, the general list on the
            // lower-cased text. The result is true on every path.
            destNamePartData.ValidatedPart = new ValidatedPartData();
            if (ExcludedWords.FirstNameExcludeWordBuild.Contains(destNamePartData.Text))
            {
                destNamePartData.ValidatedPart.IsInExcludeList = true;
            }
            else
            {
                if (ExcludedWords.GeneralExcludeWords.Contains(destNamePartData.Text.ToLowerInvariant()))
                {
                    destNamePartData.ValidatedPart.IsInExcludeList = true;
                }
            }

            return true;
        }
    }
}
