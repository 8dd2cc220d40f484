// PriceGroupsDataBuilder of CSV export 1.8: the same as the one of 1.5.
namespace Jalbeno.Export.Csv_1_8
{
    public class PriceGroupsDataBuilder : Csv_1_5.PriceGroupsDataBuilder
    {
    }
}
