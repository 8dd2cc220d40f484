/*
 * Levels of progress reporting detail: none, standard or verbose.
 */
namespace Jalbeno.Perso.Export
{
    public enum ReportProgressLevel
    {
        None,

        Standard,

        Verbose
    }
}
