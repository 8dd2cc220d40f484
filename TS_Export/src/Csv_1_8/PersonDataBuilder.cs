// PersonDataBuilder of CSV export 1.8: the same as the one of 1.1.
namespace Jalbeno.Export.Csv_1_8
{
    public class PersonDataBuilder : Csv_1_1.PersonDataBuilder
    {
    }
}
