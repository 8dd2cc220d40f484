// SaleStateDataBuilder of CSV export 1.3: the same as the one of 1.6.
namespace Jalbeno.Export.Csv_1_3
{
    public class SaleStateDataBuilder : Csv_1_6.SaleStateDataBuilder
    {
    }
}
