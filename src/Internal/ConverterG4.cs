/*
 * Copies the results of each capture's parse onto the flat properties of its PersonNameData,
 * changing the records in place. ConvertFromG4 walks the list and hands each PersonNameData to the
 * private helper. The helper reads ParseName and fills in the span, the name strings, the score
 * data, three new pack objects and the gender. Every PersonNameData and its ParseName must be
 * non-null, because they are dereferenced without checks.
 */
using System.Collections.Generic;
using System.Linq;

namespace Polar.NameExplorer.Internal
{
    internal class ConverterG4
    {
        internal static List<CaptureNameData>
            ConvertFromG4(List<CaptureNameData> finalCaptureNames)
        {
            foreach (CaptureNameData captureNameData in finalCaptureNames)
            {
                ConvertParseNameToPersonNameData(captureNameData.PersonNameData);
            }

            // The same list object is returned, since its entries were modified in place and
            // nothing was copied.
            return finalCaptureNames;
        }

        private static void ConvertParseNameToPersonNameData(PersonNameData personNameData)
        {
            personNameData.Begin = personNameData.ParseName.Begin;
            personNameData.End = personNameData.ParseName.End;
            
            personNameData.FullName = personNameData.ParseName.FullName;
            personNameData.First = personNameData.ParseName.FirstName;
            personNameData.Last = personNameData.ParseName.LastName;
            // LastBase comes from the final phrase of the last-name field. With a prefix phrase
            // followed by name phrases, that is the last name phrase. When the field or its
            // phrases are missing, LastBase keeps its earlier value.
            var lastNamePhrase = personNameData.ParseName.LastNameField?.NamePhrases?.LastOrDefault();
            if (lastNamePhrase != null)
                personNameData.LastBase = lastNamePhrase.Text;
            
            personNameData.PointScoreNameData = personNameData.ParseName.PointScoreNameData;

            personNameData.FullNamePackData = new NamePackData()
            {
                Text = personNameData.ParseName.FullName
            };
            personNameData.FirstNamePackData = new NamePackData()
            {
                Text = personNameData.ParseName.FirstName
            };
            personNameData.LastNamePackData = new NamePackData
            {
                Text = personNameData.ParseName.LastName
            };

            // Only the first token of the first phrase of the first name supplies the data point.
            // When any level is missing, the null-conditional chain yields null and the data point
            // stays unset.
            var firstNameToken = personNameData.ParseName.FirstNameField?.NamePhrases?.FirstOrDefault()?
                .NameTokens?.FirstOrDefault();

            if(firstNameToken != null)
                personNameData.FirstNamePackData.NameDataPointData = firstNameToken.NameDataPoint;
            if(personNameData.ParseName.GenderData != null)
                personNameData.Gender = personNameData.ParseName.GenderData.Gender;
        }
    }
}
