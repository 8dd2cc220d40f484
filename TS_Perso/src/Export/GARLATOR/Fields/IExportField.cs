/*
 * A named string value that makes up one field of an export record.
 */
namespace Jalbeno.Perso.Export.GARLATOR.Fields
{
    public interface IExportField
    {
        string Name { get; }

        string Value { get; }
    }
}
