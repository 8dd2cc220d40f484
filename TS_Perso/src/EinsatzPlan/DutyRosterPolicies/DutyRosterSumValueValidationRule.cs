/*
 * Checks an entry by rebuilding a running sum from the stored value of the row's configured sum.
 * If the entry's date lies inside the sum's period, it walks back from the period end and removes
 * the contributions of later entries. Otherwise it walks forward from the day after the period and
 * adds each entry's contribution up to the entry. Each entry contributes 1 or 0 through
 * CalculateSumValue. The rule fails with the configured message, formatted with the rebuilt sum,
 * when the comparison holds. Initialize must run first, since it supplies the manager and
 * configuration.
 */
using System;
using JetBrains.Annotations;

using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Perso.DutyRosterPolicies;
using Jalbeno.Framework;
using Jalbeno.Framework.Annotations;

using CanBeNullAttribute = Jalbeno.Framework.Annotations.CanBeNullAttribute;

namespace Jalbeno.Perso.EinsatzPlan.DutyRosterPolicies
{
	/// <summary>
	/// A <see cref="IDutyRosterEntryValidationRule"/> that validates if a sum in a <see cref="IDutyRosterRow"/> is less or equal than the sum's threshold.
	/// </summary>
	public class DutyRosterSumValueValidationRule : DutyRosterEntryValidationRuleBase
	{
		/// <inheritdoc />
		public override string Id
		{
			get { return ValidationRuleId; }
		}

		public const string ValidationRuleId = "Jalbeno.DutyRosterSumValueValidationRule";

		private IDutyRosterManager m_dutyRosterManager;
		private DutyRosterSumValueValidationRuleConfiguration m_configurationData;

		/// <inheritdoc />
		public override string DisplayName
		{
			get { return Properties.Resources.DutyRosterSumValueValidationRule_DisplayName; }
		}

		/// <inheritdoc />
		public override void Initialize(IDutyRosterManager dutyRosterManager, IDutyRosterEntryValidationRuleConfiguration configurationData = null)
		{
			m_dutyRosterManager = dutyRosterManager;
			m_configurationData = (DutyRosterSumValueValidationRuleConfiguration)configurationData;

			// The `|=` adds the flag and keeps any sums already requested on the manager.
			dutyRosterManager.EnsuredLoadedSums |= eSum.Overtime125;
		}

		/// <inheritdoc />
		public override OperationResult ValidateEntry(
			[CanBeNull] IDataDienstplanEintrag dutyRosterEntry
			)
		{
			// A ValidatingSum left at its default value means no sum is configured, so nothing is
			// checked.
			if ((dutyRosterEntry == null) ||
				(dutyRosterEntry.HasArbeitszeit() == false) ||
				(m_configurationData.ValidatingSum == default(eSum)))
			{
				return OperationResult.Succeeded();
			}

			double fullSumValue;
			// Work hours part
			IDutyRosterRow dutyRosterRow = m_dutyRosterManager.GetDutyRosterRow(dutyRosterEntry.Vertrag);
			var validatingSumItem = dutyRosterRow.GetSum(m_configurationData.ValidatingSum);
			var sumPeriod = validatingSumItem.Period;

			// Ist der Uebertrag noch in diesem Monat?
			if (sumPeriod.ContainsDate(dutyRosterEntry.Datum, false))
			{
				//  Wenn der Wert des Uebertrags nicht die Bedingung erfuellt, braucht es nicht mehr geprueft zu werden.
				if (m_configurationData.PerformComparison(validatingSumItem.Sum) == false)
				{
					return OperationResult.Succeeded();
				}

				// The backwards walk starts at the period's last day.
				int sumPeriodEndIndex = dutyRosterRow.GetIndexOfDate(sumPeriod.End);
				int validatingEntryIndex = dutyRosterRow.GetIndexOfDate(dutyRosterEntry.Datum);
				
				fullSumValue = validatingSumItem.Sum;
				double previousValue = 0;

				// Worked example: stored sum 5, period end at index 10, entry at index 8,
				// contributions 1, 0, 1 for indices 10, 9, 8. The pass at i=10 gives 5−0=5 with
				// previous=1; i=9 gives 5−1=4 with previous=0; i=8 gives 4−0=4 with previous=1.
				// The result 4 still includes the entry's own contribution.
				for (int i = sumPeriodEndIndex; i >= validatingEntryIndex; i--)
				{
					IDataDienstplanEintrag currentEntry = dutyRosterRow[i];
					// Subtracting before computing delays each removal by one step, so the value
					// computed last, the validated entry's own, is never removed and stays in
					// previousValue for the check below.
					fullSumValue -= previousValue;
					previousValue = CalculateSumValue(currentEntry);
				}
				
				// Only validate and cancel if there was an entry.
				if (previousValue == default(double) || m_configurationData.PerformComparison(fullSumValue) == false)
				{
					return OperationResult.Succeeded();
				}
			}
			else
			{
				// Here the walk adds contributions starting at the day after the period end. If
				// the entry's index is below that start index, the loop does not run, currentValue
				// stays 0, and the entry passes.
				fullSumValue = validatingSumItem.Sum;

				int sumMonthBeginIndex = dutyRosterRow.GetIndexOfDate(sumPeriod.End.AddDays(1));
				int validatingEntryIndex = dutyRosterRow.GetIndexOfDate(dutyRosterEntry.Datum);

				double currentValue = 0;

				// Example: stored sum 5, and entries from the start index through the entry
				// contribute 1, 0, 1, which gives 7. currentValue ends as the validated entry's
				// own contribution.
				for (int i = sumMonthBeginIndex; i <= validatingEntryIndex; i++)
				{
					IDataDienstplanEintrag currentEntry = dutyRosterRow[i];
					currentValue = CalculateSumValue(currentEntry);
					fullSumValue += currentValue;
				}
				
				// Only validate and cancel if there was an entry.
				if (currentValue == default(double) || m_configurationData.PerformComparison(fullSumValue) == false)
				{
					return OperationResult.Succeeded();
				}
			}

			// A "{0}" placeholder in the message receives the rebuilt sum, and a null message
			// gives an empty text.
			return OperationResult.Failed(string.Format(m_configurationData.Message ?? string.Empty, fullSumValue));
		}

		/// <inheritdoc />
		public override Type ConfigurationType
		{
			get { return typeof(DutyRosterSumValueValidationRuleConfiguration); }
		}

		/// <inheritdoc />
		public override IDutyRosterEntryValidationRuleConfiguration GetNewConfigurationData()
		{
			return new DutyRosterSumValueValidationRuleConfiguration();
		}

		/// <summary>
		/// Counts 1 only for an entry that has work time and non-null V1, V2 and V3; every other
		/// case counts 0.
		/// </summary>
		private double CalculateSumValue(IDataDienstplanEintrag dutyRosterEntry)
		{
			if ((dutyRosterEntry == null) ||
				(dutyRosterEntry.HasArbeitszeit() == false))
			{
				return 0;
			}

			if (dutyRosterEntry.V1 == null || dutyRosterEntry.V2 == null || dutyRosterEntry.V3 == null)
			{
				return 0;
			}

			return 1;
		}
	}
}
