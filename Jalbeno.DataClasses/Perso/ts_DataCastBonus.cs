using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>One row of the table CastBonus: a bonus a person gets for a cast entry.</summary>
    public class ts_DataCastBonus : ts_DataRecord
    {
        private static readonly string[] s_columns = { "CastId", "ZulagenNr", "BonusValue", "Note" };
        internal static readonly string SelectSql = Select("CastBonus", "CastBonusId", s_columns);

        internal ts_DataCastBonus(TsDBA connection) : base(connection)
        {
        }

        internal ts_DataCastBonus(TsDBA connection, IDataRecord record) : base(connection, record)
        {
        }

        protected override string Table { get { return "CastBonus"; } }

        protected override string KeyColumn { get { return "CastBonusId"; } }

        protected override string[] Columns { get { return s_columns; } }

        internal int CastId
        {
            get { return Get<int>("CastId"); }
            set { Set("CastId", value); }
        }

        internal int ZulagenNr
        {
            get { return Get<int>("ZulagenNr"); }
            set { Set("ZulagenNr", value); }
        }

        public double BonusValue
        {
            get { return Get<double>("BonusValue"); }
            set { Set("BonusValue", value); }
        }

        /// <summary>A note on the bonus of the entry.</summary>
        public string Note
        {
            get { return Get<string>("Note"); }
            set { Set("Note", value); }
        }

        /// <summary>The number of the bonus type.</summary>
        public int BonusId
        {
            get { return ZulagenNr; }
        }

        /// <summary>Inserts or updates the row.</summary>
        public bool Save()
        {
            string message;
            return Save(out message);
        }

        /// <summary>The cast entry of the bonus.</summary>
        public ts_DataBesetzungData Cast
        {
            get { return new ts_DataBesetzungData_C(Connection, new CastFilter { WithCanceledCast = true, WithCanceledActivities = true, WithCover = true }).FirstOrDefault(c => c.BesID == CastId); }
            set { CastId = value == null ? 0 : value.BesID; }
        }

        /// <summary>The type of the bonus (from the cached bonus types).</summary>
        public ts_DataZulagen Bonus
        {
            get { return ts_evt.BasicCache.GetData_C<ts_DataZulagen_C>(ts_BasicData.patBonusTypes).FirstOrDefault(z => z.ZulagenNr == ZulagenNr); }
            set { ZulagenNr = value == null ? 0 : value.ZulagenNr; }
        }
    }
}
