/*
 * Adds three Besetzung columns to the cast entry that are read on demand and written on their own.
 * The first access to Note, IsReplacement or CastBackColor loads all three with one query, each
 * setter marks them changed, and SaveCollectiveValues writes them back together. m_collectiveRead
 * and m_collectiveChanged carry this state between the calls.
 */
using System;
using System.Drawing;

namespace Jalbeno.DataClasses.Dispo
{
    public partial class ts_DataBesetzungData
    {
        private bool m_collectiveRead;
        private bool m_collectiveChanged;
        private string m_note;
        private bool m_isReplacement;
        private Color m_castBackColor;

        /// <summary>The note of the entry (Besetzung.Note).</summary>
        public string Note
        {
            get
            {
                ReadCollectiveValues();
                return m_note;
            }
            set
            {
                // Reading before assigning keeps a later first read from overwriting the new value
                // with the stored one.
                ReadCollectiveValues();
                m_note = value;
                m_collectiveChanged = true;
            }
        }

        /// <summary>Whether the person replaces another one cast before (Besetzung.IsReplacement).</summary>
        public bool IsReplacement
        {
            get
            {
                ReadCollectiveValues();
                return m_isReplacement;
            }
            set
            {
                ReadCollectiveValues();
                m_isReplacement = value;
                m_collectiveChanged = true;
            }
        }

        /// <summary>The colour the planner marks the entry with (Besetzung.CastBackColor, an ARGB value; empty when none).</summary>
        public Color CastBackColor
        {
            get
            {
                ReadCollectiveValues();
                return m_castBackColor;
            }
            set
            {
                ReadCollectiveValues();
                m_castBackColor = value;
                m_collectiveChanged = true;
            }
        }

        private void ReadCollectiveValues()
        {
            if (m_collectiveRead)
                return;
            // The flag is set before the query, so the values are read at most once even if the
            // query fails. A new entry with CastId 0 keeps the field defaults: a null note, false
            // and Color.Empty.
            m_collectiveRead = true;
            if (CastId == 0)
                return;
            // The callback returns 0 only because Load expects a result; the values go into the
            // fields.
            Connection.Load("SELECT Note, IsReplacement, CastBackColor FROM Besetzung WHERE CastId = @p0", record =>
            {
                m_note = record.IsDBNull(0) ? string.Empty : record.GetString(0);
                m_isReplacement = !record.IsDBNull(1) && Convert.ToBoolean(record.GetValue(1));
                m_castBackColor = record.IsDBNull(2) ? Color.Empty : Color.FromArgb(Convert.ToInt32(record.GetValue(2)));
                return 0;
            }, CastId);
        }

        /// <summary>Writes the note, replacement and colour when they were changed (called by Save).</summary>
        private void SaveCollectiveValues()
        {
            if (!m_collectiveChanged)
                return;
            // All three columns are written even if only one was set. An empty colour is stored as
            // NULL and any other colour as its ToArgb value.
            Connection.ExecuteNonQuery("UPDATE Besetzung SET Note = @p0, IsReplacement = @p1, CastBackColor = @p2 WHERE CastId = @p3",
                m_note, m_isReplacement, m_castBackColor.IsEmpty ? (int?)null : m_castBackColor.ToArgb(), CastId);
            m_collectiveChanged = false;
        }
    }
}
