using System;
using System.Data;

namespace Jalbeno.DataClasses
{
    /// <summary>One row of the table CostUnit: a cost unit, bookable from BookableFrom to BookableTo (open when NULL), possibly of a production.</summary>
    public partial class ts_DataCostUnit : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.CostUnitId, t.Number, t.Description, t.ProductionId, t.BookableFrom, t.BookableTo, t.LastModified, t.UserModified FROM CostUnit t";

        internal ts_DataCostUnit(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            CostUnitId = Field<int>(record, 0);
            Number = Field<string>(record, 1);
            Description = Field<string>(record, 2);
            ProductionId = Field<int?>(record, 3);
            BookableFrom = Field<DateTime?>(record, 4);
            BookableTo = Field<DateTime?>(record, 5);
        }

        public override int Value
        {
            get { return CostUnitId; }
        }

        public int CostUnitId { get; private set; }

        public string Number { get; private set; }

        public string Description { get; private set; }

        public int? ProductionId { get; private set; }

        public DateTime? BookableFrom { get; private set; }

        public DateTime? BookableTo { get; private set; }

        /// <summary>"N" gives the number, "D" the description, any other format both ("number description").</summary>
        public string ToString(string format, IFormatProvider formatProvider)
        {
            switch (format)
            {
                case "N":
                    return Number;
                case "D":
                    return Description;
                default:
                    return (Number + " " + Description).Trim();
            }
        }

        /// <summary>The period the cost unit is bookable in (open ends unbounded).</summary>
        public Jalbeno.Framework.Tools.Zeitraum BookablePeriod
        {
            get { return new Jalbeno.Framework.Tools.Zeitraum(BookableFrom, BookableTo); }
        }

        public override string ToString()
        {
            return ToString(null, null);
        }
    }
}
