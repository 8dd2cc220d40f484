/*
 * Lists the three actions for a file: leave it, delete it or move it.
 */
using System.ComponentModel;
using Jalbeno.Core;

namespace Jalbeno.Kontakt.Import
{
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum FileAction
    {
        Nothing,
        DeleteFile,
        MoveFile
    }
}
