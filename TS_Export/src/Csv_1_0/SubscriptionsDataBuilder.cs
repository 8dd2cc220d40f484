// SubscriptionsDataBuilder of CSV export 1.0: the same as the one of 1.1.
namespace Jalbeno.Export.Csv_1_0
{
    public class SubscriptionsDataBuilder : Csv_1_1.SubscriptionsDataBuilder
    {
    }
}
