namespace Jalbeno.DataClasses.Perso.DutyRosterPolicies
{
    /// <summary>The editor of a validation rule's configuration (registered under the rule's Id).</summary>
    public interface IValidationRuleConfigurationEditor
    {
        /// <summary>The editor's control (a Windows Forms control).</summary>
        object Control { get; }

        /// <summary>Shows the configuration for editing.</summary>
        void Initialize(object configuration);

        /// <summary>Whether the edited configuration is complete and valid, with the reason when not.</summary>
        Jalbeno.Framework.OperationResult ValidateChanges();

        /// <summary>The edited configuration.</summary>
        object SaveChanges();
    }
}
