using System.Data;

namespace Jalbeno.DataClasses.Global
{
    /// <summary>
    /// One row of the table Currency: a currency fees and orders can be agreed in, with its default rate,
    /// or a unit (hours, days) payments are counted in.
    /// </summary>
    public class ts_DataCurrency : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.CurrencyId, t.CurrencyName, t.CurrencyUnit, t.DefaultCurrencyRate, t.CurrencySymbol, t.LastModified, t.UserModified FROM Currency t";

        internal ts_DataCurrency(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            CurrencyId = Field<int>(record, 0);
            CurrencyName = Field<string>(record, 1);
            CurrencyUnit = Field<CurrencyUnit>(record, 2);
            DefaultCurrencyRate = Field<double>(record, 3);
            CurrencySymbol = Field<string>(record, 4);
        }

        public override int Value
        {
            get { return CurrencyId; }
        }

        public int CurrencyId { get; private set; }

        public string CurrencyName { get; private set; }

        public CurrencyUnit CurrencyUnit { get; private set; }

        public double DefaultCurrencyRate { get; private set; }

        public string CurrencySymbol { get; private set; }

        public override string ToString()
        {
            return CurrencyName;
        }
    }
}
