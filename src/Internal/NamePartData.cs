namespace Polar.NameExplorer.Internal
{
    /// <summary>
    /// Type holds one of the NamePartTypeConst strings and SubType one of NamePartSubTypeConst.
    /// </summary>
    internal class NamePartData
    {
        public string Text { get; set; }
        public string Type { get; set; }
        public string SubType { get; set; }
        public int Begin { get; set; }
        public int End { get; set; }
        public ValidatedPartData ValidatedPart { get; set; } = new ValidatedPartData();
    }
}
