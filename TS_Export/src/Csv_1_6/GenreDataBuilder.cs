// GenreDataBuilder of CSV export 1.6: the same as the one of 1.5.
namespace Jalbeno.Export.Csv_1_6
{
    public class GenreDataBuilder : Csv_1_5.GenreDataBuilder
    {
    }
}
