using System.Data;

namespace Jalbeno.DataClasses.CostManagement
{
    /// <summary>
    /// One row of the table CostType: a cost type of a category; IsCostUnitRequired says whether bookings
    /// of the type need a cost unit (true), must have none (false) or may have one (NULL).
    /// </summary>
    public class ts_DataCostTypes : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.CostTypeId, t.Name, t.CostTypeCategory, t.IsCostUnitRequired, t.LastModified, t.UserModified FROM CostType t";

        /// <summary>The categories of cost types.</summary>
        public enum CostTypeCategories
        {
            A_KOSTENART = 0,
            Material = 1
        }

        internal ts_DataCostTypes(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            CostTypeId = Field<int>(record, 0);
            Name = Field<string>(record, 1);
            CostTypeCategory = Field<CostTypeCategories>(record, 2);
            IsCostUnitRequired = Field<bool?>(record, 3);
        }

        public override int Value
        {
            get { return CostTypeId; }
        }

        public int CostTypeId { get; private set; }

        public string Name { get; private set; }

        public CostTypeCategories CostTypeCategory { get; private set; }

        public bool? IsCostUnitRequired { get; private set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
