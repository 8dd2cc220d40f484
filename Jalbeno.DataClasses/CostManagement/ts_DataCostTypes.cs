using System.Data;
using Jalbeno.DataClasses.Dispo;

namespace Jalbeno.DataClasses.CostManagement
{
    /// <summary>
    /// One row of the table CostType: a cost type of a category (budget, material, ...) and kind of costs;
    /// IsCostUnitRequired says whether bookings of the type need a cost unit (true), must have none
    /// (false) or may have one (NULL).
    /// </summary>
    public class ts_DataCostTypes : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.CostTypeId, t.Name, t.CostTypeCategory, t.KostenArt, t.IsCostUnitRequired, t.ProPerformance, t.CostOrIncome, t.LastModified, t.UserModified FROM CostType t";

        internal ts_DataCostTypes(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            CostTypeId = Field<int>(record, 0);
            Name = Field<string>(record, 1);
            CostTypeCategory = Field<CostTypeCategories>(record, 2);
            KostenArt = Field<CostTyps>(record, 3);
            IsCostUnitRequired = Field<bool?>(record, 4);
            ProPerformance = Field<CostsPer>(record, 5);
            CostOrIncome = Field<CostIncome>(record, 6);
        }

        public override int Value
        {
            get { return CostTypeId; }
        }

        public int CostTypeId { get; private set; }

        public string Name { get; private set; }

        public CostTypeCategories CostTypeCategory { get; private set; }

        public CostTyps KostenArt { get; private set; }

        public bool? IsCostUnitRequired { get; private set; }

        /// <summary>What an amount of the type is planned for in the budget.</summary>
        public CostsPer ProPerformance { get; private set; }

        public CostIncome CostOrIncome { get; private set; }

        public override string ToString()
        {
            return Name;
        }

        /// <summary>The categories of cost types.</summary>
        public enum CostTypeCategories
        {
            A_KOSTENART = 0,
            /// <summary>The costs of staff, paid by contracts.</summary>
            Budget = 1,
            Material = 2,
            // The categories part 005 budgets by.
            /// <summary>The costs of productions.</summary>
            Produktion = 3,
            /// <summary>The costs of the activities, paid by orders.</summary>
            DispoActivities = 4,
            Manpower = Budget
        }
    }
}
