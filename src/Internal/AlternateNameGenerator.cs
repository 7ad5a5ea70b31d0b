/*
 * Produces alternate readings of a parsed name by moving phrases between its first-name and
 * last-name fields. GenerateOneNameWordAlternateItems splits a flat phrase list at each boundary,
 * and GenerateMultiNameAlternateItems then goes over those alternates and adds variants in which a
 * run of two or more adjacent phrases in one field becomes one phrase, first-name runs before
 * last-name runs. Each variant is a new ParseName from CreateReadyParseName, appended to the
 * AlternateParseNames of the ParseName passed in.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace Polar.NameExplorer.Internal
{
    internal class AlternateNameGenerator
    {
        internal static void GenerateMultiNameAlternateItems(ParseName inParseName)
        {
            // False makes GenerateMultiNameItems work on the first-name field and true on the
            // last-name field; it is switched once, between the two passes.
            bool flagFirstLastNameField = false;

            var finalParseName = new List<ParseName>();
            // Alternates with one first-name phrase but two or more last-name phrases skip the
            // first pass and are held here for the last-name pass.
            var almostFinalParseName = new List<ParseName>();
            foreach (var parseName in inParseName.AlternateParseNames)
            {
                var namePhrases = parseName.FirstNameField.NamePhrases;
                if (namePhrases.Count() >= 2)
                {
                    GenerateMultiNameItems(flagFirstLastNameField, finalParseName, parseName);
                }
                else if (parseName.LastNameField.NamePhrases.Count() >= 2)
                {
                    almostFinalParseName.Add(parseName);
                }
            }

            // Appended after the first-name variants, so a first-name variant that still has two
            // or more last-name phrases also gets last-name merges.
            finalParseName.AddRange(almostFinalParseName);

            flagFirstLastNameField = true;

            // now last name, over the items collected so far and not over the ones it adds
            for (int i = 0, count = finalParseName.Count(); i < count; i++)
            {
                if (finalParseName[i].LastNameField.NamePhrases.Count() >= 2)
                {
                    GenerateMultiNameItems(flagFirstLastNameField, finalParseName, finalParseName[i]);
                }

            }

            // The items kept for the last-name pass are already among the alternates.
            inParseName.AlternateParseNames.AddRange(finalParseName.Where(d => !almostFinalParseName.Contains(d)));
        }

        /// <summary>
        /// Adds one variant per run of two or more adjacent phrases in the chosen field. The run is
        /// replaced with the single phrase from CloneAndJoinToNamePhrase, and the other field is
        /// copied whole. For phrases A, B, C it yields [AB, C], [ABC] and [A, BC], which is
        /// n(n-1)/2 variants for n phrases; fewer than two phrases yields none.
        /// </summary>
        private static void GenerateMultiNameItems(bool flagFirstLastNameField, List<ParseName> finalParseName,
            ParseName parseName)
        {
            List<NamePhraseData> namePhrases;
            if (!flagFirstLastNameField)
                namePhrases = parseName.FirstNameField.NamePhrases;
            else
                namePhrases = parseName.LastNameField.NamePhrases;

            for (int i = 0; i <= namePhrases.Count() - 2; i++)
            {
                for (int j = 2; i + j <= namePhrases.Count(); j++)
                {
                    var newParseName = CreateReadyParseName(parseName);
                    List<NamePhraseData> currentNamePhrases = null;
                    if (!flagFirstLastNameField)
                    {
                        currentNamePhrases = newParseName.FirstNameField.NamePhrases;
                        newParseName.LastNameField.NamePhrases.AddRange(NamePhrasesCloner.CloneNamePhrases(parseName.LastNameField.NamePhrases));
                    }
                    else
                    {
                        currentNamePhrases = newParseName.LastNameField.NamePhrases;
                        newParseName.FirstNameField.NamePhrases.AddRange(NamePhrasesCloner.CloneNamePhrases(parseName.FirstNameField.NamePhrases));

                    }
                    // Phrases before the run, then the merged run, then the phrases after it, so
                    // the original order is kept.
                    for (int z = 0; z < i; z++)
                    {
                        currentNamePhrases.Add(NamePhrasesCloner.CloneNamePhrase(namePhrases[z]));
                    }

                    currentNamePhrases.Add(NamePhrasesCloner.CloneAndJoinToNamePhrase(namePhrases, i, j));

                    for (int k = i + j; k <= namePhrases.Count() - 1; k++)
                    {
                        currentNamePhrases.Add(NamePhrasesCloner.CloneNamePhrase(namePhrases[k]));
                    }
                    finalParseName.Add(newParseName);
                }
            }
        }

        /// <summary>
        /// Splits the flat phrase list at each boundary: the first outBeginIndex phrases go to the
        /// first name and the rest to the last name, with outBeginIndex running from 1 to n-1. For
        /// A, B, C this adds [A | B, C] and [A, B | C]; with fewer than two phrases nothing is
        /// added.
        /// </summary>
        internal static void GenerateOneNameWordAlternateItems(ParseName parseName, List<NamePhraseData> namePhrases)
        {
            ParseName tempParseName = CreateReadyParseName(parseName);
            int outBeginIndex = 1;
            int outEndIndex = namePhrases.Count() - 1;

            for (int i = 0; i < namePhrases.Count() - 1; i++)
            {
                //FirstNameField

                for (int j = 0; j < outBeginIndex; j++)
                {
                    tempParseName.FirstNameField.NamePhrases.Add(NamePhrasesCloner.CloneNamePhrase(namePhrases[j]));
                }

                //LastNameField
                for (int j = outBeginIndex; j <= outEndIndex; j++)
                {
                    tempParseName.LastNameField.NamePhrases.Add(NamePhrasesCloner.CloneNamePhrase(namePhrases[j]));
                }

                parseName.AlternateParseNames.Add(tempParseName);

                if (i < namePhrases.Count() - 1)
                {
                    tempParseName = CreateReadyParseName(parseName);
                }

                outBeginIndex++;
            }
        }

        /// <summary>
        /// Carries over TitleField and QualifierField and attaches new first and last name fields
        /// for the caller to fill; MiddleNameField is not set here.
        /// </summary>
        internal static ParseName CreateReadyParseName(ParseName parseName)
        {
            var tempParseName = new ParseName();
            tempParseName.TitleField = parseName.TitleField;
            tempParseName.QualifierField = parseName.QualifierField;

            tempParseName.FirstNameField = new NameFieldData();
            tempParseName.LastNameField = new NameFieldData();
            return tempParseName;
        }
    }
}
