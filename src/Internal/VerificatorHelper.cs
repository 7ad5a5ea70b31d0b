/*
 * Treats a name part as short when it has at most one character or its second character is a dot,
 * as in "J." or "J.R.".
 */
namespace Polar.NameExplorer.Internal
{
    internal class VerificatorHelper
    {
        public static bool IsShortName(string namePartText)
        {
            if (namePartText.Length <= 1)
            {
                return true;
            }
            if (namePartText[1] == '.')
            {
                return true;
            }
            return false;
        }
    }
}
