/*
 * Reads the signed license from the global settings and verifies it with the public key embedded
 * in this assembly. It then returns the products that have not expired and are either house
 * licenses or have a user-license seat. A missing or unverifiable license yields no products.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Security;

namespace Jalbeno.Core.License
{
    public class LicenseManager : ILicenseManager
    {
        public IEnumerable<JalbenoProduct> GetUserLicensedProducts()
        {
            string licenseText = ts_DataSetting_C.GetGlobalSetting<string>("Application", "License", null);
            if (licenseText == null)
            {
                return new JalbenoProduct[0];
            }

            LicenseData license;
            using (RSACryptoServiceProvider provider = new RSACryptoServiceProvider())
            {
                provider.FromXmlString(ReadPublicKey());
                // A license that fails the signature check counts as none, like a missing setting.
                // The license data is read only after the check has passed.
                if (!LicenseUtilities.VerifyLicenseData(licenseText, provider))
                {
                    return new JalbenoProduct[0];
                }
                license = LicenseUtilities.GetLicenseDataFromString(licenseText, provider);
            }

            HashSet<JalbenoProduct> seats = new HashSet<JalbenoProduct>(new ts_DataUserLicense_C(ts_evt.aktConnection, true).Select(ul => ul.Product));
            // The expiry day itself still counts, since only dates are compared: a license
            // expiring today is included, one that expired yesterday is not. Distinct drops
            // products licensed more than once.
            return license.ProductLicenses
                          .Where(p => p.ExpirationDate == null || DateTime.Today <= p.ExpirationDate.Value.Date)
                          .Where(p => p.IsHouseLicense || seats.Contains(p.Product))
                          .Select(p => p.Product)
                          .Distinct()
                          .ToList();
        }

        private static string ReadPublicKey()
        {
            // A missing resource gives a null stream, and the StreamReader constructor then
            // throws.
            using (Stream stream = typeof(LicenseManager).Assembly.GetManifestResourceStream("Jalbeno.Core.License.PublicKey"))
            using (StreamReader reader = new StreamReader(stream, Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
