using System.Windows.Forms;

namespace Jalbeno.Perso.Forms.EinsatzPlan.DutyRosterPolicies
{
    /// <summary>The dialog editing a validation rule's configuration.</summary>
    public interface IValidationRuleConfigurationEditorDialog
    {
        DialogResult ShowDialog();
    }
}
