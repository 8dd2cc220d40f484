/*
 * Describes how cast entries (ts_DataBesetzung) become rows of casts.csv, each tying an activity,
 * a role and a person together with a sort position. InitializeFunctions pairs each column name
 * with a selector that reads from one record. GetMetaData declares the same columns with their
 * types and captions, and relates them to activities.csv, roles.csv and persons.csv. No identity
 * column is declared, unlike the builders that have an IdentityColumnName constant.
 */
using System;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses;
using Jalbeno.Framework.Csv.MetaData;
using Jalbeno.Export.Csv;
using System.Globalization;

namespace Jalbeno.Export.Csv_1_9
{
    public class CastDataBuilder : CsvDataBuilder<ts_DataBesetzung>, ICsvMetaDataProvider
    {
        public const string FileName = "casts.csv";

        protected override System.Tuple<string, Func<ts_DataBesetzung,object>>[] InitializeFunctions()
        {
            return new[]
			{
				new Tuple<string, Func<ts_DataBesetzung, object>>("ActivityId", data => data.AuffNr),
				new Tuple<string, Func<ts_DataBesetzung, object>>("RoleId", data => data.RolleId),
				new Tuple<string, Func<ts_DataBesetzung, object>>("PersId", data => data.PersNr),
                new Tuple<string, Func<ts_DataBesetzung, object>>("LastModifiedOn", data => data.LastModified.GetInvariantLongDate()),				
                new Tuple<string, Func<ts_DataBesetzung, object>>("LastModifiedBy", data => data.UserModified.GetUserName()),  
				new Tuple<string, Func<ts_DataBesetzung, object>>("Sort", data => data.CastOrderIndex),
			};
        }

        public Framework.Csv.MetaData.CsvFile GetMetaData(params CultureInfo[] cultures)
        {
            var csvFile = new CsvFile
            {
                Name = FileName,
                DisplayFormat = "[RoleId] [PersId]",
                LocalizedNames = ExportHelper.CreateLocalizedNamesForProperty<ts_DataBesetzung>(c => c.CastId, cultures),
                Columns = new CsvColumn[]
				{
					new CsvColumn { Name = "ActivityId", DataType = CsvDataType.Int, LocalizedNames = ExportHelper.CreateLocalizedNamesForProperty<ts_DataBesetzung>(c => c.AuffNr, cultures), Relations = new[] { new CsvRelation { CsvFile = "activities.csv", Column = "ActivityId" } } },
					new CsvColumn { Name = "RoleId", DataType = CsvDataType.Int, LocalizedNames = ExportHelper.CreateLocalizedNamesForProperty<ts_DataBesetzung>(c => c.RolleId, cultures), Relations = new[] { new CsvRelation { CsvFile = "roles.csv", Column = "RoleId" } } },
					new CsvColumn { Name = "PersId", DataType = CsvDataType.Int, LocalizedNames = ExportHelper.CreateLocalizedNamesForProperty<ts_DataBesetzung>(c => c.PersNr, cultures), Relations = new[] { new CsvRelation { CsvFile = "persons.csv", Column = "PersonId" } } },
					new CsvColumn { Name = "Sort", DataType = CsvDataType.Int, LocalizedNames = ExportHelper.CreateLocalizedNamesForProperty<ts_DataBesetzung>(c => c.CastOrderIndex, cultures) },
                    ExportHelper.CreateLastModifiedOnCsvColumn(cultures),
                    ExportHelper.CreateLastModifiedByCsvColumn(cultures)
                }
            };

            return csvFile;
        }
    }
}
