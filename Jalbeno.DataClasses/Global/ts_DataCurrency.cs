using System.Data;

namespace Jalbeno.DataClasses.Global
{
    /// <summary>One row of the table Currency: a currency with the unit its rates refer to and its default rate.</summary>
    public class ts_DataCurrency : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.CurrencyId, t.CurrencyName, t.Unit, t.DefaultCurrencyRate, t.LastModified, t.UserModified FROM Currency t";

        internal ts_DataCurrency(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            CurrencyId = Field<int>(record, 0);
            CurrencyName = Field<string>(record, 1);
            Unit = Field<CurrencyUnit>(record, 2);
            DefaultCurrencyRate = Field<double>(record, 3);
        }

        public override int Value
        {
            get { return CurrencyId; }
        }

        public int CurrencyId { get; private set; }

        public string CurrencyName { get; private set; }

        public CurrencyUnit Unit { get; private set; }

        public double DefaultCurrencyRate { get; private set; }

        public override string ToString()
        {
            return CurrencyName;
        }
    }
}
