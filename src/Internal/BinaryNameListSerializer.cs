/*
 * Converts a list of NameSourceGenericData to and from byte arrays. One pair of methods uses
 * protobuf-net and the other uses DataContractSerializer, and each pair must be used together
 * because bytes written in one format cannot be read by the other. NameListSerializer wraps these
 * bytes in compression and encryption.
 */
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using ProtoBuf;

namespace Polar.NameExplorer.Internal {
internal class BinaryNameListSerializer {
    internal static byte[] SerializeNameListProtoBuf(List<NameSourceGenericData> namelist) {

        using (var memoryStream = new MemoryStream()) {
            Serializer.Serialize(memoryStream, namelist);
            return memoryStream.ToArray();
        }
    }

    internal static List<NameSourceGenericData> DeserializeNameListProtoBuf(byte[] serializedData) {
        // The stream starts at position zero over the given bytes, so the whole array is read back
        // as one list.
        return Serializer.Deserialize<List<NameSourceGenericData>>(new MemoryStream(serializedData));
    }

    internal static byte[] SerializeNameListDataContract(List<NameSourceGenericData> namelist) {
        var memoryStream = new MemoryStream();
        var dataContractSerializer = new DataContractSerializer(typeof(List<NameSourceGenericData>));

        dataContractSerializer.WriteObject(memoryStream, namelist);
        // ToArray copies the whole written buffer whatever the stream position is, so no rewind is
        // needed before returning.
        return memoryStream.ToArray();
    }

    internal static List<NameSourceGenericData> DeserializeNameListDataContract(byte[] serializedData) {
        var memoryStream = new MemoryStream(serializedData);
        var dataContractSerializer = new DataContractSerializer(typeof(List<NameSourceGenericData>));

        return (List<NameSourceGenericData>)dataContractSerializer.ReadObject(memoryStream);
    }
}
}
