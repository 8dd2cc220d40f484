namespace Jalbeno.Perso.EinsatzPlan.Summe
{
    /// <summary>
    /// Description of IFormulaSelection.
    /// </summary>
    public interface IFormulaSelection
    {
        /// <summary>
        /// Whether this formula is selected.
        /// </summary>
        bool Checked { get; set; }
    }
}
