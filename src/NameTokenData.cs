/*
 * The smallest unit of a parsed name: a token with its text, span and type string, optional
 * country and gender data, points, and internal validation and data-point records.
 */
using Polar.NameExplorer.Internal;
using System;
using System.Collections.Generic;

namespace Polar.NameExplorer
{
    public class NameTokenData
    {
        /// <summary>
        /// Values for Type, covering name words, titles, prefixes and suffixes, qualifiers,
        /// initials, conjunctions, stopwords and delimiters.
        /// </summary>
        public static class TypeConst
        {
            public static string prefixe { get; set; } = "prefixe";
            public static string title { get; set; } = "title";
            public static string suffixe { get; set; } = "suffixe";
            public static string qualifier { get; set; } = "qualifier";
            public static string stopword { get; set; } = "stopword";
            public static string initial { get; set; } = "initial";
            public static string conjunction { get; set; } = "conjunction";
            public static string name { get; set; } = "name";
            public static string delimiter { get; set; } = "delimiter";
        }

        #region Public: properties

        public string Text { get; set; }

        public int Begin { get; set; }

        public int End { get; set; }

        public string Type { get; set; }

        /// <summary>
        /// CountryElements and GenderData have no initializer and stay null until set.
        /// </summary>
        public List<CountryElement> CountryElements { get; set; }

        public GenderData GenderData { get; set; }

        #endregion

        #region Internal: properties

        internal ValidatedPartData ValidatedPart { get; set; } = new ValidatedPartData();

        /// <summary>
        /// Has no initializer, so it is null on a new token, whereas ValidatedPart and
        /// DataPointData each get a fresh instance.
        /// </summary>
        internal NameDataPointData NameDataPoint { get; set; }

        internal DataPointData DataPointData { get; set; } = new DataPointData();

        public float Points { get; set; }
        #endregion
    }
}
