using System.Collections.Generic;

namespace Jalbeno.Core.License
{
    /// <summary>The content of a licence: what it grants per product.</summary>
    public class LicenseData
    {
        public LicenseData()
        {
            ProductLicenses = new List<ProductLicenseData>();
        }

        public List<ProductLicenseData> ProductLicenses { get; set; }
    }
}
