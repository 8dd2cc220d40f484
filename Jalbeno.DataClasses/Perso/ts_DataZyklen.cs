using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>One row of the table Zyklen: a working time cycle of weeks that repeats.</summary>
    public partial class ts_DataZyklen : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.ZyklusID, t.Name, t.Wochen, t.LastModified, t.UserModified FROM Zyklen t";

        internal ts_DataZyklen(TsDBA connection) : base(connection)
        {
        }

        internal ts_DataZyklen(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            ZyklusID = Field<int>(record, 0);
            Name = Field<string>(record, 1);
            Wochen = Field<int>(record, 2);
        }

        public override int Value
        {
            get { return ZyklusID; }
        }

        public int ZyklusID { get; internal set; }

        public string Name { get; internal set; }

        /// <summary>The number of weeks of the cycle.</summary>
        public int Wochen { get; internal set; }

        private IList<ts_DataZyklusWochen> m_weeks;

        /// <summary>The weeks of the cycle in their order.</summary>
        public IList<ts_DataZyklusWochen> ZyklusWochen
        {
            get { return m_weeks ?? (m_weeks = Connection.Load(ts_DataZyklusWochen.SelectSql + " WHERE t.ZyklusID = @p0 ORDER BY t.Tag", record => new ts_DataZyklusWochen(Connection, record), ZyklusID)); }
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
