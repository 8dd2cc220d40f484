// ProductionPartDataBuilder of CSV export 1.7: the same as the one of 1.9.
namespace Jalbeno.Export.Csv_1_7
{
    public class ProductionPartDataBuilder : Csv_1_9.ProductionPartDataBuilder
    {
    }
}
