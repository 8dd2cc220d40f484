namespace Jalbeno.Core.Wpf.Dashboard
{
    /// <summary>A page of the start page (dashboard). Its members come with the parts that show pages.</summary>
    public interface IDashboardView
    {
    }
}
