/*
 * Configures the orchestra variant of the ensemble cast view, supplying fixed display flags,
 * resource texts, a qualification-based role filter and the logic that creates cast entries from a
 * selected grid range. Cast hands over to CastRoles, which reads activities from the selected
 * columns and contracts from the selected rows. It then collects the role types matching the
 * contracts' work-area qualifications, asks GetPersonsAndRolesToCast for each activity's
 * (contract, activity, role, flag) tuples and passes every tuple to AddCast. The tuples come
 * either from the first basic cast or from roles whose required qualification matches the contract
 * or, failing that, the person. Both sources drop roles the person already holds for the activity
 * and, for multi-cell selections, persons on leave.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using C1.Win.C1FlexGrid;
using Jalbeno.Chor;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Extensions;
using Jalbeno.Orchester.Forms.Properties;

namespace Jalbeno.Chor.Forms {
    /// <summary>
    /// <see cref="OrchestraCastViewSettings"/> describes the view of the template for orchestra casts.
    /// </summary>
    public class OrchestraCastViewSettings : EnsembleCastSettings {
        /// <inheritdoc/>
        public override bool ShowOpenCast
        {
            // The open cast itself is hidden, while its details stay visible.
            get { return false; }
        }

        /// <inheritdoc/>
        public override bool ShowOpenCastDetails
        {
            get { return true; }
        }

        /// <inheritdoc/>
        public override string FirstCastLabel
        {
            get { return Resources.OrchestraCastViewSettings_FirstCastLabel; }
        }

        /// <inheritdoc/>
        public override bool ShowSecondCast
        {
            get { return false; }
        }

        /// <inheritdoc/>
        public override IEnumerable<ts_DataBesetzungStd> FilterRoles(IEnumerable<ts_DataBesetzungStd> roles, ts_DataPersonal person) {
            // Without a person there is nothing to compare against, so the roles are returned
            // unfiltered.
            if (person == null) {
                return roles;
            }

            // Keeps a role when its required qualification id equals one of the person's
            // qualification ids; the ids are lifted to int? to match the nullable QualificationId.
            return from n in roles
                where n.RolleLtgD.QualificationId.EqualsAny(from q in person.Qualifications select (int?)q.QualificationId)
                select n;
        }

        /// <inheritdoc/>
        public override string GetRoleEntryText(ts_DataBesetzungStd role, ts_DataPersContract contract, bool isMultiPart) {
            var txt = role.Rolle;
            // For multi-part entries the production title is appended, giving for example "Role /
            // Title".
            if (isMultiPart) {
                txt += " / " + role.Stueck.Title;
            }

            // The contract's qualifications decide; a role needing a qualification the contract
            // lacks gets the resource marker appended in brackets.
            if (role.RolleLtgD.QualificationId == null || contract.PersonQualifications.Any(q => q.QualificationId == role.RolleLtgD.QualificationId)) {
                return txt; // Role fits to qualification or no qualification is needed at all.
            }

            return txt.AddWithBrackets(Resources.OrchestraCastViewSettings_GetRoleEntryText_NotInContractCode);
        }

        /// <inheritdoc/>
        public override bool ShowCastStatusMenu
        {
            get { return true; }
        }

        /// <inheritdoc/>
        public override ts_Module Modul
        {
            get { return ts_Module.Orchester; }
        }

        /// <inheritdoc/>
        public override void Cast(CellRange cr, C1FlexGrid fg, DepartmentTimePlanManager manager, int castOrUnderstudy, double? shiftCount = null, bool basicCastOnly = false) {
            // All casting for this view goes through CastRoles, which handles basic-cast and
            // qualification-based casting.
            CastRoles(cr, fg, manager, shiftCount: shiftCount, basicCastOnly: basicCastOnly);
        }

        [NotNull]
        private IList<Tuple<ts_DataPersContractPerso, ts_DataAuff, ts_DataBesetzungStd, bool>> LoadCastCreationDataForRolesWhereInBasicCast([NotNull] DepartmentTimePlanManager manager, [NotNull] ts_DataAuff activity, [NotNull] IList<ts_DataPersContractPerso> contracts, bool checkLeaves) {
            Requires.NotNull(manager, nameof(manager));
            Requires.NotNull(activity, nameof(activity));
            Requires.NotNull(contracts, nameof(contracts));

            var data = new List<Tuple<ts_DataPersContractPerso, ts_DataAuff, ts_DataBesetzungStd, bool>>();

            // A single query loads the first-cast basic cast for the production, season and
            // department group, limited to the persons of all given contracts, so the per-contract
            // split below happens in memory.
            var baseCastSoliData = new ts_DataBesetzungStdSoli_C(ts_evt.aktConnection, new BasicCastFilter {
                Production = activity.Stueck,
                Season = activity.Season,
                OwnerGroup = manager.Department.Gruppe,
                OnlyFirstCast = true,
                Persons = from c in contracts
                          select c.Vertrag.Person
            });
            baseCastSoliData.LoadRoles();

            foreach (var contract in contracts) {
                var currentContract = contract;
                // Deferred query, enumerated by the inner loop while currentContract is current;
                // keeps this person's entries whose role qualification lies in the contract's
                // work-area category, so a contract without a category yields nothing.
                var soliData = from n in baseCastSoliData
                               where n.PersNr1 == currentContract.Vertrag.PersNr && n.BesetzungStd.RolleLtgD.Qualification != null && currentContract.Arbeitsbereich.QualificationCategory != null && currentContract.Arbeitsbereich.QualificationCategory.Qualifications.Contains(n.BesetzungStd.RolleLtgD.Qualification)
                               select n;

                // Existing cast of this person for the activity; null is treated as nothing cast
                // yet.
                var currentBesData = manager.CastPerAuffManager.GetCast(activity, contract.Vertrag.Person);

                foreach (var basicCastSoli in soliData) {
                    // Roles the person already holds for this activity are skipped, so repeated
                    // casting adds no duplicates.
                    if (currentBesData == null || !currentBesData.Any(n => n.RolleId == basicCastSoli.RolleID)) {
                        // With checkLeaves set, persons on leave during the activity period are
                        // left out.
                        if (!checkLeaves || manager.HasNoLeave(activity.Period, contract.Vertrag.Person)) {
                            // Basic-cast tuples always carry false, so AddCast never adds the
                            // bonus for them.
                            data.Add(Tuple.Create(contract, activity, basicCastSoli.BesetzungStd, false));
                        }
                    }
                }
            }

            return data;
        }

        private void CastRoles(CellRange cr, C1FlexGrid fg, DepartmentTimePlanManager manager, double? shiftCount = null,
            bool basicCastOnly = false) {

            var activities = GetSelectedActivities(fg, cr);
            var contracts = GetSelectedContracts(fg, cr);

            // Set of all qualifications from the work-area categories of the selected contracts;
            // contracts without a category add none.
            var qualifications =
                (from c in contracts
                 where c.Arbeitsbereich.QualificationCategory != null
                 from q in c.Arbeitsbereich.QualificationCategory.Qualifications
                 select q).ToHashSet();

            // Role types from the basic cache whose qualification is in that set; they restrict
            // the role query of the qualification-based loader.
            var roleTypes = Enumerable
                .ToList(from rt in ts_evt.BasicCache.GetData_C<ts_DataRolleLeitung_C>(ts_BasicData.RolleLtg)
                        where rt.Qualification != null && qualifications.Contains(rt.Qualification)
                        select rt);

            // A single selected cell skips the leave check, so one explicit assignment goes
            // through even for a person on leave.
            var checkLeaves = !cr.IsSingleCell;

            foreach (var ac in activities) {
                var personsAndRolesToCast = GetPersonsAndRolesToCast(manager, ac, contracts,
                    checkLeaves: checkLeaves, basicCastOnly: basicCastOnly, roleTypes: roleTypes);

                foreach (var t in personsAndRolesToCast) {
                    // Item4 is true when the role was found through the person's qualifications
                    // instead of the contract's; overlap checking is enabled when the selection
                    // spans more than one row.
                    AddCast(
                        auff: t.Item2,
                        contract: t.Item1,
                        bes: t.Item3,
                        manager: manager,
                        checkOverlapping: !(cr.r1 == cr.r2),
                        shiftCount: shiftCount,
                        addBonusForQualificationNotInContract: t.Item4);
                }
            }
        }

        [NotNull]
        private IList<Tuple<ts_DataPersContractPerso, ts_DataAuff, ts_DataBesetzungStd, bool>> GetPersonsAndRolesToCast(
            [NotNull] DepartmentTimePlanManager manager,
            [NotNull] ts_DataAuff activity, [NotNull] IList<ts_DataPersContractPerso> contracts,
            bool checkLeaves, bool basicCastOnly,
            IEnumerable<ts_DataRolleLeitung> roleTypes) {

            Requires.NotNull(manager, nameof(manager));
            Requires.NotNull(activity, nameof(activity));
            Requires.NotNull(contracts, nameof(contracts));

            // roleTypes is only used by the qualification-based loader.
            if (basicCastOnly) {
                return LoadCastCreationDataForRolesWhereInBasicCast(manager, activity, contracts, checkLeaves: checkLeaves);
            }

            return LoadCastCreationDataForRolesWithQualification(manager, activity, contracts,
                checkLeaves: checkLeaves, roleTypes: roleTypes);
        }

        /// <summary>
        /// Loads roles and persons for which qualification requirements are satisfied.
        /// </summary>
        [NotNull]
        private IList<Tuple<ts_DataPersContractPerso, ts_DataAuff, ts_DataBesetzungStd, bool>> LoadCastCreationDataForRolesWithQualification([NotNull] DepartmentTimePlanManager manager, [NotNull] ts_DataAuff activity, [NotNull] IList<ts_DataPersContractPerso> contracts,
            bool checkLeaves, [NotNull] IEnumerable<ts_DataRolleLeitung> roleTypes) {

            Requires.NotNull(manager, nameof(manager));
            Requires.NotNull(activity, nameof(activity));
            Requires.NotNull(contracts, nameof(contracts));
            Requires.NotNull(roleTypes, nameof(roleTypes));

            var data = new List<Tuple<ts_DataPersContractPerso, ts_DataAuff, ts_DataBesetzungStd, bool>>();

            // Loads the department's roles for the production and season, restricted to the role
            // types derived in CastRoles.
            var soli = new ts_DataBesetzungStd_C(ts_evt.aktConnection, new RoleFilter {
                Production = activity.Stueck,
                Season = activity.Season,
                Owner = manager.Department.Gruppe,
                RoleType = roleTypes
            });
            soli.LoadBesetzungSoli();

            foreach (var contract in contracts) {
                // Qualifications listed on the contract are tried first.
                var contractualQualifications = (from pq in contract.Vertrag.PersonQualifications select pq.Qualification).ToHashSet();
                var soliBoth = Enumerable.ToList(from r in soli where r.RolleLtgD.Qualification != null && contractualQualifications.Contains(r.RolleLtgD.Qualification) select r);
                var addedBasicCastRoles = false;

                // Falls back to all qualifications of the person only when no role matches the
                // contract; every tuple then carries true. Example: contract lists A, person holds
                // A and B, roles need only B, so the B roles are returned with true.
                if (!soliBoth.Any()) {
                    /* Match the qualifications of the person. */
                    var personQualifications = (from pq in contract.Vertrag.Person.Qualifications select pq.Qualification).ToHashSet();
                    soliBoth = Enumerable.ToList(from r in soli where r.RolleLtgD.Qualification != null && personQualifications.Contains(r.RolleLtgD.Qualification) select r);
                    addedBasicCastRoles = true;
                }

                var currentBesData = manager.CastPerAuffManager.GetCast(activity, contract.Vertrag.Person);

                foreach (var role in soliBoth) {
                    /* if role already cast, skip this role. */
                    if (currentBesData != null && currentBesData.Any(n => n.RolleId == role.Rolleid)) {
                        continue;
                    }

                    // Leave check only for multi-cell selections, as set in CastRoles.
                    if (!checkLeaves || manager.HasNoLeave(activity.Period, contract.Vertrag.Person)) {
                        data.Add(Tuple.Create(contract, activity, role, addedBasicCastRoles));
                    }
                }
            }

            return data;
        }

        [NotNull]
        private IList<ts_DataAuff> GetSelectedActivities([NotNull] C1FlexGrid fg, CellRange cr) {
            Requires.NotNull(fg, nameof(fg));
            var activities = new List<ts_DataAuff>();
            // Walks the selected columns inclusively; columns without an ActivityOrPeriodCol
            // carrying an activity, such as pure period columns, are skipped.
            for (var c = cr.LeftCol; c <= cr.RightCol; ++c) {
                var ac = fg.Cols[c].UserData as ActivityOrPeriodCol;
                if (ac != null && ac.Activity != null) {
                    activities.Add(ac.Activity);
                }
            }

            return activities;
        }

        private static IList<ts_DataPersContractPerso> GetSelectedContracts([NotNull] C1FlexGrid fg, CellRange cr) {
            Requires.NotNull(fg, nameof(fg));
            var persons = new List<ts_DataPersContractPerso>();
            // Walks the selected rows top to bottom; rows whose UserData is not a contract are
            // skipped, so the list can be shorter than the selection.
            for (var r = cr.TopRow; r <= cr.BottomRow; ++r) {
                var emp = fg.Rows[r].UserData as ts_DataPersContractPerso;
                if (emp != null) {
                    persons.Add(emp);
                }
            }

            return persons;
        }

        [NotNull]
        private static IList<ts_DataPersonal> GetSelectedPersons([NotNull] C1FlexGrid fg, CellRange cr) {
            Requires.NotNull(fg, nameof(fg));

            // One person per selected contract, so a person with two selected contracts appears
            // twice.
            return (from c in GetSelectedContracts(fg, cr) select c.Vertrag.Person).ToList();
        }

        /// <inheritdoc/>
        public override string Caption
        {
            // The caption and the work-area texts below come from the assembly's resources.
            get { return Resources.OrchestraCastViewSettings_ViewCaption; }
        }

        /// <inheritdoc/>
        public override string WorkAreaName
        {
            get { return Resources.OrchestraCastViewSettings_WorkAreaName; }
        }

        /// <inheritdoc/>
        public override string WorkAreaSelectorCaption
        {
            get { return Resources.OrchestraCastViewSettings_WorkAreaSelectorCaption; }
        }

        /// <inheritdoc/>
        public override string WorkAreaSelectorDescription
        {
            get { return Resources.OrchestraCastViewSettings_WorkAreaSelectorDescription; }
        }

        /// <inheritdoc/>
        public override bool IsProductionRoleFilterAvailable => true;
    }
}
