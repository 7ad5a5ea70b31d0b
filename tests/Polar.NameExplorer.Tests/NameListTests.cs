/*
 * Tests the loading of the embedded name lists against their CSV copies in the test output's
 * namelists folder. LoaderNameLists builds maps by name, by ASCII-folded name and by country.
 * NameListSerializer decodes each embedded .bin resource. AuthenticatedEncryption is checked with
 * its crypt and auth keys, and AsciiConverter with accented letters. The constructor registers a
 * valid licence because xUnit builds a new instance for each test.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using CsvHelper;
using Polar.NameExplorer.Internal;
using Xunit;

namespace Polar.NameExplorer.Tests
{
    public class NameListTests
    {
        public NameListTests()
        {
            TestLicence.Register();
        }

        /// <summary>
        /// GetRecords yields lazily, so the records are materialised with ToList before the readers
        /// are disposed.
        /// </summary>
        private static List<NameSourceGenericData> ReadCsv(string fileName)
        {
            using (var reader = new StreamReader(Path.Combine(AppContext.BaseDirectory, "namelists", fileName)))
            using (var csvReader = new CsvReader(reader, CultureInfo.InvariantCulture))
            {
                return csvReader.GetRecords<NameSourceGenericData>().ToList();
            }
        }

        /// <summary>
        /// Flattens a record into one pipe-joined string so sequences compare by value.
        /// GenderCertainty uses the invariant culture so the decimal separator does not depend on
        /// the machine.
        /// </summary>
        private static string Row(NameSourceGenericData d)
        {
            return string.Join("|", d.Name, d.NameAscii, d.CountryCode, d.Official, d.Frequency, d.Gender,
                d.GenderCertainty.ToString(CultureInfo.InvariantCulture), d.CountryRank);
        }

        [Fact]
        public void LoadNameLists_FillsTheMapsFromTheEmbeddedLists()
        {
            var lists = LoaderNameLists.LoadNameLists();

            // The folded maps hold the same list object as the main maps, so "François" and
            // "Francois" reach one set of records.
            Assert.Same(lists.FirstNamesMain["François"], lists.FirstNamesMainFolded["Francois"]);
            Assert.Same(lists.LastNamesMain["Wiśniewski"], lists.LastNamesFolded["Wisniewski"]);

            var maria = lists.FirstNamesMain["Maria"];
            Assert.True(maria.Count > 1);
            // The records for one name must already be sorted by descending Frequency.
            Assert.Equal(maria.OrderByDescending(d => d.Frequency).Select(d => d.CountryCode), maria.Select(d => d.CountryCode));

            var firstNameRows = ReadCsv("wl_fn_nl_main.csv");
            // A country's SumFrequency is the sum of Frequency over that country's rows in the
            // first-name CSV.
            Assert.Equal(firstNameRows.Where(d => d.CountryCode == "US").Sum(d => d.Frequency), lists.FirstNamesCountries["US"].SumFrequency);
            Assert.Equal(firstNameRows.Select(d => d.CountryCode).Distinct().Count(), lists.FirstNamesCountries.Count);
        }

        [Theory]
        [InlineData("wl_fn_nl_main.csv")]
        [InlineData("wl_ln_nl_main.csv")]
        public void EmbeddedBin_DecodesToTheRowsOfItsCsv(string fileName)
        {
            // Each resource is named after its CSV file with ".bin" appended.
            var decoded = NameListSerializer.DeserializeInProtoBufFormat($"Polar.NameExplorer.Data.personnameparser.namelists.{fileName}.bin");

            // Every field and the row order must match the CSV.
            Assert.Equal(ReadCsv(fileName).Select(Row), decoded.Select(Row));
        }

        [Fact]
        public void Decrypt_RefusesAlteredBytesAndOtherKeys()
        {
            var message = new byte[] { 1, 2, 3, 4, 5 };
            var encrypted = AuthenticatedEncryption.Encrypt(message, CryptKeyData.CryptKeyBytes, CryptKeyData.AuthKeyBytes);
            Assert.Equal(message, AuthenticatedEncryption.Decrypt(encrypted, CryptKeyData.CryptKeyBytes, CryptKeyData.AuthKeyBytes));

            var altered = (byte[])encrypted.Clone();
            // Flipping one bit of byte 20 must make Decrypt throw rather than return altered
            // bytes.
            altered[20] ^= 1;
            Assert.Throws<CryptographicException>(() => AuthenticatedEncryption.Decrypt(altered, CryptKeyData.CryptKeyBytes, CryptKeyData.AuthKeyBytes));
            // The untouched ciphertext checked with a different auth key must also be refused.
            Assert.Throws<CryptographicException>(() => AuthenticatedEncryption.Decrypt(encrypted, CryptKeyData.CryptKeyBytes, new byte[32]));
        }

        [Fact]
        public void FoldToASCII_FoldsDiacriticsAndLettersWithoutDecomposition()
        {
            // The input includes ß, which becomes "ss", and Ł, which becomes "L". Neither has a
            // Unicode decomposition, so the fold cannot rely on stripping accents alone.
            Assert.Equal("Jose Muller Lukasz Weiss", AsciiConverter.FoldToASCII("José Müller Łukasz Weiß"));
        }
    }
}
