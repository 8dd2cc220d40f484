namespace Jalbeno.Framework.Forms.Controls
{
    /// <summary>What ProgressBarWithText writes over the bar: nothing, the percentage or CustomText.</summary>
    public enum ProgressBarDisplayText
    {
        None,
        Percentage,
        CustomText
    }
}
