/*
 * Country association results: CountryData keeps separate phrase lists for first and last names.
 * Each CountryPhrase pairs its text with CountryElement entries carrying a country code,
 * frequency, certainty, percent and an internal rank.
 */
using System.Collections.Generic;

namespace Polar.NameExplorer
{
    public class CountryData
    {
        #region Public: properties

        /// <summary>
        /// Both lists start empty, so a new CountryData never has null lists unless one is
        /// assigned.
        /// </summary>
        public List<CountryPhrase> FirstNameCountryPhrases { get; set; } = new List<CountryPhrase>();

        public List<CountryPhrase> LastNameCountryPhrases { get; set; } = new List<CountryPhrase>();

        #endregion

        public CountryData()
        {


        }

    }

    public class CountryElement
    {
        #region Public: properties

        /// <summary>
        /// Starts as TwoLetterISORegionNameConst.ZZ until a country is assigned.
        /// </summary>
        public string Country { get; set; } = Internal.TwoLetterISORegionNameConst.ZZ;

        public double Frequency { get; set; }

        public double Certainty { get; set; }

        public double Percent { get; set; }

        internal double Rank { get; set; }

        #endregion

        /// <summary>
        /// Copies all five values, including the internal Rank, into a new element.
        /// </summary>
        public CountryElement Clone()
        {
            var countryElement = new CountryElement
            {
                Country = this.Country,
                Frequency = this.Frequency,
                Certainty = this.Certainty,
                Percent = this.Percent,
                Rank = this.Rank
            };

            return countryElement;
        }
    }

    public class CountryPhrase
    {
        #region Public: properties

        public string Text { get; set; }

        public List<CountryElement> CountryElements { get; set; } = new List<CountryElement>();

        #endregion
    }


}
