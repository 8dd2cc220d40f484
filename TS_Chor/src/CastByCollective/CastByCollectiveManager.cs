/*
 * Generates cast entries for members of a department's collectives over a period, from each
 * production's basic cast for the work areas those collectives cover. Cast runs four phases in a
 * fixed order. LoadData gathers the activities, the season's basic cast grouped by production and
 * work area, and the department's existing casts. CheckCast turns these into new entries plus the
 * existing entries left to delete. AskUserForChanges lets the user deselect whole activities, and
 * SaveChanges writes the rest. The ProgessChanged event reports percent values that restart at 0
 * in each phase, and in a calculation-only run no existing cast is loaded or deleted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Perso;
using Jalbeno.Framework.Tools;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Core;
using Jalbeno.DataClasses;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework;
using Jalbeno.Framework.Forms;
using Jalbeno.DataClasses.Global;
using Jalbeno.Core.Forms;
using Jalbeno.Chor.Properties;
using Jalbeno.DataClasses.Security;

namespace Jalbeno.Chor.CastByCollective {
    /// <summary>
    /// Manager-Klasse für die Besetzung der Kollektivmitglieder
    /// </summary>
    class CastByCollectiveManager
    {

        #region PrivateVariables
        /// <summary>
        /// Used only to tell the user that a run produced no changes.
        /// </summary>
        readonly IMessageService m_messageService;
        #endregion

        #region CTOR
        /// <summary>
        /// Erstellt eine Instanz des <see cref="CastByCollectiveManager"/>.
        /// </summary>
        /// <param name="messageService">Der Meldungsdienst</param>
        public CastByCollectiveManager(IMessageService messageService) {
            m_messageService = messageService;
        }
        #endregion

        /// <summary>
        /// Tritt ein, wenn der Fortschrittsname in den aktiven Klassen geändert wurde.
        /// </summary>
        public event StatusChangedEventHandler ProgessChanged;

        /// <summary>
        /// Besetzt die Kollektivmitglieder.
        /// </summary>
        /// <param name="department">Das führende Kollektiv.</param>
        /// <param name="period">Zeitraum des Plans.</param>
        /// <param name="castStatus">Status, der die generierte Besetzung erhalten soll.</param>
        /// <param name="onlyCalculation">if set to <c>true</c> [only calculation].</param>
        /// <exception cref="System.ApplicationException">No Season</exception>
        public void Cast([NotNull]ts_DataDienstplanArten department, Zeitraum period, [NotNull]ts_DataCastStatus castStatus, bool onlyCalculation) {
            Requires.NotNull(department, "department");
            Requires.NotNull(castStatus, "castStatus");
            Requires.IsInRangeOfBaseDatePeriod(period, "period");

            var loadedData = LoadData(department, period, onlyCalculation);
            // CheckCast yields new entries first and then the existing entries still marked for
            // deletion. ToList is needed because AskUserForChanges removes items from this list in
            // place.
            var saveList = CheckCast(loadedData.Item1, loadedData.Item2, castStatus, onlyCalculation).ToList();
            if (saveList.Count == 0) {
                m_messageService.ShowInformation(Resources.CastByCollectiveManager_Message_NoCastChange);
                return;
            }
            // The dialog removes the entries of unchecked activities from saveList even when it is
            // confirmed. A result other than OK leaves everything unsaved.
            if (!AskUserForChanges(saveList)) {
                return;
            }
            SaveChanges(saveList);
        }

        /// <summary>
        /// Holt die Kollektivmitglieder und die Zuordnung wo sie arbeiten müssen.
        /// </summary>
        /// <param name="department">Das führende Kollektiv</param>
        /// <returns></returns>
        public static Dictionary<ts_DataPersonal, List<ts_DataArbeitsbereich>> GetWorkareaByCollectiv(ts_DataDienstplanArten department) {
            // Keeps the work area groups whose collective person belongs to one of the
            // department's collectives. It groups them by that person and flattens each person's
            // work area lists into one list. If a person owns several groups, that list can hold
            // the same work area more than once.
            return (from n in ts_evt.BasicCache.GetData_C<ts_DataABGruppe_C>(ts_BasicData.Arbeitsbereiche)
                where n.CollectivPerson != null &&
                      department.DepartmentCollectives.Select(n2 => n2.Person).Contains(n.CollectivPerson)
                select n).ToLookup(n => n.CollectivPerson, n => n.Arbeitsbereiche)
                .ToDictionary(n => n.Key, n2 => n2.SelectMany(n => n).ToList());
        }

        /// <summary>
        /// Returns the activity models that need casting, plus the set of existing cast entries
        /// that starts with every loaded entry and is later trimmed by CheckCast.
        /// </summary>
        private Tuple<List<CollectiveActivityModel>, HashSet<ts_DataBesetzungData>> LoadData(ts_DataDienstplanArten department, Zeitraum period, bool onlyCalculation) {
            OnProgessChanged(0);
            var dictCollectivsWorkAreas = GetWorkareaByCollectiv(department);
            OnProgessChanged(5);
            var castData = new ts_DataBesetzungData_C(ts_evt.aktConnection,
                new CastFilter { Period = period, Persons = dictCollectivsWorkAreas.Keys, PreloadActivities = false });
            OnProgessChanged(10);
            var castActs = castData.LoadActivities();
            OnProgessChanged(20);
            var castActProds = castActs.LoadStuecke();
            OnProgessChanged(25);
            var roles = castActProds.LoadRoles(new ts_DataGroup[] { department.Gruppe });
            OnProgessChanged(35);
            // es wird hier die Besetzungstabelle aller Produktionen der Spielzeit geladen, inkl. der Besetzungsstetigkeit, Produktionsstatus usw.
            var season = ts_DataSpielzeit_C.GetFirstOverlappingSeasons(period);
            // Basic cast is taken from the first season overlapping the period, so a period
            // outside every season cannot be cast.
            if (season == null) {
                throw new ApplicationException("No Season");
            }
            // Only basic cast entries with a first person are kept, because later steps read
            // PersonId1.Value. They are keyed by production number.
            var basicCastBySeason = roles.LoadBesetzungSoli(season).Where(n => n.PersonId1.HasValue).ToLookup(n => n.Snr);
            OnProgessChanged(35);
            var filter = new ContractFilter { Department = department, Period = period, OnlyMainDepartment = false };
            var castPersonsContract = new ts_DataPersContract_C(ts_evt.aktConnection, filter);
            castPersonsContract.LoadPersonen();
            // A person with several contracts in the period is kept once, with the first contract
            // found, so each person counts for one work area only.
            var contracts = castPersonsContract.GroupBy(n => n.Person).Select(n => n.First()).ToList();
            OnProgessChanged(40);
            // alle Rollen gruppeirt nach der Produktion
            var prodWorkAreaBasicCast = ProductionWorkAreaBasiccast(contracts, castActProds, basicCastBySeason);
            OnProgessChanged(45);
            // zu löschende Besetzung
            HashSet<ts_DataBesetzungData> cast2Delete;
            ILookup<int, ts_DataBesetzungData> casts2Activity = null;
            // In a real run, every existing cast of the department group for the contract persons
            // in the period is first assumed obsolete. CheckCast then removes from cast2Delete
            // each entry that the basic cast still justifies.
            if (!onlyCalculation) {
                var castActivities = new ts_DataBesetzungData_C(ts_evt.aktConnection,
                    new CastFilter { Period = period, Group = department.Gruppe, Persons = contracts.Select(n => n.Person) });
                // Alle bisher besetzten zu löschen
                cast2Delete = new HashSet<ts_DataBesetzungData>(castActivities);
                // Indexed by activity number, so each activity model can later find its own
                // existing casts.
                casts2Activity = castActivities.ToLookup(n => n.AuffNr);
            }
            else {
                // es sollen keine Besetzung gelöscht werden, da auch keine gesetzt werden(Testlauf)
                cast2Delete = new HashSet<ts_DataBesetzungData>();
            }
            var result = new List<CollectiveActivityModel>();
            OnProgessChanged(50);
            // die Vorstellungen gruppieren, so das man in eurer Vorstellung alle Wunschbesetzungen hat
            foreach (var activityEntry in castData.GroupBy(n => n.Auff)) {
                // Besetzungsliste: rolleId, Collectiv + alle ArBe für die das Kollektiv casten muss
                var activityModel = new CollectiveActivityModel(activityEntry.Key) {
                    NeededWorkAreas = new List<ts_DataArbeitsbereich>()
                };
                // An activity needs a work area when one of the collective persons appears in its
                // cast data. For example, two collectives covering areas {A,B} and {B} yield {A,B}
                // after Distinct.
                foreach (var sceneModel in activityEntry.Where(n => dictCollectivsWorkAreas.ContainsKey(n.Person))) {
                    activityModel.NeededWorkAreas.AddRange(dictCollectivsWorkAreas[sceneModel.Person]);
                }
                activityModel.NeededWorkAreas = activityModel.NeededWorkAreas.Distinct().ToList();
                if (activityModel.NeededWorkAreas.Count > 0) {
                    // Activities without any needed work area are dropped entirely, so their
                    // existing casts stay in cast2Delete.
                    activityModel.ProductionBasicCastByWorkArea = prodWorkAreaBasicCast[activityModel.Activity.Snr];
                    if (!onlyCalculation) {
                        // Existing casts are grouped by role and person number, the same key
                        // CheckCast builds from a basic cast entry.
                        activityModel.CastGroup =
                            casts2Activity[activityEntry.Key.AuffNr].GroupBy(
                                n => new Tuple<int, int>(n.RolleId.Value, n.PersNr)).ToDictionary(n => n.Key, n => n.ToList());
                    }
                    result.Add(activityModel);
                }
            }
            OnProgessChanged(100);
            return new Tuple<List<CollectiveActivityModel>, HashSet<ts_DataBesetzungData>>(result, cast2Delete);
        }

        /// <summary>
        /// For each needed work area that has basic cast in the production, each basic cast entry
        /// is compared with the existing casts. An entry whose role and person are already cast
        /// keeps those casts. Otherwise a new cast is created if its understudy position occurs in
        /// the activity.
        /// </summary>
        private IEnumerable<ts_DataBesetzungData> CheckCast(List<CollectiveActivityModel> activityModelList, HashSet<ts_DataBesetzungData> cast2Delete, ts_DataCastStatus castStatus , bool onlyCalculation) {
            // Used only as the source of new cast objects through GetNew.
            var castActivities = new ts_DataBesetzungData_C(ts_evt.aktConnection, -1);
            var saveList = new List<ts_DataBesetzungData>();
            OnProgessChanged(0);
            int i = 0;
            int count = activityModelList.Count;
            foreach (var activityModel in activityModelList) {
                i++;
                // The loop runs only when count is positive, so the division is defined. With 3
                // activities the values are 33, 66 and 100.
                OnProgessChanged(i * 100 / count);
                foreach (var workArea in activityModel.NeededWorkAreas.Where(wa => activityModel.ProductionBasicCastByWorkArea.ContainsKey(wa))) {
                    foreach (var basicCast in activityModel.ProductionBasicCastByWorkArea[workArea]) {
                        List<ts_DataBesetzungData> existingCast = null;
                        if (!onlyCalculation) {
                        // In a calculation-only run CastGroup was never filled, so existingCast
                        // stays null and every entry is treated as new.
                        activityModel.CastGroup.TryGetValue(new Tuple<int, int>(basicCast.RolleID, basicCast.PersonId1.Value), out existingCast);
                                                 }
                        var scenePositions = GetScenePositions(activityModel);
                        // An existing cast only counts as correct when the entry's understudy
                        // position is scheduled in this activity. Otherwise it is left to be
                        // deleted.
                        if (!scenePositions.Contains(basicCast.UnderstudyPosition)) {
                            existingCast = null;
                        }
                        if (existingCast != null && existingCast.Any()) {
                            // Besetzung ist schon korrekt, also nicht löschen
                            foreach (var cast in existingCast) {
                                cast2Delete.Remove(cast);
                            }
                            // weiter
                            continue;
                        }
                        // A new cast is requested before the position check. Only objects that
                        // pass both checks below are added to saveList.
                        var newBesetzung = castActivities.GetNew(activityModel.Activity, basicCast.BesetzungStd);
                        var scenePosition = GetScenePositions(activityModel);
                        if (scenePosition.Contains(basicCast.UnderstudyPosition)) {
                            newBesetzung.Person = basicCast.Person1;
                            // A basic cast whose first person cannot be resolved, or has person
                            // number 0, produces no entry.
                            if (newBesetzung.Person == null || newBesetzung.PersNr == 0) {
                                // kein Kollektiv für die Rolle gefunden
                                continue;
                            }
                            newBesetzung.CastStatus = castStatus;
                            saveList.Add(newBesetzung);
                        }
                    }
                }
            }
            // With the new entries listed first, SaveChanges inserts before it deletes.
            return saveList.Concat(cast2Delete);
        }

        /// <summary>
        /// Without cast scenes, a rehearsal accepts positions 0 and 1 and any other activity
        /// accepts only 0. For example, a cover entry (rank 1) is cast into a rehearsal but not
        /// into a performance. With cast scenes, each scene adds its scheduled rank, and the
        /// sequence is evaluated lazily on every Contains call.
        /// </summary>
        private IEnumerable<int> GetScenePositions(CollectiveActivityModel activityModel) {
            IEnumerable<int> scenePositions;
            if (activityModel.Activity.CastedScenes.Count == 0) {
                if (activityModel.Activity.AuffTyp.IsRehearsal) {
                    return new[] { 0, 1 };
                }
                return new[] { 0 };
            }
            scenePositions = activityModel.Activity.CastedScenes.Select(cs => GetUnderStudyRank(cs.ScheduledBasicCast));
            return scenePositions;
        }

        /// <summary>
        /// Maps Production to 0, Cover to 1, DoubleCover to 2 and Reserve to 4; a missing or
        /// unknown value counts as 0.
        /// </summary>
        private int GetUnderStudyRank(BasicCastPosition? scheduledBasicCast) {
            if (!scheduledBasicCast.HasValue) return 0;
            switch (scheduledBasicCast.Value) {
                case BasicCastPosition.Production:
                    return 0;
                case BasicCastPosition.Cover:
                    return 1;
                case BasicCastPosition.DoubleCover:
                    return 2;
                case BasicCastPosition.Reserve:
                    return 4;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Builds one check entry per activity, with an info line per person for each addition and
        /// a warning per person for each deletion. Entries without a person produce no line.
        /// </summary>
        private bool AskUserForChanges(List<ts_DataBesetzungData> saveList) {
            IList<ICheckObjects> activities = new List<ICheckObjects>();
            foreach (var activity in saveList.GroupBy(n => n.Auff)) {

                var act = new CheckObject<ts_DataAuff>(activity.Key, activity.Key.ToString());
                foreach (var person in activity.GroupBy(n => n.Person).Where(p => p.Key != null)) {
                    foreach (var newDelCheck in person.GroupBy(n => n.IsNew)) {
                        if (newDelCheck.Key) {
                            act.AddInfo(Resources.CastByCollectiveManager_AskUserForChanges_Add + person.Key.Fullname);
                        }
                        else {
                            act.AddWarning(Resources.CastByCollectiveManager_AskUserForChanges_Delete + person.Key.Fullname);
                        }
                    }
                }
                // Activities with only additions, or with no message lines at all, start checked.
                // Any deletion requires the user to tick the activity.
                if (act.Messages.All(m => m.Type == MessageType.information)) {
                    act.Checked = true;
                }
                activities.Add(act);
            }
            var control = new ctrlCheckObjects(activities) {
                Caption = Resources.CastByCollectiveManager_AskUserForChanges_Caption,
                Description = Resources.CastByCollectiveManager_AskUserForChanges_Description
            };
            var layout = new frmTaskDialogLayout(control);
            bool result = layout.ShowDialog() == System.Windows.Forms.DialogResult.OK;
            // Unchecked activities are dropped from saveList whatever the dialog result, so the
            // caller's list shrinks here.
            var typedNoChecks = activities.OfType<CheckObject<ts_DataAuff>>().Where(c => !c.Checked);
            var noChecks = saveList.Where(c => typedNoChecks.Any(tc => tc.Data == c.Auff)).ToList();
            foreach (var noCheck in noChecks) {
                saveList.Remove(noCheck);
            }
            return result;
        }

        /// <summary>
        /// New entries are saved and all others are deleted. If the dialog emptied the list, the
        /// loop does not run and no division happens.
        /// </summary>
        private void SaveChanges(List<ts_DataBesetzungData> saveList) {
            int count = saveList.Count;
            int i = 0;
            // Logging of updates is switched off for the bulk save and restored to its previous
            // value afterwards.
            var previousUpdateLog = ts_evt.UpdateLog;
            ts_evt.UpdateLog = false;
            try {
            foreach (var singleBesetzung in saveList) {
                i++;
                OnProgessChanged(i * 100 / count);
                if (singleBesetzung.IsNew) {
                    string message;
                    // A failed save stops the loop at this entry, and the remaining entries in the
                    // list are neither saved nor deleted.
                    if (!singleBesetzung.Save(out message)) {
                        throw new ApplicationException(message);
                    }
                }
                else {
                    singleBesetzung.Delete();
                }
            }
            }
            finally {
                ts_evt.UpdateLog = previousUpdateLog;
            }
        }

        /// <summary>
        /// Builds, per production number, a map from each contract work area to the basic cast
        /// entries of the persons holding contracts in that area. A work area whose persons have no
        /// basic cast in a production gets an empty list.
        /// </summary>
        private static Dictionary<int, Dictionary<ts_DataArbeitsbereich, List<ts_DataBesetzungStdSoli>>> ProductionWorkAreaBasiccast(List<ts_DataPersContract> contracts, ts_DataStueck_C productions, ILookup<int, ts_DataBesetzungStdSoli> basicCastGrouptByProduction) {
            var result = new Dictionary<int, Dictionary<ts_DataArbeitsbereich, List<ts_DataBesetzungStdSoli>>>();
            foreach (var production in productions) {
                // Safe to read Value, because LoadData kept only entries with PersonId1 set.
                var lookupbasicCasts = basicCastGrouptByProduction[production.SNr].ToLookup(n => n.PersonId1.Value);
                var workAreaBasicCasts = new Dictionary<ts_DataArbeitsbereich, List<ts_DataBesetzungStdSoli>>();
                // Contracts are grouped by the work area of their contract, which decides under
                // which area a person's roles fall.
                foreach (var contractLookup in contracts.GroupBy(n => n.ContractPerso.Arbeitsbereich)) {
                    var basicCasts = new List<ts_DataBesetzungStdSoli>();
                    foreach(var contract in contractLookup){
                        basicCasts.AddRange(lookupbasicCasts[contract.PersNr]);
                    }
                    workAreaBasicCasts.Add(contractLookup.Key, basicCasts);
                }
                // Dictionary.Add throws if two loaded productions share a production number.
                result.Add(production.SNr, workAreaBasicCasts);
            }
            return result;
        }

        private void OnProgessChanged(int percent) {
            // The handler is copied first, so an unsubscribe between the null check and the call
            // cannot cause a null invocation. The status name passed is null and only the percent
            // is set.
            var handler = ProgessChanged;
            if (handler != null) {
                handler(this, new StatusChangedEventArgs(null, percent));
            }
        }
    }
}
