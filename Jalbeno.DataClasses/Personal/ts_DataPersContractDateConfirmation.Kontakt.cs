/*
 * Adds a lazily loaded link from a date confirmation to its document; the first read queries it by
 * stored id and keeps it, and a set replaces only the cached object.
 */
using System.Linq;

namespace Jalbeno.DataClasses.Personal
{
    public partial class ts_DataPersContractDateConfirmation
    {
        /// <summary>The document naming the date.</summary>
        public ts_DataPersContractConfirmation ContractConfirmation
        {
            get
            {
                // If no document row matches, the field stays null and the next read queries
                // again.
                return m_confirmation ?? (m_confirmation = Connection.Load(ts_DataPersContractConfirmation.SelectSql + " WHERE t.ContractConfirmationId = @p0",
                    r => new ts_DataPersContractConfirmation(Connection, r), m_confirmationId).FirstOrDefault());
            }
            set { m_confirmation = value; }
        }
    }
}
