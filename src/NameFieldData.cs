/*
 * One field of a parsed name, holding its span, text, type string and the name phrases that make
 * it up.
 */
using System;
using System.Collections.Generic;

namespace Polar.NameExplorer
{
    public class NameFieldData
    {
        /// <summary>
        /// Type is a plain string, and these settable statics supply the values used for it.
        /// </summary>
        public static class TypeConst
        {
            public static string title {get;set;} = "title";
            public static string firstname { get; set; } = "firstname";
            public static string lastname { get; set; } = "lastname";
            public static string qualifier { get; set; } = "qualifier";
        }

        public int Begin { get; set; }

        public int End { get; set; }

        public string Text { get; set; }

        public string Type { get; set; }

        /// <summary>
        /// Starts empty, so it is never null on a new instance unless replaced.
        /// </summary>
        public List<NamePhraseData> NamePhrases { get; set; } = new List<NamePhraseData>();

        public float Points { get; set; }
    }
}
