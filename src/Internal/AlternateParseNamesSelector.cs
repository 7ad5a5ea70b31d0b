/*
 * Picks the best of a parse name's alternate parses and promotes it into the parse name itself.
 * Each alternate is scored by summing the country-element frequencies of its first-name and
 * last-name phrases, and the scores are written into that alternate's ScoreAlternateName. The
 * alternates are then ranked by the total. The winner's fields are copied onto the outer parse
 * name, and the remaining alternates become its new alternate list.
 */
using System.Collections.Generic;
using System.Linq;

namespace Polar.NameExplorer.Internal
{
    internal class AlternateParseNamesSelector
    {
        internal static void SelectAlternateParseNames(ParseName parseName, ParamBagData paramBagData)
        {
            // Only runs when alternates exist. Otherwise the parse name is left exactly as it is.
            if (parseName.AlternateParseNames != null && parseName.AlternateParseNames.Any())
            {
                List<(double ScoreFirstName, double ScoreLastName, ParseName, double ScoreFinal)> alternateParseNames = new List<(double, double, ParseName, double)>();
                foreach (ParseName alternateName in parseName.AlternateParseNames)
                {
                    double scoreFirstName = CalculateScore(alternateName?.FirstNameField?.NamePhrases);
                    double scoreLastName = CalculateScore(alternateName?.LastNameField?.NamePhrases);
                    alternateParseNames.Add((scoreFirstName, scoreLastName, alternateName, 0));
                }

                for (int i = 0; i < alternateParseNames.Count; i++)
                {
                    // The final score is the plain sum of the two part scores. For example, a
                    // first-name score of 12.5 and a last-name score of 3 give 15.5.
                    double finalScore = alternateParseNames[i].ScoreFirstName + alternateParseNames[i].ScoreLastName;
                    alternateParseNames[i] = (alternateParseNames[i].ScoreFirstName, alternateParseNames[i].ScoreLastName, alternateParseNames[i].Item3, finalScore);
                }

                // Scores are stored on every alternate before sorting, so both the winner and the
                // losers keep their scores.
                foreach (var a in alternateParseNames)
                {
                    a.Item3.ScoreAlternateName.ScoreFirstName = a.ScoreFirstName;
                    a.Item3.ScoreAlternateName.ScoreLastName = a.ScoreLastName;
                    a.Item3.ScoreAlternateName.ScoreFinal = a.ScoreFinal;
                }

                // OrderByDescending is a stable sort, so on equal final scores the alternate
                // listed earlier stays ahead and wins.
                var alternateParseNamesSorted = alternateParseNames.OrderByDescending(d => d.ScoreFinal).ToList();

                // The list is non-empty here because the check at the top guarantees at least one
                // alternate, so the first tuple is the highest-scoring one.
                ApplyWinnerParseName(alternateParseNamesSorted?.FirstOrDefault().Item3, parseName);

                // Alternates from index 1 on become the new alternate list. With a single
                // alternate this list is empty, and AlternateParseNames ends up null rather than
                // an empty list.
                List<ParseName> newAlternates = new List<ParseName>();
                for (int i = 1; i < alternateParseNamesSorted.Count; i++)
                {
                    newAlternates.Add(alternateParseNamesSorted[i].Item3);
                }

                parseName.AlternateParseNames = null;
                if (newAlternates.Any())
                {
                    parseName.AlternateParseNames = newAlternates;
                }
            }
        }

        /// <summary>
        /// Copies the title, first, middle, last and qualifier fields and the score holder from the
        /// winner by plain assignment. No other member of the destination is touched here; its
        /// alternate list is reset by the caller afterwards.
        /// </summary>
        private static void ApplyWinnerParseName(ParseName sourceParseName, ParseName destinationParseName)
        {
            destinationParseName.TitleField = sourceParseName.TitleField;
            destinationParseName.FirstNameField = sourceParseName.FirstNameField;
            destinationParseName.MiddleNameField = sourceParseName.MiddleNameField;
            destinationParseName.LastNameField = sourceParseName.LastNameField;
            destinationParseName.QualifierField = sourceParseName.QualifierField;
            destinationParseName.ScoreAlternateName = sourceParseName.ScoreAlternateName;
        }

        private static double CalculateScore(ParseName parseNameItem)
        {
            var scoreFirstName = CalculateScore(parseNameItem?.FirstNameField?.NamePhrases);
            var scoreLastName = CalculateScore(parseNameItem?.LastNameField?.NamePhrases);
            var score = scoreFirstName + scoreLastName;
            return score;
        }

        /// <summary>
        /// Adds up Frequency over every country element of every phrase. A null phrase list scores
        /// 0, and phrases with null CountryElements add nothing. For example, phrases holding
        /// frequencies [3, 2] and [5] score 10.
        /// </summary>
        private static double CalculateScore(List<NamePhraseData> namePhrases)
        {
            if (namePhrases == null)
            {
                return 0;
            }

            return namePhrases
            .Select(d => d.CountryElements)
            .Where(e => e != null)                  // skip phrases without country lists
            .SelectMany(e => e)                     // join some lists to one
            .ToList()                               // recreate list
            .Sum(d => d.Frequency);

        }
    }
}
