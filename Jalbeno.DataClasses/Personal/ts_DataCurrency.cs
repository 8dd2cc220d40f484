using System.Data;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>One row of the table Currency: a foreign currency fees can be agreed in.</summary>
    public partial class ts_DataCurrency : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.CurrencyId, t.CurrencyName, t.CurrencySymbol, t.CurrencyUnit, t.LastModified, t.UserModified FROM Currency t";

        internal ts_DataCurrency(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            CurrencyId = Field<int>(record, 0);
            CurrencyName = Field<string>(record, 1);
            CurrencySymbol = Field<string>(record, 2);
            CurrencyUnit = Field<CurrencyUnit>(record, 3);
        }

        public string CurrencySymbol { get; private set; }

        /// <summary>Whether this is the home currency or a foreign one.</summary>
        public CurrencyUnit CurrencyUnit { get; private set; }

        public override int Value
        {
            get { return CurrencyId; }
        }

        public int CurrencyId { get; private set; }

        public string CurrencyName { get; private set; }
    }
}
