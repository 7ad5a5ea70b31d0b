namespace Polar.NameExplorer.Internal
{
    /// <summary>
    /// IsRegisteredProcessPassed is true once a key has verified; LicenseKey is never null.
    /// </summary>
    internal class RegisteredLicenseKeyData
    {
        public bool IsRegisteredProcessPassed { get; set; }
        public LicenseKeyData LicenseKey { get; set; } = new LicenseKeyData();
    }
}
