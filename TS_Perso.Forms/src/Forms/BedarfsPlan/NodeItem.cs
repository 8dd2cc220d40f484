using System;
using System.Collections.Generic;
using System.Linq;
using Jalbeno.Perso.EinsatzPlan;
using Jalbeno.DataClasses.Perso;
using Jalbeno.Framework.Tools;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Perso.Forms.BedarfsPlan
{
    /// <summary>
    /// Diese Klasse stellt die Dienstplanzeile im Datagrid dar.
    /// </summary>
    public class NodeItem
    {
        /// <summary>
        /// Angezeigter Tag im DataGrid
        /// </summary>
        private readonly DateTime m_day;

        /// <summary>
        /// Der Zeitraum des Monats
        /// </summary>
        private Zeitraum m_period;

        /// <summary>
        /// Vertrag (Zeile)
        /// </summary>
        private readonly ts_DataPersContract m_contract;

        /// <summary>
        /// Verwaltung der Dienstpläne
        /// </summary>
        private readonly DienstplanManager m_rosterManager;

        /// <summary>
        /// Dienstplaneinträge des Zeitraums
        /// </summary>
        private IList<ts_DataDienstplanEintrag> m_values;

        /// <summary>
        /// Erzeuge ein neues NodeItem-Objekt.
        /// </summary>
        /// <param name="day">Tag für die Anzeige</param>
        /// <param name="contract">Anzuzeigender Vertrag</param>
        /// <param name="rosterManager">Verwaltungsobjekt</param>
        public NodeItem(DateTime day, ts_DataPersContract contract, DienstplanManager rosterManager, Zeitraum period)
        {
            // Only the references are stored; no roster entries are loaded until Values is first
            // read.
            m_day = day;
            m_contract = contract;
            m_rosterManager = rosterManager;
            m_period = period;
        }

        /// <summary>
        /// Returns the entry for the earliest day of the period that has one, so the three shift
        /// columns reflect only that entry even when later days have entries too. Null when the
        /// period has no entries.
        /// </summary>
        public ts_DataDienstplanEintrag Value
        {
            get
            {
                if (Values.Count > 0)
                {
                    return Values[0];
                }
                return null;
            }
        }

        public IList<ts_DataDienstplanEintrag> Values
        {
            get
            {
                // The list is built once and cached, so entries added or removed through the
                // roster manager after the first read are not picked up by this row.
                if (m_values == null)
                {
                    m_values = new List<ts_DataDienstplanEintrag>();
                    // Days without an entry are skipped, so the list can be shorter than the
                    // period and its indexes do not line up with day numbers.
                    foreach (DateTime d in m_period.Days)
                    {
                        ts_DataDienstplanEintrag val = m_rosterManager.GetDienstplanEintrag(m_contract, d, false);
                        if (val != null)
                        {
                            m_values.Add(val);
                        }
                    }
                }
                return m_values;
            }

        }

        /// <summary>
        /// Der Vertrag der Zeile
        /// </summary>
        public ts_DataPersContract Contract
        {
            get
            {
                return m_contract;
            }
        }

        /// <summary>
        /// Gibt die Werte der angezeigten Dienste zurück.
        /// </summary>
        public IList<WorkShift> WorkShifts
        {
            get
            {
                List<WorkShift> shifts = new List<WorkShift>();
                // Every entry of the period contributes its shifts, unlike Shift1 to Shift3, which
                // read only the first entry.
                foreach (ts_DataDienstplanEintrag autoDien in Values)
                {
                    if (autoDien != null)
                        shifts.AddRange(autoDien.GetWorkShifts());
                }
                // ignoriere schichten ohne startzeit
                return shifts.Where(sh => sh.Start.HasValue).ToList();
            }
        }

        /// <summary>
        /// Gibt den Namen der Person des Vertrags zurück.
        /// </summary>
        public string Name
        {
            get
            {
                return m_contract.PersonName;
            }
        }

        /// <summary>
        /// Die erste Schicht.
        /// </summary>
        public string Shift1
        {
            get
            {
                // An empty string rather than null keeps the grid cell blank when the contract has
                // no entry in the period.
                if (Value != null)
                    return Value.SchichtToString(ts_Schicht.Eins);
                else
                    return "";
            }
        }

        /// <summary>
        /// Die zweite Schicht.
        /// </summary>
        public string Shift2
        {
            get
            {
                if (Value != null)
                    return Value.SchichtToString(ts_Schicht.Zwei);
                else
                    return "";
            }
        }

        /// <summary>
        /// Die dritte Schicht.
        /// </summary>
        public string Shift3
        {
            get
            {
                if (Value != null)
                    return Value.SchichtToString(ts_Schicht.Drei);
                else
                    return "";
            }
        }

        /// <summary>
        /// Gibt das Personalobjekt zurück.
        /// </summary>
        public ts_DataPersonal Person
        { 
            get 
            {
                return m_contract.Person;
            }
        }

    }
}
