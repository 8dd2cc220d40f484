using System;
using System.Collections.Generic;
using System.Linq;
using Jalbeno.Framework.Matrix;
using Jalbeno.DataClasses.Perso;
using System.Windows.Forms;
using Jalbeno.Framework.Forms;
using Jalbeno.Framework.Tools;

using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Perso.EinsatzPlan
{
    /// <summary>
    /// Klasse zur Erstellung eines Schichtanwesenheitsplanes.
    /// </summary>
    public class Schichtanwesenheitsplan
    {
        private Zeitplan<ts_DataArbeitsbereich, Schichtanwesenheit> m_data;
        private readonly DienstplanManager m_manager;

        /// <summary>
        /// Erstellt ein neues Schichtanwesenheitsplan-Objekt.
        /// </summary>
        /// <param name="manager">Der Einsatzplanmanager aus dem der Plan generiert werdne soll.</param>
        public Schichtanwesenheitsplan(DienstplanManager manager)
        {
            if (manager == null)
                throw new ArgumentNullException("manager");

            m_manager = manager;
            LoadData();
        }

        /// <summary>
        /// Gibt alle Arbeitsbereiche zurück, die im Plan angezeigt werden.
        /// </summary>
        public System.Collections.Generic.ICollection<ts_DataArbeitsbereich> Arbeitsbereiche
        {
            get { return m_data.RowKeys; }
        }

        /// <summary>
        /// Gibt den Zeitraum zurück, den der Plan abdeckt.
        /// </summary>
        public Jalbeno.Framework.Tools.Zeitraum Period
        {
            get { return m_data.Period; }
        }

        /// <summary>
        /// Gibt die Anzahl der angezeigten Arbeitsbereiche zurück.
        /// </summary>
        public int NumArbeitsbereiche
        {
            get { return m_data.NumRows; }
        }

        /// <summary>
        /// Gibt die Anzahl der angezeigten Tage zurück.
        /// </summary>
        public int NumDays
        {
            get { return m_data.NumColumns; }
        }

        /// <summary>
        /// Gibt eine Schichtannwesenheit zurück, die zu dem angegebenen Arbeitsbereich und Tag gehört.
        /// </summary>
        /// <param name="bereich">Der Arbeitsbereich.</param>
        /// <param name="tag">Der Tag.</param>
        public Schichtanwesenheit GetSchichtanwesenheit(ts_DataArbeitsbereich bereich, DateTime tag)
        {
            return m_data.GetData(bereich, tag);
        }


        /// <summary>
        /// Builds one cell per work area and day, and counts each working shift into the band its
        /// start time falls in.
        /// </summary>
        private void LoadData()
        {
            this.m_data = new Zeitplan<ts_DataArbeitsbereich, Schichtanwesenheit>(
                    m_manager.Period,
                    m_manager.Department.Arbeitsbereiche);

            ts_DataDienstplanArten department = m_manager.Department;

            // The bands are cut by the department's start times and follow each other without
            // gaps, so each start falls into at most one band.
            Zeitraum fShift = new Zeitraum(department.MorningShiftBegin, department.StartMiddayShift);
            Zeitraum tShift = new Zeitraum(department.StartMiddayShift, department.StartEveningShift);
            Zeitraum sShift = new Zeitraum(department.StartEveningShift, department.NightShiftBegin);
            // The night band runs from night start to the next morning start and so wraps past
            // midnight.
            Zeitraum nShift = new Zeitraum(department.NightShiftBegin, department.MorningShiftBegin);


            // Only contracts whose work area belongs to the manager's department are counted.
            foreach (ts_DataPersContract contract in m_manager.Contracts.Array.Where(n => n.ContractPerso.Arbeitsbereich.DienstplanArtenID == m_manager.Department.DienstplanArtenID))
            {
                ts_DataArbeitsbereich bereich = contract.ContractPerso.Arbeitsbereich;
                IDutyRosterRow drow = m_manager.GetDutyRosterRow(contract);
                // Each contract adds to its own work area; several contracts on one area
                // accumulate in the same cell.
                foreach (ts_DataDienstplanEintrag diRow in drow)
                {
                    if (diRow != null)
                    {
                        Schichtanwesenheit sa = null;


                        // A cell is created on first use, so days without entries stay null; the
                        // sum methods skip nulls for that reason.
                        if (!m_data.TryGetData(bereich, diRow.Datum.Date, out sa) || sa == null)
                        {
                            sa = new Schichtanwesenheit(bereich, diRow.Datum.Date);
                            m_data.SetData(bereich, diRow.Datum.Date, sa);
                        }

                        // Only shifts marked as working hours count; a start that matches no band
                        // is not counted.
                        foreach (WorkShift shift in diRow.GetWorkShifts().Where(s => s.IsWorkingHour))
                        {
                            // Order matters: a start on a band boundary goes to the first band
                            // checked that contains it.
                            if (fShift.ContainsDateTime(shift.StartValue))
                                sa.NumFrueh += 1;
                            else if (tShift.ContainsDateTime(shift.StartValue))
                                sa.NumTag += 1;
                            else if (sShift.ContainsDateTime(shift.StartValue))
                                sa.NumSpaet += 1;
                            else if (nShift.ContainsDateTime(shift.StartValue))
                                sa.NumNacht += 1;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gibt die Summe an Früh-Schichten an einem bestimmten Tag zurück.
        /// </summary>
        /// <param name="tag">Der betreffende Tag.</param>
        public int GetSummeFrueh(System.DateTime tag)
        {
            return this.GetSumme(tag, Schichtanwesenheit.Schicht.Frueh);
        }

        /// <summary>
        /// Gibt die Summe an Nacht-Schichten an einem bestimmten Tag zurück.
        /// </summary>
        /// <param name="tag">Der betreffende Tag.</param>
        public int GetSummeNacht(System.DateTime tag)
        {
            return this.GetSumme(tag, Schichtanwesenheit.Schicht.Nacht);
        }

        /// <summary>
        /// Gibt die Summe an Tages-Schichten an einem bestimmten Tag zurück.
        /// </summary>
        /// <param name="tag">Der betreffende Tag.</param>
        public int GetSummeTag(System.DateTime tag)
        {
            return this.GetSumme(tag, Schichtanwesenheit.Schicht.Tag);
        }

        /// <summary>
        /// Gibt die Summe an Spät-Schichten an einem bestimmten Tag zurück.
        /// </summary>
        /// <param name="tag">Der betreffende Tag.</param>
        public int GetSummeSpaet(System.DateTime tag)
        {
            return this.GetSumme(tag, Schichtanwesenheit.Schicht.Spaet);
        }

        /// <summary>
        /// Gibt die Summe an SSchichten an einem bestimmten Tag zurück.
        /// </summary>
        /// <param name="tag">Der Tag.</param>
        /// <param name="schicht">Die betreffende Schicht.</param>
        public int GetSumme(DateTime tag, Schichtanwesenheit.Schicht schicht)
        {
            MatrixplanColumn<ts_DataArbeitsbereich, DateTime, Schichtanwesenheit> saList = m_data.GetColumn(tag);
            int sum = 0;
            foreach (Schichtanwesenheit sa in saList)
            {
                if (sa != null)
                {
                    sum += sa.GetNum(schicht);
                }
            }
            return sum;
        }

        /// <summary>
        /// Gibt die Summe an Schichtanwesenheiten an einem bestimmten Tag zurück.
        /// </summary>
        /// <param name="tag">Der Tag.</param>
        public int GetSumme(DateTime tag)
        {
            MatrixplanColumn<ts_DataArbeitsbereich, DateTime, Schichtanwesenheit> saList = m_data.GetColumn(tag);
            int sum = 0;
            foreach (Schichtanwesenheit sa in saList)
            {
                if (sa != null)
                {
                    sum += sa.Summe;
                }
            }
            return sum;
        }

    }
}
