/*
 * Produces the rows of pressreleases.csv from ts_DataPressetext records and describes the file.
 * InitializeFunctions gives ten values per record: the activity key first, then title, writer and
 * seven text lines. GetMetaData builds ten matching columns in the same order. The key column uses
 * ActivityDataBuilder's identity column name and relates to that builder's file, so each press
 * text can be traced to its activity.
 */
using System;
using System.Globalization;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Export.Csv;
using Jalbeno.Framework.Csv.MetaData;

namespace Jalbeno.Export.Csv_1_9
{
    /// <summary>Creates the records of pressreleases.csv, the press texts of the exported activities.</summary>
    public class PressReleasesDataBuilder : CsvDataBuilder<ts_DataPressetext>, ICsvMetaDataProvider
    {
        public const string FileName = "pressreleases.csv";

        protected override Tuple<string, Func<ts_DataPressetext, object>>[] InitializeFunctions()
        {
            // Text1 to Text7 read L10 to L70 in steps of ten; every text value passes through
            // ConvertLineBreaks, and AuffNr is written unchanged.
            return new[]
            {
                new Tuple<string, Func<ts_DataPressetext, object>>(ActivityDataBuilder.IdentityColumnName, data => data.AuffNr),
                new Tuple<string, Func<ts_DataPressetext, object>>("Title", data => data.Originaltitel.ConvertLineBreaks()),
                new Tuple<string, Func<ts_DataPressetext, object>>("Writer", data => data.Komponist.ConvertLineBreaks()),
                new Tuple<string, Func<ts_DataPressetext, object>>("Text1", data => data.L10.ConvertLineBreaks()),
                new Tuple<string, Func<ts_DataPressetext, object>>("Text2", data => data.L20.ConvertLineBreaks()),
                new Tuple<string, Func<ts_DataPressetext, object>>("Text3", data => data.L30.ConvertLineBreaks()),
                new Tuple<string, Func<ts_DataPressetext, object>>("Text4", data => data.L40.ConvertLineBreaks()),
                new Tuple<string, Func<ts_DataPressetext, object>>("Text5", data => data.L50.ConvertLineBreaks()),
                new Tuple<string, Func<ts_DataPressetext, object>>("Text6", data => data.L60.ConvertLineBreaks()),
                new Tuple<string, Func<ts_DataPressetext, object>>("Text7", data => data.L70.ConvertLineBreaks())
            };
        }

        public CsvFile GetMetaData(params CultureInfo[] cultures)
        {
            // The size 10 matches the ten pairs that InitializeFunctions returns. If a text column
            // is added there, it gets no metadata unless this size and the loop below grow too.
            var columns = new CsvColumn[10];
            columns[0] = new CsvColumn { Name = ActivityDataBuilder.IdentityColumnName, DataType = CsvDataType.Int, Relations = new[] { new CsvRelation { CsvFile = ActivityDataBuilder.FileName, Column = ActivityDataBuilder.IdentityColumnName } } };
            columns[1] = new CsvColumn { Name = "Title", DataType = CsvDataType.String, LocalizedNames = ExportHelper.CreateLocalizedNamesForProperty<ts_DataPressetext>(a => a.Originaltitel, cultures) };
            columns[2] = new CsvColumn { Name = "Writer", DataType = CsvDataType.String, LocalizedNames = ExportHelper.CreateLocalizedNamesForProperty<ts_DataPressetext>(a => a.Komponist, cultures) };
            // Fills slots 3 to 9 with Text1 to Text7, naming each by i - 2: i = 3 gives Text1 and
            // i = 9 gives Text7. These columns get no localized names.
            for (int i = 3; i < columns.Length; i++)
                columns[i] = new CsvColumn { Name = "Text" + (i - 2), DataType = CsvDataType.String };
            // DisplayFormat holds the Title column name; the file label comes from the type
            // ts_DataPressetext itself.
            return new CsvFile
            {
                Name = FileName,
                DisplayFormat = "Title",
                LocalizedNames = ExportHelper.CreateLocalizedNamesForType(typeof(ts_DataPressetext), cultures),
                Columns = columns
            };
        }
    }
}
