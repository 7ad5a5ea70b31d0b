using System.Globalization;
using System.Text;

namespace Polar.NameExplorer.Internal
{
    internal static class AsciiConverter
    {
        /// <summary>
        /// Letters that do not decompose into a base letter and a mark.
        /// </summary>
        private static readonly string[,] _specialLetters =
        {
            { "ß", "ss" }, { "Æ", "AE" }, { "æ", "ae" }, { "Œ", "OE" }, { "œ", "oe" }, { "Ø", "O" }, { "ø", "o" },
            { "Ł", "L" }, { "ł", "l" }, { "Đ", "D" }, { "đ", "d" }, { "Ð", "D" }, { "ð", "d" }, { "Þ", "Th" }, { "þ", "th" }, { "ı", "i" }
        };

        /// <summary>
        /// Folds letters with diacritics to their ASCII base: "José" gives "Jose", "Müller" gives
        /// "Muller", "Łukasz" gives "Lukasz". Other characters are kept.
        /// </summary>
        public static string FoldToASCII(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text;
            }

            var result = new StringBuilder(text.Length);
            foreach (var c in text.Normalize(NormalizationForm.FormD))
            {
                if (CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark)
                {
                    result.Append(c);
                }
            }

            for (int i = 0; i < _specialLetters.GetLength(0); i++)
            {
                result.Replace(_specialLetters[i, 0], _specialLetters[i, 1]);
            }

            return result.ToString().Normalize(NormalizationForm.FormC);
        }
    }
}
