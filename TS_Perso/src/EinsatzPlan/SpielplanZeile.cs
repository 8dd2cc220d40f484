/*
 * Lays out the performances of one stage group over the plan's days as a grid with one column per
 * day. The layout's cut points divide each day into time bands. Each band gets as many rows as its
 * busiest day needs, and the bands are stacked from top to bottom. LoadData builds the grid once
 * in the constructor; the indexers and GetAuffuehrung then read it and return null outside the
 * grid or for an empty cell.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Framework;
using Jalbeno.Framework.Matrix;

namespace Jalbeno.Perso.EinsatzPlan
{
    public class SpielplanZeile
    {
        private Matrix<ts_DataAuff> m_data;
        private BuehnenGruppe m_buehne;
        private Spielplan m_spielplan;
        private SpielplanLayout m_layout;

        public SpielplanZeile(Spielplan plan, BuehnenGruppe buehne, SpielplanLayout layout)
        {
            if (buehne == null)
                throw new ArgumentNullException("buehne");

            if (plan == null)
                throw new ArgumentNullException("Plan");

            // A null layout falls back to the default cut points.
            if (layout == null)
                layout = new SpielplanLayout();

            m_buehne = buehne;
            m_spielplan = plan;
            m_layout = layout;
            this.LoadData();
        }

        public BuehnenGruppe Buehne
        {
            get { return m_buehne; }
        }

        public Framework.Tools.Zeitraum Period
        {
            get { return m_spielplan.Period; }
        }

        public int NumZeilen
        {
            get { return m_data.NumRows; }
        }

        public int NumTage
        {
            get { return m_data.NumColumns; }
        }

        public ts_DataAuff this[int zeile, System.DateTime tag]
        {
            get
            {
                return this.GetAuffuehrung(zeile, tag);
            }
        }

        public ts_DataAuff this[int zeile, int spalte]
        {
            get
            {
                return this.GetAuffuehrung(zeile, spalte);
            }
        }

        public ts_DataAuff GetAuffuehrung(int zeile, DateTime tag)
        {
            // The column is the number of whole days between the plan start and tag; a day before
            // the start gives a negative column and so null.
            int spalte = tag.Subtract(Period.Start).Days;
            return this.GetAuffuehrung(zeile, spalte);
        }

        public ts_DataAuff GetAuffuehrung(int zeile, int spalte)
        {
            if (zeile < 0 || zeile >= NumZeilen)
                return null;

            if (spalte < 0 || spalte >= NumTage)
                return null;

            return m_data[zeile, spalte];
        }

        private void LoadData()
        {

            IList<ts_DataAuff>[] buehnenAuffuehrungen = m_spielplan.GetAuffuehrungen(m_buehne);
            // n cut points give n+1 bands, and with none there is one band covering the whole day;
            // the default layout gives 0:00–10:00, 10:00–14:00, 14:00–18:30 and 18:30–24:00.
            TimePeriod[] periods = new TimePeriod[m_layout.CutPoints.Length + 1];
            int[] maxNumPerPerioden = new int[periods.Length];
            int[] minRowIndexPerPeriod = new int[periods.Length];
            int numRows = 0;
            for (int i = 0; i < periods.Length; i++)
            {
                if (m_layout.CutPoints.Length == 0)
                {
                    periods[i] = new TimePeriod() { Start = new TimeSpan(0, 0, 0), End = new TimeSpan(24, 0, 0) };
                }
                else if (i == 0)
                {
                    periods[i] = new TimePeriod()
                    {
                        Start = new TimeSpan(0, 0, 0),
                        End = m_layout.CutPoints[i]
                    };
                }
                else if (i == periods.Length - 1)
                {
                    periods[i] = new TimePeriod()
                    {
                        Start = m_layout.CutPoints[i - 1],
                        End = new TimeSpan(24, 0, 0)
                    };
                }
                else
                {
                    periods[i] = new TimePeriod()
                    {
                        Start = m_layout.CutPoints[i - 1],
                        End = m_layout.CutPoints[i]
                    };
                }

                // A band's row count is the most performances starting in it on any one day, and
                // minRowIndexPerPeriod records its first row. Band counts 1, 2, 0 and 1 give first
                // rows 0, 1, 3 and 3, and 4 rows in all.
                maxNumPerPerioden[i] = this.CalcMaxNumAuffuehrungen(buehnenAuffuehrungen, periods[i]);
                if (i > 0)
                    minRowIndexPerPeriod[i] = numRows;
                numRows += maxNumPerPerioden[i];
            }

            // At least one row, so a stage group without performances still gets an empty grid;
            // there is one column per entry of the per-day lists.
            m_data = new Matrix<ts_DataAuff>(Math.Max(numRows, 1), buehnenAuffuehrungen.Length);

            for (int tag = 0; tag < buehnenAuffuehrungen.Length; tag++)
            {
                IList<ts_DataAuff> liste = buehnenAuffuehrungen[tag];
                if (liste == null)
                    continue;

                foreach (ts_DataAuff auf in liste)
                {
                    if (buehnenAuffuehrungen == null)
                        continue;
                    int spalte = auf.Datum.Date.Subtract(Period.Start).Days;
                    TimeSpan time = auf.VonZeit.TimeOfDay;

                    // Finds the band holding the start time; if none matches, period and maxNum
                    // stay 0 and the performance is not placed.
                    int period = 0;
                    int maxNum = 0;
                    for (int i = 0; i < periods.Length; i++)
                    {
                        if (periods[i].Contains(time))
                        {
                            period = minRowIndexPerPeriod[i];
                            maxNum = maxNumPerPerioden[i];
                            break;
                        }
                    }

                    ts_DataAuff currentAuf = auf;
                    // Keeps the band's rows sorted by start, then end time: an earlier performance
                    // takes the cell and the one it displaces moves on to the next row until an
                    // empty cell is found. With 19:00 in row 3, inserting 18:45 leaves 18:45 in
                    // row 3 and 19:00 in row 4.
                    for (int zeile = period; zeile < period + maxNum; zeile++)
                    {
                        ts_DataAuff zeitAuff = m_data[zeile, spalte];

                        if (zeitAuff == null)
                        {
                            m_data[zeile, spalte] = currentAuf;
                            break;
                        }
                        else if (currentAuf.VonZeit < zeitAuff.VonZeit ||
                            (currentAuf.VonZeit == zeitAuff.VonZeit && currentAuf.BisZeit < zeitAuff.BisZeit))
                        {
                            m_data[zeile, spalte] = currentAuf;
                            currentAuf = zeitAuff;
                        }
                    }
                }
            }
        }

        private int CalcMaxNumAuffuehrungen(IList<ts_DataAuff>[] auffuehrungen, TimePeriod zeitraum)
        {
            // With no days, every band gets zero rows.
            if (auffuehrungen == null || auffuehrungen.Length == 0)
                return 0;

            int maxCount = 0;

            // Counts the performances starting in the band on each day and keeps the highest;
            // counts of 1, 3 and 2 over three days yield 3.
            foreach (IList<ts_DataAuff> l in auffuehrungen)
            {
                if (l == null)
                    continue;

                int z = 0;
                foreach (ts_DataAuff auf in l)
                {
                    TimeSpan time = auf.VonZeit.TimeOfDay;
                    if (zeitraum.Contains(time))
                        z++;
                }
                maxCount = Math.Max(maxCount, z);
            }
            return maxCount;
        }
    }
}
