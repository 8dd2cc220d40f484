using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;

namespace Jalbeno.DataClasses
{
    /// <summary>
    /// The minutes of a roster entry's work booked on a cost unit: a row of the table CostUnitWorkingTime, or
    /// (not yet stored) the whole work of an entry on its own cost unit.
    /// </summary>
    public class ts_DataCostUnitWorkingTime : ts_DataEditable
    {
        internal const string SelectSql = "SELECT t.CostUnitWorkingTimeId, t.DienstplanID, t.CostUnitId, t.Minutes, t.LastModified, t.UserModified FROM CostUnitWorkingTime t";

        private ts_DataDienstplanEintrag m_shiftDay;

        public ts_DataCostUnitWorkingTime(ts_DataDienstplanEintrag shiftDay, ts_DataCostUnit costUnit, int minutes)
            : base(ts_evt.aktConnection)
        {
            ShiftDay = shiftDay;
            CostUnit = costUnit;
            Minutes = minutes;
        }

        internal ts_DataCostUnitWorkingTime(TsDBA connection) : base(connection)
        {
        }

        internal ts_DataCostUnitWorkingTime(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            CostUnitWorkingTimeId = Field<int>(record, 0);
            ShiftDayId = Field<int>(record, 1);
            CostUnitId = Field<int>(record, 2);
            Minutes = Field<int>(record, 3);
            MarkSaved();
        }

        protected override string Table { get { return "CostUnitWorkingTime"; } }

        protected override string KeyColumn { get { return "CostUnitWorkingTimeId"; } }

        protected override string[] Columns { get { return new[] { "DienstplanID", "CostUnitId", "Minutes" }; } }

        protected override object[] GetValues()
        {
            return new object[] { ShiftDayId, CostUnitId, Minutes };
        }

        protected override int Key
        {
            get { return CostUnitWorkingTimeId; }
            set { CostUnitWorkingTimeId = value; }
        }

        public int CostUnitWorkingTimeId { get; private set; }

        /// <summary>The roster entry the work belongs to.</summary>
        public ts_DataDienstplanEintrag ShiftDay
        {
            get { return m_shiftDay; }
            set
            {
                m_shiftDay = value;
                ShiftDayId = value == null ? 0 : value.DienstplanID;
            }
        }

        public int ShiftDayId { get; private set; }

        public int CostUnitId { get; private set; }

        public ts_DataCostUnit CostUnit
        {
            get { return ts_evt.BasicCache.GetData_C<ts_DataCostUnit_C>(ts_BasicData.CostUnit).FirstOrDefault(c => c.CostUnitId == CostUnitId); }
            set { CostUnitId = value == null ? 0 : value.CostUnitId; }
        }

        public int Minutes { get; set; }

        /// <summary>Saves the row; the entry's number is taken again (it may have been new).</summary>
        public override bool Save(out string message)
        {
            if (m_shiftDay != null)
                ShiftDayId = m_shiftDay.DienstplanID;
            return base.Save(out message);
        }

        /// <summary>The minutes of the entry's work not yet booked on the cost units of the rows.</summary>
        public static int GetRecalcOpenMinutes(ts_DataDienstplanEintrag shiftDay, IEnumerable<ts_DataCostUnitWorkingTime> times)
        {
            return shiftDay == null ? 0 : shiftDay.WorkingMinutes - times.Sum(t => t.Minutes);
        }

        /// <summary>Reads hours written as "h:mm" or as a number of hours (not negative).</summary>
        public static bool IsValidCostUnitString(string text, out double hours)
        {
            hours = 0;
            if (string.IsNullOrWhiteSpace(text))
                return false;
            string[] parts = text.Trim().Split(':');
            int h, m;
            if (parts.Length == 2 && int.TryParse(parts[0], out h) && int.TryParse(parts[1], out m) && h >= 0 && m >= 0 && m < 60)
            {
                hours = h + m / 60.0;
                return true;
            }
            return parts.Length == 1 && double.TryParse(parts[0], NumberStyles.Number, CultureInfo.CurrentCulture, out hours) && hours >= 0;
        }
    }
}
