using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Perso;
using Jalbeno.Framework;
using Jalbeno.Framework.Tools;

namespace Jalbeno.DataClasses.Dispo
{
    public partial class ts_DataAuff
    {
        private List<ts_DataAuffDienstplanArten> m_departmentDetails;
        private string m_bemerkungTechnik;

        public int KatNr
        {
            get { return katNr; }
        }

        public bool IsCanceled
        {
            get { return Status == ts_AuffStatus.Abgesagt; }
        }

        /// <summary>The title: the alternative title, else that of the production.</summary>
        public string Titel
        {
            get { return string.IsNullOrEmpty(AlternativeTitle) ? OriginalTitel : AlternativeTitle; }
        }

        /// <summary>The note for the technical staff (read once).</summary>
        public string BemerkungTechnik
        {
            get
            {
                return m_bemerkungTechnik ?? (m_bemerkungTechnik = Connection.Load("SELECT t.BemerkungTechnik FROM Auff t WHERE t.AuffNr = @p0",
                    record => record.IsDBNull(0) ? string.Empty : record.GetString(0), AuffNr).FirstOrDefault() ?? string.Empty);
            }
            set { m_bemerkungTechnik = value; }
        }

        /// <summary>The colours the title is shown in: those of the activity type.</summary>
        public BackAndForeColor ColorsTitle
        {
            get { return AuffTyp == null ? new BackAndForeColor() : AuffTyp.Colors; }
        }

        /// <summary>The start and end time in the format (a .NET time format; "HH:mm" when empty).</summary>
        public string Times(string format)
        {
            return ts_DateTime.TimeFormat(Start, format) + "-" + ts_DateTime.TimeFormat(End, format);
        }

        public string Times(ts_TimeFormat format)
        {
            return ts_DateTime.TimeFormat(Start, format) + "-" + ts_DateTime.TimeFormat(End, format);
        }

        /// <summary>What the departments of the duty roster note about the activity.</summary>
        public IList<ts_DataAuffDienstplanArten> DepartmentDetails
        {
            get
            {
                return m_departmentDetails ?? (m_departmentDetails = Connection.Load(ts_DataAuffDienstplanArten.SelectSql + " WHERE t.AuffNr = @p0",
                    record => new ts_DataAuffDienstplanArten(Connection, record), AuffNr));
            }
        }

        internal void SetDepartmentDetails(IEnumerable<ts_DataAuffDienstplanArten> details)
        {
            m_departmentDetails = details.ToList();
        }

        /// <summary>The department's details of the activity; a new one (saved when asked) when it has none.</summary>
        public ts_DataAuffDienstplanArten GetOrAddDepartmendDetails(ts_DataDienstplanArten department, bool save)
        {
            ts_DataAuffDienstplanArten details = DepartmentDetails.FirstOrDefault(d => d.DepartmentId == department.DienstplanArtenID);
            if (details != null)
                return details;
            details = new ts_DataAuffDienstplanArten(Connection, AuffNr, department.DienstplanArtenID);
            m_departmentDetails.Add(details);
            if (save)
                details.Save();
            return details;
        }
    }
}
