// GenreDataBuilder of CSV export 1.7: the same as the one of 1.5.
namespace Jalbeno.Export.Csv_1_7
{
    public class GenreDataBuilder : Csv_1_5.GenreDataBuilder
    {
    }
}
