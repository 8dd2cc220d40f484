using System.Data;
using System.Linq;

namespace Jalbeno.DataClasses.Security
{
    /// <summary>One row of the table UserGruppe: the right of a user in a group for one permission area.</summary>
    public class ts_DataUserGruppe
    {
        internal const string SelectSql = "SELECT u.UserName, u.GruppeID, u.Berechtigungsbereich, u.Schreiben FROM UserGruppe u";

        private readonly TsDBA m_connection;
        private readonly int m_gruppeId;
        private ts_DataGroup m_gruppe;

        /// <summary>The area a permission of a group covers.</summary>
        public enum ts_Berechtigungsbereich
        {
            ts_Submissionsbereich = 1,
            /// <summary>Ordering: the cost centres orders may be booked on.</summary>
            Bestellwesen = 2,
            /// <summary>The management of orders.</summary>
            Objektwesen = 3,
            /// <summary>Petty cash funds.</summary>
            Taschengeld = 4
        }

        internal ts_DataUserGruppe(TsDBA connection, IDataRecord record)
        {
            m_connection = connection;
            UserName = ts_DataClass.Field<string>(record, 0);
            m_gruppeId = ts_DataClass.Field<int>(record, 1);
            Berechtigungsbereich = ts_DataClass.Field<ts_Berechtigungsbereich>(record, 2);
            Schreiben = ts_DataClass.Field<GroupRight>(record, 3);
        }

        public string UserName { get; private set; }

        public ts_DataGroup Gruppe
        {
            get
            {
                return m_gruppe ?? (m_gruppe = m_connection.Load(ts_DataGroup.SelectSql + " WHERE t.GruppeID = @p0", record => new ts_DataGroup(m_connection, record), m_gruppeId).FirstOrDefault());
            }
        }

        public ts_Berechtigungsbereich Berechtigungsbereich { get; private set; }

        public GroupRight Schreiben { get; private set; }

        public bool HasWriteRight
        {
            get { return Schreiben == GroupRight.Write; }
        }
    }
}
