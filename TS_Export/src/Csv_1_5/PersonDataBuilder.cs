// PersonDataBuilder of CSV export 1.5: the same as the one of 1.1.
namespace Jalbeno.Export.Csv_1_5
{
    public class PersonDataBuilder : Csv_1_1.PersonDataBuilder
    {
    }
}
