namespace C1.Win.C1FlexGrid
{
    /// <summary>
    /// Two page-break options; FitIntoArea is zero, so unset fields default to it.
    /// </summary>
    public enum PageBreaksEnum
    {
        FitIntoArea,
        OnColumn
    }
}
