/*
 * Fills a NameListsMemoryData with first and last names read from embedded, encrypted protobuf
 * resources. Each loader may narrow the records, builds per-country frequency totals, and groups
 * records by Name, keeping at most one record per country code. It then orders each group by
 * descending Frequency and indexes the same group lists a second time by the NameAscii of their
 * most frequent record. The main and folded dictionaries therefore share list instances, so a
 * change made through one is seen through the other.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using CsvHelper;
using Polar.NameExplorer.Internal;

namespace Polar.NameExplorer.Internal {
internal class LoaderNameListsExt {
    private static object _lockObject = new();

    public static void LoadFirstNameListsExt(NameListsMemoryData nameListsMemoryData) {
        var records
            = NameListSerializer.DeserializeInProtoBufFormat("Polar.NameExplorer.Data.personnameparser.namelists.wl_fn_nl_main.csv.bin");
        // When the registered key's T equals LicenseTypeConst.t, only the records that
        // FilterForTrialLicense keeps go on to the country totals and the dictionaries.
        if (LicenserInternal.RegisteredLicenseKey.LicenseKey.T == LicenseTypeConst.t) {
            records = FilterForTrialLicense(records);
        }

        // Totals are computed from every record before any deduplication, so a name repeated for
        // the same country still counts twice in that country's SumFrequency.
        BuildCountriesData(nameListsMemoryData.FirstNamesCountries, records);

        foreach (var record in records) {
            // A record with a new Name starts a list. A later record with the same Name is added
            // only if no record in that list has its CountryCode, so the first row per name and
            // country wins: of two "Anna"/"SE" rows, only the first is kept.
            if (nameListsMemoryData.FirstNamesMain.ContainsKey(record.Name) == false) {
                var dataFileRecords = new List<NameSourceGenericData>() { record };
                nameListsMemoryData.FirstNamesMain.TryAdd(record.Name, dataFileRecords);
            }
            else {
                if (nameListsMemoryData.FirstNamesMain.TryGetValue(record.Name, out var dataFileRecords)) {
                    if (dataFileRecords.Find(d => d.CountryCode == record.CountryCode) == null) {
                        dataFileRecords.Add(record);
                    }
                }
            }
        }

        foreach (var item in nameListsMemoryData.FirstNamesMain) {
            // OrderByDescending is stable, so records with equal Frequency keep their load order.
            // The same list object is refilled rather than replaced, so the folded index built
            // next shares these sorted lists.
            var list = item.Value.OrderByDescending(d => d.Frequency).ToList();
            item.Value.Clear();
            item.Value.AddRange(list);
        }

        foreach (var item in nameListsMemoryData.FirstNamesMain) {
            // After sorting, the first entry is the most frequent one, and its NameAscii becomes
            // the folded key. TryAdd keeps the first list seen when several names fold to the same
            // ASCII form, so a later spelling with that form is not indexed.
            var dataFileRecord = item.Value.FirstOrDefault();
            if (dataFileRecord != null) {
                if (!string.IsNullOrWhiteSpace(dataFileRecord.NameAscii)) {
                    nameListsMemoryData.FirstNamesMainFolded.TryAdd(dataFileRecord.NameAscii, item.Value);
                }
            }
        }
    }

    internal static List<NameSourceGenericData> FilterForTrialLicense(List<NameSourceGenericData> names) {
        var items = new List<NameSourceGenericData>();

        foreach (var item in names) {
            // Keeps only records whose CountryCode equals TwoLetterISORegionNameConst.US and whose
            // Official is y, in their original order. An empty input gives an empty list.
            if (item.CountryCode == TwoLetterISORegionNameConst.US && item.Official == NameSourceGenericData.YesNo.y) {
                items.Add(item);
            }
        }

        return items;
    }

    private static List<NameSourceGenericData> LoadNameList(string fileName) {
        // Reads the CSV from the namelists folder as UTF-8 and maps its rows to
        // NameSourceGenericData through CsvHelper. ToList forces every row to be read before the
        // readers are disposed.
        using (var streamReader = new StreamReader(PathHandler.GetFinalFilePath(fileName), Encoding.UTF8)) {
            using (var csvReader = new CsvReader(streamReader, CultureInfo.InvariantCulture, false)) {
                var records = csvReader.GetRecords<NameSourceGenericData>().ToList();
                return records;
            }
        }
    }

    private static void BuildCountriesData(Dictionary<string, CountryNameListData> countriesNameLists,
        List<NameSourceGenericData> records) {

        // Clear makes each call replace the previous totals instead of adding to them.
        countriesNameLists.Clear();

        foreach (var groupByCountryCode in records.GroupBy(d => d.CountryCode)) {
            // An exception while summing or adding a group is swallowed, and that country is then
            // missing from the totals. For example, records with a null CountryCode form a group
            // whose null key Dictionary refuses, and that group is skipped.
            try {
                var countryNameListData = new CountryNameListData() {
                    SumFrequency = groupByCountryCode.Sum(d => d.Frequency)
                };

                countriesNameLists.TryAdd(groupByCountryCode.Key, countryNameListData);
            }
            catch (Exception) {
            }
        }
    }

    public static void LoadLastNameListsExt(NameListsMemoryData nameListsMemoryData) {
        var records = NameListSerializer.DeserializeInProtoBufFormat("Polar.NameExplorer.Data.personnameparser.namelists.wl_ln_nl_main.csv.bin");
        if (LicenserInternal.RegisteredLicenseKey.LicenseKey.T == LicenseTypeConst.t) {
            records = FilterForTrialLicense(records);
        }

        BuildCountriesData(nameListsMemoryData.LastNamesCountries, records);

        foreach (var record in records) {
            // Unlike the first-name loader, this loader skips last-name records with a blank Name
            // or a blank NameAscii. Those records were already counted in the country totals
            // above.
            if (!string.IsNullOrWhiteSpace(record.Name) && !string.IsNullOrWhiteSpace(record.NameAscii)) {
                if (nameListsMemoryData.LastNamesMain.ContainsKey(record.Name) == false) {
                    var dataFileRecords = new List<NameSourceGenericData>() { record };
                    nameListsMemoryData.LastNamesMain.TryAdd(record.Name, dataFileRecords);
                }
                else {
                    if (nameListsMemoryData.LastNamesMain.TryGetValue(record.Name, out var dataFileRecords)) {
                        if (dataFileRecords.Find(d => d.CountryCode == record.CountryCode) == null) {
                            dataFileRecords.Add(record);
                        }
                    }
                }
            }
        }

        foreach (var item in nameListsMemoryData.LastNamesMain) {
            var list = item.Value.OrderByDescending(d => d.Frequency).ToList();
            item.Value.Clear();
            item.Value.AddRange(list);
        }

        foreach (var item in nameListsMemoryData.LastNamesMain) {
            var dataFileRecord = item.Value.FirstOrDefault();
            if (dataFileRecord != null) {
                if (!string.IsNullOrWhiteSpace(dataFileRecord.NameAscii)) {
                    nameListsMemoryData.LastNamesFolded.TryAdd(dataFileRecord.NameAscii, item.Value);
                }
            }
        }
    }


    private static void DumpToFileDEBUG(Dictionary<string, List<NameSourceGenericData>> firstNamesMain,
        string worldFirstNameListCsvPath) {
    }
}
}
