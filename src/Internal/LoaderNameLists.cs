using Polar.NameExplorer.Internal;

namespace Polar.NameExplorer.Internal {
internal class LoaderNameLists {

    /// <summary>
    /// Builds a new NameListsMemoryData on every call, with nothing cached. Each call therefore
    /// repeats the decrypt and parse of both embedded lists. A null config is replaced with
    /// defaults.
    /// </summary>
    public static NameListsMemoryData LoadNameLists(ConfigBuilderData configBuilderData = null) {
        if (configBuilderData == null) {
            //Live application might step into this.
            configBuilderData = new ConfigBuilderData();
        }

        //Store all the firstnames from validfirstnamelistFile and all the names and variations
        //for each of those files.
        var nameListsMemoryData = new NameListsMemoryData();

        LoaderNameListsExt.LoadFirstNameListsExt(nameListsMemoryData);

        LoaderNameListsExt.LoadLastNameListsExt(nameListsMemoryData);

        CalculateCountriesData(nameListsMemoryData);

        return nameListsMemoryData;
    }

    private static void CalculateCountriesData(NameListsMemoryData nameListsMemoryData) {
    }
}
}
