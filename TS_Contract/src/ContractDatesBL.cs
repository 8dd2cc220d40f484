/*
 * Builds contract date records for a contract role from cast entries, activities or contract
 * template settings, and adds each new record to the role's ContractDates collection. Every new
 * record comes from a ts_DataPersContractDate_C built on ts_evt.aktConnection, and most overloads
 * save it only when the role is not new. The template path runs GetTemplateParameter, then the two
 * GetMatched methods, which flag template entries already present on the role; AddTemplateDates
 * then creates only the unflagged ones. PostponeContractDate cancels one date and links it to a
 * newly created replacement.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Plan;
using Jalbeno.Framework;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Extensions;

namespace Jalbeno.Contract
{

	public static class ContractDatesBL
	{
		/// <summary>
		/// When the role is itself new, the date is only attached to the role's collection and not
		/// saved here; the save message is discarded.
		/// </summary>
		public static ts_DataPersContractDate CreateNewContractDate([NotNull]ts_DataPersContractRolle contractRole, [NotNull]ts_DataBesetzungData cast)
		{
			Requires.NotNull(contractRole, "contractRole");
			Requires.NotNull(cast, "cast");

			// The collection serves only as a factory for GetNew; the same construction with -1 is
			// repeated in every creating method.
			var newDates = new ts_DataPersContractDate_C(ts_evt.aktConnection, -1);
			var contractDate = newDates.GetNew();

			InitializeActivityContractDate(contractDate, contractRole, cast);

			if (!contractRole.IsNew)
			{
				string msg;
				contractDate.Save(out msg);
			}

			return contractDate;
		}

		public static IList<ts_DataPersContractConfirmation> GetConfirmationsForContractDate([NotNull] ts_DataPersContractDate contractDate)
		{
			Requires.NotNull(contractDate, "contractDate");
			return new ts_DataPersContractConfirmation_C(ts_evt.aktConnection, contractDate);
		}

		/// <summary>
		/// The result has the same length and order as cast, so results[i] belongs to cast[i]; an
		/// empty array returns an empty result without building a collection.
		/// </summary>
		public static ts_DataPersContractDate[] CreateNewContractDates([NotNull]ts_DataPersContractRolle contractRole, [NotNull]ts_DataBesetzungData[] cast)
		{
			Requires.NotNull(contractRole, "contractRole");
			Requires.NotNull(cast, "cast");

			ts_DataPersContractDate[] results = new ts_DataPersContractDate[cast.Length];

			if (results.Length > 0)
			{
				var newDates = new ts_DataPersContractDate_C(ts_evt.aktConnection, -1);
				for (int i = 0; i < results.Length; i++ )
				{
					var contractDate = newDates.GetNew();
					InitializeActivityContractDate(contractDate, contractRole, cast[i]);

					if (!contractRole.IsNew)
					{
						string msg;
						contractDate.Save(out msg);
					}

					results[i] = contractDate;
				}
			}

			return results;
		}

		/// <summary>
		/// Copies stage, times and the rehearsal flag from the cast entry's activity. It also adds
		/// the date to contractRole.ContractDates, so callers must not add it again.
		/// </summary>
		private static void InitializeActivityContractDate([NotNull]ts_DataPersContractDate contractDate, [NotNull]ts_DataPersContractRolle contractRole, [NotNull]ts_DataBesetzungData cast)
		{
			Requires.NotNull(contractRole, "contractRole");
			Requires.NotNull(contractDate, "contractDate");
			Requires.NotNull(cast, "cast");

			contractDate.ContractRole = contractRole;
			contractDate.Role = contractRole.Role;
			contractDate.Cast = cast;
			contractDate.Stage = cast.Auff.Buehne;
			contractDate.Start = cast.Start;
			contractDate.End = cast.End;
			contractDate.IsCover = cast.IsCover;
			contractDate.IsRehearsal = cast.AuffTyp.IsRehearsal;
			contractRole.ContractDates.Add(contractDate);
		}

		/// <summary>
		/// Returns null when the date already has a replacement, so a date can be postponed at most
		/// once. The replacement is created first so that its ContractDateId exists before it is
		/// stored on the old date, which is then canceled and saved.
		/// </summary>
		public static ts_DataPersContractDate PostponeContractDate([NotNull]ts_DataPersContractDate oldContractDate, [NotNull]ts_DataBesetzungData cast)
		{
			Requires.NotNull(oldContractDate, "oldContractDate");
			Requires.NotNull(cast, "cast");
            
			if (oldContractDate.ReplacementContractDate != null)
			{
				return null;
			}

			var newContractDate = CreateNewContractDate(oldContractDate.ContractRole, cast);

			oldContractDate.IsCanceled = true;
			oldContractDate.ReplacementContractDateId = newContractDate.ContractDateId;

			string msg;
			oldContractDate.Save(out msg);

			return newContractDate;
		}

		/// <summary>
		/// Entries must have a non-null MatchedActivity, because the activity initializer rejects
		/// null; AddTemplateDates filters those out before calling this.
		/// </summary>
		public static IEnumerable<ts_DataPersContractDate> CreateNewContractDates([NotNull]ts_DataPersContractRolle contract, [NotNull]IEnumerable<MatchedActivityTemplateDateData> matchedTemplateDateData)
		{
			Requires.NotNull(contract, "contract");
			Requires.NotNull(matchedTemplateDateData, "matchedTemplateDateData");

			var results = new List<ts_DataPersContractDate>();

			var newDates = new ts_DataPersContractDate_C(ts_evt.aktConnection, -1);

			foreach (MatchedActivityTemplateDateData t in matchedTemplateDateData)
			{
				var date = newDates.GetNew();
				InitializeActivityContractDate(date, contract, t.MatchedActivity);

				if (t.ActivityTypeData.IsMaturity)
				{
					date.IsMaturityDate = true;
					// GetValueOrDefault runs before the cast to a nullable type, so a missing cost
					// type value becomes the enum's default value rather than null.
					date.MaturityCostType = (MaturityCostType?) t.ActivityTypeData.MaturityCostTypeValue.GetValueOrDefault();
					date.MaturityDescription = t.ActivityTypeData.MaturityDescription;
					date.IsCostingDate = t.ActivityTypeData.IsCostingDate;
				}

				// LookupId is copied even for non-maturity entries.
				date.LookupId = t.ActivityTypeData.LookupId;

				if (!contract.IsNew)
				{
					string msg;
					date.Save(out msg);
				}

				results.Add(date);
			}

			return results;
		}

		/// <summary>
		/// Unlike the other overloads, this one saves every date whether or not the contract is
		/// new.
		/// </summary>
		public static IEnumerable<ts_DataPersContractDate> CreateNewContractDates([NotNull]ts_DataPersContractRolle contract, [NotNull]IEnumerable<ts_DataAuff> activities)
		{
			Requires.NotNull(contract, "contract");
			Requires.NotNull(activities, "activities");

			var results = new List<ts_DataPersContractDate>();


			var newDates = new ts_DataPersContractDate_C(ts_evt.aktConnection, -1);

			foreach (ts_DataAuff t in activities)
			{
				var date = newDates.GetNew();
				InitializeActivityContractDate(date, contract, t);

				string msg;
				date.Save(out msg);

				results.Add(date);
			}

			return results;
		}

		/// <summary>
		/// Dates made from a bare activity have no cast entry and are never covers. Setting
		/// Activity here is what GetMatchedActivityTemplateDates later compares against.
		/// </summary>
		private static void InitializeActivityContractDate([NotNull]ts_DataPersContractDate contractDate, [NotNull]ts_DataPersContractRolle contract, [NotNull]ts_DataAuff activity)
		{
			Requires.NotNull(contract, "contract");
			Requires.NotNull(contractDate, "contractDate");
			Requires.NotNull(activity, "activity");

			contractDate.ContractRole = contract;
			contractDate.Role = contract.Role;
			contractDate.Cast = null;
			contractDate.Stage = activity.Buehne;
			contractDate.Start = activity.Start;
			contractDate.End = activity.End;
			contractDate.IsCover = false;
			contractDate.IsRehearsal = activity.AuffTyp.IsRehearsal;
			contractDate.Activity = activity;
			contractDate.ActivityType = activity.AuffTyp;
			contract.ContractDates.Add(contractDate);
		}

		/// <summary>
		/// Returns an empty list when the contract has no effective template. A template entry
		/// counts as already added only if its non-empty LookupId matches the LookupId of an
		/// existing simple date. Example: existing simple dates "A"; template entries "A", "B" and
		/// "" give true, false and false.
		/// </summary>
		[NotNull]
		public static IList<MatchedSimpleTemplateDateData> GetMatchedSimpleTemplateDatesData(ts_DataPersContractRolle contract)
		{
			var parameter = GetTemplateParameter(contract);
			if (parameter == null)
			{
				return new List<MatchedSimpleTemplateDateData>(0);
			}

			var alreadyAddedSimpleDatesLookupIds =
				contract.ContractDates
						.Where(c => c.IsSimpleDate && !String.IsNullOrEmpty(c.LookupId))
						.Select(c => c.LookupId)
						.ToHashSet();

			return parameter.SmartAddSimpleContractDatesData
							.Select(d => new MatchedSimpleTemplateDateData
							{
								SimpleDateData = d,
								IsAlreadyAdded = !String.IsNullOrEmpty(d.LookupId) && alreadyAddedSimpleDatesLookupIds.Contains(d.LookupId)
							})
							.ToList();
		}

		[NotNull]
		public static IList<MatchedActivityTemplateDateData> GetMatchedActivityTemplateDates(ts_DataPersContractRolle contract)
		{
			var parameter = GetTemplateParameter(contract);
			if (parameter == null)
			{
				return new List<MatchedActivityTemplateDateData>(0);
			}

			// Candidate activities are limited to the contract's period and to the production of
			// the role.
			var filter = new ActivityFilter(contract.Period)
			{
				Production = contract.Role.Stueck
			};

			var activites = new ts_DataAuff_C(ts_evt.aktConnection, filter);

			// Dates without an ActivityId are ignored, so cast-only and simple dates never count
			// as matches.
			var alreadyAddedActivities =
				contract.ContractDates
						.Where(c => c.ActivityId.HasValue)
						.Select(c => c.Activity)
						.ToHashSet();

			var results = new List<MatchedActivityTemplateDateData>(parameter.SmartAddContractDatesData.Count);

			foreach (var d in parameter.SmartAddContractDatesData)
			{
				ts_DataAuff auff;

				// First takes the earliest matching activity in the loaded collection's order; any
				// other value takes the last. Example: type T at positions 2, 5 and 9 gives 2 for
				// First and 9 for Last.
				switch (d.FirstOrLast)
				{
					case ContractTemplateParameter.FirstOrLast.First:
						auff = activites.FirstOrDefault(a => a.AuffTNr == d.ActivityType.AuffTNr);
						break;

					default:
						auff = activites.LastOrDefault(a => a.AuffTNr == d.ActivityType.AuffTNr);
						break;
				}

				// MatchedActivity is null when no activity of that type exists, and such entries
				// are never flagged as already added.
				var r = new MatchedActivityTemplateDateData
				{
					ActivityTypeData = d,
					MatchedActivity = auff,
					IsAlreadyAdded = auff != null && alreadyAddedActivities.Contains(auff)
				};
				results.Add(r);
			}

			return results;
		}

		/// <summary>
		/// Activity-based dates are created before simple ones, and both results are discarded. The
		/// simple list is materialized with its flags before any simple date is created, so dates
		/// added in the loop do not change those flags.
		/// </summary>
		public static void AddTemplateDates(ts_DataPersContractRolle contract)
		{
			var matchedActivityTemplateDates = GetMatchedActivityTemplateDates(contract);

			var data = matchedActivityTemplateDates.Where(d => !d.IsAlreadyAdded && d.MatchedActivity != null);

			CreateNewContractDates(contract, data);

			var data2 = GetMatchedSimpleTemplateDatesData(contract).Where(d => !d.IsAlreadyAdded);

			CreateNewContractDates(contract, data2);
		}

		/// <summary>
		/// Returns null if any link in the chain is missing. The direct cast throws if the template
		/// parameter is some other type.
		/// </summary>
		public static ContractTemplateParameter GetTemplateParameter(ts_DataPersContractRolle contract)
		{
			if (contract == null || contract.PersContract == null || contract.PersContract.TemplateEffective == null)
			{
				return null;
			}

			var parameter = (ContractTemplateParameter) contract.PersContract.TemplateEffective.TemplateParameter;
			return parameter;
		}

		/// <summary>
		/// Simple dates carry no cast entry, stage, times or activity; only the role, maturity
		/// fields, LookupId and Note are set. Because no initializer runs, the date is added to
		/// contract.ContractDates here.
		/// </summary>
		public static IEnumerable<ts_DataPersContractDate> CreateNewContractDates(ts_DataPersContractRolle contract, IEnumerable<MatchedSimpleTemplateDateData> matchedTemplateDateData)
		{
			Requires.NotNull(contract, "contract");
			Requires.NotNull(matchedTemplateDateData, "matchedTemplateDateData");

			var results = new List<ts_DataPersContractDate>();

			var newDates = new ts_DataPersContractDate_C(ts_evt.aktConnection, -1);

			foreach (MatchedSimpleTemplateDateData t in matchedTemplateDateData)
			{
				var date = newDates.GetNew();
				date.ContractRole = contract;
				date.Role = contract.Role;

				if (t.SimpleDateData.IsMaturity)
				{
					date.IsMaturityDate = true;
					date.MaturityCostType = (MaturityCostType?)t.SimpleDateData.MaturityCostTypeValue.GetValueOrDefault();
					date.MaturityDescription = t.SimpleDateData.MaturityDescription;
					date.IsCostingDate = t.SimpleDateData.IsCostingDate;
				}

				date.LookupId = t.SimpleDateData.LookupId;
				date.Note = t.SimpleDateData.Note;

				if (!contract.IsNew)
				{
					string msg;
					date.Save(out msg);
				}

				results.Add(date);
				contract.ContractDates.Add(date);
			}

			return results;
		}
	}
}
