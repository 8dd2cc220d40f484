/*
 * Reads a genre's back and fore colours from the table Typ on first use and keeps the two
 * integers, so later reads of Colors reuse them without a query.
 */
using System.Drawing;
using System.Linq;
using Jalbeno.Framework;

namespace Jalbeno.DataClasses.Dispo
{
    public partial class ts_DataTyp
    {
        /// <summary>
        /// Back colour at index 0, fore colour at index 1; null until Colors is first read.
        /// </summary>
        private int[] m_colors;

        /// <summary>The colours the genre is shown in (ARGB of the table Typ; 0 for none).</summary>
        public BackAndForeColor Colors
        {
            get
            {
                // When no row has this TypID, { 0, 0 } is cached, so both colours are empty and
                // the query is not repeated.
                m_colors = m_colors ?? Connection.Load("SELECT t.BackColor, t.ForeColor FROM Typ t WHERE t.TypID = @p0", record => new[] { Field<int>(record, 0), Field<int>(record, 1) }, TypID).FirstOrDefault() ?? new[] { 0, 0 };
                return new BackAndForeColor(m_colors[0] == 0 ? Color.Empty : Color.FromArgb(m_colors[0]), m_colors[1] == 0 ? Color.Empty : Color.FromArgb(m_colors[1]));
            }
        }
    }
}
