using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Global;
using Jalbeno.Framework.Tools;

namespace Jalbeno.DataClasses.Perso
{
    public partial class ts_DataDienstplanArten
    {
        private object[] m_layout;
        private IList<ts_DataDienstplanArtenKopf> m_stages;

        /// <summary>The layout columns of the department (read once): print layout, time partitions, header and layout settings.</summary>
        private object[] Layout
        {
            get
            {
                return m_layout ?? (m_layout = Connection.Load("SELECT t.DPLayoutID, t.TimePartitions, t.HeaderSettings, t.LayoutSettings FROM DienstplanArten t WHERE t.DienstplanArtenId = @p0",
                    record => new object[] { Field<int?>(record, 0), Field<string>(record, 1), Field<string>(record, 2), Field<string>(record, 3) }, DienstplanArtenID).FirstOrDefault()
                    ?? new object[] { null, null, null, null });
            }
        }

        /// <summary>The print layout of the department's duty roster; null for the default.</summary>
        public ts_DataDPLayout DPPrintLayout
        {
            get { return Layout[0] == null ? null : ts_evt.BasicCache.GetData_C<ts_DataDPLayout_C>(ts_BasicData.DPPrintLayout).FirstOrDefault(l => l.Value == (int)Layout[0]); }
        }

        /// <summary>How the day is parted in the activity plan of the department (e.g. "10:00;14:00;18:00"); empty for no parts.</summary>
        public string TimePartitions
        {
            get { return (string)Layout[1]; }
        }

        private DutyRosterHeaderSettings m_headerSettings;
        private DutyRosterLayoutSettings m_layoutSettings;

        public DutyRosterHeaderSettings DutyRosterHeaderSettings
        {
            get { return m_headerSettings ?? (m_headerSettings = (Layout[2] == null ? null : ts_Serialization.DeserializeFromXmlString<DutyRosterHeaderSettings>((string)Layout[2])) ?? new DutyRosterHeaderSettings()); }
            set { m_headerSettings = value; }
        }

        public DutyRosterLayoutSettings DutyRosterLayoutSettings
        {
            get { return m_layoutSettings ?? (m_layoutSettings = (Layout[3] == null ? null : ts_Serialization.DeserializeFromXmlString<DutyRosterLayoutSettings>((string)Layout[3])) ?? new DutyRosterLayoutSettings { SeperateShiftNotes = SeperateShiftNotes }); }
            set { m_layoutSettings = value; }
        }

        /// <summary>Writes the header and layout settings and the stages' visibility that were read or set.</summary>
        private void SaveLayout()
        {
            if (m_headerSettings != null || m_layoutSettings != null)
            {
                Layout[2] = ts_Serialization.SerializeToXmlString(DutyRosterHeaderSettings);
                Layout[3] = ts_Serialization.SerializeToXmlString(DutyRosterLayoutSettings);
                Connection.ExecuteNonQuery("UPDATE DienstplanArten SET HeaderSettings = @p0, LayoutSettings = @p1 WHERE DienstplanArtenId = @p2", Layout[2], Layout[3], DienstplanArtenID);
            }
        }

        /// <summary>How the stages show in the header of the department's duty roster.</summary>
        public IList<ts_DataDienstplanArtenKopf> Stages
        {
            get
            {
                return m_stages ?? (m_stages = Connection.Load(ts_DataDienstplanArtenKopf.SelectSql + " WHERE t.DienstplanArtenId = @p0", record => new ts_DataDienstplanArtenKopf(Connection, record), DienstplanArtenID));
            }
            set { m_stages = value; }
        }
    }
}
