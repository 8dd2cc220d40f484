/*
 * Maps a row of wage types to an object whose unit is resolved from the cached currency list by
 * CurrencyId. The setters are internal, so only this assembly changes the values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.DataClasses.CashCommand
{
    /// <summary>One row of the table WageType: a wage type of the payroll, with its number and unit.</summary>
    public partial class ts_DataWageType : ts_DataClass
    {
        /// <summary>
        /// The record constructor reads indexes 0 to 3 in this column order.
        /// </summary>
        internal const string SelectSql = "SELECT t.WageTypeId, t.Number, t.Name, t.CurrencyId, t.LastModified, t.UserModified FROM WageType t";

        internal ts_DataWageType(TsDBA connection) : base(connection)
        {
        }

        internal ts_DataWageType(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            WageTypeId = Field<int>(record, 0);
            Number = Field<string>(record, 1);
            Name = Field<string>(record, 2);
            CurrencyId = Field<int?>(record, 3);
        }

        public override int Value
        {
            get { return WageTypeId; }
        }

        public int WageTypeId { get; internal set; }

        public string Number { get; internal set; }

        public string Name { get; internal set; }

        public int? CurrencyId { get; internal set; }

        /// <summary>The unit of the wage type; null when it has none.</summary>
        public ts_DataCurrency Unit
        {
            // Each read searches the cache. The result is null when CurrencyId is null or not
            // found there.
            get { return CurrencyId == null ? null : ts_evt.BasicCache.GetData_C<ts_DataCurrency_C>(ts_BasicData.Currency).FirstOrDefault(c => c.CurrencyId == CurrencyId.Value); }
        }

        public override string ToString()
        {
            // Trim removes the joining space when Number or Name is empty. For example, a null
            // Number and the Name "Bonus" give " Bonus", which is trimmed to "Bonus".
            return (Number + " " + Name).Trim();
        }
    }
}
