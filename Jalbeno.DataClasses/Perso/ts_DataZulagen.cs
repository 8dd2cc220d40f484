using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>One row of the table Zulagen: a bonus that can be booked on duty roster entries of a department.</summary>
    public partial class ts_DataZulagen : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.ZulageID, t.Name, t.DienstplanArtenID, t.Sort, t.LongName, t.IsPresenceBonus, t.Module, t.IsCostUnitAsignable, t.IsSalaryLevelAssignable, t.IsPercentageAssignable, t.LastModified, t.UserModified FROM Zulagen t";

        internal ts_DataZulagen(TsDBA connection) : base(connection)
        {
        }

        internal ts_DataZulagen(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            ZulageID = Field<int>(record, 0);
            Name = Field<string>(record, 1);
            DienstplanArtenID = Field<int?>(record, 2);
            Sort = Field<int>(record, 3);
            LongName = Field<string>(record, 4);
            IsPresenceBonus = Field<bool>(record, 5);
            Module = (ts_Module)Field<int>(record, 6);
            IsCostUnitAsignable = Field<bool>(record, 7);
            IsSalaryLevelAssignable = Field<bool>(record, 8);
            IsPercentageAssignable = Field<bool>(record, 9);
        }

        public override int Value
        {
            get { return ZulageID; }
        }

        public int ZulageID { get; internal set; }

        public int ZulagenNr
        {
            get { return ZulageID; }
        }

        public string Name { get; internal set; }

        /// <summary>The department (none: all).</summary>
        public int? DienstplanArtenID { get; internal set; }

        public int Sort { get; internal set; }

        /// <summary>The full name of the bonus.</summary>
        public string LongName { get; internal set; }

        /// <summary>Whether the bonus is paid for being present (shown with the entry).</summary>
        public bool IsPresenceBonus { get; internal set; }

        /// <summary>The modules (flags) the bonus is used in.</summary>
        public ts_Module Module { get; internal set; }

        /// <summary>Whether a booking of the bonus takes a cost unit.</summary>
        public bool IsCostUnitAsignable { get; internal set; }

        /// <summary>Whether a booking of the bonus takes a salary level.</summary>
        public bool IsSalaryLevelAssignable { get; internal set; }

        /// <summary>Whether a booking of the bonus takes a percentage.</summary>
        public bool IsPercentageAssignable { get; internal set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
