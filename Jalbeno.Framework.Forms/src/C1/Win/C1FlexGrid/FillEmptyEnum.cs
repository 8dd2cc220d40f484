/*
 * Enumerates three fill choices; ExtendAll is zero, so the default.
 */
namespace C1.Win.C1FlexGrid
{
    public enum FillEmptyEnum
    {
        ExtendAll,
        None,
        ExtendLastCol
    }
}
