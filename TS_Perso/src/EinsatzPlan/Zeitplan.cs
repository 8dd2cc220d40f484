using System;
using System.Collections.Generic;
using System.Linq;
using Jalbeno.Framework;
using Jalbeno.Framework.C5;
using Jalbeno.Framework.Matrix;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Perso.EinsatzPlan
{
    /// <summary>
    /// Ist ein Zeitplan. Repräsentiert für alle Rows eine Zeitschiene die alle Tage im gewählten Zeitraum anzeigt.
    /// </summary>
    public class Zeitplan<TRow, TCell> : Matrixplan<TRow, DateTime, TCell>
    {
        Zeitraum m_period;

        /// <param name="rowKeys">wegen der Sortierung übergeben wir keine List&lt;TRow> sondern eine HashedArrayList&lt;RowKeys></param>
        public Zeitplan(Zeitraum period, ICollection<TRow> rowKeys)
        {
        	Requires.NotNull(rowKeys, "rowKeys");
            
            m_period = period;
            // There are no explicit column keys, because the columns are derived from the period's
            // days.
            colkeys = null; // es sind Datumsspalten, beim Planen reicht es alle Rows im Ctor zu übergeben
            rowkeys = new HashedArrayList<TRow>(rowKeys.Count);
            // The keys are copied into a new list, so later changes to the caller's collection do
            // not affect this plan.
            rowkeys.AddAll(rowKeys);

            // The matrix has one column per day of the period, and its rows follow the order of
            // rowkeys.
            data = new Matrix<TCell>(rowkeys.Count, Period.NumDays);
        }

        /// <param name="rowKeys">wegen der Sortierung übergeben wir keine List&lt;TRow> sondern eine HashedArrayList&lt;RowKeys></param>
        public Zeitplan(Zeitraum period, HashedArrayList<TRow> rowKeys)
        {
        	Requires.NotNull(rowKeys, "rowKeys");
            m_period = period;
            colkeys = null; 
            // This constructor keeps the caller's list instance, so any change the caller makes to
            // that list also changes the rows of this plan.
            rowkeys = rowKeys;

            data = new Matrix<TCell>(rowkeys.Count, Period.NumDays);
        }

        public Zeitraum Period
        {
            get { return m_period; }

        }

        #region Matrixplan<TRow,DateTime> Members

        /// <summary>
        /// Gibt die Keys aller Spalten (im richtigen Order) zurück. Darf nicht <code>null</code> sein
        /// </summary>
        public override ICollection<DateTime> ColumnKeys
        {
            get 
            {
                // A new list is built on every call, so callers should cache it inside loops.
                return Period.Days.ToList();
            }
        }

        /// <summary>
        /// Sagt ob die Matrix zu dem angegebenen Spalte enthält
        /// </summary>
        /// <returns><code>true</code> wenn die Matrix die angegebene Spalte enthält, sonst
        /// <code>false</code>.</returns>
        public override bool ContainsColumn(DateTime datum, out int colIndex)
        {
            // The time of day is dropped, so with Start on the 1st, a date on the 3rd at 14:00
            // gives index 2.
            colIndex = (datum.Date - Period.Start).Days;
            // Dates before Start, or on or after the day after the last column, are reported as
            // absent, and colIndex still holds the out-of-range value.
            if (colIndex < 0 || colIndex >= NumColumns) return false;

            return true;
        }
        /// <summary>
        /// Sagt ob die Matrix zu dem angegebenen Spalte enthält
        /// </summary>
        /// <returns><code>true</code> wenn die Matrix die angegebene Spalte enthält, sonst
        /// <code>false</code>.</returns>
        public override bool ContainsColumn(DateTime datum)
        {
            var colIndex = (datum.Date - Period.Start).Days;
            if (colIndex < 0 || colIndex >= NumColumns) return false;
            return true;
        }

        public override DateTime GetColumnKeyByIndex(int colIndex)
        {
            // This is the inverse of ContainsColumn, and it does not check the range, so an index
            // outside the columns returns a date outside the period.
            return Period.Start.AddDays(colIndex);
        }

        #endregion        
    }
}
