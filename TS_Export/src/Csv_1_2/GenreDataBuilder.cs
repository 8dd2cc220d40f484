// GenreDataBuilder of CSV export 1.2: the same as the one of 1.0.
namespace Jalbeno.Export.Csv_1_2
{
    public class GenreDataBuilder : Csv_1_0.GenreDataBuilder
    {
    }
}
