/*
 * Holds one bonus agreed in a contract, stored in ContractBonus: the contract, the bonus type
 * number, its value and a note. Values sit in the base record by column name. The contract is
 * loaded from the database each time it is read, and the bonus type is looked up by ZulagenNr in
 * the cached bonus types.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>One row of the table ContractBonus: a bonus agreed in a contract (a bonus type with its value).</summary>
    public class ts_DataContractBonus : ts_DataRecord
    {
        private static readonly string[] s_columns = { "ContractID", "ZulagenNr", "BonusValue", "Note" };
        internal static readonly string SelectSql = Select("ContractBonus", "ContractBonusId", s_columns);

        internal ts_DataContractBonus(TsDBA connection) : base(connection)
        {
        }

        internal ts_DataContractBonus(TsDBA connection, IDataRecord record) : base(connection, record)
        {
        }

        protected override string Table { get { return "ContractBonus"; } }

        protected override string KeyColumn { get { return "ContractBonusId"; } }

        protected override string[] Columns { get { return s_columns; } }

        public int ContractID
        {
            get { return Get<int>("ContractID"); }
            set { Set("ContractID", value); }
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

        public string Note
        {
            get { return Get<string>("Note"); }
            set { Set("Note", value); }
        }

        public ts_DataPersContract Contract
        {
            // Not cached: every read runs a query.
            get { return new ts_DataPersContract_C(Connection, ContractID).FirstOrDefault(); }
            // Assigning null sets ContractID to 0; otherwise the contract's VertragsNr is stored,
            // which is the number ContractID refers to.
            set { ContractID = value == null ? 0 : value.VertragsNr; }
        }

        /// <summary>The type of the bonus (from the cached bonus types).</summary>
        public Perso.ts_DataZulagen Bonus
        {
            // A ZulagenNr that is not in the cache gives null, and assigning null stores 0.
            get { return ts_evt.BasicCache.GetData_C<Perso.ts_DataZulagen_C>(ts_BasicData.patBonusTypes).FirstOrDefault(z => z.ZulagenNr == ZulagenNr); }
            set { ZulagenNr = value == null ? 0 : value.ZulagenNr; }
        }
    }
}
