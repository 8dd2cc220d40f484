using System;
using System.Data;
using Jalbeno.Framework.Tools;

namespace Jalbeno.DataClasses
{
    /// <summary>One row of the table Taxes: a sales tax rate (percent), valid from ValidFrom to ValidTo (open when NULL).</summary>
    public class ts_DataTaxes : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.TaxId, t.Name, t.SalesTaxValue, t.ValidFrom, t.ValidTo, t.LastModified, t.UserModified FROM Taxes t";

        internal ts_DataTaxes(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            TaxId = Field<int>(record, 0);
            Name = Field<string>(record, 1);
            SalesTaxValue = Field<double>(record, 2);
            ValidPeriod = new Zeitraum(Field<DateTime?>(record, 3), Field<DateTime?>(record, 4));
        }

        public override int Value
        {
            get { return TaxId; }
        }

        public int TaxId { get; private set; }

        public string Name { get; private set; }

        /// <summary>The rate in percent.</summary>
        public double SalesTaxValue { get; private set; }

        public Zeitraum ValidPeriod { get; private set; }

        public override string ToString()
        {
            return Name;
        }

        /// <summary>The kinds of sales tax (the SalesTaxType of the table SalesTax).</summary>
        public enum TaxType
        {
            /// <summary>The full rate.</summary>
            MwSt = 1,

            /// <summary>The reduced rate.</summary>
            VatRduced = 2,

            /// <summary>The rate on artists' fees (productions).</summary>
            Productions = 3
        }
    }
}
