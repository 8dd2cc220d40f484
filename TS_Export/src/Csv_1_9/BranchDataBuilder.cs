using Jalbeno.DataClasses.Dispo;

namespace Jalbeno.Export.Csv_1_9
{
    /// <summary>Creates the records of branches.csv, the branches (Sparten) of the organisation.</summary>
    public class BranchDataBuilder : KeyedDataBuilder<ts_DataSparte>
    {
        public const string FileName = "branches.csv";

        public const string IdentityColumnName = "BranchId";

        public BranchDataBuilder() : base(FileName, "Name", typeof(ts_DataSparte_C), IdentityColumnName, data => data.SparteID)
        {
            AddText("Name", a => a.Name);
        }
    }
}
