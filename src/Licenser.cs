/*
 * Public entry for license registration; it throws ApplicationException with the invalid-key
 * message when LicenserInternal rejects the key.
 */
using Polar.NameExplorer.Internal;
using System;

namespace Polar.NameExplorer
{
    /// <summary>
    /// Polar NameExplorer Licenser
    /// </summary>
    public static class Licenser
    {
        public static void RegisterLicense(string licenseKey)
        {
            if (!LicenserInternal.RegisterLicense(licenseKey)) { throw new ApplicationException(LicenserInternal.InvalidKeyMessage); ; }
        }


    }
}
