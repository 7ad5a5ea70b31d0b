/*
 * Checks the licence gate around the public API by setting the static
 * LicenserInternal.RegisteredLicenseKey through TestLicence and then calling Licenser, Analytics
 * and the name-list loader. Every test reads or replaces that one static registration, which all
 * test classes share, so the assembly turns off parallel test runs to keep one test's registration
 * out of another.
 */
using System;
using System.Linq;
using System.Text;
using Polar.NameExplorer.Internal;
using Xunit;

namespace Polar.NameExplorer.Tests
{
    public class LicenceTests : IDisposable
    {
        /// <summary>
        /// xUnit calls Dispose after each test, so a valid licence is put back after a cleared,
        /// expired or trial registration and later tests start licensed.
        /// </summary>
        public void Dispose()
        {
            TestLicence.Register();
        }

        [Fact]
        public void RegisterLicense_RefusesKeysThatDoNotVerify_AndKeepsTheRegistration()
        {
            TestLicence.Register();
            var registered = LicenserInternal.RegisteredLicenseKey;
            // A key shaped as base64 payload, a dot, then 64 signature bytes made without signing,
            // so only the signature check can refuse it.
            var unsigned = Convert.ToBase64String(Encoding.UTF8.GetBytes("f;2099-12-31")) + "." + Convert.ToBase64String(new byte[64]);

            foreach (var key in new[] { null, "", "not a key", "abc.def.ghi", unsigned })
            {
                var e = Assert.Throws<ApplicationException>(() => Licenser.RegisterLicense(key));
                Assert.Equal(LicenserInternal.InvalidKeyMessage, e.Message);
            }
            // Assert.Same proves the failed calls left the very same registration object in place,
            // not just an equal one.
            Assert.Same(registered, LicenserInternal.RegisteredLicenseKey);
        }

        [Fact]
        public void Analytics_WithNothingRegistered_Throws()
        {
            TestLicence.Clear();

            var e = Assert.Throws<ApplicationException>(() => new Analytics());
            Assert.Equal(LicenserInternal.InvalidKeyMessage, e.Message);
        }

        [Fact]
        public void ExpiredLicence_MakesThePublicCallsThrow()
        {
            TestLicence.Register();
            var analytics = new Analytics();
            // Re-registered after the Analytics instance exists, so the licence must be checked on
            // each public call and not only in the constructor.
            TestLicence.Register(daysLeft: -1);

            Assert.Equal(LicenserInternal.InvalidKeyMessage, Assert.Throws<ApplicationException>(() => analytics.ExtractNames("We met John Smith.")).Message);
            Assert.Equal(LicenserInternal.InvalidKeyMessage, Assert.Throws<ApplicationException>(() => analytics.ParseName("John Smith")).Message);
        }

        [Fact]
        public void TrialLicence_KeepsOnlyOfficialUsNames()
        {
            TestLicence.Register(LicenseTypeConst.t);

            var lists = LoaderNameLists.LoadNameLists();

            var records = lists.FirstNamesMain.Values.Concat(lists.LastNamesMain.Values).SelectMany(d => d).ToList();
            Assert.NotEmpty(records);
            Assert.All(records, d => Assert.True(d.CountryCode == "US" && d.Official == NameSourceGenericData.YesNo.y));
            Assert.Equal(new[] { "US" }, lists.FirstNamesCountries.Keys);
        }
    }
}
