using System;
using System.Collections.Generic;

using Jalbeno.DataClasses.Dispo;
using Jalbeno.Framework;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Perso.EinsatzPlan
{
    /// <summary>
    /// Datenstruktur welche die Auffuerungen zu verschiedenen Bühnen an
    /// einem bestimmten Tag zusammenfasst.
    /// </summary>
    public class Spielplan
    {
        // Datenstruktur zum speichern der eigentlichen Datenobjekte
        private Zeitplan<ts_DataBuehne, IList<ts_DataAuff>> m_data;

        #region Construction

        /// <summary>
        /// Erstellt einen neuen Auffuehrungsplan
        /// </summary>
        /// <param name="period">Gültigkeitszeitraum</param>
        /// <param name="buehnen">Alle verwendeten Bühnen</param>
        public Spielplan(Zeitraum period, ICollection<ts_DataBuehne> buehnen)
        {
            if (buehnen == null) throw new ArgumentNullException("buehnen");

            // Stages are the rows and the days of the period are the columns.
            m_data = new Zeitplan<ts_DataBuehne, IList<ts_DataAuff>>(period, buehnen);
        }


        /// <summary>
        /// Liefert alle zuordenbaren Bühnenobjekte. Dabei handelt
        /// es sich um jeweils eine Zeile der internen Datenmatrix
        /// </summary>
        public ICollection<ts_DataBuehne> Buehnen { get { return m_data.RowKeys; } }

        /// <summary>
        /// Gibt die Anzahl der verwalteten Bühnen zurück
        /// </summary>
        public int NumBuehnen { get { return m_data.NumRows; } }

        /// <summary>
        /// Gibt den gültigen Zeitraum zurück
        /// </summary>
        public Zeitraum Period { get { return m_data.Period; } }

        /// <summary>
        /// Gibt den verwalteten Datumsbereich zurück
        /// </summary>
        public int NumDays { get { return m_data.NumColumns; } }

        #endregion

        #region Other Methods

        /// <summary>
        /// Gibt alle an einem Tag durchgeführten Aufführungen zurück. Der Rückgabewert
        /// ist dabei ein Array dessen Index den Bühnen entspricht (0..[Anzahl Bühnen -1])
        /// und der Inhalt (evtl. null) den Auffuehrungen des jeweiligen Tages.
        /// </summary>
        /// <param name="datum">Tag für welchen alle Aufführungen geholt werden sollen.</param>
        /// <returns>Array mit den Tages Aufführungen.</returns>
        public IList<ts_DataAuff>[] GetAuffuehrungen(DateTime datum)
        {
            // The array has one entry per stage in row order; days with no performances on a stage
            // give null.
            return m_data.GetColumnData(datum);
        }


        /// <summary>
        /// Fügt eine Aufführung zum Plan hinzu
        /// </summary>
        /// <param name="auffuehrung">Die Aufführung welch hinzugefügt werden muss</param>
        /// <returns>Falls die Aufführung nicht hinzugefügt werden konnte, wird 'false' zurückgegeben</returns>
        /// <exception cref="System.ArgumentNullException"></exception>
        public bool AddAuffuehrung(ts_DataAuff auffuehrung)
        {
            if (auffuehrung == null) throw new System.ArgumentNullException("auffuehrung");
            IList<ts_DataAuff> data = null;

            // Stage and date of the performance pick the cell; if either lies outside the plan,
            // TrySetData returns false.
            if (m_data.TryGetData(auffuehrung.Buehne, auffuehrung.Datum, out data) == false || data == null)
            {
                // Neu erstellen
                data = new System.Collections.Generic.List<ts_DataAuff>(3);
                data.Add(auffuehrung);
                return m_data.TrySetData(auffuehrung.Buehne, auffuehrung.Datum, data);
            }
            else
            {
                // Duplicates are only rejected for cells that already hold a list; the first entry
                // in a new cell is always added.
                if (data.Contains(auffuehrung) == false)
                {
                    // Hinzufügen
                    data.Add(auffuehrung);
                }
            }

            return true;
        }

        public bool AddAuffuehrungen(ts_DataBuehne buehne, IEnumerable<ts_DataAuff> auffuehrungen)
        {
            Requires.NotNull(buehne, "stage");
            Requires.NotNull(auffuehrungen, "auffuehrungen");

            int row = 0;
            // An unknown stage is reported with false; in that case nothing is added.
            if (m_data.ContainsRow(buehne, out row) == false)
            {
                return false;
            }

            foreach (ts_DataAuff auff in auffuehrungen)
            {
                int col = 0;
                // Performances whose date lies outside the period are skipped without notice, and
                // the result is still true.
                if (m_data.ContainsColumn(auff.Datum, out col))
                {
                    IList<ts_DataAuff> data = null;
                    if (m_data.TryGetDataByIndex(row, col, out data))
                    {
                        if (data == null)
                        {
                            data = new List<ts_DataAuff>(3);
                            m_data.SetDataByIndex(row, col, data);
                        }
                        // Unlike AddAuffuehrung, this does not check for duplicates, so adding the
                        // same performance twice stores it twice.
                        data.Add(auff);
                    }
                }
            }

            return true;
        }


        /// <summary>
        /// Sucht die Aufführungen welche an einem bestimmten Datum
        /// auf der angegebenen Bühne stattfinden.
        /// </summary>
        /// <param name="buehne">Die Bühne für welche die Aufführungen gesucht werden</param>
        /// <param name="datum">Das Datum für welches die Aufführungen bestimmt werden sollen</param>
        /// <returns>Die Aufführungsdaten welche gefunden wurden. Falls keine Informationen
        /// gefunden wurden, wird 'null' zurückgegeben.</returns>
        /// <exception cref="System.ArgumentNullException"></exception>
        public IList<ts_DataAuff> GetAuffuehrungen(ts_DataBuehne buehne, DateTime datum)
        {
            Requires.NotNull(buehne, "stage");

            IList<ts_DataAuff> auff = null;
            if (m_data.TryGetData(buehne, datum, out auff))
            {
                return auff;
            }
            return null;
        }


        /// <summary>
        /// Gibt alle Aufführungen eines bestimmten Theaters zurück.
        /// </summary>
        /// <param name="buehne">Bühne für welches die Aufführungen bestimmt werden sollen.</param>
        /// <returns>Die Aufführungsdaten welche gefunden wurden. Falls keine Informationen
        /// gefunden wurden, wird 'null' zurückgegeben.</returns>
        /// <exception cref="System.ArgumentNullException"></exception>
        public IList<ts_DataAuff>[] GetAuffuehrungen(ts_DataBuehne buehne)
        {
            Requires.NotNull(buehne, "stage");

            return m_data.GetRowData(buehne);
        }


        /// <summary>
        /// Löscht die Aufführungen eines bestimmten Theaters.
        /// </summary>
        /// <param name="buehne">Die Bühne für welche die Aufführungen gelöscht werden sollen.</param>
        /// <returns>true wenn die Aufführung gelöscht wurde</returns>
        /// <exception cref="System.ArgumentNullException"></exception>
        public bool DeleteAuffuehrungen(ts_DataBuehne buehne)
        {
            Requires.NotNull(buehne, "stage");

            return m_data.DeleteRowData(buehne);
        }


        /// <summary>
        /// Löscht die Aufführungen in einem bestimmten Theater an einem bestimmten Datum
        /// </summary>
        /// <param name="buehne">Die Bühne der Aufführung</param>
        /// <param name="datum">Datum für welches die Aufführungen gelöscht werden sollen</param>
        /// <returns>true wenn aller löschvorgänge erfolgreich war.</returns>
        /// <exception cref="System.ArgumentNullException"></exception>
        public bool DeleteAuffuehrung(ts_DataBuehne buehne, DateTime datum)
        {
            Requires.NotNull(buehne, "stage");

            return m_data.DeleteData(buehne, datum);
        }


        /// <summary>
        /// Löscht eine bestimmte Aufführung aus dem Plan
        /// </summary>
        /// <param name="auffuehrung">Die zu löschende Aufführung</param>
        public void DeleteAuffuehrung(ts_DataAuff auffuehrung)
        {
            if (auffuehrung == null) throw new System.ArgumentNullException("auffuehrung");

            // Only the given performance is removed; the cell is cleared once it holds no more performances.
            IList<ts_DataAuff> data = null;
            if (m_data.TryGetData(auffuehrung.Buehne, auffuehrung.Datum, out data) && data != null)
            {
                data.Remove(auffuehrung);
                if (data.Count == 0)
                    DeleteAuffuehrung(auffuehrung.Buehne, auffuehrung.Datum);
            }
        }


        /// <summary>
        /// Prüft ob die Auffuehrung für die angegebene Bühne enthält.
        /// </summary>
        /// <param name="stage">Die zu prüfende Bühne</param>
        /// <returns>True falls an der Bühne eine Aufführung vorhanden ist, ansonsten False</returns>
        public bool ContainsDataForStage(ts_DataBuehne stage)
        {
            // Null and unknown stages both count as having no data instead of throwing.
            if (stage == null) return false;
            if (m_data.ContainsRow(stage) == false) return false;

            var rows = m_data.GetRow(stage);
            int ret = 0;
            foreach (var auffs in rows)
            {
                // Empty lists left in cells do not count as data.
                if (auffs != null && auffs.Count > 0) ret += 1;
            }

            return ret > 0;
        }

        /// <summary>
        /// Gibt alle Aufführungen einer bestimmten BühnenGruppe zurück.
        /// </summary>
        /// <param name="buehne">Bühne für welches die Aufführungen bestimmt werden sollen.</param>
        /// <returns>Die Aufführungsdaten welche gefunden wurden. Falls keine Informationen
        /// gefunden wurden, wird 'null' zurückgegeben.</returns>
        /// <exception cref="System.ArgumentNullException"></exception>
        public IList<ts_DataAuff>[] GetAuffuehrungen(BuehnenGruppe buehne)
        {
            // The result has one entry per day of the period, with null for days where no stage in
            // the group has performances.
            var datas = new List<ts_DataAuff>[NumDays];
            for (int i = 0; i < buehne.NumBuehnen; i++)
            {
                var res = GetAuffuehrungen(buehne[i]);
                // The j < res.Length check keeps the loop within the row data if a row is shorter
                // than NumDays.
                for (int j = 0; j < NumDays && j < res.Length; j++)
                {
                    var list = res[j];
                    if (list != null && list.Count > 0)
                    {
                        if (datas[j] == null)
                            datas[j] = new List<ts_DataAuff>(3);

                        for (int k = 0; k < list.Count; k++)
                        {
                            // Performances from all stages of the group are merged per day, in
                            // stage order; null entries are dropped.
                            if (list[k] != null) datas[j].Add(list[k]);
                        }
                    }
                }
            }

            return datas;
        }


        #endregion

    }
}
