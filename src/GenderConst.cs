/*
 * Short gender codes and their long forms.
 */
namespace Polar.NameExplorer
{
    public static class GenderConst
    {
        public static string f { get; set; } = "f";
        public static string m { get; set; } = "m";
        public static string u { get; set; } = "u";
        public static string n { get; set; } = "n";

        /// <summary>
        /// Compares against the current values of the settable codes. For example, "u" gives
        /// "unisex", while "n" and any unmatched input, including null, give "unknown".
        /// </summary>
        public static string GetLongConstant(string genderShort)
        {
            if (genderShort == GenderConst.f) { return "female"; }
            else if (genderShort == GenderConst.m) { return "male"; }
            else if (genderShort == GenderConst.n) { return "unknown"; }
            else if (genderShort == GenderConst.u) { return "unisex"; }
            else { return "unknown"; }
        }
    }
}
