using System;
using Jalbeno.Framework;

namespace Jalbeno.DataClasses.Perso.DutyRosterPolicies
{
    /// <summary>A rule a duty roster entry is checked against when it is entered (registered under its Id).</summary>
    public interface IDutyRosterEntryValidationRule
    {
        string Id { get; }

        string DisplayName { get; }

        /// <summary>The type of the rule's configuration; null when it has none.</summary>
        Type ConfigurationType { get; }

        IDutyRosterEntryValidationRuleConfiguration GetNewConfigurationData();

        /// <summary>Prepares the rule for the roster with its configuration.</summary>
        void Initialize(IDutyRosterManager dutyRosterManager, IDutyRosterEntryValidationRuleConfiguration configurationData = null);

        /// <summary>Checks the entry; a failed result carries the message for the user.</summary>
        OperationResult ValidateEntry(IDataDienstplanEintrag dutyRosterEntry);
    }
}
