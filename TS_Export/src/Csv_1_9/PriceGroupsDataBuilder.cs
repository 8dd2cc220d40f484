using Jalbeno.DataClasses.Dispo;

namespace Jalbeno.Export.Csv_1_9
{
    /// <summary>Creates the records of pricegroups.csv, the price groups valid in the export period.</summary>
    public class PriceGroupsDataBuilder : KeyedDataBuilder<ts_DataPreise>
    {
        public const string FileName = "pricegroups.csv";

        public const string IdentityColumnName = "PriceGroupId";

        public PriceGroupsDataBuilder() : base(FileName, "Name", typeof(ts_DataPreise_C), IdentityColumnName, data => data.PreisNr)
        {
            AddText("ShortName", a => a.ShortName);
            AddText("Name", a => a.Name);
        }
    }
}
