namespace Polar.NameExplorer.Internal
{
    /// <summary>
    /// Results of the name-list and ML checks on one part of a name.
    /// </summary>
    internal class ValidatedPartData
    {
        public bool IsInNameList { get; set; }
        public bool IsInExcludeList { get; set; }
        public bool IsMlDid { get; set; }
        public string NerEntityTypes { get; set; }
        public string PosTagType { get; set; }

        /// <summary>
        /// Returns null for null.
        /// </summary>
        public static ValidatedPartData Clone(ValidatedPartData validatedPart)
        {
            if (validatedPart == null)
            {
                return null;
            }

            return new ValidatedPartData
            {
                IsInNameList = validatedPart.IsInNameList,
                IsInExcludeList = validatedPart.IsInExcludeList,
                IsMlDid = validatedPart.IsMlDid,
                NerEntityTypes = validatedPart.NerEntityTypes,
                PosTagType = validatedPart.PosTagType
            };
        }
    }
}
