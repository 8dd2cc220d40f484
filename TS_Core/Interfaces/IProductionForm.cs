namespace Jalbeno.Core.Interfaces
{
    /// <summary>The form that shows a production's pages (IProductionPage).</summary>
    public interface IProductionForm
    {
    }
}
