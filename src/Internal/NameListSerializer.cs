/*
 * Writes name lists to files and reads them back from embedded resources in three formats:
 * protobuf, DataContract XML and JSON. A write serializes, compresses with CompressService, and
 * then calls AuthenticatedEncryption.Encrypt with the CryptKeyData keys. A read takes the resource
 * bytes and undoes these steps in reverse order, so both sides must agree on format and keys. Each
 * writer holds its own lock, so writes in one format run one at a time while writes in different
 * formats can overlap. GetTextFileFromResource instead parses an embedded CSV directly.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using CsvHelper;

namespace Polar.NameExplorer.Internal {
internal class NameListSerializer {
    private static object _lockSerializeNameListJson = new();
    private static object _lockSerializeNameListObject = new();
    private static object _lockSerializeNameListDataContract = new();
    private static object _lockSerializeNameListProtoBuf = new();

    private static JsonSerializerOptions _jsonSerializerOptions = new JsonSerializerOptions {
        WriteIndented = false,
        IgnoreNullValues = true,
        Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping,
        AllowTrailingCommas = true
    };

    internal static void SerializeInProtoBufFormat(List<NameSourceGenericData> nameList, string fileNameOfNameList, ConfigBuilderData configBuilderData = null) {
        lock (_lockSerializeNameListProtoBuf) {
            var encodeBytes = AuthenticatedEncryption.Encrypt(CompressService.Compress(BinaryNameListSerializer.SerializeNameListProtoBuf(nameList)),
                CryptKeyData.CryptKeyBytes, CryptKeyData.AuthKeyBytes);

            // The file is written only after serialization, compression and encryption have all
            // succeeded, so an exception in any of them leaves an existing file untouched.
            // WriteAllBytes creates the file or overwrites it.
            File.WriteAllBytes(fileNameOfNameList, encodeBytes);
        }
    }

    internal static List<NameSourceGenericData> DeserializeInProtoBufFormat(string resourceName) {
        // resourceName must match the manifest name of the embedded resource. Copying into a
        // MemoryStream yields the complete byte array that Decrypt expects.
        var resourceStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName);
        byte[] fileBytes;
        using (var stream = new MemoryStream()) {
            resourceStream.CopyTo(stream);
            fileBytes = stream.ToArray();
        }

        // Decryption comes first because the writer compressed first and encrypted last.
        var decryptedBytes = AuthenticatedEncryption.Decrypt(fileBytes, CryptKeyData.CryptKeyBytes, CryptKeyData.AuthKeyBytes);

        return BinaryNameListSerializer.DeserializeNameListProtoBuf(CompressService.Decompress(decryptedBytes));
    }

    internal static void SerializeInDataContractFormat(List<NameSourceGenericData> nameList, string fileNameOfNameList, ConfigBuilderData configBuilderData = null) {
        lock (_lockSerializeNameListDataContract) {
            var encodeBytes = AuthenticatedEncryption.Encrypt(CompressService.Compress(BinaryNameListSerializer.SerializeNameListDataContract(nameList)),
                CryptKeyData.CryptKeyBytes, CryptKeyData.AuthKeyBytes);

            File.WriteAllBytes(fileNameOfNameList, encodeBytes);
        }
    }

    internal static List<NameSourceGenericData> DeserializeInDataContractFormat(string resourceName) {
        var resourceStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName);
        byte[] fileBytes;
        using (var stream = new MemoryStream()) {
            resourceStream.CopyTo(stream);
            fileBytes = stream.ToArray();
        }

        var decryptedBytes = AuthenticatedEncryption.Decrypt(fileBytes, CryptKeyData.CryptKeyBytes, CryptKeyData.AuthKeyBytes);

        // Reverses SerializeInDataContractFormat step for step, ending with the DataContract
        // reader.
        return BinaryNameListSerializer.DeserializeNameListDataContract(CompressService.Decompress(decryptedBytes));
    }

    internal static void SerializeInJSONFormat(List<NameSourceGenericData> nameList, string fileNameOfNameList, ConfigBuilderData configBuilderData = null) {
        lock (_lockSerializeNameListJson) {
            // The list is turned into a JSON string and then into UTF-8 bytes, so the reader must
            // decode with UTF-8 after decompressing.
            var jsonString = JsonSerializer.Serialize(nameList, _jsonSerializerOptions);
            var encodeBytes = AuthenticatedEncryption.Encrypt(CompressService.Compress(Encoding.UTF8.GetBytes(jsonString)),
                CryptKeyData.CryptKeyBytes, CryptKeyData.AuthKeyBytes);

            File.WriteAllBytes(fileNameOfNameList, encodeBytes);
        }
    }

    internal static List<NameSourceGenericData> DeserializeInJSONFormat(string resourceName) {
        var resourceStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName);
        byte[] fileBytes;
        using (var stream = new MemoryStream()) {
            resourceStream.CopyTo(stream);
            fileBytes = stream.ToArray();
        }

        var decryptedBytes = AuthenticatedEncryption.Decrypt(fileBytes, CryptKeyData.CryptKeyBytes, CryptKeyData.AuthKeyBytes);
        var jsonBytes = CompressService.Decompress(decryptedBytes);
        // The decompressed bytes are UTF-8 JSON text, parsed with the same options used for
        // writing.
        return JsonSerializer.Deserialize<List<NameSourceGenericData>>(Encoding.UTF8.GetString(jsonBytes), _jsonSerializerOptions);
    }


    internal static List<NameSourceGenericData> GetTextFileFromResource() {
        string textFromResource;
        // Reads the plain CSV resource with no decryption or decompression. The whole text is
        // loaded into memory before CsvHelper parses it with the invariant culture.
        using (var reader = new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream("Polar.NameExplorer.Data.personnameparser.namelists.wl_fn_nl_main.csv"))) {
            textFromResource = reader.ReadToEnd();
        }

        using (TextReader tr = new StringReader(textFromResource)) {
            using (var csvReader = new CsvReader(tr, CultureInfo.InvariantCulture, false)) {
                var records = csvReader.GetRecords<NameSourceGenericData>().ToList();
                return records;
            }
        }
    }
}
}
