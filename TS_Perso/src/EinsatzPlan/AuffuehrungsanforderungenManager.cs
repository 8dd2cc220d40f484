/*
 * Builds, for one department and period, a grid with one row per work-area group and one column
 * per day. Each cell holds the peak target (Soll) and actual (Ist) headcount for the morning,
 * daytime and evening windows. LoadData fixes the rows and fills every day. Refresh rewrites the
 * whole grid from freshly loaded requirements, and RefreshData rewrites a single column. Each cell
 * comes from GetAuffuehrungsanforderung, which sweeps the day's requirements into a step function
 * of concurrent headcount, and GetMax, which reads the highest level per window from that step
 * function.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Perso.Anforderung;
using Anforderung = Jalbeno.DataClasses.Perso.Anforderung;
using Jalbeno.Framework.C5;
using Jalbeno.Framework.Matrix;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Perso.EinsatzPlan {
    public class AuffuehrungsanforderungenManager {
        private readonly ts_DataDienstplanArten m_abteilung;

        private Zeitraum m_period;
        /// <summary>
        /// Row set, chosen once in LoadData and sorted by Sort. Refresh and RefreshData reuse it,
        /// so a group that only appears in later data gets no row.
        /// </summary>
        private ts_DataABGruppe[] m_abGruppen;
        private Zeitplan<ts_DataABGruppe, Auffuehrungsanforderung> m_data;

        public AuffuehrungsanforderungenManager(ts_DataDienstplanArten abteilung, Zeitraum period) {
            m_abteilung = abteilung;
            // LoadData needs m_abteilung and m_period to be set already, so it runs last.
            m_period = period; LoadData();
        }


        /// <summary>
        /// Orders by Bis descending with nulls first, so the last element of a sorted array is the
        /// one that ends earliest.
        /// </summary>
        private class AnforderungBisZeitOrderedComparer : IComparer<Anforderung.Anforderung> {
            public int Compare(Anforderung.Anforderung x, Anforderung.Anforderung y) {
                if (x == null) return y == null ? 0 : -1;
                if (y == null) return 1;
                if (x.Bis < y.Bis) return 1;
                if (x.Bis > y.Bis) return -1;
                return 0;
            }
        }


        public ts_DataDienstplanArten Abteilung { get { return m_abteilung; } }
        public ts_DataABGruppe[] Arbeitsbereichsgruppen { get { return m_abGruppen; } }

        private void LoadData() {
            ICollection<Anforderung.Anforderung> daten = AnforderungDAL.LoadAuffuehrungsanforderungen(m_period, m_abteilung);

            Jalbeno.Framework.C5.HashSet<ts_DataABGruppe> set = new Jalbeno.Framework.C5.HashSet<ts_DataABGruppe>();
            foreach (Anforderung.Anforderung elem in daten) {
                // Only requirements with a non-zero SollZahl and a non-empty time span make a
                // group a row. Once a group is a row, FillData still uses all of its entries,
                // including zero ones.
                if (elem.SollZahl != 0 && elem.Von != elem.Bis)
                { set.Add(elem.Gruppe); }
            }
            m_abGruppen = set.OrderBy(n => n.Sort).ToArray();

            m_data = new Zeitplan<ts_DataABGruppe, Auffuehrungsanforderung>(m_period, m_abGruppen);

            // Columns run day by day from the start date to the end date inclusive; the time parts
            // of the period are not used here.
            for (DateTime day = m_period.Start.Date; day <= m_period.End.Date; day = day.AddDays(1))
            { FillData(daten, day); }
        }

        public void Refresh() {
            DateTime tag = m_period.Start.Date;
            DateTime end = m_period.End.Date;
            ICollection<Anforderung.Anforderung> daten = AnforderungDAL.LoadAuffuehrungsanforderungen(m_period, m_abteilung);

            // Clears the existing cells before refilling them; the row set stays as it is.
            m_data.DeleteData();

            for (; tag <= end; tag = tag.AddDays(1))
            { FillData(daten, tag); }
        }

        /// <summary>
        /// Rewrites only one column. A day outside m_period throws ArgumentOutOfRangeException
        /// before anything is loaded.
        /// </summary>
        public void RefreshData(DateTime day) {
            if (!m_period.ContainsDate(day, false))
            { throw new ArgumentOutOfRangeException("day"); }

            // Loads only that day's requirements, so all other columns keep their cells.
            ICollection<Anforderung.Anforderung> daten = AnforderungDAL.LoadAuffuehrungsanforderungen(new Zeitraum(day), m_abteilung);

            m_data.DeleteColumnData(day);

            FillData(daten, day);
        }     
              
        /// <summary>
        /// The points that fall inside the window are counted, together with the level that is
        /// already active when the window starts. An empty list gives 0.
        /// </summary>
        private int GetMax(SortedArray<Auslastungspunkt> liste, Zeitraum period) {
            int max = 0;
            DateTime vorher = DateTime.MinValue;
            int vorherAnzahl = 0;
            foreach (Auslastungspunkt elem in liste) {
                // Moves each point onto the window's start date with AddTime, so it can be
                // compared with the 1900-01-01 windows built by GetAuffuehrungsanforderung.
                DateTime time = period.Start.Date.AddTime(elem.Zeitpunkt);
                // Keeps the latest point at or before the window start, whatever the list order,
                // so the level already running is carried into the window.
                if (time <= period.Start && time > vorher) { vorher = time; vorherAnzahl = elem.Anzahl; }
                if (!period.ContainsDateTime(time)) { continue; }
                max = Math.Max(max, elem.Anzahl);
            }
            return Math.Max(max, vorherAnzahl);
        }

        public MatrixplanRow<ts_DataABGruppe, DateTime, Auffuehrungsanforderung> GetRow(ts_DataABGruppe grp)
        { return m_data.GetRow(grp); }
        public MatrixplanRow<ts_DataABGruppe, DateTime, Auffuehrungsanforderung> GetRowByIndex(int rowIndex)
        { return m_data.GetRowByIndex(rowIndex); }

        public MatrixplanColumn<ts_DataABGruppe, DateTime, Auffuehrungsanforderung> GetColumnByIndex(int colIndex)
        { return m_data.GetColumnByIndex(colIndex); }
        public MatrixplanColumn<ts_DataABGruppe, DateTime, Auffuehrungsanforderung> GetColumn(DateTime tag)
        { return m_data.GetColumn(tag); }

        /// <summary>
        /// Writes one cell per row for the given day.
        /// </summary>
        private void FillData(ICollection<Anforderung.Anforderung> anforderungen, DateTime day) {
            Auffuehrungsanforderung tempZeitpunkt;
            foreach (ts_DataABGruppe gruppe in m_abGruppen) {
                tempZeitpunkt = GetAuffuehrungsanforderung(anforderungen, gruppe, day);

                m_data.SetData(gruppe, day, tempZeitpunkt);
            }
        }
        
        private Auffuehrungsanforderung GetAuffuehrungsanforderung(ICollection<Anforderung.Anforderung> anforderungen, ts_DataABGruppe gruppe, DateTime tag) {
            // Sorting by Von, then Bis, makes the sweep below visit the starts in time order.
            IOrderedEnumerable<Anforderung.Anforderung> anf = anforderungen
                .Where(anforderung => anforderung.Gruppe == gruppe && anforderung.Datum == tag)
                .OrderBy(anforderung => anforderung.Von).ThenBy(anforderung => anforderung.Bis);

            // Each map takes a change time to the Soll (or Ist) headcount in force from that time
            // on.
            IDictionary<DateTime, int> gliste = new Dictionary<DateTime, int>();
            IDictionary<DateTime, int> glisteIst = new Dictionary<DateTime, int>();
            // Requirements that have started and not yet ended; the comparer keeps the earliest
            // Bis at the end.
            SortedArray<Anforderung.Anforderung> aktiveAnf = new SortedArray<Anforderung.Anforderung>(new AnforderungBisZeitOrderedComparer());

            int num = 0;
            int numIst = 0;
            foreach (Anforderung.Anforderung cur in anf) {
                // Walks from the end, so requirements ending at or before cur.Von are closed
                // earliest first. A Bis equal to Von counts as ended, so back-to-back shifts do
                // not stack.
                for (int i = aktiveAnf.Count - 1; i >= 0; i--) {
                    if (aktiveAnf[i].Bis <= cur.Von) {                       
                        num -= aktiveAnf[i].SollZahl;
                        numIst -= aktiveAnf[i].IstZahl;

                        //soll
                        int temp = 0;
                        // If the time already has an entry (another end, or a start at the same
                        // moment), that level is adjusted by this change. Otherwise the running
                        // total after the change is stored.
                        if (gliste.TryGetValue(aktiveAnf[i].Bis, out temp))
                        { gliste[aktiveAnf[i].Bis] = temp - aktiveAnf[i].SollZahl; }
                        else
                        { gliste.Add(aktiveAnf[i].Bis, num); }
                        //ist
                        if (glisteIst.TryGetValue(aktiveAnf[i].Bis, out temp))
                        { glisteIst[aktiveAnf[i].Bis] = temp - aktiveAnf[i].IstZahl; }
                        else
                        { glisteIst.Add(aktiveAnf[i].Bis, numIst); }
                        aktiveAnf.RemoveAt(i);
                    }
                }
                aktiveAnf.Add(cur);

                num += cur.SollZahl;
                numIst += cur.IstZahl;

                //soll
                int tempp = 0;
                if (gliste.TryGetValue(cur.Von, out tempp))
                { gliste[cur.Von] = tempp + cur.SollZahl; }
                else
                { gliste.Add(cur.Von, num); }
                //ist
                if (glisteIst.TryGetValue(cur.Von, out tempp))
                { glisteIst[cur.Von] = tempp + cur.IstZahl; }
                else
                { glisteIst.Add(cur.Von, numIst); }
            }

            //letzten beenden
            for (int i = aktiveAnf.Count - 1; i >= 0; i--) {
                // Closes whatever is still open after the last start, again earliest Bis first, so
                // the step function drops back to its baseline.
                num -= aktiveAnf[i].SollZahl;
                numIst -= aktiveAnf[i].IstZahl;
                //soll
                int temp = 0;
                if (gliste.TryGetValue(aktiveAnf[i].Bis, out temp))
                { gliste[aktiveAnf[i].Bis] = temp - aktiveAnf[i].SollZahl; }
                else
                { gliste.Add(aktiveAnf[i].Bis, num); }
                //ist
                if (glisteIst.TryGetValue(aktiveAnf[i].Bis, out temp))
                { glisteIst[aktiveAnf[i].Bis] = temp - aktiveAnf[i].IstZahl; }
                else
                { glisteIst.Add(aktiveAnf[i].Bis, numIst); }

                aktiveAnf.RemoveAt(i);
            }

            // Turns each map into Auslastungspunkt items (Anzahl at Zeitpunkt) for GetMax.
            SortedArray<Auslastungspunkt> liste = new SortedArray<Auslastungspunkt>(gliste.Count);
            foreach (KeyValuePair<DateTime, int> elem in gliste) {
                liste.Add(new Auslastungspunkt() { Anzahl = elem.Value, Zeitpunkt = elem.Key });
            }
            SortedArray<Auslastungspunkt> listeIst = new SortedArray<Auslastungspunkt>(glisteIst.Count);
            foreach (KeyValuePair<DateTime, int> elem in glisteIst) {
                listeIst.Add(new Auslastungspunkt() { Anzahl = elem.Value, Zeitpunkt = elem.Key });
            }

            // Example: Soll 2 from 10:00 to 14:00 and Soll 3 from 13:00 to 18:00 give the points
            // 10:00→2, 13:00→5, 14:00→3 and 18:00→0. SollFrueh is 2. SollTag is 5, because the
            // carried-in 2 is lower. SollAbend is 3, the 14:00 level carried in at 17:00.
            Auffuehrungsanforderung result = new Auffuehrungsanforderung() {
                SollFrueh = GetMax(liste, new Zeitraum(new DateTime(1900, 1, 1, 0, 0, 0), new DateTime(1900, 1, 1, 12, 0, 0))),//frueh < 12
                SollTag = GetMax(liste, new Zeitraum(new DateTime(1900, 1, 1, 12, 0, 0), new DateTime(1900, 1, 1, 17, 0, 0))),//tag >= 12 < 17
                SollAbend = GetMax(liste, new Zeitraum(new DateTime(1900, 1, 1, 17, 0, 0), new DateTime(1900, 1, 2, 0, 0, 0))),//abend>=17
                IstFrueh = GetMax(listeIst, new Zeitraum(new DateTime(1900, 1, 1, 0, 0, 0), new DateTime(1900, 1, 1, 12, 0, 0))),//frueh < 12
                IstTag = GetMax(listeIst, new Zeitraum(new DateTime(1900, 1, 1, 12, 0, 0), new DateTime(1900, 1, 1, 17, 0, 0))),//tag >= 12 < 17
                IstAbend = GetMax(listeIst, new Zeitraum(new DateTime(1900, 1, 1, 17, 0, 0), new DateTime(1900, 1, 2, 0, 0, 0))) //abend>=17
            };
            return result;
        }
    }
}
