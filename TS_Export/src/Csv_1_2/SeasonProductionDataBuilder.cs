// SeasonProductionDataBuilder of CSV export 1.2: the same as the one of 1.3.
namespace Jalbeno.Export.Csv_1_2
{
    public class SeasonProductionDataBuilder : Csv_1_3.SeasonProductionDataBuilder
    {
    }
}
