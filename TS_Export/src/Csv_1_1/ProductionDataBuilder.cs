// ProductionDataBuilder of CSV export 1.1: the same as the one of 1.0.
namespace Jalbeno.Export.Csv_1_1
{
    public class ProductionDataBuilder : Csv_1_0.ProductionDataBuilder
    {
    }
}
