using System.Data;
using Jalbeno.DataClasses.CashCommand;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>One row of the table Currency: a foreign currency fees can be agreed in, or a unit (hours, days) payments are counted in.</summary>
    public class ts_DataCurrency : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.CurrencyId, t.CurrencyName, t.CurrencyUnit, t.LastModified, t.UserModified FROM Currency t";

        internal ts_DataCurrency(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            CurrencyId = Field<int>(record, 0);
            CurrencyName = Field<string>(record, 1);
            CurrencyUnit = Field<CurrencyUnit>(record, 2);
        }

        public override int Value
        {
            get { return CurrencyId; }
        }

        public int CurrencyId { get; private set; }

        public string CurrencyName { get; private set; }

        public CurrencyUnit CurrencyUnit { get; private set; }

        public override string ToString()
        {
            return CurrencyName;
        }
    }
}
