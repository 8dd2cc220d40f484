/*
 * Severity of an export protocol entry: information, warning or error.
 */
namespace Jalbeno.Perso.Export
{
    public enum ProtocolEntryType
    {
        Information,

        Warning,

        Error
    }
}
