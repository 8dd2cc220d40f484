using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace Jalbeno.Core.License
{
    /// <summary>
    /// Reads licences. A licence is the XML text &lt;License&gt;&lt;Data&gt;…&lt;/Data&gt;&lt;Signature&gt;…&lt;/Signature&gt;&lt;/License&gt;:
    /// Data is the serialized LicenseData (UTF-8, Base64), Signature its RSA signature (PKCS#1, SHA-256)
    /// made with the private key whose public half the caller gives.
    /// </summary>
    public static class LicenseUtilities
    {
        private static readonly XmlSerializer s_serializer = new XmlSerializer(typeof(LicenseData));

        /// <summary>True when the licence text is well formed and its signature verifies with the key.</summary>
        public static bool VerifyLicenseData(string licenseData, RSACryptoServiceProvider provider)
        {
            byte[] data;
            byte[] signature;
            if (!TryReadLicense(licenseData, out data, out signature))
            {
                return false;
            }

            try
            {
                return provider.VerifyData(data, CryptoConfig.MapNameToOID("SHA256"), signature);
            }
            catch (CryptographicException)
            {
                return false;
            }
        }

        /// <summary>The content of a licence whose signature verifies; any other text throws.</summary>
        public static LicenseData GetLicenseDataFromString(string licenseData, RSACryptoServiceProvider provider)
        {
            if (!VerifyLicenseData(licenseData, provider))
            {
                throw new CryptographicException("The licence signature does not verify.");
            }

            byte[] data;
            byte[] signature;
            TryReadLicense(licenseData, out data, out signature);
            using (StringReader reader = new StringReader(Encoding.UTF8.GetString(data)))
            {
                return (LicenseData)s_serializer.Deserialize(reader);
            }
        }

        private static bool TryReadLicense(string licenseData, out byte[] data, out byte[] signature)
        {
            data = null;
            signature = null;
            try
            {
                XmlDocument document = new XmlDocument();
                document.LoadXml(licenseData);
                XmlNode dataNode = document.SelectSingleNode("/License/Data");
                XmlNode signatureNode = document.SelectSingleNode("/License/Signature");
                if (dataNode == null || signatureNode == null)
                {
                    return false;
                }
                data = Convert.FromBase64String(dataNode.InnerText.Trim());
                signature = Convert.FromBase64String(signatureNode.InnerText.Trim());
                return true;
            }
            catch (XmlException)
            {
                return false;
            }
            catch (FormatException)
            {
                return false;
            }
        }
    }
}
