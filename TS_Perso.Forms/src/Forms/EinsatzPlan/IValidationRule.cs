namespace Jalbeno.Perso.Forms.EinsatzPlan
{
    /// <summary>A rule the roster is checked by.</summary>
    public interface IValidationRule
    {
    }
}
