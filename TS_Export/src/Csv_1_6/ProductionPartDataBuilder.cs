// ProductionPartDataBuilder of CSV export 1.6: the same as the one of 1.4.
namespace Jalbeno.Export.Csv_1_6
{
    public class ProductionPartDataBuilder : Csv_1_4.ProductionPartDataBuilder
    {
    }
}
