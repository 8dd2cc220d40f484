using System.Data;
using Jalbeno.DataClasses.Dispo;

namespace Jalbeno.DataClasses.CostManagement
{
    /// <summary>One row of the table CostType: a cost type of a category (budget, ...) and kind of costs.</summary>
    public class ts_DataCostTypes : ts_DataClass
    {
        internal const string SelectSql = "SELECT t.CostTypeId, t.Name, t.CostTypeCategory, t.KostenArt, t.LastModified, t.UserModified FROM CostType t";

        internal ts_DataCostTypes(TsDBA connection, IDataRecord record) : base(connection, record)
        {
            CostTypeId = Field<int>(record, 0);
            Name = Field<string>(record, 1);
            CostTypeCategory = Field<CostTypeCategories>(record, 2);
            KostenArt = Field<CostTyps>(record, 3);
        }

        public override int Value
        {
            get { return CostTypeId; }
        }

        public int CostTypeId { get; private set; }

        public string Name { get; private set; }

        public CostTypeCategories CostTypeCategory { get; private set; }

        public CostTyps KostenArt { get; private set; }

        public override string ToString()
        {
            return Name;
        }

        /// <summary>The categories of cost types.</summary>
        public enum CostTypeCategories
        {
            Budget = 1
        }
    }
}
