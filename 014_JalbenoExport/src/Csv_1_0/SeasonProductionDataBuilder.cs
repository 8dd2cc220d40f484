// SeasonProductionDataBuilder of CSV export 1.0, taken over from the one of 1.1.
using System;
using Kent.Boogaart.KBCsv;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Export.Csv;

namespace Jalbeno.Export.Csv_1_0
{
    public class SeasonProductionDataBuilder : CsvDataBuilder<ts_DataStueckeSpielzeit>
    {
        protected override Tuple<string, Func<ts_DataStueckeSpielzeit, object>>[] InitializeFunctions()
        {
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
