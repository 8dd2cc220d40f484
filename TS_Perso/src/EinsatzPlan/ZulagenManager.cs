/*
 * Holds the bonus entries of one duty-roster day in a matrix of contracts by bonuses, loaded once
 * in the constructor from that day's roster entries. Callers fetch or create entries per contract
 * and bonus with GetZulage, persist them with SaveZulage and remove them with DeleteBonusEntry.
 * DeleteBonusEntry keeps the matrix in step with what was deleted from storage. Loaded records
 * that could not be placed in the matrix are reported as text through NonAllocated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Matrix;
using Jalbeno.Perso.Einsatzplan.Summen;

namespace Jalbeno.Perso.EinsatzPlan
{
    public class ZulagenManager
    {
        private readonly Matrixplan<ts_DataPersContract, ts_DataZulagen, ts_DataZulagenDienstplan> m_dutyBonusMatrix;
        private readonly DienstplanManager m_dutyRosterManager;
        private readonly DateTime m_date;
        private readonly ts_DataZulagenDienstplan_C m_dutyBonusesDAL;
        /// <summary>
        /// Collects one line for each loaded bonus record whose contract or bonus could not be
        /// stored in the matrix.
        /// </summary>
        private readonly string m_allocateErrors = string.Empty;
        private readonly ts_DataPersContractPerso[] m_contracts;
        private readonly List<ts_DataZulagen> m_bonuses;

        public ZulagenManager(DienstplanManager dutyRosterManager, DateTime date)
        {
            m_dutyRosterManager = dutyRosterManager;
            m_date = date;
            m_contracts = dutyRosterManager.ContractsPerso.Array;

            DienstplanSpalte dutyRosterColumn = m_dutyRosterManager.GetDienstplanSpalte(m_date);
            // Null cells are dropped, so only existing roster entries of this date are handed to
            // the data access layer to load their bonuses.
            IEnumerable<ts_DataDienstplanEintrag> dutystockEntries = dutyRosterColumn.GetRawData().Where(d => d != null).ToList();
            m_bonuses = dutyRosterManager.Zulagen.ToList();

            // Rows are the manager's contracts and columns are the department's bonuses, copied
            // into m_bonuses.
            m_dutyBonusMatrix = new Matrixplan<ts_DataPersContract, ts_DataZulagen, ts_DataZulagenDienstplan>(dutyRosterManager.Contracts, m_bonuses);
            m_dutyBonusesDAL = new ts_DataZulagenDienstplan_C(ts_evt.aktConnection, dutystockEntries);


            m_allocateErrors = String.Empty;

            foreach(ts_DataZulagenDienstplan dutyBonus in m_dutyBonusesDAL)
            {
                // A failed TrySetData leaves the record outside the matrix; its person name, bonus
                // name and value are appended, one record per line.
                if (!m_dutyBonusMatrix.TrySetData(dutyBonus.DienstplanEintrag.Vertrag, dutyBonus.Zulage, dutyBonus))
                {
                    m_allocateErrors += dutyBonus.DienstplanEintrag.Vertrag.PersonName + " " + dutyBonus.Zulage.Name + " " + dutyBonus.Wert + "\n";
                }
            }
        }

        public string NonAllocated
        {
            get { return(m_allocateErrors); }
        }

        public ts_DataPersContractPerso[] Contracts
        {
            get { return(m_contracts); }
        }

        public DateTime Date
        {
            get { return(m_date); }
        }

        public ts_DataDienstplanArten Department
        {
            get { return(m_dutyRosterManager.Department); }
        }

        /// <summary>
        /// Returns a collection of all Bonuses for this department
        /// </summary>
        public IList<ts_DataZulagen> Bonuses
        {
            get { return(m_bonuses); }
        }

        /// <summary>
        /// Returns ts_DataDienstplanEintrag for the passed contract or null when none exist
        /// </summary>
        [CanBeNull]
        public ts_DataDienstplanEintrag GetDienstplanEintrag(ts_DataPersContract vertrag)
        {
            return(m_dutyRosterManager.GetDienstplanEintrag(vertrag, m_date, true));
        }

        /// <summary>Returns the ts_DataZulagenDienstplan stored in the matrix or gets it from the underlying dal</summary>
        /// <param name="contract">passed contract</param>
        /// <param name="bonus">his time bonus</param>
        /// <param name="getNew">if true a new instance is returned when the Bonusentry does not exist, otherwise null</param>
        /// <returns>ts_dataZulagen or null</returns>
        [CanBeNull]
        public ts_DataZulagenDienstplan GetZulage(ts_DataPersContract contract, ts_DataZulagen bonus, bool getNew = true)
        {
            // Without a roster entry for the contract on this date there is nothing to attach a
            // bonus to, so null is returned even when getNew is true.
            ts_DataDienstplanEintrag dutyRosterEntry = m_dutyRosterManager.GetDienstplanEintrag(contract, m_date, true);
            if(dutyRosterEntry == null) return(null);

            ts_DataZulagenDienstplan dutyBonus;

            // A stored null cell counts as missing and falls through to creation.
            if(m_dutyBonusMatrix.TryGetData(contract, bonus, out dutyBonus) && dutyBonus != null) return(dutyBonus);

            if(!getNew) return(null);

            // The new entry is linked to the roster entry and the bonus and placed in the matrix,
            // but it is not saved; SaveZulage persists it.
            dutyBonus = GetNew();

            dutyBonus.DienstplanEintrag = dutyRosterEntry;
            dutyBonus.Zulage = bonus;
            m_dutyBonusMatrix.SetData(contract, bonus, dutyBonus);
            return(dutyBonus);
        }

        /// <summary>
        /// Returns a new ts_dataZulagenDienstplan
        /// </summary>
        public ts_DataZulagenDienstplan GetNew()
        {
            return(m_dutyBonusesDAL.GetNew());
        }

        public void SaveZulage(ts_DataZulagenDienstplan zulage)
        {
            if(zulage == null) return;
            // A new roster entry is saved first, so the bonus entry refers to a stored entry when
            // it is saved itself.
            if(zulage.DienstplanEintrag.IsNew)
            {
                m_dutyRosterManager.Save(zulage.DienstplanEintrag);
            }
            ts_DataDienstplanEintrag dutyRosterEntry = zulage.DienstplanEintrag;
            // force rereading of Relation
            zulage.DienstplanEintrag = null;
            zulage.DienstplanEintrag = dutyRosterEntry;
            zulage.Save();
        }

        public bool DeleteBonusEntry(ts_DataZulagenDienstplan bonusEntry)
        {
            Requires.NotNull(bonusEntry, "bonusEntry");
            try
            {
                // Any exception from Delete is reported as false, the same as a refused delete,
                // and in both cases the matrix keeps the entry.
                if(!bonusEntry.Delete()) return(false);
            }
            catch(Exception)
            {
                return(false);
            }

            // The matrix cell is cleared only after a successful delete, so the next GetZulage
            // creates a fresh entry.
            m_dutyBonusMatrix.DeleteData(bonusEntry.DienstplanEintrag.Vertrag, bonusEntry.Zulage);
            return(true);
        }
    }
}
