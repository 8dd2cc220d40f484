using System;
using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Core
{
    /// <summary>
    /// The day bonuses of a person in a period: the bonus types of the duty rosters of the contracts'
    /// departments, and per day and type the bonus booked on the work plan's entry of the contract valid
    /// that day, which can be entered and booked to a cost unit.
    /// </summary>
    public class PersonDayBonusMatrix
    {
        private readonly IList<ts_DataPersContract> m_contracts;
        private readonly IMessageService m_messageService;
        private readonly ts_DataZulagenDienstplan_C m_bonuses;
        private readonly ts_DataDienstplanEintrag_C m_entries;

        public PersonDayBonusMatrix(ts_DataPersonal person, IList<ts_DataPersContract> contracts, Zeitraum period, IMessageService messageService)
        {
            m_contracts = contracts;
            m_messageService = messageService;
            m_entries = new ts_DataDienstplanEintrag_C(ts_evt.aktConnection, new DienstplanFilter(period) { Contracts = contracts, DienstplanEintragArt = ts_DataDienstplanEintragArt_C.GetArbeitsplan() });
            m_bonuses = new ts_DataZulagenDienstplan_C(ts_evt.aktConnection, m_entries);
            BonusTypes = contracts.Where(c => c.ContractPerso != null && c.ContractPerso.Arbeitsbereich != null && c.ContractPerso.Arbeitsbereich.DienstplanArten != null)
                                  .SelectMany(c => c.ContractPerso.Arbeitsbereich.DienstplanArten.Bonuses)
                                  .Where(b => (b.ShowBonusIn & ShowBonusInOptions.DutyRoster) != 0 && b.Zulage != null)
                                  .GroupBy(b => b.Zulage).Select(g => g.First()).OrderBy(b => b.Sort).ToList();
        }

        /// <summary>The day bonus types, one per bonus, in their order.</summary>
        public IList<ts_DataZulagenDienstplanArt> BonusTypes { get; private set; }

        /// <summary>The bonus of the type on the day; null when there is none.</summary>
        public ts_DataZulagenDienstplan GetBonus(DateTime day, ts_DataZulagen bonusType)
        {
            return m_bonuses.FirstOrDefault(b => b.Datum.Date == day.Date && b.Zulage == bonusType);
        }

        /// <summary>Enters the value of the bonus on the day; false (with a message) when no contract is valid that day or the bonus cannot be saved.</summary>
        public bool SetBonusValue(DateTime day, ts_DataZulagen bonusType, double value)
        {
            ts_DataZulagenDienstplan bonus = GetOrAddBonus(day, bonusType);
            if (bonus == null)
                return false;
            bonus.Wert = value;
            return Save(bonus);
        }

        /// <summary>Books the bonus of the day to the cost unit; false (with a message) when it cannot be saved.</summary>
        public bool SetBonusCostUnit(DateTime day, ts_DataZulagen bonusType, ts_DataCostUnit costUnit)
        {
            ts_DataZulagenDienstplan bonus = GetOrAddBonus(day, bonusType);
            if (bonus == null)
                return false;
            bonus.CostUnit = costUnit;
            return Save(bonus);
        }

        private ts_DataZulagenDienstplan GetOrAddBonus(DateTime day, ts_DataZulagen bonusType)
        {
            ts_DataZulagenDienstplan bonus = GetBonus(day, bonusType);
            if (bonus != null)
                return bonus;
            ts_DataPersContract contract = m_contracts.FirstOrDefault(c => c.Period.ContainsDate(day));
            if (contract == null)
            {
                m_messageService.ShowWarning("No contract is valid on " + day.ToShortDateString() + ".");
                return null;
            }
            ts_DataDienstplanEintrag entry = m_entries.FirstOrDefault(e => e.VertragsNr == contract.VertragsNr && e.Datum.Date == day.Date);
            if (entry == null)
            {
                m_messageService.ShowWarning("The work plan has no entry on " + day.ToShortDateString() + ".");
                return null;
            }
            bonus = m_bonuses.GetNew();
            bonus.DienstplanEintrag = entry;
            bonus.Zulage = bonusType;
            return bonus;
        }

        private bool Save(ts_DataZulagenDienstplan bonus)
        {
            string message;
            if (bonus.Save(out message))
                return true;
            m_messageService.ShowError(message);
            return false;
        }
    }
}
