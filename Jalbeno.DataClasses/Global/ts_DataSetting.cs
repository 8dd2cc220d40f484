using System.Data;

namespace Jalbeno.DataClasses
{
    /// <summary>
    /// One row of the table Setting: a value under section and key, for one user or (UserName null) for
    /// all users of the database.
    /// </summary>
    public partial class ts_DataSetting
    {
        internal const string SelectSql = "SELECT ID, Section, KeyName, UserName, SettingValue FROM Setting";

        private readonly TsDBA m_connection;

        /// <summary>A new setting, written by <see cref="Save"/>.</summary>
        public ts_DataSetting(TsDBA connection)
        {
            m_connection = connection;
        }

        internal ts_DataSetting(TsDBA connection, IDataRecord record)
        {
            m_connection = connection;
            ID = record.GetInt32(0);
            Section = record.GetString(1);
            KeyName = record.GetString(2);
            UserName = record.IsDBNull(3) ? null : record.GetString(3);
            Value = record.IsDBNull(4) ? null : record.GetString(4);
        }

        /// <summary>The primary key; 0 until the row is saved.</summary>
        public int ID { get; private set; }

        public string Section { get; set; }

        public string KeyName { get; set; }

        public string UserName { get; set; }

        public string Value { get; set; }

        /// <summary>Inserts a new row or updates the existing one.</summary>
        public void Save()
        {
            if (ID == 0)
            {
                ID = System.Convert.ToInt32(m_connection.ExecuteScalar(
                    "INSERT INTO Setting (Section, KeyName, UserName, SettingValue) VALUES (@p0, @p1, @p2, @p3); SELECT MAX(ID) FROM Setting WHERE Section = @p0 AND KeyName = @p1",
                    Section, KeyName, UserName, Value));
            }
            else
            {
                m_connection.ExecuteNonQuery("UPDATE Setting SET Section = @p0, KeyName = @p1, UserName = @p2, SettingValue = @p3 WHERE ID = @p4",
                    Section, KeyName, UserName, Value, ID);
            }
        }

        public void Delete()
        {
            m_connection.ExecuteNonQuery("DELETE FROM Setting WHERE ID = @p0", ID);
        }
    }
}
