/*
 * Carries one person's name through parsing. It holds the original text and its split into first,
 * last and last base. It also keeps the gender, the character span, the parts found, the score,
 * and the list records for the full, first and last name.
 */
using System.Collections.Generic;

namespace Polar.NameExplorer.Internal
{
    /// <summary>
    /// ParseName is created non-null, because the parsers write into it right after construction.
    /// </summary>
    internal class PersonNameData
    {
        public string Original { get; set; }
        public string FullName { get; set; }
        public string First { get; set; }
        public string Last { get; set; }
        public string LastBase { get; set; }
        public string Gender { get; set; }
        public int Begin { get; set; }
        public int End { get; set; }
        public ParseName ParseName { get; set; } = new ParseName();
        public List<NamePartData> OriginalNameParts { get; set; }
        public PointScoreNameData PointScoreNameData { get; set; }
        public NamePackData FullNamePackData { get; set; }
        public NamePackData FirstNamePackData { get; set; }
        public NamePackData LastNamePackData { get; set; }
    }
}
