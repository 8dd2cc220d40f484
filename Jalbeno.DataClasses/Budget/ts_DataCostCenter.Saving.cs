/*
 * Writes a cost center's number and description together with the modification stamp. It inserts
 * while the id is still 0 and updates otherwise; database errors come back as a message instead of
 * being thrown.
 */
using System.Data.Common;

namespace Jalbeno.DataClasses.Budget
{
    public partial class ts_DataCostCenter
    {
        /// <summary>A new cost center (stored by Save).</summary>
        internal ts_DataCostCenter(TsDBA connection) : base(connection)
        {
        }

        /// <summary>Inserts a new cost center or writes its number and description.</summary>
        public override bool Save(out string message)
        {
            message = string.Empty;
            try
            {
                Touch();
                string[] columns = { "Number", "Description", "LastModified", "UserModified" };
                object[] values = { Number, Description, LastModified, UserModified.UserName };
                // Insert returns the new id, which is kept, so a second Save of the same object
                // updates that row.
                if (CostCenterId == 0)
                    CostCenterId = Connection.Insert("CostCenter", "CostCenterId", columns, values);
                else
                    Connection.Update("CostCenter", "CostCenterId", CostCenterId, columns, values);
                return true;
            }
            catch (DbException exception)
            {
                message = exception.Message;
                return false;
            }
        }
    }
}
