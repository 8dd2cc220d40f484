/*
 * Builds a read-only licence row from a record whose columns follow the order of SelectSql. The
 * product and licence type are read as integers and cast to their enums.
 */
using System.Data;

namespace Jalbeno.DataClasses.Security
{
    /// <summary>One row of the table UserLicense: the seat of one user for one product.</summary>
    public class ts_DataUserLicense
    {
        internal const string SelectSql = "SELECT ID, UserName, Product, LicenseType FROM UserLicense";

        internal ts_DataUserLicense(IDataRecord record)
        {
            // GetInt32 and GetString fail on a NULL column, and a number with no enum name is kept
            // as it is.
            ID = record.GetInt32(0);
            UserName = record.GetString(1);
            Product = (JalbenoProduct)record.GetInt32(2);
            LicenseType = (JalbenoLicenseType)record.GetInt32(3);
        }

        public int ID { get; private set; }

        public string UserName { get; private set; }

        public JalbenoProduct Product { get; private set; }

        public JalbenoLicenseType LicenseType { get; private set; }
    }
}
