// PersonDataBuilder of CSV export 1.7: the same as the one of 1.1.
namespace Jalbeno.Export.Csv_1_7
{
    public class PersonDataBuilder : Csv_1_1.PersonDataBuilder
    {
    }
}
