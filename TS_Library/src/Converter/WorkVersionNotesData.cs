/*
 * Input for the notes export: the work version and the note resources rendered with it.
 */
using System.Collections.Generic;
using Jalbeno.DataClasses.Dispo;

namespace Jalbeno.Library.Converter
{
    public class WorkVersionNotesData
    {
        public ts_DataWorkVersion WorkVersion { get; set; }
        public IList<ts_DataNoteResource> Notes { get; set; }
    }
}
