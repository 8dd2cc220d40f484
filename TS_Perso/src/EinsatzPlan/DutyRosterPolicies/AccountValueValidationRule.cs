/*
 * Checks one duty roster entry against a configured time account. Initialize stores the
 * configuration and looks up the account by its id in the basic cache. ValidateEntry then computes
 * the account's output for the entry and returns a failure with the configured message when the
 * configured comparison holds for that output. Initialize must run before ValidateEntry, because
 * ValidateEntry reads both fields that Initialize sets. An entry passes when the account lookup
 * gave null, when the entry is null, or when the account uses neither of the two handled formulas.
 */
using System;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Perso.DutyRosterPolicies;
using Jalbeno.Framework;
using Jalbeno.Framework.Annotations;
using Jalbeno.Perso.Rapport;

namespace Jalbeno.Perso.EinsatzPlan.DutyRosterPolicies
{
	/// <summary>
	/// A <see cref="IDutyRosterEntryValidationRule"/> that validates if the rule entrys time is within the value range of the specified account.
	/// </summary>
	public class AccountValueValidationRule : DutyRosterEntryValidationRuleBase
	{
		/// <inheritdoc />
		public override string Id
		{
			get { return ValidationRuleId; }
		}

		public const string ValidationRuleId = "Jalbeno.AccountValueValidationRule";

		private AccountValueValidationRuleConfiguration m_configurationData;
		private ts_DataZeitkonten m_account;

		/// <inheritdoc />
		public override string DisplayName
		{
			get { return Properties.Resources.AccountValueValidationRule_DisplayName; }
		}

		/// <inheritdoc />
		public override void Initialize(IDutyRosterManager dutyRosterManager, IDutyRosterEntryValidationRuleConfiguration configurationData = null)
		{
			Requires.NotNull(configurationData, "configurationData");

			// A configuration of any other type throws InvalidCastException at this cast.
			m_configurationData = (AccountValueValidationRuleConfiguration)configurationData;
			m_account = ts_evt.BasicCache.GetDataByPK<ts_DataZeitkonten>(ts_BasicData.Zeitkonten, m_configurationData.AccountId);
		}

		/// <inheritdoc />
		public override OperationResult ValidateEntry(IDataDienstplanEintrag dutyRosterEntry)
		{
			// A null account, for example an id with no match in the cache, leaves nothing to
			// check.
			if (m_account == null)
			{
				return OperationResult.Succeeded();
			}

			if (dutyRosterEntry == null)
			{
				return OperationResult.Succeeded();
			}

			double accountOutput;

			// Only these two formulas produce a value to compare; every other formula passes
			// without a check.
			switch (m_account.Formula)
			{
				case ts_DataZeitkonten.eFormula.ftTimeWithBonus:
					accountOutput = RapportFormelZulagenTaeglich.GetTimeBonus(dutyRosterEntry, m_account);
					break;
				case ts_DataZeitkonten.eFormula.ftTimeBetweenStartEndOfWork:
					// The `as` cast gives null when Settings holds some other type, and that null
					// is passed on.
					accountOutput = RapportFormelZulagenTaeglich.GetTimeBetweenStartEndOfwork(dutyRosterEntry, m_account.Settings as TimeBetweenStartEndOfworkSettings);
					break;
				default:
					return OperationResult.Succeeded();
			}

			// A true comparison marks the entry as a violation; false lets it pass.
			if (m_configurationData.PerformComparison(accountOutput) == false)
			{
				return OperationResult.Succeeded();
			}

			return OperationResult.Failed(m_configurationData.Message);
		}

		/// <inheritdoc />
		public override Type ConfigurationType
		{
			get { return typeof(AccountValueValidationRuleConfiguration); }
		}

		/// <inheritdoc />
		public override IDutyRosterEntryValidationRuleConfiguration GetNewConfigurationData()
		{
			return new AccountValueValidationRuleConfiguration();
		}
	}
}
