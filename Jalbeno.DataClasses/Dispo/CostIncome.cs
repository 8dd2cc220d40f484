namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>Whether a cost type counts as a cost or as an income in the budget.</summary>
    public enum CostIncome
    {
        Cost = 0,
        Income = 1
    }
}
