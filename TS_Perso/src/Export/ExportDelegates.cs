/*
 * Callback signatures for export errors, progress text with a percentage, and added protocol
 * entries.
 */
namespace Jalbeno.Perso.Export
{
    public delegate void ExportErrorEventHandler(string error);

    public delegate void ExportProgressEventHandler(string text, int percent);

    public delegate void ExportProtocolEntryAddedEventHandler(ProtocolEntryType type, string text);
}
