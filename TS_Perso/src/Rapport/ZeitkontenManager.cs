/*
 * Holds the selection for editing monthly time-account records: period, default account, record
 * type and contracts. SetZeitkontenByContracts loads the record collection for the current
 * PeriodMonth, so the period has to be set first. Without contracts, TimeAccounts falls back to a
 * lazily created collection. GetNew returns a blank record preset with the selected account and
 * type.
 */
using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Connection;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Perso;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Perso.Rapport {
    public class ZeitkontenManager {
        private PeriodMonth m_period;
        private ts_DataZeitkonten m_account;
        private ts_DataZeitkontenMonat.eZmType m_type;
        private ts_DataZeitkontenMonat_C m_zMonatDAL;
        private IEnumerable<ts_DataPersContract> m_contracts;

        private readonly TsDBA m_con;

        public ts_DataZeitkontenMonat.eZmType Type {
            get { return m_type; }
            set { m_type = value; }
        }

        public ZeitkontenManager(TsDBA con) {
            m_con = con;
        }

        public PeriodMonth PeriodMonth {
            get { return m_period; }
            set { m_period = value; }
        }

        public string GetCaption() {
            return PeriodMonth.ToString();
        }

        public IEnumerable<ts_DataPersContract> Contacts {
            get { return m_contracts; }
            set { m_contracts = value; }
        }

        public static IList<ts_DataZeitkonten> GetUsedAccounts(ts_Module modul) {
            // Accounts with no module apply everywhere; otherwise any shared flag counts, e.g. an
            // account for B is listed when modul holds A and B.
            return ts_evt.BasicCache.GetData_C<ts_DataZeitkonten_C>(ts_BasicData.Zeitkonten)
                .Where(n => n.Module == default(ts_Module) || (modul & n.Module) != default(ts_Module)).ToList();
        }

        public void SetZeitkontenByContracts(IEnumerable<ts_DataPersContract> contracts, IEnumerable<ts_DataZeitkonten> timeAccounts, IEnumerable<ts_DataZeitkontenMonat.eZmType> eZmType) {
            // Only the first account and the first type are kept, as defaults for GetNew; an empty
            // account list leaves m_account null.
            m_account = timeAccounts.FirstOrDefault();
            if (eZmType != null) {
                m_type = eZmType.FirstOrDefault();
            }

            // Null contracts keep the previous contracts and collection.
            if (contracts != null) {
                m_contracts = contracts;
                m_zMonatDAL = new ts_DataZeitkontenMonat_C(m_con, m_period, contracts, timeAccounts, eZmType);
            }
        }

        public IList<ts_DataZeitkontenMonat> TimeAccounts {
            get {
                return DAL;
            }
        }

        private ts_DataZeitkontenMonat_C DAL {
            get { return m_zMonatDAL ?? (m_zMonatDAL = new ts_DataZeitkontenMonat_C(m_con, -1)); }
        }


        public ts_DataZeitkontenMonat GetNew() {
            // The record comes from a separate new collection, not from DAL.
            ts_DataZeitkontenMonat ret = new ts_DataZeitkontenMonat_C(m_con, -1).GetNew();
            if (m_account != null)
                ret.TimeAccount = m_account;
            ret.ZmType = m_type;
            return ret;
        }
    }
}
