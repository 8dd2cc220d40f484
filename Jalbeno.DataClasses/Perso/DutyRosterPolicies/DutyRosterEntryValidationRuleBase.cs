/*
 * Abstract base for duty roster entry validation rules. It implements
 * IDutyRosterEntryValidationRule only by declaring every member abstract, so a subclass supplies
 * its Id, display name, configuration type and new configuration data, Initialize with the roster
 * manager and an optional configuration, and the check of one entry.
 */
using System;
using Jalbeno.Framework;

namespace Jalbeno.DataClasses.Perso.DutyRosterPolicies
{
    /// <summary>The base of the duty roster validation rules.</summary>
    public abstract class DutyRosterEntryValidationRuleBase : IDutyRosterEntryValidationRule
    {
        public abstract string Id { get; }

        public abstract string DisplayName { get; }

        public abstract Type ConfigurationType { get; }

        public abstract IDutyRosterEntryValidationRuleConfiguration GetNewConfigurationData();

        public abstract void Initialize(IDutyRosterManager dutyRosterManager, IDutyRosterEntryValidationRuleConfiguration configurationData = null);

        public abstract OperationResult ValidateEntry(IDataDienstplanEintrag dutyRosterEntry);
    }
}
