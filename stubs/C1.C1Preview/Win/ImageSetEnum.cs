// Stand-in for C1.Win.C1Preview (ComponentOne, not served): the image set of the toolbars (no images here).
namespace C1.Win.C1Preview
{
    public enum ImageSetEnum
    {
        Classic,
        Standard,
        XP,
        Vista,
        Office2007
    }
}
