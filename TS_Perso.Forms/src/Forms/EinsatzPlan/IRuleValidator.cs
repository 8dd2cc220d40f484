namespace Jalbeno.Perso.Forms.EinsatzPlan
{
    /// <summary>Checks the roster by a set of rules.</summary>
    public interface IRuleValidator
    {
    }
}
