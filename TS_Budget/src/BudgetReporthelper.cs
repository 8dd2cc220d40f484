/*
 * Collects cast information for a season's productions, grouped by contract role and displayed
 * name type. LoadCastInfoForCalculatedGuestFee runs one load each for stage activities, cast
 * entries and basic casts across all given productions. It groups each result into dictionaries
 * keyed by production or role, then hands them, one production at a time, through
 * GetProductionCastInformation to GetInfos. GetInfos builds CastInformation per role through a
 * CastFeeHelper that is shared by the whole season. LoadCastInfoForMultipleSeasons repeats that
 * load for each season and concatenates the lists that share a key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses;
using Jalbeno.Dispo.Cast;
using Jalbeno.DataClasses.Global;
using Jalbeno.Framework.Extensions;

namespace Jalbeno.Budget
{
    /// <summary>
    /// Stateless holder of static methods; every load goes through ts_evt.aktConnection.
    /// </summary>
    public class BudgetReporthelper
    {

		/// <summary>
		/// Loads all cast info with the current options from the database
		/// </summary>
		/// <param name="season">Season to retrieve cast for</param>
		/// <param name="productions">Productions to retrieve cast from</param>
		/// <returns></returns>
		public static Dictionary<Tuple<ts_DataPersContractRolle, DisplayedNameType>, List<CastInformation>> LoadCastInfoForCalculatedGuestFee(ts_DataSpielzeit season, IList<ts_DataStueck> productions,
			IList<ts_DataPersContractRolle> roleContractList,
			IEnumerable<ts_DataRolleLeitung> roleTypes)
		{
			// Build the role-to-contract-list dictionary
			Dictionary<ts_DataBesetzungStd, List<ts_DataPersContractRolle>> roleContracts = roleContractList.Where(rc => rc != null && rc.Role != null).GroupBy(rc => rc.Role)
				.ToDictionary(rc => rc.Key, rc => rc.ToList());

			// Built once per season from the persons of every contract in roleContractList, and
			// reused for every production and role below.
			CastFeeHelper helper = 
				new CastFeeHelper(roleContractList.Select(c => c.PersContract.Person), true, false);

			// Load the activities for all productions we reviewed at once
			ts_DataAuff_C activities = new ts_DataAuff_C(ts_evt.aktConnection,
			   new ActivityFilter(season.Period)
			   {
				   Productions = productions,
				   BaseCategorys = ts_DataAuffTyp_C.ts_BaseCategorys.isBuehne
			   });

			// Reorder the activities per production
			Dictionary<ts_DataStueck, List<ts_DataAuff>> productionActivitiesDictionary = activities.GroupBy(a => a.Stueck)
				.ToDictionary(a => a.Key, a => a.ToList());

			// Get the casts
			ts_DataBesetzungData_C cast = new ts_DataBesetzungData_C(ts_evt.aktConnection,
			new CastFilter()
			{
				Period = season.Period,
				Productions = productions,
				RoleType = roleTypes,
				PreloadRoles = true
			});
			// Keyed by role so GetInfos can fetch a role's cast entries by lookup rather than
			// filtering the whole collection per role.
			Dictionary<ts_DataBesetzungStd, List<ts_DataBesetzungData>> roleCastDictionary =
				cast.GroupBy(c => c.BesetzungStd).ToDictionary(c => c.Key, c => c.ToList());

			// Load basic casts for all productions at once
			Dictionary<ts_DataStueck, List<ts_DataBesetzungStdSoli>> productionBasicCastDictionary;

			// Only productions that have at least one basic cast entry appear in the dictionary
			// built below; GetInfos returns nothing for the others.
			ts_DataBesetzungStdSoli_C basicCasts = new ts_DataBesetzungStdSoli_C(ts_evt.aktConnection, new BasicCastFilter()
			{
				Productions = productions,
				Season = season
			});
			// Called before the grouping, which keys each basic cast by the production of its
			// BesetzungStd.
			basicCasts.LoadRoles();
			productionBasicCastDictionary = basicCasts.GroupBy(bc => bc.BesetzungStd.Stueck)
				.ToDictionary(bc => bc.Key, bc => bc.ToList());

			// Tuple.Create gives a key that compares by its components, so entries from different
			// productions with the same contract role and name type land in one list.
			return productions.SelectMany(p => GetProductionCastInformation(p, helper, productionActivitiesDictionary, season, roleCastDictionary, roleContracts, productionBasicCastDictionary ))
			   .GroupBy(i => Tuple.Create(i.ContractRole, i.NameType))
			   .ToDictionary(a => a.Key, a => a.ToList());
		}

		public static Dictionary<Tuple<ts_DataPersContractRolle, DisplayedNameType>, List<CastInformation>> LoadCastInfoForMultipleSeasons(
			IEnumerable<ts_DataSpielzeit> seasons,
			IList<ts_DataStueck> production, IList<ts_DataPersContractRolle> roleContractList,
			IEnumerable<ts_DataRolleLeitung> roleTypes)
		{
			// Accumulates across seasons under the same tuple keys used by the single-season load.
			var castList = new Dictionary<Tuple<ts_DataPersContractRolle, DisplayedNameType>, List<CastInformation>>();

			foreach (var season in seasons)
			{
				// Each season triggers its own full set of database loads, so n seasons mean n
				// rounds of queries.
				var castCollection = LoadCastInfoForCalculatedGuestFee(season, production, roleContractList, roleTypes);

				foreach (var pair in castCollection)
				{
					List<CastInformation> targetList;


					// A key already seen in an earlier season reuses its existing list. For
					// example, 2 entries from the first season plus 3 from the next give one list
					// of 5.
					if (!castList.TryGetValue(pair.Key, out targetList))
					{
						targetList = new List<CastInformation>();
					}

					targetList.AddRange(pair.Value);
					// For an existing key the list was already extended in place by AddRange, so
					// this call matters for newly created lists.
					castList.AddOrSet(pair.Key, targetList);
				}
			}

			return castList;
		}



		/// <summary>
		/// Get all information for a production's cast
		/// </summary>
		/// <param name="production">Production to retrieve information for</param>
		/// <param name="helper">CastFeeHelper to use</param>
		/// <param name="productionActivitiesDictionary">DIctionary with all relevant activities for all productions</param>
		/// <param name="season">Season</param>
		/// <param name="productionBasicCastDictionary">Dictionary with all basic casts for all productions</param>
		/// <returns></returns>
		static IEnumerable<CastInformation> GetProductionCastInformation(ts_DataStueck production, CastFeeHelper helper, 
			Dictionary<ts_DataStueck, List<ts_DataAuff>> productionActivitiesDictionary, ts_DataSpielzeit season,
			Dictionary<ts_DataBesetzungStd, List<ts_DataBesetzungData>> roleCastDictionary,
			Dictionary<ts_DataBesetzungStd, List<ts_DataPersContractRolle>> roleContracts,
			Dictionary<ts_DataStueck,List<ts_DataBesetzungStdSoli>> productionBasicCastDictionary)
		{
			List<ts_DataAuff> performances;

			// A production without stage activities in the season still gets processed, with an
			// empty performance list.
			if (!productionActivitiesDictionary.TryGetValue(production, out performances))
			{
				performances = new List<ts_DataAuff>();
			}

			return GetInfos(production, helper, performances, season, roleCastDictionary, roleContracts, productionBasicCastDictionary);
		}

		static IEnumerable<CastInformation> GetInfos(ts_DataStueck production, CastFeeHelper helper, IList<ts_DataAuff> performances, ts_DataSpielzeit season,
			Dictionary<ts_DataBesetzungStd, List<ts_DataBesetzungData>> cast, Dictionary<ts_DataBesetzungStd, List<ts_DataPersContractRolle>> roleContracts,
			Dictionary<ts_DataStueck, List<ts_DataBesetzungStdSoli>> productionBasicCastDictionary)
		{
			List<CastInformation> list = new List<CastInformation>();

			// Cache role seasons
			Dictionary<ts_DataBesetzungStd, ts_DataRole_Season> roleSeasonDictionary = new ts_DataRole_Season_C(ts_evt.aktConnection, production.Roles, season).ToDictionary(rs => rs.Role);

			List<ts_DataBesetzungStdSoli> basicCast;

			// Role seasons are already loaded at this point, but without basic cast the production
			// yields no entries at all, even if cast data exists.
			if (!productionBasicCastDictionary.TryGetValue(production, out basicCast)) { return new List<CastInformation>(); }

			Dictionary<ts_DataBesetzungStd, List<ts_DataBesetzungStdSoli>> soliDictionary =
				basicCast.GroupBy(bc => bc.BesetzungStd).ToDictionary(bc => bc.Key, bc => bc.ToList());


			foreach (var role in production.Roles)
			{
				List<ts_DataBesetzungStdSoli> soliCast;
				List<ts_DataBesetzungData> castItems;
				List<ts_DataPersContractRolle> contractList;


				// The missing-entry defaults here and below let the helper always receive lists
				// rather than null.
				if (!soliDictionary.TryGetValue(role, out soliCast))
				{
					soliCast = new List<ts_DataBesetzungStdSoli>();
				}

				if (!cast.TryGetValue(role, out castItems))
				{
					castItems = new List<ts_DataBesetzungData>();
				}


				if (!roleContracts.TryGetValue(role, out contractList))
				{
					contractList  = new List<ts_DataPersContractRolle>();
				}

					var entry = new List<CastInformation>();
					ts_DataRole_Season roleSeason;
					// roleSeason stays null when the role has no season record, and is passed on
					// as null.
					roleSeasonDictionary.TryGetValue(role, out roleSeason);

					foreach (ts_DataBesetzungStdSoli bc in soliCast)
					{
						// One call per basic cast entry of the role, using that entry's BesSort as
						// the position.
						entry.AddRange(helper.SetupCastInformationForRole(performances, new BasicCastPositionData(role, bc.BesSort, bc, season, roleSeason), castItems,
							  contractList));
					}

					// Covers roles with no basic cast entry, and roles whose calls produced
					// nothing. It makes a single call at position 0 with no basic cast and no role
					// season.
					if (entry.Count == 0)
					{
						entry.AddRange(helper.SetupCastInformationForRole(performances, new BasicCastPositionData(role, 0, null, season, null), castItems, contractList));
					}

					
					list.AddRange(entry);
				}	

			return list;
		}
    }
}
