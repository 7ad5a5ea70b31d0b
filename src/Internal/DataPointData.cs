using System.Collections.Generic;

namespace Polar.NameExplorer.Internal
{
    /// <summary>
    /// NameListPartOfName holds the name-list records found for a token or phrase, or null.
    /// </summary>
    internal class DataPointData
    {
        public List<NameSourceGenericData> NameListPartOfName { get; set; }
    }
}
