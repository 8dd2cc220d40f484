// SeasonDataBuilder of CSV export 1.3: the same as the one of 1.4.
namespace Jalbeno.Export.Csv_1_3
{
    public class SeasonDataBuilder : Csv_1_4.SeasonDataBuilder
    {
    }
}
