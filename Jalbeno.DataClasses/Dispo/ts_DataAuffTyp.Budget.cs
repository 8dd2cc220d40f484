/*
 * Gives the activity type its CapacityOffset column, read lazily and written on its own through
 * the IDataClass members. m_capacityOffset stays null until the value is first read or set, and
 * m_storedCapacityOffset holds the value last read or saved. IsDirty compares the two, so Save
 * only writes when they differ.
 */
namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>The budget value of an activity type (part 005): the percentage points its performances add to the expected utilisation, edited in the budget settings.</summary>
    public partial class ts_DataAuffTyp : IDataClass
    {
        private float? m_capacityOffset;
        private float m_storedCapacityOffset;

        public float CapacityOffset
        {
            get
            {
                if (m_capacityOffset == null)
                {
                    // Indexes the first result, so the AuffTyp row for AuffTNr has to exist.
                    m_storedCapacityOffset = Connection.Load("SELECT t.CapacityOffset FROM AuffTyp t WHERE t.AuffTNr = @p0", record => Field<float>(record, 0), AuffTNr)[0];
                    m_capacityOffset = m_storedCapacityOffset;
                }
                return m_capacityOffset.Value;
            }
            set { m_capacityOffset = value; }
        }

        public bool IsNew
        {
            get { return false; }
        }

        public bool IsDirty
        {
            // Example: reading 2.5 and then setting 3 makes the type dirty; after a successful
            // Save the stored value is 3 and it is clean again.
            get { return m_capacityOffset != null && m_capacityOffset.Value != m_storedCapacityOffset; }
        }

        /// <summary>Writes the capacity offset.</summary>
        public bool Save(out string message)
        {
            message = string.Empty;
            if (!IsDirty)
                return true;
            try
            {
                // Touch runs before the update, so the LastModified and UserModified written are
                // the ones it leaves. On a DbException the stored value is not updated, so the
                // offset stays dirty.
                Touch();
                Connection.Update("AuffTyp", "AuffTNr", AuffTNr, new[] { "CapacityOffset", "LastModified", "UserModified" }, new object[] { CapacityOffset, LastModified, UserModified.UserName });
                m_storedCapacityOffset = CapacityOffset;
                return true;
            }
            catch (System.Data.Common.DbException exception)
            {
                message = exception.Message;
                return false;
            }
        }

        /// <summary>Activity types are not deleted here.</summary>
        public bool Delete()
        {
            return false;
        }
    }
}
