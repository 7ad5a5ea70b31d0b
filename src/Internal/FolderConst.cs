/*
 * Folder-name constants whose values equal their identifiers through nameof, so Data is "Data" and
 * sources stays lowercase. PathHandler joins them into path segments, so renaming an identifier
 * also renames the folder that is looked up on disk.
 */
namespace Polar.NameExplorer.Internal {
internal class FolderConst {
    public const string Data = nameof(Data);
    public const string PersonNameParser = nameof(PersonNameParser);
    public const string FirstNameForeign = nameof(FirstNameForeign);
    public const string LastNameForeign = nameof(LastNameForeign);
    public const string Lists = nameof(Lists);
    public const string sources = nameof(sources);
    public const string countries = nameof(countries);
    public const string global = nameof(global);
    public const string firstnames = nameof(firstnames);
    public const string fnlnpercountry = nameof(fnlnpercountry);

    public const string namelists = nameof(namelists);
}
}
