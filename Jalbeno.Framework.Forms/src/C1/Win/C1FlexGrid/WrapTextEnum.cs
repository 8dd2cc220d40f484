namespace C1.Win.C1FlexGrid
{
    /// <summary>
    /// Three wrapping options; Wrap is zero, so an unassigned value means Wrap.
    /// </summary>
    public enum WrapTextEnum
    {
        Wrap,
        NoWrap,
        LikeCell
    }
}
