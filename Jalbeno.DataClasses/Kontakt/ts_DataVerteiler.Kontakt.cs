using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalbeno.DataClasses.Kontakt
{
    public partial class ts_DataVerteiler
    {
        private List<ts_DataVerteilerFeld> m_fields;

        /// <summary>The user who made the list.</summary>
        public int UserIDCreate { get; private set; }

        /// <summary>The document template the list is printed with; 0 for none.</summary>
        public int VorlagenID { get; set; }

        /// <summary>The fields of the list (loaded once, then kept with the changes made to them).</summary>
        private List<ts_DataVerteilerFeld> Fields
        {
            get
            {
                return m_fields ?? (m_fields = VerteilerID == 0
                    ? new List<ts_DataVerteilerFeld>()
                    : Connection.Load(ts_DataVerteilerFeld.SelectSql + " WHERE t.VerteilerID = @p0 ORDER BY t.VerteilerFeldID", record => new ts_DataVerteilerFeld(Connection, record), VerteilerID));
            }
        }

        /// <summary>The number of fields named name0, name1, ... (the rows of a grid).</summary>
        public int countVerteilerFeld(string name)
        {
            return Fields.Count(f => f.FeldName != null && f.FeldName.Length > name.Length && f.FeldName.StartsWith(name, StringComparison.Ordinal)
                                     && f.FeldName.Substring(name.Length).All(char.IsDigit));
        }

        /// <summary>Deletes the fields of the list, so that only those set afterwards are saved with it.</summary>
        public void ResetVerteilerFelder()
        {
            if (VerteilerID != 0)
                Connection.ExecuteNonQuery("DELETE FROM VerteilerFeld WHERE VerteilerID = @p0", VerteilerID);
            m_fields = new List<ts_DataVerteilerFeld>();
        }

        /// <summary>The length the column of the table Verteiler holds at most (0 for no limit).</summary>
        public int GetMaxFieldLenght(string column)
        {
            object length = Connection.ExecuteScalar("SELECT character_maximum_length FROM information_schema.columns WHERE table_name = 'verteiler' AND column_name = LOWER(@p0)", column);
            return length == null || length is DBNull ? 0 : Convert.ToInt32(length);
        }

        /// <summary>Saves the fields that were asked for, after the list itself.</summary>
        private bool SaveFields(out string error)
        {
            error = null;
            if (m_fields == null)
                return true;
            foreach (ts_DataVerteilerFeld field in m_fields)
            {
                field.VerteilerID = VerteilerID;
                if (!field.Save(out error))
                    return false;
            }
            return true;
        }
    }
}
