/*
 * Presents one contract's row of a duty-roster matrix as a window of NumDays columns that begins
 * at a start column. Callers index and enumerate days relative to that window start, while the
 * shared matrix row holds the data. Sums come from a shared sum list keyed by the row's contract,
 * and formula sums are computed on demand from the contract. Because this is a struct, each copy
 * carries its own section flags, so setting them on one copy leaves the others unchanged.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Formulas;
using Formulas = Jalbeno.DataClasses.Formulas.Formulas;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework.Matrix;
using Jalbeno.Framework.Tools;
using Jalbeno.Perso.Einsatzplan.Summen;

namespace Jalbeno.Perso.EinsatzPlan
{
    public struct DienstplanZeile : IDutyRosterRow, IEnumerable<ts_DataDienstplanEintrag>
    {
        private readonly MatrixplanRow<ts_DataPersContract, DateTime, ts_DataDienstplanEintrag> m_row;
        private readonly DienstplanSummenListe m_summen;
        private readonly int m_startIndex;
        private readonly int m_length;

        public DienstplanZeile(MatrixplanRow<ts_DataPersContract, DateTime, ts_DataDienstplanEintrag> row, DienstplanSummenListe sum, int startIndex, int length)
            : this()
        {
            m_row = row;
            m_summen = sum;
            m_startIndex = startIndex;
            m_length = length;
        }

        public ts_DataPersContract Vertrag
        {
            get { return(m_row.RowKey); }
        }

        public int NumDays
        {
            get { return(m_length); }
        }

        /// <summary>
        /// Looks the date up on the whole matrix row, so a date outside the window still resolves
        /// through m_row.
        /// </summary>
        public ts_DataDienstplanEintrag this[DateTime datum]
        {
            get { return(m_row.GetData(datum)); }
        }

        /// <summary>
        /// The index is relative to the window: with m_startIndex 7, this[0] reads matrix column 7.
        /// </summary>
        public ts_DataDienstplanEintrag this[int i]
        {
            get { return(m_row.GetDataByIndex(i + m_startIndex)); }
        }

        public SumItem GetSum(eSum s)
        {
            return(m_summen.GetSum(Vertrag, s));
        }

        /// <summary>
        /// Builds a value model from the contract and asks the configured formula for its value,
        /// format and information text; the caption is the configuration's code.
        /// </summary>
        public SumItem GetFormulaSum(IFormulaConfiguration configuration)
        {
            Formulas.ShiftEntryFormulaValueModel value = new Formulas.ShiftEntryFormulaValueModel(Vertrag);
            SumItem result = new SumItem
            {
                Color = configuration.Formula.GetFormat(value, configuration.FormulaParameter),
                Sum = (double)configuration.Formula.GetValue(value),
                Caption = configuration.Code,
                Info = configuration.Formula.InformationText(value)
            };
            return(result);
        }

        public int GetIndexOfDate(DateTime dateTime)
        {
            // Returns -1 for dates before the window start or later than StartDate plus NumDays.
            // Otherwise it converts the matrix column to a window offset, so column 10 with
            // m_startIndex 7 gives 3.
            if (dateTime < StartDate || dateTime > StartDate.AddDays(NumDays)) return(-1);
            return(m_row.GetColumnIndex(dateTime) - m_startIndex);
        }

        public DateTime SumSundayDate
        {
            get { return(m_summen.UntilSundayDate); }
        }

        public DateTime StartDate
        {
            // ElementAt walks the column keys up to the start index on every access.
            get { return(m_row.ColumnKeys.ElementAt(m_startIndex)); }
        }

        public bool IsStartOfSection { get; set; }

        public bool IsEndOfSection { get; set; }

        public IEnumerator<ts_DataDienstplanEintrag> GetEnumerator()
        {
            var worktimes = m_row.Skip(m_startIndex);
            int index = 0;
            foreach(var masterListItem in worktimes)
            {
                // The check runs before yielding, so after m_length items the loop stops without
                // returning the extra item it has read; a row shorter than the window simply ends
                // early.
                if (index == m_length)
                {
                    // we read one more item so we are at the end of the count
                    yield break;
                }
                index++;
                var newReadOnlyItem = masterListItem;
                yield return (newReadOnlyItem);
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return(GetEnumerator());
        }
    }
}
