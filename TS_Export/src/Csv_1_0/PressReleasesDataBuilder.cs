// PressReleasesDataBuilder of CSV export 1.0, taken over from the one of 1.9; CSV export 1.1, 1.2, 1.3, 1.4, 1.5, 1.6, 1.7, 1.8 use it too.
using System;
using System.Globalization;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Export.Csv;
using Jalbeno.Framework.Csv.MetaData;

namespace Jalbeno.Export.Csv_1_0
{
    public class PressReleasesDataBuilder : CsvDataBuilder<ts_DataPressetext>
    {
        /// <summary>
        /// File name the export writes these records under; a public constant, so it can be read
        /// without an instance.
        /// </summary>
        public const string FileName = "pressreleases.csv";

        /// <summary>
        /// Returns one pair per column: the column name and the function that reads its value from
        /// a record. Every text column passes through ConvertLineBreaks, while ActivityId takes
        /// AuffNr unchanged.
        /// </summary>
        protected override Tuple<string, Func<ts_DataPressetext, object>>[] InitializeFunctions()
        {
            // Text1 to Text7 read L10 to L70 in steps of ten, so Text3 reads L30 and Text7 reads
            // L70.
            return new[]
            {
                new Tuple<string, Func<ts_DataPressetext, object>>("ActivityId", data => data.AuffNr),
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

    }
}
