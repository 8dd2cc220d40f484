using System;
using Jalbeno.DataClasses.Security;

namespace Jalbeno.Core.License
{
    /// <summary>What the licence grants for one product: the seats of each kind, or a house licence, and until when.</summary>
    public class ProductLicenseData
    {
        public JalbenoProduct Product { get; set; }

        /// <summary>A house licence has no limit of seats.</summary>
        public bool IsHouseLicense { get; set; }

        /// <summary>The last day the product is licensed; null for no end.</summary>
        public DateTime? ExpirationDate { get; set; }

        public int ViewLicenseCount { get; set; }

        public int FullLicenseCount { get; set; }
    }
}
