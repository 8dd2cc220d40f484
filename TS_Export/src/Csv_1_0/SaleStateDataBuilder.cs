// SaleStateDataBuilder of CSV export 1.0: the same as the one of 1.6.
namespace Jalbeno.Export.Csv_1_0
{
    public class SaleStateDataBuilder : Csv_1_6.SaleStateDataBuilder
    {
    }
}
