// ModuleGroupDataBuilder of CSV export 1.8: the same as the one of 1.6.
namespace Jalbeno.Export.Csv_1_8
{
    public class ModuleGroupDataBuilder : Csv_1_6.ModuleGroupDataBuilder
    {
    }
}
