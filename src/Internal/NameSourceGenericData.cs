using ProtoBuf;

namespace Polar.NameExplorer.Internal
{
    /// <summary>
    /// One row of a name list. As CSV, the header is the property names. Frequency is a count of
    /// people, GenderCertainty the share (0 to 1) of the stated Gender, and CountryRank the name's
    /// rank within its country.
    /// </summary>
    [ProtoContract]
    internal class NameSourceGenericData
    {
        public enum YesNo { n, y }

        [ProtoMember(1)]
        public string Name { get; set; }

        [ProtoMember(2)]
        public string NameAscii { get; set; }

        [ProtoMember(3)]
        public string CountryCode { get; set; }

        [ProtoMember(4)]
        public YesNo Official { get; set; }

        [ProtoMember(5)]
        public int Frequency { get; set; }

        [ProtoMember(6)]
        public string Gender { get; set; }

        [ProtoMember(7)]
        public double GenderCertainty { get; set; }

        [ProtoMember(8)]
        public int CountryRank { get; set; }
    }
}
