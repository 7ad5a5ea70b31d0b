/*
 * Holds three case-insensitive word sets that Load fills from files in the Lists dictionary
 * folder: first-name exclusions, last-name exclusions, and a general set built from city, country,
 * exception-word and language-name files. Load only adds to the existing sets through UnionWith,
 * so calling it twice leaves the same contents rather than duplicates. The sets are public, static
 * and settable, and every caller shares them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Polar.NameExplorer.Internal {
internal class ExcludedWords {
    public static HashSet<string> FirstNameExcludeWordBuild { get; set; } =
        new HashSet<string>(StringComparer.OrdinalIgnoreCase);

    public static HashSet<string> LastNameExcludeWordBuild { get; set; } =
        new HashSet<string>(StringComparer.OrdinalIgnoreCase);

    public static HashSet<string> GeneralExcludeWords { get; set; } = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

    public static void Load(ConfigBuilderData configBuilderData = null) {
        // The lock makes concurrent Load calls run one after another.
        lock (_lockObject) {
            var excludeWordsSource
                = File.ReadAllLines(PathHandler.GetDictionaryFilePath(FileNameConst.FirstNameExcludeWordBuild)).
                    ToList();
            // Lines from the first-name file are added as they stand, with no trimming, so " Word"
            // and "Word" stay two distinct entries.
            var namesToRemoveHashSet = new HashSet<string>(excludeWordsSource);

            FirstNameExcludeWordBuild.UnionWith(namesToRemoveHashSet);

            excludeWordsSource
                = File.ReadAllLines(PathHandler.GetDictionaryFilePath(FileNameConst.LastNameExcludeWordBuild)).ToList();
            // The last-name file is handled the same way as the first-name file, with untrimmed
            // lines.
            namesToRemoveHashSet = new HashSet<string>(excludeWordsSource);

            LastNameExcludeWordBuild.UnionWith(namesToRemoveHashSet);

            //Load file of words to ignore.
            var worldCitiesSource = File.ReadAllLines(PathHandler.GetDictionaryFilePath(FileNameConst.WorldCitiesCsv));
            // General-list lines are lowercased and trimmed before they are added. The lowercasing
            // changes nothing about matching because the set ignores case, but Trim does matter: "
            // Paris " becomes "paris" and then matches "PARIS".
            HashSet<string> worldCitiesToRemoveHashSet = new HashSet<string>(Array.ConvertAll(worldCitiesSource, d => d.ToLowerInvariant().Trim()), StringComparer.OrdinalIgnoreCase);
            GeneralExcludeWords.UnionWith(worldCitiesToRemoveHashSet);

            //Load file of words to ignore.
            var countriesSource = File.ReadAllLines(PathHandler.GetDictionaryFilePath(FileNameConst.CountriesTxt));
            HashSet<string> countriesToRemoveHashSet = new HashSet<string>(Array.ConvertAll(countriesSource, d => d.ToLowerInvariant().Trim()), StringComparer.OrdinalIgnoreCase);
            GeneralExcludeWords.UnionWith(countriesToRemoveHashSet);

            //Load file of exception words to ignore.
            var exceptionWordsSource = File.ReadAllLines(PathHandler.GetDictionaryFilePath(FileNameConst.EnExceptionWordsTxt));
            HashSet<string> exceptionWordsToRemoveHashSet = new HashSet<string>(Array.ConvertAll(exceptionWordsSource, d => d.ToLowerInvariant().Trim()), StringComparer.OrdinalIgnoreCase);
            GeneralExcludeWords.UnionWith(exceptionWordsToRemoveHashSet);

            //Load file of language names to ignore.
            var languageNamesSource = File.ReadAllLines(PathHandler.GetDictionaryFilePath(FileNameConst.LanguageNamesTxt));
            HashSet<string> languageNamesToRemoveHashSet = new HashSet<string>(Array.ConvertAll(languageNamesSource, d => d.ToLowerInvariant().Trim()), StringComparer.OrdinalIgnoreCase);
            GeneralExcludeWords.UnionWith(languageNamesToRemoveHashSet);

            // After all the general lists are merged, any entry containing a slash, a parenthesis
            // or a brace is dropped, so "Foo (Bar)" is removed rather than kept. Only
            // GeneralExcludeWords is filtered; the first-name and last-name sets keep such
            // entries.
            GeneralExcludeWords.RemoveWhere(d => d.IndexOfAny(_charsToRemoveWords) >= 0);
        }
    }

    /// <summary>
    /// The presence of any of these characters removes the whole entry from GeneralExcludeWords.
    /// </summary>
    private static char[] _charsToRemoveWords = new[] { '/', '(', ')', '{', '}', '{', '}' };

    private static object _lockObject = new();
}
}
