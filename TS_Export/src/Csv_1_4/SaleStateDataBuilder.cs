// SaleStateDataBuilder of CSV export 1.4: the same as the one of 1.6.
namespace Jalbeno.Export.Csv_1_4
{
    public class SaleStateDataBuilder : Csv_1_6.SaleStateDataBuilder
    {
    }
}
