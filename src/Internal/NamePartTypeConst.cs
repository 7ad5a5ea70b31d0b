/*
 * Holds the part-type strings stored in NamePartData.Type. Each value is lower case and equals its
 * property name.
 */
namespace Polar.NameExplorer.Internal
{
    internal static class NamePartTypeConst
    {
        public static string first { get; set; } = "first";
        public static string middle { get; set; } = "middle";
        public static string last { get; set; } = "last";
        public static string lastprefixes { get; set; } = "lastprefixes";
        public static string fullname { get; set; } = "fullname";
    }
}
