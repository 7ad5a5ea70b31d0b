/*
 * Computes point scores for captured names. The title, first, last and qualifier fields each get
 * the mean of their phrases' points, or -1 when they have no phrases. Each ParseName then gets the
 * mean of its positive field scores in a new PointScoreNameData. Field points must be set before
 * CalculateParseNameScorePoints runs, which CalculateAllScorePoints ensures by its call order; the
 * middle field is never scored.
 */
using System.Collections.Generic;
using System.Linq;

namespace Polar.NameExplorer.Internal
{
    internal class PointScoreBuilderG4
    {
        public static void CalculateAllScorePoints(List<CaptureNameData> captureNames)
        {
            foreach (var captureName in captureNames)
            {
                var parseName = captureName.PersonNameData.ParseName;
                CalculateOneNameFieldScorePoints(parseName.TitleField);
                CalculateOneNameFieldScorePoints(parseName.FirstNameField);
                CalculateOneNameFieldScorePoints(parseName.LastNameField);
                CalculateOneNameFieldScorePoints(parseName.QualifierField);
                CalculateParseNameScorePoints(parseName);
            }
        }
        /// <summary>
        /// A null field is left untouched and keeps whatever Points it already had.
        /// </summary>
        private static void CalculateOneNameFieldScorePoints(NameFieldData nameField)
        {
            if (nameField == null)
                return;
            if(nameField.NamePhrases == null || !nameField.NamePhrases.Any())
            {
                // The -1 marks an empty field, so the later check for a positive score leaves it
                // out of the total.
                nameField.Points = -1;
                return;
            }
            if (nameField.NamePhrases.Any())
            {
                nameField.Points = nameField.NamePhrases.Sum(d => d.Points) / nameField.NamePhrases.Count;
            }
        }

        public static void CalculateParseNameScorePoints(ParseName parseName)
        {
            // For example, a title of 0, first 8, last 6 and qualifier -1 give a total of 14 over
            // 2 fields, so TotalNamePoints is 7.
            float totalPoints = 0;
            int pointsSum = 0;

            parseName.PointScoreNameData = new PointScoreNameData();
            if (parseName.TitleField != null)
            {
                if (parseName.TitleField.Points > 0)
                {
                    totalPoints = parseName.TitleField.Points;
                    pointsSum++;
                }
            }
            if (parseName.FirstNameField != null)
            {
                if (parseName.FirstNameField.Points > 0)
                {
                    totalPoints += parseName.FirstNameField.Points;
                    // The first- and last-name points are recorded only when positive; the title
                    // and qualifier are not recorded on their own.
                    parseName.PointScoreNameData.FirstNamePoints = parseName.FirstNameField.Points;
                    pointsSum++;
                }
            }
            if (parseName.LastNameField != null)
            {
                if (parseName.LastNameField.Points > 0)
                {
                    totalPoints += parseName.LastNameField.Points;
                    parseName.PointScoreNameData.LastNamePoints = parseName.LastNameField.Points;
                    pointsSum++;
                }
            }
            if (parseName.QualifierField != null)
            {
                if (parseName.QualifierField.Points > 0)
                {
                    totalPoints += parseName.QualifierField.Points;
                    pointsSum++;
                }
            }
            // With no positive field the total is 0, which FilterNamesExtG4 rejects whenever its
            // threshold is zero or more.
            if (pointsSum == 0)
            {
                parseName.PointScoreNameData.TotalNamePoints = 0;
                return;
            }

            totalPoints /= pointsSum;
            parseName.PointScoreNameData.TotalNamePoints = totalPoints;
        }
    }
}
