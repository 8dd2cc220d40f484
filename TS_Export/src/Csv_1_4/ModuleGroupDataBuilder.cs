// ModuleGroupDataBuilder of CSV export 1.4: the same as the one of 1.3.
namespace Jalbeno.Export.Csv_1_4
{
    public class ModuleGroupDataBuilder : Csv_1_3.ModuleGroupDataBuilder
    {
    }
}
