using System;
using System.Drawing;

namespace Jalbeno.DataClasses.Perso
{
    public partial class ts_DataPersStatusTyp
    {
        /// <summary>What a status of the kind does to the cast it overlaps.</summary>
        public class Settings
        {
            /// <summary>Cast entries overlapping the status are cancelled.</summary>
            public bool CancelOverlappingCast { get; set; }
        }

        private bool m_displayRead;
        private string m_statusCode;
        private Color m_backColor;
        private Settings m_settings;

        /// <summary>The short code plans show for the status (PersStatusTyp.StatusCode).</summary>
        public string StatusCode
        {
            get
            {
                ReadDisplay();
                return m_statusCode;
            }
        }

        /// <summary>The colour plans mark the status with (PersStatusTyp.BackColor, an ARGB value).</summary>
        public Color BackColor
        {
            get
            {
                ReadDisplay();
                return m_backColor;
            }
        }

        public Settings PersStatusTypSettings
        {
            get
            {
                ReadDisplay();
                return m_settings;
            }
        }

        private void ReadDisplay()
        {
            if (m_displayRead)
                return;
            m_settings = new Settings();
            Connection.Load("SELECT StatusCode, BackColor, CancelOverlappingCast FROM PersStatusTyp WHERE StatusTypID = @p0", record =>
            {
                m_statusCode = record.IsDBNull(0) ? string.Empty : record.GetString(0);
                m_backColor = record.IsDBNull(1) ? Color.Empty : Color.FromArgb(Convert.ToInt32(record.GetValue(1)));
                m_settings.CancelOverlappingCast = !record.IsDBNull(2) && Convert.ToBoolean(record.GetValue(2));
                return 0;
            }, StatusTypID);
            m_displayRead = true;
        }
    }
}
