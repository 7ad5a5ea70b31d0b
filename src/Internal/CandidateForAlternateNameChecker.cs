/*
 * Decides whether a parsed name may yield alternate readings. The internal entry point returns
 * true for any input, and two private checks hold finer rules over the name fields. The
 * middle-name check asks for at least one name-typed token in the middle field, plus a first or
 * last field made only of name-typed tokens. The field check asks that the field end in a run of
 * at least two phrases made only of name-typed tokens.
 */
using System.Linq;

namespace Polar.NameExplorer.Internal
{
    internal class CandidateForAlternateNameChecker
    {
        internal static bool IsParseNameCandidateForAlternateName(ParseName parseName)
        {
            return true;
        }

        private static bool IsMiddleNameFieldCandidateForAlternateName(ParseName parseName)
        {
            if (parseName.MiddleNameField == null || !parseName.MiddleNameField.NamePhrases.Any())
            {
                return false;
            }

            if (!parseName.MiddleNameField.NamePhrases.SelectMany(d => d.NameTokens).ToList()
                .Any(d => d.Type == NameTokenData.TypeConst.name))
            {
                return false;
            }

            // Test passes only for a field with at least one phrase in which every token is
            // name-typed. A field with phrases but no tokens also passes, since All is true on an
            // empty sequence.
            bool Test(NameFieldData nameField)
            {
                if (nameField != null && nameField.NamePhrases != null && nameField.NamePhrases.Any())
                {
                    if (nameField.NamePhrases.SelectMany(d => d.NameTokens).ToList()
                        .All(d => d.Type == NameTokenData.TypeConst.name))
                    {
                        return true;
                    }
                }

                return false;
            }

            if (Test(parseName.FirstNameField) || Test(parseName.LastNameField))
            {
                return true;
            }

            return false;
        }


        private static bool IsNameFieldCandidateForAlternateName(NameFieldData nameField)
        {
            if (nameField.NamePhrases.Count() <= 1)
            {
                return false;
            }

            var count = 0;

            // count holds the length of the current run of all-name phrases and restarts at zero
            // on any other phrase, so only the trailing run matters. For phrases [name, name,
            // other] the count ends at 0 and the check fails, while [other, name, name] ends at 2
            // and passes.
            foreach (var namePhrase in nameField.NamePhrases)
            {
                if (namePhrase.NameTokens.All(d => d.Type == NameTokenData.TypeConst.name))
                {
                    count++;
                }
                else
                {
                    count = 0;
                }
            }

            if (count >= 2)
            {
                return true;
            }

            return false;
        }

    }
}
