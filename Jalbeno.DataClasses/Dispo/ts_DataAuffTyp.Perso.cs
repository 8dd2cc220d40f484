/*
 * Adds display helpers to the activity type: the performance/rehearsal split derived from
 * Category, a print name that falls back to Name, and the type's colours, queried once and cached
 * in m_colors.
 */
using System.Drawing;
using System.Linq;
using Jalbeno.Framework;

namespace Jalbeno.DataClasses.Dispo
{
    public partial class ts_DataAuffTyp
    {
        private int[] m_colors;

        public bool IsPerformance
        {
            get { return Category == ts_Category.Performance; }
        }

        public Perf_Reh PerfReh
        {
            // Every category other than Performance counts as Rehearsal.
            get { return IsPerformance ? Perf_Reh.Performance : Perf_Reh.Rehearsal; }
        }

        /// <summary>The print name, else the name.</summary>
        public string ShortPrintName
        {
            get { return string.IsNullOrEmpty(PrintName) ? Name : PrintName; }
        }

        /// <summary>The colours of the type (read once; columns BackColor and ForeColor as ARGB, 0 for none).</summary>
        public BackAndForeColor Colors
        {
            get
            {
                // The query runs only on the first call; with no row both colours fall back to 0,
                // which the next line turns into Color.Empty.
                m_colors = m_colors ?? Connection.Load("SELECT t.BackColor, t.ForeColor FROM AuffTyp t WHERE t.AuffTNr = @p0", record => new[] { Field<int>(record, 0), Field<int>(record, 1) }, AuffTNr).FirstOrDefault() ?? new[] { 0, 0 };
                return new BackAndForeColor(m_colors[0] == 0 ? Color.Empty : Color.FromArgb(m_colors[0]), m_colors[1] == 0 ? Color.Empty : Color.FromArgb(m_colors[1]));
            }
        }
    }
}
