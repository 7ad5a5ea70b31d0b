/*
 * Declares in-memory lookup data for countries and languages: a static, settable list of records,
 * a record type of eight string fields, and a class of settable static two-letter code strings.
 * None of these types has any behaviour. The list starts out null and holds nothing until some
 * other code assigns it. The record fields are independent strings, so nothing keeps a record's
 * codes consistent with each other or with the code constants.
 */
using System.Collections.Generic;

namespace Polar.NameExplorer.Internal {
    /// <summary>
    /// Holds only one process-wide list and offers no lookup method, so callers search the list
    /// themselves.
    /// </summary>
    internal static class CountryISOCodesList {
        /// <summary>
        /// Static and settable with no initializer: it is null until assigned, and every reader
        /// shares whatever list was last set.
        /// </summary>
        public static List<CountryISOCodesItemData> CountriesISOCodes { get; set; }
    }
    /// <summary>
    /// A record of eight independent strings with public setters and no constructor logic, so any
    /// field may be null or empty when read.
    /// </summary>
    internal class CountryISOCodesItemData {
        /// <summary>
        /// CountryShort and Country are separate values; nothing here derives one from the other or
        /// checks that both are set.
        /// </summary>
        public string CountryShort { get; set; }
        public string Country { get; set; }
        /// <summary>
        /// Nothing ties this to ThreeLetterCountryCode or to the matching constant in
        /// TwoLetterISORegionNameConst; keeping them consistent depends entirely on whoever fills
        /// the record.
        /// </summary>
        public string TwoLetterCountryCode { get; set; }
        /// <summary>
        /// No length or case check is made, so a value of any length or case is stored unchanged.
        /// </summary>
        public string ThreeLetterCountryCode { get; set; }
        /// <summary>
        /// Each record pairs one country with one language, so a country listed with several
        /// languages needs several records.
        /// </summary>
        public string Language { get; set; }
        /// <summary>
        /// Language codes are stored as given, with no case or length checks.
        /// </summary>
        public string TwoLetterLangCode { get; set; }
        /// <summary>
        /// Stored independently of TwoLetterLangCode; a record may hold one without the other.
        /// </summary>
        public string ThreeLetterLangCode { get; set; }
        /// <summary>
        /// Kept as a plain string; nothing here constructs or validates a culture from it.
        /// </summary>
        public string CultureInfoCode { get; set; }

    }
    /// <summary>
    /// Not declared static, yet it has only static properties, read as
    /// TwoLetterISORegionNameConst.XX; it holds 128 codes, sorted alphabetically.
    /// </summary>
    internal class TwoLetterISORegionNameConst {
        /// <summary>
        /// Each property starts out equal to its own name, e.g. AE holds "AE". The setters are
        /// public, so an assignment anywhere changes the value for every later reader in the
        /// process.
        /// </summary>
        public static string AE { get; set; } = "AE";
        public static string AF { get; set; } = "AF";
        public static string AL { get; set; } = "AL";
        public static string AM { get; set; } = "AM";
        public static string AR { get; set; } = "AR";
        public static string AT { get; set; } = "AT";
        public static string AU { get; set; } = "AU";
        public static string AZ { get; set; } = "AZ";
        public static string BA { get; set; } = "BA";
        public static string BD { get; set; } = "BD";
        public static string BE { get; set; } = "BE";
        public static string BF { get; set; } = "BF";
        public static string BG { get; set; } = "BG";
        public static string BH { get; set; } = "BH";
        public static string BN { get; set; } = "BN";
        public static string BO { get; set; } = "BO";
        public static string BR { get; set; } = "BR";
        public static string BY { get; set; } = "BY";
        public static string BZ { get; set; } = "BZ";
        public static string CA { get; set; } = "CA";
        public static string CH { get; set; } = "CH";
        public static string CL { get; set; } = "CL";
        public static string CN { get; set; } = "CN";
        public static string CO { get; set; } = "CO";
        public static string CR { get; set; } = "CR";
        public static string CS { get; set; } = "CS";
        public static string CZ { get; set; } = "CZ";
        public static string DE { get; set; } = "DE";
        public static string DK { get; set; } = "DK";
        public static string DO { get; set; } = "DO";
        public static string DZ { get; set; } = "DZ";
        public static string EC { get; set; } = "EC";
        public static string EE { get; set; } = "EE";
        public static string EG { get; set; } = "EG";
        public static string ES { get; set; } = "ES";
        public static string ET { get; set; } = "ET";
        public static string FI { get; set; } = "FI";
        public static string FO { get; set; } = "FO";
        public static string FR { get; set; } = "FR";
        public static string GB { get; set; } = "GB";
        public static string GE { get; set; } = "GE";
        public static string GL { get; set; } = "GL";
        public static string GR { get; set; } = "GR";
        public static string GT { get; set; } = "GT";
        public static string HK { get; set; } = "HK";
        public static string HN { get; set; } = "HN";
        public static string HR { get; set; } = "HR";
        public static string HU { get; set; } = "HU";
        public static string ID { get; set; } = "ID";
        public static string IE { get; set; } = "IE";
        public static string IL { get; set; } = "IL";
        public static string IN { get; set; } = "IN";
        public static string IQ { get; set; } = "IQ";
        public static string IR { get; set; } = "IR";
        public static string IS { get; set; } = "IS";
        public static string IT { get; set; } = "IT";
        public static string JM { get; set; } = "JM";
        public static string JO { get; set; } = "JO";
        public static string JP { get; set; } = "JP";
        public static string KE { get; set; } = "KE";
        public static string KG { get; set; } = "KG";
        public static string KH { get; set; } = "KH";
        public static string KR { get; set; } = "KR";
        public static string KW { get; set; } = "KW";
        public static string KZ { get; set; } = "KZ";
        public static string LA { get; set; } = "LA";
        public static string LB { get; set; } = "LB";
        public static string LI { get; set; } = "LI";
        public static string LK { get; set; } = "LK";
        public static string LT { get; set; } = "LT";
        public static string LU { get; set; } = "LU";
        public static string LV { get; set; } = "LV";
        public static string LY { get; set; } = "LY";
        public static string MA { get; set; } = "MA";
        public static string MC { get; set; } = "MC";
        public static string ME { get; set; } = "ME";
        public static string MK { get; set; } = "MK";
        public static string MN { get; set; } = "MN";
        public static string MO { get; set; } = "MO";
        public static string MT { get; set; } = "MT";
        public static string MV { get; set; } = "MV";
        public static string MX { get; set; } = "MX";
        public static string MY { get; set; } = "MY";
        public static string NG { get; set; } = "NG";
        public static string NI { get; set; } = "NI";
        public static string NL { get; set; } = "NL";
        public static string NO { get; set; } = "NO";
        public static string NP { get; set; } = "NP";
        public static string NZ { get; set; } = "NZ";
        public static string OM { get; set; } = "OM";
        public static string PA { get; set; } = "PA";
        public static string PE { get; set; } = "PE";
        public static string PH { get; set; } = "PH";
        public static string PK { get; set; } = "PK";
        public static string PL { get; set; } = "PL";
        public static string PR { get; set; } = "PR";
        public static string PT { get; set; } = "PT";
        public static string PY { get; set; } = "PY";
        public static string QA { get; set; } = "QA";
        public static string RO { get; set; } = "RO";
        public static string RS { get; set; } = "RS";
        public static string RU { get; set; } = "RU";
        public static string RW { get; set; } = "RW";
        public static string SA { get; set; } = "SA";
        public static string SE { get; set; } = "SE";
        public static string SG { get; set; } = "SG";
        public static string SI { get; set; } = "SI";
        public static string SK { get; set; } = "SK";
        public static string SN { get; set; } = "SN";
        public static string SV { get; set; } = "SV";
        public static string SY { get; set; } = "SY";
        public static string TH { get; set; } = "TH";
        public static string TJ { get; set; } = "TJ";
        public static string TM { get; set; } = "TM";
        public static string TN { get; set; } = "TN";
        public static string TR { get; set; } = "TR";
        public static string TT { get; set; } = "TT";
        public static string TW { get; set; } = "TW";
        public static string UA { get; set; } = "UA";
        public static string US { get; set; } = "US";
        public static string UY { get; set; } = "UY";
        public static string UZ { get; set; } = "UZ";
        public static string VE { get; set; } = "VE";
        public static string VN { get; set; } = "VN";
        public static string YE { get; set; } = "YE";
        public static string ZA { get; set; } = "ZA";
        public static string ZW { get; set; } = "ZW";
        /// <summary>
        /// Like every other entry, this one starts as the two letters of its own name; the class
        /// attaches no further meaning to any code.
        /// </summary>
        public static string ZZ { get; set; } = "ZZ";
    }
}
