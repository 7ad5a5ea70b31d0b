/*
 * Result shapes: ResultNames holds a list of ParseName entries, each describing one name by its
 * span and field objects, with gender, points, country data, confidence and scored alternate
 * parses.
 */
using System;
using System.Collections.Generic;

namespace Polar.NameExplorer
{
    public class ParseName
    {
        public int Begin { get; set; }

        public int End { get; set; }

        /// <summary>
        /// Field objects may be null, and the string properties below then return null through the
        /// null-conditional access.
        /// </summary>
        public NameFieldData TitleField { get; set; }

        public NameFieldData FirstNameField { get; set; }

        internal NameFieldData MiddleNameField { get; set; }

        public NameFieldData LastNameField { get; set; }

        public NameFieldData QualifierField { get; set; }

        /// <summary>
        /// GenderData and AlternateParseNames start initialized, while PointScoreNameData and
        /// CountryData stay null until set.
        /// </summary>
        public GenderData GenderData { get; set; } = new GenderData();

        public PointScoreNameData PointScoreNameData { get; set; }

        public CountryData CountryData { get; set; }

        public int Confidence { get; set; }

        public List<ParseName> AlternateParseNames { get; set; } = new List<ParseName>();

        public ScoreAlternateName ScoreAlternateName { get; set; } = new ScoreAlternateName();

        public string ParsedName 
        {

            // Null parts concatenate as empty strings, and Trim only strips the ends. Title "Dr"
            // and last name "Lee" with no first name or qualifier give "Dr  Lee", with two spaces
            // inside.
            get { return (Title + " " + FirstName + " " + LastName + " " + Qualifier).Trim(); }
            set {  }
        }

        public string FullName
        {
            // First name "Ann" with a null last name gives "Ann " trimmed to "Ann".
            get { return (FirstName + " " + LastName).Trim(); }
            set { }
        }

        public string Title { get { return TitleField?.Text; } set { } }

        public string FirstName { get { return FirstNameField?.Text; } set { } }

        public string LastName { get { return LastNameField?.Text; } set { } }

        public string Qualifier { get { return QualifierField?.Text; } set { } }

        public string OriginalName { get; set; }
    }

    public class ScoreAlternateName
    {
        public double ScoreFinal { get; set; }

        public double ScoreFirstName { get; set; }

        public double ScoreLastName { get; set; }
    }

    public class ResultNames
    {
        public List<ParseName> ParseNames { get; set; } = new List<ParseName>();

    }
}
