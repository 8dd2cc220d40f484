namespace Jalbeno.DataClasses.Perso.DutyRosterPolicies
{
    /// <summary>The editor of a validation rule's configuration (registered under the rule's Id).</summary>
    public interface IValidationRuleConfigurationEditor
    {
    }
}
