/*
 * Adds the staff planning columns to the contract type, read in one extra query on first use and
 * cached in an array that the properties index into.
 */
using System;
using System.Linq;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;

namespace Jalbeno.DataClasses.Personal
{
    public partial class ts_DataPersContractType
    {
        /// <summary>
        /// Slots are 0 parameter id, 1 weekly minutes, 2 leave model id and 3 anniversary model id;
        /// null until first read.
        /// </summary>
        private object[] m_perso;

        /// <summary>The staff planning columns of the type: staff parameters, weekly minutes, leave and anniversary models (read once).</summary>
        private object[] Perso
        {
            get
            {
                // When no row matches, a default array is cached, so the minutes read 0 and the
                // three links read null without querying again.
                return m_perso ?? (m_perso = Connection.Load("SELECT t.PersoParameterID, t.RegulareWokingTimeMinutes, t.UrlaubsberechnungsModellID, t.JubileeModellID FROM PersContractType t WHERE t.VorlagenId = @p0",
                    record => new object[] { Field<int?>(record, 0), Field<int>(record, 1), Field<int?>(record, 2), Field<int?>(record, 3) }, VorlagenId).FirstOrDefault() ?? new object[] { null, 0, null, null });
            }
        }

        /// <summary>The weekly working minutes of a full-time contract.</summary>
        public int RegulareWokingTimeMinutes
        {
            get { return (int)Perso[1]; }
        }

        public int WoSollAz
        {
            get { return RegulareWokingTimeMinutes; }
        }

        public ts_DataPersoParameter PersoParameter
        {
            // Comes from the shared basic data cache, while the two models below are queried anew
            // on every read.
            get { return Perso[0] == null ? null : ts_evt.BasicCache.GetDataByPK<ts_DataPersoParameter>(ts_BasicData.PersoPara, (int)Perso[0]); }
        }

        public ts_DataUrlaubsberechnungsModell UrlaubsberechnungsModell
        {
            get { return Perso[2] == null ? null : new ts_DataUrlaubsberechnungsModell_C(Connection, (int)Perso[2]).FirstOrDefault(); }
        }

        public ts_DataUrlaubsberechnungsModell JubileeModell
        {
            get { return Perso[3] == null ? null : new ts_DataUrlaubsberechnungsModell_C(Connection, (int)Perso[3]).FirstOrDefault(); }
        }
    }
}
