using System;
using System.Linq;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.DataClasses.Perso
{
    public partial class ts_DataABGruppe
    {
        private bool m_collectiveRead;
        private ts_DataPersonal m_collectivePerson;

        /// <summary>The collective (a contact standing for the group, such as the chorus) the work group casts for (ABGruppe.CollectivPersNr; null when none).</summary>
        public ts_DataPersonal CollectivPerson
        {
            get
            {
                if (!m_collectiveRead)
                {
                    object value = Connection.ExecuteScalar("SELECT CollectivPersNr FROM ABGruppe WHERE ABGruppeID = @p0", ABGruppeID);
                    if (value != null && value != DBNull.Value)
                        m_collectivePerson = Connection.Load(ts_DataPersonal.SelectSql + " WHERE t.PersNr = @p0", record => new ts_DataPersonal(Connection, record), Convert.ToInt32(value)).FirstOrDefault();
                    m_collectiveRead = true;
                }
                return m_collectivePerson;
            }
        }
    }
}
