/*
 * A phrase inside a name field, holding its span, text, type string and tokens, optional country
 * and gender data and points. It also carries internal validation and data-point records.
 */
using Polar.NameExplorer.Internal;
using System;
using System.Collections.Generic;

namespace Polar.NameExplorer
{
    public class NamePhraseData
    {
        public static class TypeConst
        {
            public static string title { get; set; } = "title";
            public static string firstname { get; set; } = "firstname";
            /// <summary>
            /// middlefirstname and middlelastname are internal, so code outside the assembly sees
            /// only the other four phrase types.
            /// </summary>
            internal static string middlefirstname { get; set; } = "middlefirstname";

            internal static string middlelastname { get; set; } = "middlelastname"; 
            public static string lastname { get; set; } = "lastname";  
            public static string qualifier { get; set; } = "qualifier";  
        }

        #region Public: properties

        public int Begin { get; set; }

        public int End { get; set; }

        public string Text { get; set; }

        public string Type { get; set; }

        public List<NameTokenData> NameTokens { get; set; } = new List<NameTokenData>();

        /// <summary>
        /// CountryElements and GenderData have no initializer and stay null until set, unlike
        /// NameTokens.
        /// </summary>
        public List<CountryElement> CountryElements { get; set; }

        public GenderData GenderData { get; set; }

        public float Points { get; set; }

        #endregion

        #region Internal: properties

        /// <summary>
        /// Each new phrase gets its own ValidatedPartData and DataPointData instance.
        /// </summary>
        internal ValidatedPartData ValidatedPart { get; set; } = new ValidatedPartData();

        internal DataPointData DataPointData { get; set; } = new DataPointData();

        #endregion
    }
}
