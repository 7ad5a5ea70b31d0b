using System;

namespace Polar.NameExplorer.Internal
{
    /// <summary>
    /// The payload of a licence key: T is the licence type (see LicenseTypeConst), ExpiryDate the
    /// last day it is valid.
    /// </summary>
    internal class LicenseKeyData
    {
        public string T { get; set; }
        public DateTime ExpiryDate { get; set; }
    }
}
