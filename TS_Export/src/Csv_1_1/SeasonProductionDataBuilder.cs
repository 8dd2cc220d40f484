/*
 * Describes the CSV columns exported for season-production records as a list of column names, each
 * paired with a function that reads that column's value from one record.
 */
using System;
using Kent.Boogaart.KBCsv;

using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Export.Csv;

namespace Jalbeno.Export.Csv_1_1
{
    public class SeasonProductionDataBuilder : CsvDataBuilder<ts_DataStueckeSpielzeit>
    {
        protected override Tuple<string, Func<ts_DataStueckeSpielzeit, object>>[] InitializeFunctions()
        {
            // The two id columns pass the record's values through unchanged, while the last two
            // columns turn the modification timestamp and user into text through ExportHelper.
            return new Tuple<string, Func<ts_DataStueckeSpielzeit, object>>[] 
            { 
                new Tuple<string, Func<ts_DataStueckeSpielzeit, object>>("SeasonId", data => data.SeasonId),                    
                new Tuple<string, Func<ts_DataStueckeSpielzeit, object>>("ProductionId", data => data.ProductionId),
                new Tuple<string, Func<ts_DataStueckeSpielzeit, object>>("LastModifiedOn", production => ExportHelper.GetInvariantLongDate(production.LastModified)), 
                new Tuple<string, Func<ts_DataStueckeSpielzeit, object>>("LastModifiedBy", production => ExportHelper.GetUserName(production.UserModified))
            };
        }
    }
}
