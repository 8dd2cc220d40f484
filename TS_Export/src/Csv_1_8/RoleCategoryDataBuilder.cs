// RoleCategoryDataBuilder of CSV export 1.8: the same as the one of 1.9.
namespace Jalbeno.Export.Csv_1_8
{
    public class RoleCategoryDataBuilder : Csv_1_9.RoleCategoryDataBuilder
    {
    }
}
