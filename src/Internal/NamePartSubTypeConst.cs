/*
 * Holds the sub-type string that is stored in NamePartData.SubType.
 */
namespace Polar.NameExplorer.Internal
{
    internal static class NamePartSubTypeConst
    {
        public static string original { get; set; } = "original";
    }
}
