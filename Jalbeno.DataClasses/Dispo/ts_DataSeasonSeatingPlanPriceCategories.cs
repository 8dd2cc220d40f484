using System.Data;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>One row of the table SeasonSeatingPlanPriceCategory: the most income of a performance of a season with a seating plan and a price category.</summary>
    public class ts_DataSeasonSeatingPlanPriceCategories : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.Id, t.SeasonId, t.SeatingPlanId, t.PreisNr, t.IncomeMax, t.LastModified, t.UserModified FROM SeasonSeatingPlanPriceCategory t";

        internal ts_DataSeasonSeatingPlanPriceCategories(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            Id = Field<int>(record, 0);
            SeasonId = Field<int>(record, 1);
            SeatingPlanId = Field<int>(record, 2);
            PreisNr = Field<int>(record, 3);
            IncomeMax = Field<double?>(record, 4);
        }

        public override int Value
        {
            get { return Id; }
        }

        public int Id { get; private set; }

        public int SeasonId { get; private set; }

        public int SeatingPlanId { get; private set; }

        public int PreisNr { get; private set; }

        public double? IncomeMax { get; private set; }
    }
}
