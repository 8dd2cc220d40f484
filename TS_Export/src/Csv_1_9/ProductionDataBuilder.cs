/*
 * Declares productions.csv in one place. The constructor passes the file name, "Title", the
 * collection type ts_DataStueck_C and the ProductionId key read from SNr to KeyedDataBuilder, then
 * registers each remaining column with its name, data type, value function and property.
 */
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Export.Csv;
using Jalbeno.Framework.Csv.MetaData;

namespace Jalbeno.Export.Csv_1_9
{
    /// <summary>Creates the records of productions.csv, the productions of the seasons overlapping the export period.</summary>
    public class ProductionDataBuilder : KeyedDataBuilder<ts_DataStueck>
    {
        public const string FileName = "productions.csv";

        public const string IdentityColumnName = "ProductionId";

        public ProductionDataBuilder() : base(FileName, "Title", typeof(ts_DataStueck_C), IdentityColumnName, data => data.SNr)
        {
            AddText("Title", a => a.Originaltitel);
            AddText("Writer", a => a.Komponist);
            AddText("Description", a => a.Description);
            Add("Language", CsvDataType.String, data => data.Language, a => a.Language);
            // A null Genre writes an empty string, otherwise TypID; this column relates to
            // GenreDataBuilder's key column.
            Add(GenreDataBuilder.IdentityColumnName, CsvDataType.Int, data => data.Genre == null ? (object)string.Empty : data.Genre.TypID, a => a.Genre,
                new CsvRelation { CsvFile = GenreDataBuilder.FileName, Column = GenreDataBuilder.IdentityColumnName });
            Add("PublishInWeb", CsvDataType.Boolean, data => data.WebPublish.ConvertBoolToString(), a => a.WebPublish);
        }
    }
}
