/*
 * An export record made of an ordered list of fields plus a method that produces its output text.
 */
using System.Collections.Generic;
using Jalbeno.Perso.Export.GARLATOR.Fields;

namespace Jalbeno.Perso.Export.GARLATOR.Records
{
    public interface IExportRecord
    {
        IList<IExportField> Fields { get; }

        /// <summary>
        /// Schreibt einen Datensatz.
        /// </summary>
        string GetExportOutput();
    }
}
