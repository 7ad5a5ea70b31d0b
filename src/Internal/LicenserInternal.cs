using System;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;

namespace Polar.NameExplorer.Internal
{
    /// <summary>
    /// A licence key is Base64(payload).Base64(signature). The payload is "type;yyyy-MM-dd" (for
    /// example "t;2027-06-30") and the signature is ECDsa P-256 with SHA-256 over the payload's
    /// UTF-8 bytes, checked against the vendor's public key.
    /// </summary>
    internal static class LicenserInternal
    {
        public static string InvalidKeyMessage { get; } = "The licence key is not valid or has expired.";

        /// <summary>
        /// This build ships no trial key.
        /// </summary>
        public static string TrialLicenseKey { get; } = string.Empty;

        public static RegisteredLicenseKeyData RegisteredLicenseKey { get; set; } = new RegisteredLicenseKeyData();

        /// <summary>
        /// The vendor's public key (SubjectPublicKeyInfo, DER).
        /// </summary>
        private static string _vendorPublicKey = "MFkwEwYHKoZIzj0CAQYIKoZIzj0DAQcDQgAENxlEsft5o80i9F/k3PYbdge3zqlVtippzLU3fP76tsfIHOXDJPJ6jO9k+gOIljdcp4dCJxDJw9YVpMbdYp64iQ==";

        /// <summary>
        /// Only a key whose signature verifies replaces the registered licence. Anything else
        /// returns false and leaves the registration as it was.
        /// </summary>
        public static bool RegisterLicense(string licenseKey)
        {
            var licenseKeyData = VerifyLicenseKey(licenseKey);
            if (licenseKeyData == null)
            {
                return false;
            }

            RegisteredLicenseKey = new RegisteredLicenseKeyData { IsRegisteredProcessPassed = true, LicenseKey = licenseKeyData };
            return true;
        }

        /// <summary>
        /// True when a licence is registered and its expiry date has not passed.
        /// </summary>
        public static bool IsActiveLicenseValid()
        {
            var registeredLicenseKey = RegisteredLicenseKey;
            return registeredLicenseKey.IsRegisteredProcessPassed && DateTime.UtcNow.Date <= registeredLicenseKey.LicenseKey.ExpiryDate.Date;
        }

        private static LicenseKeyData VerifyLicenseKey(string licenseKey)
        {
            if (string.IsNullOrWhiteSpace(licenseKey))
            {
                return null;
            }

            var parts = licenseKey.Trim().Split('.');
            if (parts.Length != 2)
            {
                return null;
            }

            try
            {
                var payload = Convert.FromBase64String(parts[0]);
                var signature = Convert.FromBase64String(parts[1]);

                using (var ecdsa = ECDsa.Create())
                {
                    ecdsa.ImportSubjectPublicKeyInfo(Convert.FromBase64String(_vendorPublicKey), out _);
                    if (!ecdsa.VerifyData(payload, signature, HashAlgorithmName.SHA256))
                    {
                        return null;
                    }
                }

                var fields = Encoding.UTF8.GetString(payload).Split(';');
                if (fields.Length != 2 || string.IsNullOrWhiteSpace(fields[0]))
                {
                    return null;
                }

                return new LicenseKeyData
                {
                    T = fields[0],
                    ExpiryDate = DateTime.ParseExact(fields[1], "yyyy-MM-dd", CultureInfo.InvariantCulture)
                };
            }
            catch (FormatException)
            {
                return null;
            }
        }
    }
}
