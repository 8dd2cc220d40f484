using System.Collections.Generic;
using Jalbeno.DataClasses.Security;

namespace Jalbeno.Core.License
{
    /// <summary>The licence of the database as it applies to the logged-in user.</summary>
    public interface ILicenseManager
    {
        /// <summary>
        /// The products of the verified licence that have not expired and that the user holds a seat for
        /// (or that are house licences); none when the licence is missing or does not verify.
        /// </summary>
        IEnumerable<JalbenoProduct> GetUserLicensedProducts();
    }
}
