namespace Polar.NameExplorer.Internal
{
    internal static class LicenseTypeConst
    {
        /// <summary>
        /// Trial: the name lists keep only official US names.
        /// </summary>
        public static string t { get; set; } = "t";
    }
}
