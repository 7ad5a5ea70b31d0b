/*
 * Builds absolute paths for data files by joining the entry assembly's directory with fixed
 * FolderConst segments. All data paths sit under Data/PersonNameParser, followed by one subfolder
 * per kind of file: namelists for final lists, Lists for dictionary files, sources for country and
 * global inputs, and separate folders for foreign first names and foreign last names.
 */
using System.IO;
using System.Reflection;

namespace Polar.NameExplorer.Internal {
internal class PathHandler {

    public static string GetDataDirPath() {
        return Path.Combine(GetAppDir(), FolderConst.Data);
    }

    /// <summary>
    /// country is used as a folder segment exactly as given. For example, "US" with "x.csv" gives
    /// .../sources/countries/US/x.csv.
    /// </summary>
    public static string GetSourceCountriesPath(string country, string fileName) {
        var dataDir = GetAppDir();

        return Path.Combine(dataDir, FolderConst.Data, FolderConst.PersonNameParser, FolderConst.sources, FolderConst.countries, country, fileName);
    }

    public static string GetSourceGlobalPath() {
        var dataDir = GetAppDir();

        return Path.Combine(dataDir, FolderConst.Data, FolderConst.PersonNameParser, FolderConst.sources, FolderConst.global);
    }

    public static string GetFinalFilePath(string fileName) {
        var appDir = GetAppDir();

        // If fileName is an absolute path, Path.Combine returns it unchanged and the data folders
        // are ignored. The same applies to the other file-path builders.
        return Path.Combine(Path.Combine(appDir, FolderConst.Data, FolderConst.PersonNameParser, FolderConst.namelists), fileName);
    }

    public static string GetDictionaryFilePath(string fileName) {
        var appDir = GetAppDir();

        return Path.Combine(Path.Combine(appDir, FolderConst.Data, FolderConst.PersonNameParser, FolderConst.Lists), fileName);
    }

    public static string GetForeignFirstNameFilePath(string fileName) {
        var appDir = GetAppDir();

        return Path.Combine(Path.Combine(appDir,
            FolderConst.Data, FolderConst.PersonNameParser, FolderConst.FirstNameForeign), fileName);
    }

    public static string GetForeignLastNameFilePath(string fileName) {
        var appDir = GetAppDir();

        return Path.Combine(Path.Combine(appDir,
            FolderConst.Data, FolderConst.PersonNameParser, FolderConst.LastNameForeign), fileName);
    }

    public static string GetAppDir() {
        // The base is the directory of the process's entry assembly, not of this library, so every
        // data path follows the location of the hosting application.
        return Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
    }
}
}
