/*
 * Names the data files that the loaders and ExcludedWords read, as settable static strings. The
 * four namelist names are built once, when the type is initialized, from csv, so changing csv
 * later does not change them.
 */
namespace Polar.NameExplorer.Internal {
internal class FileNameConst {
    public static string csv { get; set; } = ".csv";

    public static string wl_fn_nl_main { get; set; } = $"wl_fn_nl_main{csv}";

    public static string wl_ln_nl_main { get; set; } = $"wl_ln_nl_main{csv}";

    public static string trial_fn_nl_main { get; set; } = $"trial_fn_nl_main{csv}";

    public static string trial_ln_nl_main { get; set; } = $"trial_ln_nl_main{csv}";

    /// <summary>
    /// These plain file names are joined to the Lists folder by PathHandler.GetDictionaryFilePath
    /// when ExcludedWords.Load reads them.
    /// </summary>
    public static string WorldCitiesCsv { get; set; } = "world-cities_csv.csv";

    public static string CountriesTxt { get; set; } = "countries.txt";

    public static string EnExceptionWordsTxt { get; set; } = "en-exceptionwords.txt";

    public static string LanguageNamesTxt { get; set; } = "languagenames.txt";

    public static string FirstNameExcludeWordBuild { get; set; } = "firstname-exclude-word-build.txt";

    public static string LastNameExcludeWordBuild { get; set; } = "lastname-exclude-word-build.txt";


}
}
