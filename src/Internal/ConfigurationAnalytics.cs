/*
 * Declares an internal class with an empty public constructor and nothing else.
 */
namespace Polar.NameExplorer.Internal
{
    internal class ConfigurationAnalytics
    {
        public ConfigurationAnalytics()
        {
        }
    }
}
