// RoleCategoryDataBuilder of CSV export 1.5: the same as the one of 1.9.
namespace Jalbeno.Export.Csv_1_5
{
    public class RoleCategoryDataBuilder : Csv_1_9.RoleCategoryDataBuilder
    {
    }
}
