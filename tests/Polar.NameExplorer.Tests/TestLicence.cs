using System;
using Polar.NameExplorer.Internal;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Polar.NameExplorer.Tests
{
    /// <summary>
    /// The tests begin behind the licence check: this sets the registered licence directly, as no
    /// vendor key exists here.
    /// </summary>
    internal static class TestLicence
    {
        public static void Register(string type = "f", int daysLeft = 30)
        {
            LicenserInternal.RegisteredLicenseKey = new RegisteredLicenseKeyData
            {
                IsRegisteredProcessPassed = true,
                LicenseKey = new LicenseKeyData { T = type, ExpiryDate = DateTime.UtcNow.Date.AddDays(daysLeft) }
            };
        }

        public static void Clear()
        {
            LicenserInternal.RegisteredLicenseKey = new RegisteredLicenseKeyData();
        }
    }
}
