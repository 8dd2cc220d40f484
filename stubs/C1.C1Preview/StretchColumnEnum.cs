// Stand-in for C1.C1Preview.StretchColumnEnum (ComponentOne C1Preview, not served).
namespace C1.C1Preview
{
    public enum StretchColumnEnum
    {
        No = 0,
        Yes = 1,
        /// <summary>The column is widened only when the table would not fill its width otherwise.</summary>
        AdjustIfNeeded = 2
    }
}
