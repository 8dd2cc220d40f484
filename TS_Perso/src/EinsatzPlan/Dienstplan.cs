using System.Collections.Generic;
using System;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses;
using Jalbeno.Framework;
using Jalbeno.Framework.Matrix;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Perso.EinsatzPlan
{
    /// <summary>
    /// Dienstplan ermöglicht den Zugriff auf die Dienstplaneinträge eines Zeitraums.
    /// </summary>
    public class Dienstplan
    {
        private readonly Zeitplan<ts_DataPersContract, ts_DataDienstplanEintrag> m_data;

        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="period">Der Zeitraum des Dienstplans.</param>
        /// <param name="vertraege">Die Verträge der Mitarbeiter des Dienstplans.</param>
        public Dienstplan(Zeitraum period, IList<ts_DataPersContract> vertraege)
        {
            // The contract list is required because it fixes the rows of the plan; rows are not
            // added afterwards by any method here.
            Requires.NotNull(vertraege, "vertraege");
            // The plan has one row per contract and one column per day of the period, so
            // NumVertraege and NumDays match the dimensions of what is passed in here.
            m_data = new Zeitplan<ts_DataPersContract, ts_DataDienstplanEintrag>(period, vertraege);
        }

        /// <summary>
        /// Die Verträge des Dienstplans.
        /// </summary>
        public ICollection<ts_DataPersContract> Vertraege
        {
            get
            {
                return m_data.RowKeys;
            }
        }

        /// <summary>
        /// Der Zeitraum.
        /// </summary>
        public Zeitraum Period
        {
            get
            {
                return m_data.Period;
            }
        }

        /// <summary>
        /// Die Anzahl der Verträge des Dienstplans.
        /// </summary>
        public int NumVertraege
        {
            get
            {
                return m_data.NumRows;
            }
        }

        /// <summary>
        /// Die Anzahl der Tage des Dienstplans.
        /// </summary>
        public int NumDays
        {
            get
            {
                return m_data.NumColumns;
            }
        }

        /// <summary>
        /// Fügt einen neuen Eintrag hinzu.
        /// </summary>
        /// <param name="eintrag">Der Eintrag.</param>
        /// <returns>true, wenn der Vertrag und der Tag im Plan enthalten sind, andernfalls false.</returns>
        public bool AddEintrag(ts_DataDienstplanEintrag eintrag)
        {
            if (eintrag == null)
            {
                throw new ArgumentNullException("eintrag");
            }
            // Both the contract and the day come from the entry itself; false means one of them is
            // not part of the plan and nothing was stored.
            return m_data.TrySetData(eintrag.Vertrag, eintrag.Datum, eintrag);
        }

        /// <summary>
        /// Fügt für einen Vertrag neue Einträge hinzu.
        /// </summary>
        /// <param name="vertrag">Der Vertrag.</param>
        /// <param name="eintraege">Die Einträge.</param>
        /// <returns>true, wenn der Vertrag im Plan enthalten sind, andernfalls false.</returns>
        public bool AddEintraege(ts_DataPersContract vertrag, ts_DataDienstplanEintrag[] eintraege)
        {
            if (vertrag == null)
            {
                throw new ArgumentNullException("vertrag");
            }
            // The cast lets the array overload share the list overload's checks; a null array is
            // passed through and rejected there.
            return AddEintraege(vertrag, (IList<ts_DataDienstplanEintrag>)eintraege);
        }

        /// <summary>
        /// Fügt für einen Vertrag neue Einträge hinzu.
        /// </summary>
        /// <param name="vertrag">Der Vertrag.</param>
        /// <param name="eintraege">Die Einträge.</param>
        /// <returns>true, wenn der Vertrag im Plan enthalten sind, andernfalls false.</returns>
        public bool AddEintraege(ts_DataPersContract vertrag, IList<ts_DataDienstplanEintrag> eintraege)
        {
            if (vertrag == null)
            {
                throw new ArgumentNullException("vertrag");
            }
            if (eintraege == null)
            {
                throw new ArgumentNullException("eintraege");
            }

            // The row index is looked up once and reused for every entry, so the contract is
            // resolved a single time rather than per entry.
            var row = 0;
            // An unknown contract returns false before any entry is written, so a rejected call
            // never leaves a partial row behind.
            if (m_data.ContainsRow(vertrag, out row) == false)
            {
                return false;
            }

            // An empty list stores nothing but still returns true once the contract is known.
            if (eintraege.Count > 0)
            {
                var spalten = 0;
                for (var i = 0; i < eintraege.Count; i++)
                {
                    // Entries whose date lies outside the plan's columns are skipped silently; the
                    // method still returns true, so the result only says whether the contract was
                    // found, not whether every entry was stored.
                    if (m_data.ContainsColumn(eintraege[i].Datum, out spalten))
                    {
                        // The row comes from the vertrag argument, not from eintraege[i].Vertrag,
                        // so an entry is filed under the passed contract even if its own Vertrag
                        // differs. A later entry with the same date overwrites an earlier one.
                        m_data.SetDataByIndex(row, spalten, eintraege[i]);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Liefert für einen Vertrag und einen Tag den entsprechenden Dienstplaneintrag.
        /// </summary>
        /// <param name="vertrag">Der Vertrag.</param>
        /// <param name="datum">Der Tag.</param>
        /// <returns>Der Dienstplaneintrag oder Null, wenn der Dienstplaneintrag nicht existiert.</returns>
        public ts_DataDienstplanEintrag GetEintrag(ts_DataPersContract vertrag, DateTime datum)
        {
            if (vertrag == null)
            {
                throw new ArgumentNullException("vertrag");
            }
            ts_DataDienstplanEintrag eintrag;
            // A missing contract, a day outside the plan and an empty cell all come back as null,
            // so callers cannot tell these cases apart.
            if (m_data.TryGetData(vertrag, datum, out eintrag))
            {
                return eintrag;
            }
            return null;
        }

        /// <summary>
        /// Liefert für einen Vertrag die Dienstplaneinträge.
        /// </summary>
        /// <param name="vertrag">Der Vertrag.</param>
        /// <returns>Die Dienstplaneinträge des Vertrags um Zeitraum des Dienstplans.</returns>
        /// <remarks>
        /// Wenn der Vertrag für einen Tag keinen Eintrag aufweist, wird für den Tag
        /// ein Nulleintrag in dem Array gespeichert.
        /// </remarks>
        public ts_DataDienstplanEintrag[] GetEintraege(ts_DataPersContract vertrag)
        {
            if (vertrag == null)
            {
                throw new ArgumentNullException("vertrag");
            }

            // The result has one slot per day of the plan, with null where no entry exists.
            return m_data.GetRowData(vertrag);
        }

        /// <summary>
        /// Liefert für einen Tag alle Einträge.
        /// </summary>
        /// <param name="day">Der Tag.</param>
        /// <returns>Die Einträge des Tags.</returns>
        /// <remarks>
        /// Wenn eine Person für den Tag keinen Eintrag aufweist, wird eine Nulleintrag in dem
        /// Array gespeichert.
        /// </remarks>
        public ts_DataDienstplanEintrag[] GetEintraege(DateTime day)
        {
            // Only the date part is used, so a time of day on the argument does not change which
            // column is read. The other day-based methods pass their date unchanged.
            return m_data.GetColumnData(day.Date);
        }

        /// <summary>
        /// Löscht die Einträge eines Verträge.
        /// </summary>
        /// <param name="vertrag">Der Vertrag.</param>
        /// <returns>true wenn der Vertrag existiert hat, andernfalls false.</returns>
        /// <remarks>
        /// Alle Daten des Vertrags werden auf Null gesetzt.
        /// </remarks>
        public bool DeleteEintraege(ts_DataPersContract vertrag)
        {
            if (vertrag == null)
            {
                throw new ArgumentNullException("vertrag");
            }
            // The row itself stays in the plan; only its cells are cleared, so NumVertraege does
            // not change.
            return m_data.DeleteRowData(vertrag);
        }

        /// <summary>
        /// Löscht einen Eintrag des Dienstplans.
        /// </summary>
        /// <param name="vertrag">Der Vertrag.</param>
        /// <param name="datum">Der Tag.</param>
        /// <returns>true wenn der Tag existiert hat, andernfalls false.</returns>
        public bool DeleteEintrag(ts_DataPersContract vertrag, DateTime datum)
        {
            if (vertrag == null)
            {
                throw new ArgumentNullException("vertrag");
            }
            return m_data.DeleteData(vertrag, datum);
        }

        /// <summary>
        /// Löscht einen Eintrag des Dienstplans.
        /// </summary>
        /// <param name="eintrag">Der Eintrag.</param>
        /// <returns>true wenn der Tag existiert hat, andernfalls false.</returns>
        public bool DeleteEintrag(ts_DataDienstplanEintrag eintrag)
        {
            if (eintrag == null)
            {
                throw new ArgumentNullException("eintrag");
            }

            // The entry is removed by its contract and date, not by identity, so whatever entry
            // currently occupies that cell is deleted, even if it is a different object.
            return m_data.DeleteData(eintrag.Vertrag, eintrag.Datum);
        }

        /// <summary>
        /// Prüft, ob der im Dienstplan der Tag enthalten ist.
        /// </summary>
        /// <param name="day">Der Tag.</param>
        /// <returns>true wenn der Dienstplan den Tag enthält, andernfalls false.</returns>
        public bool ContainsDay(DateTime day)
        {
            // This asks the period rather than the column keys.
            return this.Period.ContainsDate(day, false);
        }

        /// <summary>
        /// Liefert für einen Vertrag alle Dienstplaneinträge.
        /// </summary>
        /// <param name="vertrag">Der Vertrag.</param>
        /// <returns>Die Einträge des Vertrags.</returns>
        public MatrixplanRow<ts_DataPersContract, DateTime, ts_DataDienstplanEintrag> GetRow(ts_DataPersContract vertrag)
        {
            return m_data.GetRow(vertrag);
        }

        /// <summary>
        /// Liefert für einen Tag alle Dienstplaneinträge.
        /// </summary>
        /// <param name="tag">Der Tag.</param>
        /// <returns>Die Dienstplaneinträge des Tags.</returns>
        public MatrixplanColumn<ts_DataPersContract, DateTime, ts_DataDienstplanEintrag> GetColumn(DateTime tag)
        {
            return m_data.GetColumn(tag);
        }

        /// <summary>
        /// Liefert den Vertrag zu einer Zeile.
        /// </summary>
        /// <param name="rowIndex">Der Zeilenindex</param>
        /// <returns>Der Vertrag.</returns>
        public ts_DataPersContract GetContract(int rowIndex)
        {
            // The row index follows the order of the contracts given to the constructor.
            return this.m_data.GetRowKeyByIndex(rowIndex);
        }
    }

    /// <summary>
    /// Eine Spalte aller Dienstplaneinträge zu einem Tag.
    /// </summary>
    public class DienstplanSpalte : System.Collections.Generic.IEnumerable<ts_DataDienstplanEintrag>
    {
        /// <summary>
        /// The view reads from the column it was given and keeps no copy of its own.
        /// </summary>
        private MatrixplanColumn<ts_DataPersContract, DateTime, ts_DataDienstplanEintrag> m_column;

        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="column">Die Spalte der Dienstplaneinträge.</param>
        public DienstplanSpalte( MatrixplanColumn<ts_DataPersContract, DateTime, ts_DataDienstplanEintrag> column)
        {
            // The cast to object forces a reference comparison, so any equality operator defined
            // on the column type is not used for the null check.
            if ((object)column == null)
            {
                throw new ArgumentNullException("column");
            }
            m_column = column;
        }

        /// <summary>
        /// Der Tag.
        /// </summary>
        public DateTime Datum
        {
            get
            {
                return m_column.ColumnKey;
            }
        }

        /// <summary>
        /// Die Mitarbeiter.
        /// </summary>
        public ICollection<ts_DataPersContract> Vertraege
        {
            get
            {
                return m_column.RowKeys;
            }
        }

        /// <summary>
        /// Die Anzahl der Mitarbeiter.
        /// </summary>
        public int NumVertraege
        {
            get
            {
                return m_column.NumRows;
            }
        }

        /// <summary>
        /// Liefert die Dienstplaneinträge der Mitarbeiter des Tags.
        /// </summary>
        /// <returns>Die Dienstplaneinträge der Mitarbeiter einschliesslich der Nullwerte.</returns>
        public ts_DataDienstplanEintrag[] GetRawData()
        {
            // Unlike enumeration, the raw array keeps one slot per contract, with null where there
            // is no entry, so index i matches the contract at row i.
            return m_column.GetRawData();
        }

        /// <summary>
        /// Liefert für einen Mitarbeiter den Dienstplaneintrag des Tags.
        /// </summary>
        /// <param name="vertrag">Der Mitarbeiter.</param>
        /// <returns>Die Daten des Mitarbeiters im Tag.</returns>
        public ts_DataDienstplanEintrag this[ts_DataPersContract vertrag]
        {
            get
            {
                return m_column.GetData(vertrag);
            }
        }

        /// <summary>
        /// Liefert für einen Mitarbeiter den Dienstplaneintrag des Tags.
        /// </summary>
        /// <param name="i">Der Index des Mitarbeiters.</param>
        /// <returns>Der Dienstplaneintrag des Mitarbeiters.</returns>
        public ts_DataDienstplanEintrag this[int i]
        {
            get
            {
                // The index is a row position within the column, counted in the order of RowKeys.
                return m_column.GetDataByIndex(i);
            }
        }

        /// <summary>
        /// Liefert die Enumeration der Mitarbeiter mit Einträgen im Dienstplan.
        /// </summary>
        /// <returns>Die Enumeration.</returns>
        public IEnumerator<ts_DataDienstplanEintrag> GetEnumerator()
        {
            return m_column.GetEnumerator();
        }

        /// <summary>
        /// Liefert die Enumeration der Mitarbeiter mit Einträgen im Dienstplan.
        /// </summary>
        /// <returns>Die Enumeration.</returns>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }
}
