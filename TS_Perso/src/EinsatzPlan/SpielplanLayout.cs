/*
 * Holds the times of day that split a day into bands; SpielplanZeile turns n cut points into n+1
 * bands. The default is 10:00, 14:00 and 18:30, and cut points can also be given as an array or
 * parsed from a string.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalbeno.Perso.EinsatzPlan
{
    public class SpielplanLayout
    {
        private TimeSpan[] m_cutPoints;

        public SpielplanLayout()
        {
            m_cutPoints = new TimeSpan[] { 
                new TimeSpan(10, 0, 0), 
                new TimeSpan(14, 0, 0), 
                new TimeSpan(18, 30, 0) };
        }

        /// <summary>
        /// The array is stored as passed, without sorting, unlike the string constructor.
        /// </summary>
        public SpielplanLayout(TimeSpan[] cutPoints)
        {
            if (cutPoints == null)
                throw new ArgumentNullException("cutPoints");

            m_cutPoints = cutPoints;
        }

        public SpielplanLayout(string cutPoints)
        {
            if (String.IsNullOrEmpty(cutPoints))
                throw new ArgumentNullException("cutPoints");

            m_cutPoints = this.ParseCutPointsFromString(cutPoints);
        }

        private TimeSpan[] ParseCutPointsFromString(string cutPoints)
        {
            // Entries may be separated by commas or semicolons, and entries that TimeSpan.TryParse
            // rejects are skipped; "14:00; x, 10:00" yields 10:00 then 14:00 after sorting.
            string[] strCutpoints = cutPoints.Split(',', ';');
            List<TimeSpan> times = new List<TimeSpan>(strCutpoints.Length);

            foreach (string strCutPoint in strCutpoints)
            {
                TimeSpan time;
                if (TimeSpan.TryParse(strCutPoint.Trim(), out time))
                {
                    times.Add(time);
                }
            }

            return times.OrderBy(t => t.Ticks).ToArray();
        }

        public TimeSpan[] CutPoints
        {
            get { return m_cutPoints; }
        }
    }
}
