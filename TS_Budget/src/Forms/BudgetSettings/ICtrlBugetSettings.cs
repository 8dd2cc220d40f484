/*
 * Contract for settings controls that expose an untyped data grid data source.
 */
namespace Jalbeno.Budget.Forms.BudgetSettings
{
    internal interface ICtrlBugetSettings
    {
        object DataGridDataSource { get; set; }
    }
}
