// SeasonDataBuilder of CSV export 1.2: the same as the one of 1.4.
namespace Jalbeno.Export.Csv_1_2
{
    public class SeasonDataBuilder : Csv_1_4.SeasonDataBuilder
    {
    }
}
