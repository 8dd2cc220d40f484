namespace C1.Win.C1FlexGrid
{
    /// <summary>
    /// Three row-height options; StretchToFit is zero and so the default.
    /// </summary>
    public enum RowHeightEnum
    {
        StretchToFit,
        LikeGrid,
        StretchToMax
    }
}
