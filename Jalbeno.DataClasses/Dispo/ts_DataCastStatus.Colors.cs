using System;
using System.Drawing;

namespace Jalbeno.DataClasses.Dispo
{
    public partial class ts_DataCastStatus
    {
        private bool m_read;
        private Color m_foreColor;
        private int m_sort;

        public int CastStatusId
        {
            get { return CastStatusID; }
        }

        /// <summary>The colour cast entries of the state are written in (CastStatus.ForeColor, an ARGB value; empty when none).</summary>
        public Color ForeColor
        {
            get
            {
                Read();
                return m_foreColor;
            }
        }

        /// <summary>The place of the state in lists (CastStatus.Sort).</summary>
        public int Sort
        {
            get
            {
                Read();
                return m_sort;
            }
        }

        private void Read()
        {
            if (m_read)
                return;
            Connection.Load("SELECT ForeColor, Sort FROM CastStatus WHERE CastStatusID = @p0", record =>
            {
                m_foreColor = record.IsDBNull(0) ? Color.Empty : Color.FromArgb(Convert.ToInt32(record.GetValue(0)));
                m_sort = record.IsDBNull(1) ? 0 : Convert.ToInt32(record.GetValue(1));
                return 0;
            }, CastStatusID);
            m_read = true;
        }
    }
}
