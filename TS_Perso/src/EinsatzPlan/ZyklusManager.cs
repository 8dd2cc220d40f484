/*
 * Fills the duty roster of one department over a period from each contract's weekly cycle.
 * TryZyklusPlanen must run first, because it creates and loads the roster manager that validation
 * and planning both use; it then validates, reports problems through the ValidationError event and
 * plans. Contracts that already hold roster entries in the period are taken out of the working
 * dictionary and offered as check objects. The apply handler puts such a contract back and the
 * reject handler leaves it out. ZyklusPlanen then writes one entry per contract and day from the
 * matching cycle week and saves all of them in a single call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalbeno.Core.Events;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework;
using Jalbeno.Framework.Tools;
using Jalbeno.Perso.Properties;

namespace Jalbeno.Perso.EinsatzPlan
{
    /// <summary>
    /// Manager class for Zyklus operations, contains the plan Zyklus function and data validation logic
    /// </summary>
    public class ZyklusManager
    {
        public enum ValidationResult
        {
            Ok,
            GeneralError,
            TerminationError,
            OverlapWarning
        } ;

        public event ValidationErrorEventHandler ValidationError;

        /// <summary>
        /// Counts how many non-empty roster entries a contract already has in the period.
        /// </summary>
        private struct EingeplanteVertraege
        {
            public ts_DataPersContract contract;
            public int count;
        }

        private ts_DataDienstplanArten m_department;
        private ts_DataDienstplanEintragArt m_eintragArt;
        /// <summary>
        /// Keyed by contract number; ValidateZyklus fills it and TryZyklusPlanen reads it to build
        /// the overlap warnings.
        /// </summary>
        private Dictionary<int, EingeplanteVertraege> m_dictEingeplanteVertraege;
        private Zeitraum m_period;
        /// <summary>
        /// Stays null until TryZyklusPlanen creates it, so ZyklusPlanen and ValidateZyklus depend
        /// on that call having run first.
        /// </summary>
        private DienstplanManager m_dm;
        /// <summary>
        /// Working contracts keyed by contract number; only these are validated and planned.
        /// </summary>
        private IDictionary<int, ts_DataPersContract> dict;

        /// <summary>
        /// Removes the ts_DataPersContract from the working contracts
        /// </summary>
        /// <param name="vertrag">the ts_DataPersContract</param>
        public void RemoveContract(ts_DataPersContract vertrag)
        {
            // Unknown numbers are ignored, so removing the same contract twice does nothing the
            // second time.
            if(dict.ContainsKey(vertrag.VertragsNr)) dict.Remove(vertrag.VertragsNr);
        }

        public ZyklusManager(Zeitraum period, ts_DataDienstplanArten department, ts_DataPersContract[] vertraege)
        {
            if(vertraege == null) throw new ArgumentNullException("vertraege");

            m_period = period;
            m_department = department;
            m_eintragArt = ts_evt.BasicCache.GetDataByPK<ts_DataDienstplanEintragArt>(ts_BasicData.DienstplanEintragArt, 0);
            m_dictEingeplanteVertraege = new Dictionary<int, EingeplanteVertraege>(vertraege.Length);

            dict = new Dictionary<int, ts_DataPersContract>(vertraege.Length);
            foreach(var vertrag in vertraege)
            {
                // Contracts without a personnel part or without a cycle are skipped; a repeated
                // contract number makes Dictionary.Add throw.
                if(vertrag.ContractPerso == null || vertrag.ContractPerso == null || vertrag.ContractPerso.Zyklus == null) continue;
                dict.Add(vertrag.VertragsNr, vertrag);
            }
        }

        /// <summary>
        /// Working Contracts ordered by VertragsNr
        /// </summary>
        public IDictionary<int, ts_DataPersContract> Vertraege
        {
            get { return(dict); }
        }

        public Zeitraum Period
        {
            get { return(m_period); }
            set { m_period = value; }
        }

        public int ProzessMax
        {
            // Counts whole days between start and end; planning covers one more day because it
            // includes both ends.
            get { return((m_period.End - m_period.Start).Days); }
        }

        public DateTime MinDate
        {
            get
            {
                DateTime? d = m_department.MonatsabschlussDatum;
                // The first open day is the day after the monthly closing date; without a closing
                // date, the base period start is used.
                if(d != null) return(m_department.MonatsabschlussDatum.Value.AddDays(1));
                return(ts_DateTime.BaseDatePeriod.Start);
            }
        }

        public bool IsValidStartDate(DateTime date)
        {
            // The date must be strictly later, so the closing day itself is not a valid start.
            return(date > m_department.MonthClosedUntil);
        }

        /// <summary>
        /// Performs the cycle planning based on the dictionary of contracts
        /// </summary>
        /// <returns>true if OK otherwise false</returns>
        public bool ZyklusPlanen()
        {
            // Both ends are included: a start on the 1st and an end on the 7th give moz.Days 6 and
            // seven planned dates.
            var moz = m_period.End - m_period.Start;
            int maximum = moz.Days * dict.Count;

            IList<ts_DataDienstplanEintrag> dienstplanEintraege = new List<ts_DataDienstplanEintrag>(moz.Days * dict.Count);
            using(var pn = new ProgressNotifier("ZyklusManager", maximum))
            {
                // went thru all days of our period
                for(int i = 0; i <= moz.Days; i++)
                {
                    DateTime date = m_period.Start.AddDays(i);
                    pn.SetProgress(i, date.ToShortDateString());

                    // go thru all contracts for the duration of the contract
                    foreach(var vertrag in dict.Values.Where(n => n.ContractPerso.IsZyklusDefined))
                    {
                        ts_DataPersContractPerso persContract = vertrag.ContractPerso;

                        // Days outside the contract's own period get no entry.
                        if(!vertrag.Period.ContainsDate(date, false)) continue;

                        int zyklusWo = persContract.ZyklusWo;
                        // The offset is used 1-based, so offset 1 selects the first week of the
                        // cycle list.
                        int offset = WorkingTimeModelTools.GetZyklusOffset(date, persContract.Zyklus.ZyklusWochen.Count, zyklusWo);

                        // The entry comes from the loaded roster manager; if it returns none, the
                        // day is skipped for that contract.
                        ts_DataDienstplanEintrag dutyRosterEntry = m_dm.GetDienstplanEintrag(vertrag, date, true);
                        if(dutyRosterEntry == null) continue;
                        dutyRosterEntry.DienstplaneintragArt = m_eintragArt;
                        dutyRosterEntry.Vertrag = dict[persContract.VertragsNr];

                        dutyRosterEntry.Datum = date;
                        // The second and third working-time slots are cleared with a null
                        // template, and the first slot takes the cycle week's working-time type,
                        // so earlier content in those slots is replaced.
                        dutyRosterEntry.ApplyTemplateForAzt3(null);
                        dutyRosterEntry.ApplyTemplateForAzt2(null);

                        ts_DataZyklusWochen zyklusWoche = persContract.Zyklus.ZyklusWochen[offset - 1];

                        dutyRosterEntry.ApplyTemplateForAzt1(zyklusWoche.AzTyp);
                        dutyRosterEntry.DayOffCredit = zyklusWoche.DayOffCredit;
                        dienstplanEintraege.Add(dutyRosterEntry);
                    }
                }
            }

            // and finally save it
            return(m_dm.Save(dienstplanEintraege.ToArray()));
        }

        /// <summary>
        /// Prepares and calls the zyklus planning function. Will raise a validation
        /// event when some needed or optional data is missing.
        /// </summary>
        /// <returns>true when OK otherwise false</returns>
        public bool TryZyklusPlanen()
        {
            m_dm = new DienstplanManager(m_department);
            // Loading must come before ValidateZyklus, which reads the loaded entries to find
            // overlaps.
            m_dm.LoadData(m_period, m_eintragArt, m_period.Start);

            IList<ICheckObjects> errorList = null;
            var valResult = ValidateZyklus();
            // Overlap check objects are built only when something listens to ValidationError;
            // without a listener, contracts with existing entries stay in the working list and are
            // planned like the others.
            if(valResult == ValidationResult.OverlapWarning && ValidationError != null)
            {
                errorList = new List<ICheckObjects>();
                foreach(var val in m_dictEingeplanteVertraege.Values)
                {
                    string entriesName = val.count == 1 ? Resources.ZyklusManager_Entry : Resources.ZyklusManager_Entries;
                    CheckObject<ts_DataPersContract> co = new CheckObject<ts_DataPersContract>(val.contract, val.contract.PersonName + ": " + val.count + entriesName + Resources.ZyklusManager_Found);
                    co.AddWarning(Resources.ZyklusManager_DoPlaningQuestion);
                    co.PerformApply += co_PerformApply;
                    co.PerformReject += co_PerformReject;

                    errorList.Add(co);

                    // remove the contract from working list as the save is done elsewhere
                    RemoveContract(val.contract);
                }
            }

            // For results other than OverlapWarning the event carries a null list. Planning runs
            // afterwards whatever the result, so contracts that the apply handler re-adds while
            // the event is handled are planned too.
            if(ValidationError != null && valResult != ValidationResult.Ok) ValidationError(this, new ValidationErrorEventArgs(errorList));
            return(ZyklusPlanen());
        }

        private bool co_PerformReject(object sender, PerformActionEventArgs<ts_DataPersContract> e)
        {
            return(true);
        }

        private bool co_PerformApply(object sender, PerformActionEventArgs<ts_DataPersContract> e)
        {
            // Add throws if the contract number is already in the working list.
            dict.Add(e.Data.VertragsNr, e.Data);
            return(true);
        }

        private ValidationResult ValidateZyklus()
        {
            // An empty working list counts as a general error.
            if(dict.Values.Count.Equals(0)) return(ValidationResult.GeneralError);
            ValidationResult result = ValidationResult.Ok;
            List<ts_DataPersContractPerso> contracts = new List<ts_DataPersContractPerso>();
            foreach(var vertrag in dict.Values)
            {
                var persContract = vertrag.ContractPerso;
                contracts.Add(vertrag.ContractPerso);
                var am = persContract.Arbeitsbereich.DienstplanArten;
                DateTime dateTerminate = am.MonthClosedUntil;
                // Any contract whose work area's department is closed on or after the period start
                // makes the whole run a termination error, and the overlap check is then skipped.
                if(m_period.Start <= dateTerminate || dateTerminate >= m_period.End)
                {
                    result = ValidationResult.TerminationError;
                }
            }

            if(result != ValidationResult.Ok) return(result);

            foreach(var dutyrosterRow in m_dm.GetEintraege())
            {
                if(dutyrosterRow.IsEmpty) continue;
                if(!dict.ContainsKey(dutyrosterRow.VertragsNr)) continue;
                EingeplanteVertraege ev;
                if(m_dictEingeplanteVertraege.TryGetValue(dutyrosterRow.VertragsNr, out ev))
                {
                    // ev is a struct copy, so the increased count must be written back into the
                    // dictionary.
                    ev.count++;
                    m_dictEingeplanteVertraege[dutyrosterRow.VertragsNr] = ev;
                }
                else
                {
                    ev = new EingeplanteVertraege
                    {
                        contract = dutyrosterRow.Vertrag,
                        count = 1
                    };
                    m_dictEingeplanteVertraege.Add(dutyrosterRow.VertragsNr, ev);
                }
            }

            // A single existing entry for any working contract is enough to return an overlap
            // warning.
            if(m_dictEingeplanteVertraege.Count > 0) return(ValidationResult.OverlapWarning);

            return(ValidationResult.Ok);
        }
    }
}
