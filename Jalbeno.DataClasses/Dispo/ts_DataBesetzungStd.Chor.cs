using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalbeno.DataClasses.Dispo
{
    public partial class ts_DataBesetzungStd
    {
        private bool m_chorRead;
        private string m_note;
        private bool m_isLocked;
        private int? m_mainProductionId;

        /// <summary>The number of the group owning the role.</summary>
        public int BesitzerID
        {
            get { return GruppeID; }
        }

        /// <summary>The note of the role (BesetzungStd.Note).</summary>
        public string Note
        {
            get
            {
                ReadChor();
                return m_note;
            }
        }

        /// <summary>Whether the role may no longer be changed (BesetzungStd.IsLocked).</summary>
        public bool IsLocked
        {
            get
            {
                ReadChor();
                return m_isLocked;
            }
        }

        /// <summary>The production of which the role's production is a part (its own number when it is part of none).</summary>
        public int MainProductionId
        {
            get
            {
                if (m_mainProductionId == null)
                {
                    object parent = Connection.ExecuteScalar("SELECT MIN(ParentProductionId) FROM StueckeTeil WHERE ChildProductionId = @p0 AND ParentProductionId <> @p0", Snr);
                    m_mainProductionId = parent == null || parent == DBNull.Value ? Snr : Convert.ToInt32(parent);
                }
                return m_mainProductionId.Value;
            }
        }

        /// <summary>The basic cast entries of the role in the season.</summary>
        public IList<ts_DataBesetzungStdSoli> GetDefaultCast(ts_DataSpielzeit season)
        {
            return new ts_DataBesetzungStdSoli_C(Connection, Stueck, season).Where(s => s.RolleID == Rolleid).ToList();
        }

        private void ReadChor()
        {
            if (m_chorRead)
                return;
            Connection.Load("SELECT Note, IsLocked FROM BesetzungStd WHERE Rolleid = @p0", record =>
            {
                m_note = record.IsDBNull(0) ? string.Empty : record.GetString(0);
                m_isLocked = !record.IsDBNull(1) && Convert.ToBoolean(record.GetValue(1));
                return 0;
            }, Rolleid);
            m_chorRead = true;
        }
    }
}
