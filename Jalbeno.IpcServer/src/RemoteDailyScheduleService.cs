/*
 * Serves a daily schedule plan over a remote interface by casting persons on activities, removing
 * casts, and adding, editing or deleting activities, returning text the caller writes into plan
 * cells. Activities and daily schedules are looked up by id in ts_evt.DataCache, user choices go
 * through the cast, contact and activity view services, and writes go through the cast and
 * activity services. Match code casting runs through FindAndCastPerson, which tries basic casts,
 * then future casts, then a direct person pick, stopping at the first that applies. Cast periods
 * come from the last start and end parsed out of the cell text, and AddActivity and EditActivity
 * return a line document joined by "|" to the activity number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Jalbeno.Core;
using Jalbeno.Core.Interfaces;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Plan;
using Jalbeno.DataClasses.Security;
using Jalbeno.Framework;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Extensions;
using Jalbeno.Framework.Tools;
using Jalbeno.IpcServer.Properties;
using Jalbeno.Remote;

namespace Jalbeno.IpcServer
{
    /// <summary>
    /// Tells code analysis to treat the class and all its members as used even without direct
    /// references.
    /// </summary>
    [UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
    public class RemoteDailyScheduleService 
        : IRemoteDailyScheduleService
    {
        /// <summary>
        /// Dependencies are stored only by the constructor and never reassigned, so every method
        /// shares the same service instances.
        /// </summary>
        private readonly ICastService m_castService;
        private readonly IActivityService m_activityService;
        private readonly IActivityViewService m_activityViewService;
        private readonly IContactService m_contactService;
        private readonly IContactViewService m_contactViewService;
        private readonly ICastViewService m_castViewService;
        private readonly IDailyScheduleService m_dailyScheduleService;
        private readonly IMessageService m_messageService;

        /// <summary>
        /// Stores each service as given without null checks, so a missing service only fails when a
        /// method that uses it runs.
        /// </summary>
        public RemoteDailyScheduleService(
                                          ICastService castService, 
                                          IContactService contactService, 
                                          IContactViewService contactViewService, 
                                          IActivityService activityService, 
                                          ICastViewService castViewService, 
                                          IActivityViewService activityViewService, 
                                          IDailyScheduleService dailyScheduleService, 
                                          IMessageService messageService)
        {
            m_castService = castService;
            m_contactService = contactService;
            m_contactViewService = contactViewService;
            m_activityService = activityService;
            m_castViewService = castViewService;
            m_activityViewService = activityViewService;
            m_dailyScheduleService = dailyScheduleService;
            m_messageService = messageService;
        }

        /// <summary>
        /// Returns a person name by given match code.
        /// </summary>
        /// <param name="matchCode">The match code.</param>
        /// <param name="activityId">The activity id.</param>
        public string GetNameByMatchCode(string matchCode, int activityId, string cellContent, int planId)
        {
            // FindAndCastPerson may open dialogs and writes the cast as a side effect; it returns
            // the cast person's name, or empty when nothing was cast or the user cancelled.
            var personName = FindAndCastPerson(matchCode, activityId, cellContent, planId);

            if (String.IsNullOrEmpty(personName))
                return String.Empty;

            // The trailing ", " lets the caller append several names one after another; an empty
            // result gets no separator, so nothing is added to the cell.
            return personName + ", ";
        }

        /// <summary>
        /// Shows a WPF window to cast a show.
        /// </summary>
        /// <param name="activityId">Contains the activity id.</param>
        public string CastActivity(int activityId, string cellContent, int planId)
        {
            //
            // Get needed processing parameters.
            var activity = ts_evt.DataCache.GetDataByPK<ts_DataAuff_C, ts_DataAuff>(activityId);

            // The plan's settings supply the owner groups that limit which basic casts are
            // offered.
            var dsDay = ts_evt.DataCache.GetDataByPK<ts_DataDailySchedule_C, ts_DataDailySchedule>(planId);

            // Without the activity or the plan no dialog is shown and an empty string tells the
            // caller nothing changed.
            if (activity == null || dsDay == null)
                return String.Empty;

            var season = activity.Season;

            // Basic casts are limited to the child productions of the activity's production parts,
            // the plan's owner groups and the activity's season.
            var bsFilter = new BasicCastFilter
            {
                Productions = activity.Stueck.ProductionParts.Select(pp => pp.ChildProduction)
                ,
                OwnerGroups = TreeViewHelper.GetGroupsByNames(dsDay.DailyScheduleSettings.OwnerGroups)
                ,
                Season = season
            };

            // Creating the collection with the connection and filter loads the matching basic cast
            // entries.
            var basicCasts = new ts_DataBesetzungStdSoli_C(ts_evt.aktConnection, bsFilter);

            // Item1 and Item2 are nullable start and end times; a missing value falls back to the
            // activity's own start or end below.
            var cellTimePeriodResult = ts_DateTime.GetLastStartAndEnd(cellContent);

            //
            // Bei Proben erst den Zeitrahmen falls abweichend aus Planzelle holen, 
            // dann CastDialog zeigen, damit der Besetzungszeitraum im Dialog 
            // angezeigt werden kann.
            var cellPeriod = new Zeitraum(
                                          cellTimePeriodResult.ReturnValue.Item1 ?? activity.Start,
                                          cellTimePeriodResult.ReturnValue.Item2 ?? activity.End);

            // The chosen period is handed to the dialog so it can show the cast range before any
            // entry is written.
            var result = m_castViewService.ShowCastDialog(basicCasts, activity, cellPeriod, true);

            // Cancelling returns quietly; only a failed dialog result shows a warning.
            if (result.CanceledByUser)
                return String.Empty;

            if (!result.Success)
            {
                m_messageService.ShowWarningTopMost(result.Message);
                return String.Empty;
            }

            // Entries whose SetCast fails are collected so their names are left out of the
            // returned text; no message is shown for them.
            var personsFailed = new List<CastInfo>();

            foreach (var cProps in result.ReturnValue)
            {
                // Each selected entry is cast with the cell period, not the activity period, so a
                // rehearsal cell with its own times gets a cast for those times.
                var opResult = m_castService.SetCast(activity, cProps.Role, cProps.Person, cProps.YPos,
                                                     cellPeriod.Start, cellPeriod.End);

                if (!opResult.Success)
                    personsFailed.Add(cProps);
            }

            // Resets the activity's Cast reference after the new cast entries were written.
            activity.Cast = null;

            // Failed entries are removed, then entries are made distinct by Person, so a person
            // cast in two roles is named once; for example A in two roles plus B gives the names
            // of A and B joined by ", ".
            return result.ReturnValue.Except(personsFailed).Distinct(new DynamicEqualityComparer<CastInfo>((a, b) => a.Person == b.Person)).JoinToString(", ", a => GetPersonName(a.Person));
        }

        /// <summary>
        /// Shows a WPF window to delete cast of given activity id.
        /// </summary>
        /// <param name="activityId">Contains the activity id.</param>
        public string[] DeleteCast(int activityId)
        {
            // Return contract: null when the activity is unknown, a one-element array holding an
            // empty string when the dialog yields null, otherwise the names of the casts actually
            // deleted.
            var activity = ts_evt.DataCache.GetDataByPK<ts_DataAuff_C, ts_DataAuff>(activityId);

            if (activity == null)
                return null;

            // The dialog lists the activity's current cast under a caption built from the activity
            // type name and its short start time.
            var toBeDeleted = m_castViewService.ShowDeleteCastDialog(activity.Cast,
                                                                     String.Format(
                                                                                   Resources
                                                                                       .RemoteDailyScheduleService_DeleteCastDialogCaption,
                                                                                   activity.AuffTyp.Name, activity.Start.ToShortTimeString()));

            if (toBeDeleted == null)
                return new[] { String.Empty };

            // Materialised once so the same objects are passed to DeleteCast and then checked for
            // their deleted flag.
            var toBeDeletedList = toBeDeleted.ToList();

            var checkObjects = m_castService.DeleteCast(toBeDeletedList);

            // Outcome messages for the deletion are shown to the user before the result is
            // evaluated.
            m_castViewService.ShowDeleteCastMessages(checkObjects);

            // Only entries whose IsDeleted flag is set after DeleteCast count as removed; the cast
            // to ts_DataClass is needed to read that flag.
            var successfulDeleteCast = toBeDeletedList.Where(c => ((ts_DataClass)c).IsDeleted).ToList();

            // Removing them from activity.Cast keeps the activity's in-memory cast in step with
            // what was deleted.
            successfulDeleteCast.ForEach(dc => activity.Cast.Remove(dc));

            return successfulDeleteCast.Select(c => GetPersonName(c.Person)).ToArray();
        }

        /// <summary>
        /// Shows a WPF window to edit a performance.
        /// 
        /// </summary>
        /// <param name="activityId">Contains the activity id.</param>
        public string EditActivity(int activityId, int planId)
        {
            // Returns empty when the activity id is unknown, before any dialog is shown.
            var activity = ts_evt.DataCache.GetDataByPK<ts_DataAuff_C, ts_DataAuff>(activityId);

            if (activity == null)
                return String.Empty;

            // The plan is not null-checked here; it is passed as is into the line document
            // configuration.
            var dsPlan = ts_evt.DataCache.GetDataByPK<ts_DataDailySchedule_C, ts_DataDailySchedule>(planId);

            // The details dialog runs on the calling thread here, unlike AddActivity, which opens
            // it on a separate STA thread.
            var detailsResult = m_activityViewService.ShowActivityDetails(activity, true);

            if (!detailsResult.Success)
                return String.Empty;

            // After a successful edit the user is asked a yes/no question; any answer other than
            // Yes returns an empty string.
            var messageResult = m_messageService.AskYesNoWarning(Core.Properties.Resources.RemoteDailyScheduleService_EditActivity_Question);

            if (messageResult != MessageServiceResult.Yes)
                return String.Empty;

            // The document covers the activity's own period, and the activity number follows the
            // "|" separator.
            return String.Concat(CreateNewLineDoc(activity, activity.Period, dsPlan), "|", activity.AuffNr);
        }

        /// <summary>
        /// Shows a WPF window to delete a activity.
        /// </summary>
        /// <param name="activityId">Contains the activity id.</param>
        public bool DeleteActivity(int activityId)
        {
            // An unknown id returns false without asking anything.
            var activity = ts_evt.DataCache.GetDataByPK<ts_DataAuff_C, ts_DataAuff>(activityId);

            if (activity == null)
                return false;

            // The activity object itself is formatted into the question text.
            var result =
                m_messageService.AskYesNoQuestionTopMost(String.Format(Resources.RemoteDailyScheduleService_DeleteActivityQuestionFormat, activity), Resources.RemoteDailyScheduleService_DeleteActivityQuestionCaption);

            if (result != MessageServiceResult.Yes)
                return false;

            // Only reached after an explicit Yes; a refused deletion shows its message as a
            // top-most warning.
            var opResult = m_activityService.DeleteActivity(activity);

            if (!opResult.Success)
                m_messageService.ShowWarningTopMost(opResult.Message);

            // The caller gets the service's success flag, so false covers unknown id, a declined
            // question and a failed deletion alike.
            return opResult.Success;
        }

        /// <summary>
        /// Shows a WPF window to add a new performance.
        /// </summary>
        /// <param name="startDate">Contains the start date of peformance.</param>
        /// <param name="endDate">Contains the end date of peformance.</param>
        /// <param name="planId">A line id.</param>
        public string AddActivity(DateTime startDate, DateTime endDate, int planId)
        {
            // The new activity starts on the empty stage placeholder; the details dialog is where
            // the user sets it up.
            var stage = ts_DataBuehne_C.GetEmptyStage();

            // The document period uses both given dates, while the activity itself is created from
            // the start date only.
            var period = new Zeitraum(startDate, endDate);

            // A null activity means nothing could be created, so no dialog is shown.
            var activity = m_activityService.GetNewActivity(startDate, stage);

            if (activity == null)
            {
                return String.Empty;
            }

            // The plan is not null-checked; it goes straight into the line document configuration.
            var dsPlan = ts_evt.DataCache.GetDataByPK<ts_DataDailySchedule_C, ts_DataDailySchedule>(planId);

            // Workaround - Änderung fürs MDI - ShowDialog zieht auf MDI auf OwnedWindows, die dann nicht korrekt angezeigt werden
            // sobald man das Fenster in den Vordergrund zieht.
            var success = ShowActivitydetails(activity);

            if (!success)
                return String.Empty;

            // Same result shape as EditActivity: line document, "|", activity number.
            return String.Concat(CreateNewLineDoc(activity, period, dsPlan), "|", activity.AuffNr);
        }

        /// <summary>
        /// Deletes one cast of given activity when person match the selectedName.
        /// </summary>
        /// <param name="selectedName">Contains the name in format [lastname].[firstname]</param>
        /// <param name="activityId">Contains the activity id.</param>
        public bool DeleteOneCast(string selectedName, int activityId)
        {
            // Surrounding whitespace is removed before splitting; a null name would throw here.
            selectedName = selectedName.Trim();

            // Text holding a ',' or '/' counts as several names and is rejected; for example "A/B"
            // splits into two parts, and so does "A," with an empty second part, both returning
            // false.
            var names = selectedName.Split(new[] { ',', '/' });
            if (names.Length > 1)
            {
                return false;
            }

            // The activity is fetched before the person query but checked only after it.
            var activity = ts_evt.DataCache.GetDataByPK<ts_DataAuff_C, ts_DataAuff>(activityId);

            // The whole trimmed text is compared for equality with the last name, so "Name.First"
            // only matches a person whose last name is exactly that text.
            var pFilter = new PersonFilter
            {
                Lastname = names[0],
                LastnameBy = PersonFilter.RelationalOperator.Equal
            };

            var persons = new ts_DataPersonal_C(ts_evt.aktConnection, pFilter);


            // No deletion is attempted for an unknown activity or when no person has that last
            // name.
            if (activity == null || persons.Count == 0)
                return false;

            var cFilter = new CastFilter { Activity = activity, Persons = persons };

            // Loads the activity's cast entries that belong to any of the found persons.
            var cast = new ts_DataBesetzungData_C(ts_evt.aktConnection, cFilter);

            // Exactly one entry is required; two persons with the same last name both cast, or one
            // person in two roles, give two entries and nothing is deleted.
            if (cast.Count != 1)
                return false;

            // The user sees the deletion messages before the result is evaluated, as in
            // DeleteCast.
            var checkObjects = m_castService.DeleteCast(cast);

            m_castViewService.ShowDeleteCastMessages(checkObjects);

            // Only entries flagged IsDeleted are removed from the activity's cast and count toward
            // the result.
            var noLongerInCast = cast.Where(c => ((ts_DataClass)c).IsDeleted).ToList();

            noLongerInCast.ForEach(dc => activity.Cast.Remove(dc));

            return noLongerInCast.Count > 0;
        }

        /// <summary>
        /// Shows the activity details by single thread.
        /// </summary>
        private bool ShowActivitydetails(ts_DataAuff activity)
        {
            // Written by the worker thread and read only after Join, so the caller sees the
            // dialog's final result.
            bool success = false;

            // The dialog runs entirely inside this thread; the caller's thread only waits.
            var showActivityThread = new Thread(() => success = m_activityViewService.ShowActivityDetails(activity, true).Success);

            // WPF windows need a single-threaded apartment, and the state must be set before
            // Start.
            showActivityThread.SetApartmentState(ApartmentState.STA);
            showActivityThread.Start();
            // Join blocks until the dialog closes, keeping the call synchronous for the remote
            // caller.
            showActivityThread.Join();

            return success;
        }
        
        /// <summary>
        /// Creates a new line document with given parameters.
        /// </summary>
        private string CreateNewLineDoc(ts_DataAuff activity,
                                        Zeitraum period,
                                        ts_DataDailySchedule dailySchedule) 
            => 
            m_dailyScheduleService.CreateDocument(
                activity, 
                new DailySchedulePlanConfiguration{
                                             Date = period.Start,
                                             Days = period.NumDays,
                                             DailySchedule = dailySchedule});

        /// <summary>
        /// Casts a person on a activity.
        /// </summary>
        private OperationResult CastPersonOnActivity(ts_DataPersonal person, ts_DataAuff activity,
                                                     DateTime? start, DateTime? end)
        {
            // GetRole may open a role selector, so its result can be cancelled as well as failed.
            var castRoleResult = GetRole(person, activity.Stueck);

            // A null role result returns a result built from true, an empty message and true, and
            // nothing is cast.
            if (castRoleResult == null)
                return new OperationResult(true, string.Empty, true);

            // Cancelled or failed role selection is passed up unchanged so PickPerson can stop
            // quietly or warn.
            if (castRoleResult.CanceledByUser || !castRoleResult.Success)
                return castRoleResult;

            //
            // Nothing serious has happened if the casting fails. Maybe the person
            // is already on stage. No problemo.
            var opResult = m_castService.SetCast(activity, castRoleResult.ReturnValue, person, 0, start, end);

            // The SetCast result goes back to PickPerson, which shows its message on failure.
            return opResult;
        }

        /// <summary>
        /// Gets an activity character for given person and production.
        /// </summary>
        private OperationResult<ts_DataBesetzungStd> GetRole(ts_DataPersonal person, ts_DataStueck production)
        {
            // Three sources are tried in order: the person's basic casts, existing cast entries,
            // then repertoire; the first non-empty source decides the role.
            var basicParts = new ts_DataBesetzungStdSoli_C(ts_evt.aktConnection,
                                                           new BasicCastFilter { Person = person, Production = production });

            if (basicParts.Count > 0)
            {
                // Roles are made distinct; one role is returned without a dialog, several open the
                // role selector.
                var basicPartList = basicParts.Select(bc => bc.BesetzungStd).Distinct().ToList();

                if (basicPartList.Count == 1)
                {
                    return new OperationResult<ts_DataBesetzungStd>(basicPartList.First());
                }

                var dialogResult = m_castViewService.ShowRoleSelector(basicPartList);

                return dialogResult;
            }

            var castParts = new ts_DataBesetzungData_C(ts_evt.aktConnection,
                                                       new CastFilter { Person = person, Production = production });

            // Entries without a role id and entries of the production returned by
            // GetSoliRehearsalProduction are ignored.
            var castPartList = castParts.Where(c => c.RolleId != 0 && c.BesetzungStd.Stueck != ts_DataStueck_C.GetSoliRehearsalProduction()).ToList();

            if (castPartList.Count > 0)
            {
                // The role id is checked again on the distinct roles, so only roles with a
                // non-zero id are offered.
                var list = castPartList.Select(bc => bc.BesetzungStd).Distinct().Where(bc => bc.Rolleid != 0).ToList();

                if (list.Count == 1)
                {
                    return new OperationResult<ts_DataBesetzungStd>(list.First());
                }

                var dialogResult = m_castViewService.ShowRoleSelector(list);

                return dialogResult;
            }

            var repPart = new ts_DataBesRepertoire_C(ts_evt.aktConnection,
                                                     new RepertoireFilter { Production = production, Person = person });

            if (repPart.Count > 0)
            {
                // This count is over repertoire entries, not distinct roles, so two entries for
                // one role still open the selector with a single choice.
                if (repPart.Count == 1)
                {
                    return new OperationResult<ts_DataBesetzungStd>(repPart.First().BesetzungStd);
                }

                var dialogResult = m_castViewService.ShowRoleSelector(repPart.Select(bc => bc.BesetzungStd).Distinct());

                return dialogResult;
            }

            // When no source yields a role, the cached entry with primary key 0 is returned as a
            // successful result.
            var result =
                ts_evt.DataCache.GetDataByPK<ts_DataBesetzungStd_C, ts_DataBesetzungStd>(0);

            var opResult = new OperationResult<ts_DataBesetzungStd>(result);

            return opResult;
        }

        /// <summary>
        /// Shows a person selector by given persons.
        /// </summary>
        /// <param name="persons">Contains a collection of persons.</param>
        private ts_DataPersonal ShowPersonSelector(IEnumerable<ts_DataPersonal> persons)
        {
            // A null from the selector is passed through; PickPerson treats it as no person chosen
            // and casts nothing.
            var contact = m_contactViewService.ShowContactSelector(persons);

            if (contact != null)
                return contact;

            return null;
        }

        /// <summary>
        /// Gets the person name of given person.
        /// </summary>
        /// <param name="person">Contains the <see cref="ts_DataPersonal"/> object.</param>
        private string GetPersonName(ts_DataPersonal person) => person.Nachname.Add(person.VornKurz, " ", ".");

        /// <summary>
        /// Casts the person which match the given match code by future cast
        /// </summary>
        /// <param name="start">The special start</param>
        /// <param name="end">The special end</param>
        /// <param name="castsInFuture">all future casts which match match code</param>
        private string CastByMatchCodeByFutureCast(ts_DataAuff activity,
                                                   DateTime? start,
                                                   DateTime? end,
                                                   IList<CastInfo> castsInFuture)
        {
            // A single candidate is cast directly without a dialog; the SetCast result is ignored
            // and the name is returned either way.
            if (castsInFuture.Count == 1)
            {
                var castInfo = castsInFuture.First();
                m_castService.SetCast(activity, castInfo.Role, castInfo.Person, castInfo.YPos, start, end);

                return GetPersonName(castInfo.Person);
            }

            // Several candidates open the cast dialog with an empty caption.
            var dialogResult = m_castViewService.ShowCastDialog(castsInFuture, "", false);

            if (dialogResult.CanceledByUser)
                return string.Empty;

            if (!dialogResult.Success)
            {
                m_messageService.ShowWarningTopMost(dialogResult.Message);
                return string.Empty;
            }

            // Only the first entry the dialog returns is cast.
            var result = dialogResult.ReturnValue.First();

            m_castService.SetCast(activity, result.Role, result.Person, result.YPos, start, end);

            return GetPersonName(result.Person);
        }

        /// <summary>
        /// Casts the person which match the given match code by basic cast
        /// </summary>
        /// <param name="start">The special start</param>
        /// <param name="end">The special end</param>
        /// <param name="persons">all persons which match match code</param>
        private string CastByMatchCodeByBasicCast(ts_DataAuff activity,
                                                  DateTime? start,
                                                  DateTime? end,
                                                  IList<ts_DataBesetzungStdSoli> basicCasts,
                                                  IEnumerable<ts_DataPersonal> persons)
        {
            // With zero or several basic casts the user chooses in the cast dialog.
            if (basicCasts.Count != 1)
                return GetBasicCastBySelector(activity, basicCasts, start, end);

            var basicCast = basicCasts.First();

            // The basic cast's persons are narrowed to those found by match code; more than one
            // left means the user must choose within this single basic cast.
            var intersectedPersons = basicCast.Person.Intersect(persons).ToList();
            if (intersectedPersons.Count() > 1)
            {
                return GetBasicCastBySelector(activity, new[] { basicCast }, start, end);
            }

            var person = intersectedPersons.First();

            // Nothing serious has happened if the casting fails. Maybe the person
            // is already on stage. No problemo.
            m_castService.SetCast(activity, basicCast.BesetzungStd, person, basicCast.BesSort, start, end);

            // The name is returned whether or not SetCast succeeded.
            return GetPersonName(person);
        }

        /// <summary>
        /// Gets the person by selector.
        /// </summary>
        /// <param name="start">The special start</param>
        /// <param name="end">The special end</param>
        private string GetBasicCastBySelector(ts_DataAuff activity,
                                              IEnumerable<ts_DataBesetzungStdSoli> basicCasts,
                                              DateTime? start,
                                              DateTime? end)
        {
            // The dialog period falls back to the activity's start and end, while SetCast below
            // receives the raw nullable start and end.
            var period = new Zeitraum(start ?? activity.Start, end ?? activity.End);

            var dialogResult = m_castViewService.ShowCastDialog(basicCasts, activity, period, false);

            // Cancelling returns empty silently; a failed result shows its message first.
            if (dialogResult.CanceledByUser)
                return string.Empty;

            if (!dialogResult.Success)
            {
                m_messageService.ShowWarningTopMost(dialogResult.Message);
                return string.Empty;
            }

            // The first returned entry is read and cast.
            var result = dialogResult.ReturnValue.First();

            // Only the first selected entry is cast, and its SetCast result is not checked.
            m_castService.SetCast(activity, result.Role, result.Person, result.YPos, start, end);

            return GetPersonName(result.Person);
        }

        /// <summary>
        /// Finds and casts a person by given Match code.
        /// </summary>
        /// <param name="matchCode">Contains the match code of the person.</param>
        /// <param name="activityId">The activity id.</param>
        private string FindAndCastPerson(string matchCode, int activityId, string cellContent, int planId)
        {
            // A lone "+" has no name to search, so it gets the same warning as a search with no
            // hits.
            if (matchCode == "+")
            {
                m_messageService.ShowWarningTopMost(Resources.RemoteDailyScheduleService_FindAndCastPerson_NoPersonsFoundMessage);
                return String.Empty;
            }

            // A leading "+" is stripped and skips the basic and future cast lookups, going
            // straight to the person pick; for example "+ABC" searches "ABC".
            var isMenWithNmc = matchCode.StartsWith("+");
            var name = isMenWithNmc ? matchCode.Substring(1) : matchCode;

            // Materialised once, because the list is filtered and passed to several lookups below.
            var persons = m_contactService.GetContactByMatchCode(name).ToList();

            if (!persons.Any())
            {
                m_messageService.ShowWarningTopMost(Resources.RemoteDailyScheduleService_FindAndCastPerson_NoPersonsFoundMessage);
                return String.Empty;
            }

            // A missing plan ends the call without a message, after the contact search has already
            // run.
            var dailySchedule = ts_evt.DataCache.GetDataByPK<ts_DataDailySchedule_C, ts_DataDailySchedule>(planId);

            if (dailySchedule == null)
                return String.Empty;

            // The activity comes from the activity service here, not from the data cache used
            // elsewhere, and is not null-checked.
            var activity = m_activityService.GetActivity(activityId);

            // The cell period is parsed once and used by every branch below.
            var periodResult = ts_DateTime.GetLastStartAndEnd(cellContent);

            if (!isMenWithNmc)
            {
                var ownerGroups = TreeViewHelper.GetGroupsByNames(dailySchedule.DailyScheduleSettings.OwnerGroups);

                var start = periodResult.ReturnValue.Item1;
                var end = periodResult.ReturnValue.Item2;

                string castByMatchCodeByBasicCast;
                // Basic cast is tried before future cast; once it applies its text is returned
                // even when empty after a cancelled dialog, so future cast is not tried.
                if (CastByBasicCast(name, end, start, persons, activity, ownerGroups, out castByMatchCodeByBasicCast))
                    return castByMatchCodeByBasicCast;

                string castByMatchCodeByFutureCast;
                if (CastByFutureCast(name, end, start, activity, persons, ownerGroups, out castByMatchCodeByFutureCast))
                    return castByMatchCodeByFutureCast;
            }

            // An exact match code is preferred: if exactly one found person has it, that person is
            // cast without a selector; otherwise all found persons go to the selector, for example
            // "ABC" finding ABC and ABCD picks ABC directly.
            var personsByRealMatchCode = persons.Where(a => a.MatchCode == name).ToList();

            if (personsByRealMatchCode.Count == 1)
                return PickPerson(activity, periodResult, personsByRealMatchCode);

            return PickPerson(activity, periodResult, persons);
        }

        /// <summary>
        /// Returns true as soon as any future cast entry exists, even if the user then cancels;
        /// false only when none is found, so the caller falls through to the person pick.
        /// </summary>
        private bool CastByFutureCast(string matchCode, DateTime? end, DateTime? start,
                                      ts_DataAuff activity, IEnumerable<ts_DataPersonal> persons,
                                      IEnumerable<ts_DataGroup> ownerGroups,
                                      out string castByMatchCodeByFutureCast)
        {
            // Looks for cast entries from the activity's date to the end of BaseDatePeriod for
            // these persons, the same production and the owner groups, limited to the Stueck base
            // category.
            var fcFilter = new CastFilter
            {
                Period = new Zeitraum(activity.Datum, ts_DateTime.BaseDatePeriod.End),
                Persons = persons,
                Production = activity.Stueck,
                Groups = ownerGroups,
                BaseCategorys = ts_DataAuffTyp_C.ts_BaseCategorys.Stueck
            };

            var futureCast = new ts_DataBesetzungData_C(ts_evt.aktConnection, fcFilter);

            // Entries on different dates collapse to one per person and role, so each combination
            // is offered once.
            var futureCasts = futureCast.Select(c => new CastInfo(c.Person, c.BesetzungStd, 0, c.BesSort))
                .Distinct(new DynamicEqualityComparer<CastInfo>((ci1, ci2) => ci1.Person == ci2.Person && ci1.Role == ci2.Role))
                .ToList();

            if (futureCasts.Count > 0)
            {
                // Entries whose person has exactly the searched match code are preferred; only if
                // none exists are all future casts offered.
                var castMatches = futureCasts.Where(bc => bc.Person.MatchCode == matchCode).ToList();

                if (castMatches.Count > 0)
                {
                    castByMatchCodeByFutureCast = CastByMatchCodeByFutureCast(activity, start, end, castMatches);
                    return true;
                }

                castByMatchCodeByFutureCast = CastByMatchCodeByFutureCast(activity, start, end, futureCasts);
                return true;
            }
            castByMatchCodeByFutureCast = String.Empty;
            return false;
        }

        /// <summary>
        /// Returns true once any basic cast in the activity's season and production includes one of
        /// the found persons, regardless of what the later dialog does.
        /// </summary>
        private bool CastByBasicCast(string matchCode, DateTime? end, DateTime? start,
                                     IEnumerable<ts_DataPersonal> persons,
                                     ts_DataAuff activity, IEnumerable<ts_DataGroup> ownerGroups,
                                     out string castByMatchCodeByBasicCast)
        {
            // FindAndCastPerson passes a List, which is reused as is; other sequences are copied
            // once so they are not enumerated twice.
            var personsCollection = persons as List<ts_DataPersonal> ?? persons.ToList();

            var searchPersonInBasicCast = new ts_DataBesetzungStdSoli_C(ts_evt.aktConnection,
                                                                        new BasicCastFilter
                                                                        {
                                                                            Persons = personsCollection,
                                                                            Season = activity.Season,
                                                                            Production = activity.Stueck,
                                                                            OwnerGroups = ownerGroups
                                                                        });

            if (searchPersonInBasicCast.Count > 0)
            {
                // Basic casts holding a person with the exact match code take priority over all
                // found basic casts.
                var matchPersonList = searchPersonInBasicCast.Where(bc => bc.Persons.Any(p => p.MatchCode == matchCode)).ToList();

                if (matchPersonList.Count > 0)
                {
                    castByMatchCodeByBasicCast = CastByMatchCodeByBasicCast(activity, start, end, matchPersonList,
                        personsCollection);
                    return true;
                }

                castByMatchCodeByBasicCast = CastByMatchCodeByBasicCast(activity, start, end, searchPersonInBasicCast,
                    personsCollection);
                return true;
            }

            // False sends FindAndCastPerson on to the future cast lookup.
            castByMatchCodeByBasicCast = String.Empty;
            return false;
        }

        private string PickPerson(ts_DataAuff activity, OperationResult<Tuple<DateTime?, DateTime?>> @or,
                                  IList<ts_DataPersonal> persons)
        {
            // One person is cast directly; several open the contact selector.
            var person = persons.Count() == 1
                             ? persons.First()
                             : ShowPersonSelector(persons);

            if (person != null)
            {
                var castOperation = CastPersonOnActivity(person, activity, @or.ReturnValue.Item1, @or.ReturnValue.Item2);

                // A cancelled role selection returns empty so no name is written.
                if (castOperation.CanceledByUser)
                    return string.Empty;
                // A failed cast only shows a warning; the person's name is still returned below.
                if (!castOperation.Success)
                    m_messageService.ShowWarningTopMost(castOperation.Message);

                return GetPersonName(person);
            }

            // Reached when the selector yields no person, so nothing was cast.
            return string.Empty;
        }
    }
}
