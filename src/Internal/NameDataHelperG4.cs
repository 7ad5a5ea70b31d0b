/*
 * Copies a first-name list entry onto a name token. The entry's gender becomes the token's
 * GenderData, with female and male percentages derived from the gender certainty, and the entry's
 * country data becomes the token's NameDataPoint.
 */
namespace Polar.NameExplorer.Internal
{
    internal class NameDataHelperG4
    {
        public static void CopyFirstNameToNameToken(NameSourceGenericData firstNameStorageData, NameTokenData nameToken)
        {
            // A null entry leaves the token unchanged, including any GenderData it already has.
            if (firstNameStorageData == null)
            {
                return;
            }

            nameToken.GenderData = new GenderData()
            {
                Gender = firstNameStorageData.Gender,
            };
            // The certainty is the share of the stated gender and its complement goes to the
            // other. For example, gender f with certainty 0.8 gives FemalePercent 0.8 and
            // MalePercent 0.2. For any other gender value both percentages keep their defaults.
            if (nameToken.GenderData.Gender == GenderConst.f) // == Gender.female
            {
                nameToken.GenderData.FemalePercent = firstNameStorageData.GenderCertainty;
                nameToken.GenderData.MalePercent = 1.0f - firstNameStorageData.GenderCertainty;
            }
            if (nameToken.GenderData.Gender == GenderConst.m) // == Gender.male
            {
                nameToken.GenderData.FemalePercent = 1.0f - firstNameStorageData.GenderCertainty;
                nameToken.GenderData.MalePercent = firstNameStorageData.GenderCertainty;
            }

            nameToken.NameDataPoint = CopyToNameDataPointData(firstNameStorageData);
        }

        /// <summary>
        /// Moves the entry's fields one to one, except that Frequency is stored as
        /// CountryFrequency.
        /// </summary>
        private static NameDataPointData CopyToNameDataPointData(NameSourceGenericData firstNameStorageData)
        {
            if (firstNameStorageData == null)
            {
                return null;
            }
            return new NameDataPointData()
            {
                Gender = firstNameStorageData.Gender,
                GenderCertainty = firstNameStorageData.GenderCertainty,
                CountryCode = firstNameStorageData.CountryCode,
                CountryRank = firstNameStorageData.CountryRank,
                CountryFrequency = firstNameStorageData.Frequency
            };
        }
    }
}
