using System;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>What a creator did for a work (flags).</summary>
    [Flags]
    public enum WorkCreatorJob
    {
        None = 0,
        Composer = 1,
        Librettist = 2,
        Arranger = 4,
        Translator = 8
    }
}
