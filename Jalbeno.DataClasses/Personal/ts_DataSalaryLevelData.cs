using System;
using System.Data;
using Jalbeno.Framework.Tools;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>One row of the table SalaryLevelData: the hourly rate (and daily rate) of a salary level from ValidFrom to ValidTo (open when NULL).</summary>
    public class ts_DataSalaryLevelData : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.SalaryLevelDataId, t.SalaryLevelId, t.ValidFrom, t.ValidTo, t.HourlyRate, t.Note, t.DailyRate, t.LastModified, t.UserModified FROM SalaryLevelData t";

        internal ts_DataSalaryLevelData(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            SalaryLevelDataId = Field<int>(record, 0);
            SalaryLevelId = Field<int>(record, 1);
            ValidPeriod = new Zeitraum(Field<DateTime?>(record, 2), Field<DateTime?>(record, 3));
            HourlyRate = Field<double>(record, 4);
            Note = Field<string>(record, 5);
            DailyRate = Field<double>(record, 6);
        }

        public override int Value
        {
            get { return SalaryLevelDataId; }
        }

        internal int SalaryLevelDataId { get; private set; }

        internal int SalaryLevelId { get; private set; }

        public Zeitraum ValidPeriod { get; private set; }

        public double HourlyRate { get; private set; }

        public string Note { get; private set; }

        /// <summary>A rate added per hour for the day (e.g. a daily allowance spread on the hours); 0 when none.</summary>
        public double DailyRate { get; private set; }
    }
}
