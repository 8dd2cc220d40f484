/*
 * Opens duty-roster dialogs and persists their results: the details dialog for one shift, an
 * absence dialog that turns each chosen day into an absence entry, and a non-modal list of health
 * entries. The OpenShiftAddAbsendDialog overloads narrow a person to one contract, then to a list
 * of shift types. The last overload in that chain loads the chosen period into a
 * DienstplanManager, rewrites each day through SetDayToSick and saves. After a save, GetShiftNote
 * adds up the counted days into the dialog's note. ShowNote or ShowNoteAndMail then prints it, or
 * prints and sends it, with a report chosen from the time account's formula.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.Core;
using Jalbeno.Core.DataModel;
using Jalbeno.Core.FieldConverter;
using Jalbeno.Core.Forms;
using Jalbeno.Core.Interfaces;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.Core.Settings;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Plan;
using Jalbeno.DataClasses.Security;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Forms;
using Jalbeno.Framework.Tools;
using Jalbeno.Perso.Forms.EinsatzPlan;
using Jalbeno.Perso.Forms.Properties;

namespace Jalbeno.Perso.EinsatzPlan
{
    class ShiftDetailsViewService : IShiftDetailsViewService
    {
        private readonly IMessageService m_messageservice;
        private readonly IMailerService m_mailerService;
        private readonly ISettingsService m_settingsService;
        private readonly IShiftService m_shiftService;

        /// <summary>
        /// Stores the injected services without null checks, so a missing service only fails when a
        /// method first uses it.
        /// </summary>
        public ShiftDetailsViewService(
            IMessageService messageservice,
            IMailerService mailerService,
            ISettingsService settingsService,
            IShiftService shiftService)
        {
            m_messageservice = messageservice;
            m_mailerService = mailerService;
            m_settingsService = settingsService;
            m_shiftService = shiftService;
        }

        /// <summary>
        ///     Open a single shift. we need a DutyRosterManager, make sure that is filled just for this shift.
        /// </summary>
        public bool OpenShiftDetailsView(ts_DataDienstplanEintrag shift, IDutyRosterManager dutyRosterManager)
        {
            // With no manager given, one is built for the shift's department and loaded for
            // exactly one day (shift.Datum to shift.Datum); the cast is needed because LoadData is
            // called on the concrete DienstplanManager.
            if (dutyRosterManager == null)
            {
                dutyRosterManager = new DienstplanManager(shift.Vertrag.ContractPerso.Arbeitsbereich.DienstplanArten);
                ((DienstplanManager)dutyRosterManager).LoadData(new Zeitraum(shift.Datum, shift.Datum), ts_DataDienstplanEintragArt_C.GetArbeitsplan(), shift.Datum);
            }
            var fm = new frmSchichtDetails(dutyRosterManager, shift);
            // True only when the details dialog is closed with OK; any other result counts as not
            // changed.
            return fm.ShowDialog() == DialogResult.OK;
        }

        /// <summary>
        /// Opens the add absend dialog.
        /// </summary>
        /// <param name="person">The person.</param>
        /// <param name="periodDays">The period days.</param>
        [CanBeNull]
        public IList<ts_DataDienstplanEintrag> OpenShiftAddAbsendDialog(ts_DataPersonal person, Zeitraum periodDays)
        {
            // Keeps duty-roster contracts whose period covers the whole requested period: a
            // contract from 01.01. to 30.06. covers 10.03.–12.03., but one ending 11.03. does not.
            var contractsInPeriod =person.Contracts.Where(n => n.ContractType.Module == ts_Module.Dienstplan && n.Period.ContainsPeriod(periodDays)).ToList();
            // Zero or several matching contracts both end with a warning and null; only exactly
            // one contract is passed on to the contract overload.
            if (contractsInPeriod.Count() == 0)
            {
                m_messageservice.ShowWarning(string.Format(Resources.ShiftDetailsViewService_NoContractInPeriodFormat, person.Fullname, periodDays));
                return null;
            }
            if (contractsInPeriod.Count() > 1)
            {
                m_messageservice.ShowWarning(string.Format(Resources.ShiftDetailsViewService_MultipleContractsForPeriod, person.Fullname, periodDays, contractsInPeriod.Count()));
                return null;
            }
            return this.OpenShiftAddAbsendDialog(contractsInPeriod.First(), periodDays);
        }

        /// <summary>
        /// Opens the add absend dialog.
        /// </summary>
        [CanBeNull]
        public IList<ts_DataDienstplanEintrag> OpenShiftAddAbsendDialog(ts_DataPersContract contract, Zeitraum periodDays)
        {
            // Without read-write permission on the department this returns null with no message to
            // the user.
            if (contract.ContractPerso.Arbeitsbereich.DienstplanArten.PermissionDataEntry != SQLRight.eReadWrite) return null;
            // This manager is only used to supply its ShiftTypens as the selectable types; no
            // special report text is passed.
            DienstplanManager dm = new DienstplanManager(contract.ContractPerso.Arbeitsbereich.DienstplanArten);
            return this.OpenShiftAddAbsendDialog(contract, periodDays, dm.ShiftTypens, null);
        }

        /// <summary>
        /// Opens the shift add absend dialog.
        /// </summary>
        public IList<ts_DataDienstplanEintrag> OpenShiftAddAbsendDialog(ts_DataPersContract contract, Zeitraum periodDays, IEnumerable<ts_DataAZTypen> types, string specialReportText)
        {
            // The manager is created before the checks but only loaded after the dialog returns
            // OK.
            DienstplanManager dm = new DienstplanManager(contract.ContractPerso.Arbeitsbereich.DienstplanArten);
            // Refuses periods that start on or before the closed-until date: with closed until
            // 31.03., a start of 31.03. is refused and a start of 01.04. continues.
            if (contract.ContractPerso.Arbeitsbereich.DienstplanArten.MonthClosedUntil >= periodDays.Start)
            {
                m_messageservice.ShowWarning(string.Format(Resources.ShiftDetailsViewService_AlreadyClosedFormat, contract.ContractPerso.Arbeitsbereich.DienstplanArten.Name, contract.ContractPerso.Arbeitsbereich.DienstplanArten.MonthClosedUntil));
                return null;
            }
            // The dialog's allowed range starts at the later of the contract start and the day
            // after the department's closed-until date, so days already closed cannot be chosen. Example:
            // contract from 01.01., closed until 31.03. gives a first selectable day of 01.04.
            DateTime firstDay = contract.VonOrBase <= contract.ContractPerso.Arbeitsbereich.DienstplanArten.MonthClosedUntil ? contract.ContractPerso.Arbeitsbereich.DienstplanArten.MonthClosedUntil.AddDays(1) : contract.VonOrBase;
            // The allowed range ends with the contract's end, not at any department limit.
            DateTime lastDay = contract.BisOrEndBase;
            // A one-element list limits the dialog to this contract, and Contract is also set on
            // the form directly.
            var contracts = new List<ts_DataPersContract>{contract};
            frmAddAbsendDialog frm = new frmAddAbsendDialog(
                new Zeitraum(firstDay, lastDay), periodDays, types, contracts, specialReportText);
            frm.Contract = contract;
            if (frm.ShowDialog() == DialogResult.OK)
            {
                // Loads the period the user picked in the dialog, which may differ from
                // periodDays, before SetDayToSick asks the manager for each day's entry.
                dm.LoadData(frm.Period, ts_DataDienstplanEintragArt_C.GetArbeitsplan(), frm.Period.End);
                var shifts = new List<ts_DataDienstplanEintrag>(frm.Period.NumDays);
                foreach (var day in frm.Period.Days)
                {
                    // The first day outside the contract's period aborts with a warning and null;
                    // nothing has been saved at that point.
                    if (!frm.Contract.Period.ContainsDate(day, false))
                    {
                        m_messageservice.ShowWarning(string.Format(Resources.ShiftDetailsViewService_OpenShiftAddAbsendDialog, day.ToShortDateString()));
                        return null;
                    }
                    var entry = SetDayToSick(frm, dm, day);
                    if (entry != null) shifts.Add(entry);
                }
                // If saving fails, no note is produced and null is returned; on success the note
                // is printed and sent whenever WriteNote is set, with no Function choice here.
                if (dm.Save(shifts))
                {
                    ShowNoteAndMail(contract, frm.WriteNote, frm.ShiftType1.TimeAccount.Formula, GetShiftNote(frm, shifts));
                    return shifts;
                }
            }
            return null;
        }

        /// <summary>
        /// Offers every cached shift type and lets the user pick the contract from the given list;
        /// nothing is returned to the caller.
        /// </summary>
        public void OpenShiftAddAbsendDialog(Zeitraum possiblePeriod, Zeitraum selectedPeriod, IList<ts_DataPersContract> contracts)
        {
            var types = ts_evt.BasicCache.GetData_C<ts_DataAZTypen_C>(ts_BasicData.AZ_Typen);
            frmAddAbsendDialog frm = new frmAddAbsendDialog(possiblePeriod, selectedPeriod, types, contracts);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                // The dialog can close with OK and no contract selected, which ends here with a
                // warning.
                if (frm.Contract == null)
                {
                    m_messageservice.ShowWarning(Resources.ShiftDetailsViewService_NoContractMessage);
                    return;
                }
                DienstplanManager dm = new DienstplanManager(frm.Contract.ContractPerso.Arbeitsbereich.DienstplanArten);
                dm.LoadData(frm.Period, ts_DataDienstplanEintragArt_C.GetArbeitsplan(), frm.Period.End);
                var shifts = new List<ts_DataDienstplanEintrag>(frm.Period.NumDays);
                foreach (var day in frm.Period.Days)
                {
                    var entry = SetDayToSick(frm, dm, day);
                    if (entry != null) shifts.Add(entry);
                }
                // The result of Save is ignored; success is judged by no shift being dirty
                // afterwards. An empty shift list passes All, so the note step still runs with
                // zero counted days.
                dm.Save(shifts);
                if (shifts.All(n => !n.IsDirty))
                {
                    ShiftNote shiftNote = GetShiftNote(frm, shifts);
                    // Function picks between print-and-send and print only; any other value
                    // creates no note.
                    if (frm.Function == SendCreateFunction.SendAndCreate)
                    {
                        ShowNoteAndMail(frm.Contract, frm.WriteNote, frm.ShiftType1.TimeAccount.Formula, shiftNote);
                    }
                    if (frm.Function == SendCreateFunction.Create)
                    {
                        ShowNote(frm.Contract, frm.WriteNote, frm.ShiftType1.TimeAccount.Formula, shiftNote);
                    }
                }
            }
        }

        /// <summary>
        /// The dialog's note with the days counted for its time account.
        /// </summary>
        private ShiftNote GetShiftNote(frmAddAbsendDialog frm, IEnumerable<ts_DataDienstplanEintrag> shifts)
        {
            // Sums, over all saved entries, what the shift service counts for the first shift
            // type's time account; for example three entries counting 1 each give 3.
            double calcdays = 0;
            foreach (var entry in shifts)
            {
                //Berechnungsrelevante Tage holen
                calcdays += this.m_shiftService.GetCalculatableDaysOrMinutes(entry, frm.ShiftType1.TimeAccount, false);
            }
            // The sum is written into the note taken from the dialog, and that note is returned.
            ShiftNote shiftNote = frm.ShiftNote;
            shiftNote.CalculatableDays = calcdays;
            return shiftNote;
        }

        /// <summary>
        /// Prints the note. Checks the given formular and search the correct printerrecord
        /// </summary>
        /// <param name="contract">The contract.</param>
        /// <param name="writeNote">if set to <c>true</c> [write note].</param>
        /// <param name="formula">The formula.</param>
        /// <param name="shiftNote">The shift note.</param>
        private void ShowNote(ts_DataPersContract contract, bool writeNote, ts_DataZeitkonten.eFormula formula, ShiftNote shiftNote)
        {
            //Print note
            if (writeNote)
            {
                tsReportType reportType;
                // Report by formula: 3010 gives the sick-pay report, 3011 and 3012 the vacation
                // report, every other formula the general absence report; ShowNoteAndMail uses the
                // same mapping and both must be kept in step.
                switch (formula)
                {
                    case ts_DataZeitkonten.eFormula._3010_KrankFortzahlung:
                        {
                            reportType = tsReportType.DPKRANK_TG;
                        }
                        break;
                    case ts_DataZeitkonten.eFormula._3011_Urlaub:
                    case ts_DataZeitkonten.eFormula._3012_UrlaubMitSZGTest:
                        {
                            reportType = tsReportType.DP_URLAUB_TG;
                        }
                        break;
                    default:
                        {
                            reportType = tsReportType.DPABS_TG;
                        }
                        break;
                }
                // The contract must be set on the note before the converter is built from it.
                shiftNote.Contract = contract;
                ShiftNoteConverter converter = new ShiftNoteConverter(shiftNote);
                // Only prints, with Word as both formats; nothing is sent. With writeNote false
                // the method does nothing.
                ExecuteConverter.Print(reportType, converter, ts_FileTools.FileFormat.WORD, ts_FileTools.FileFormat.WORD);
            }
        }

        /// <summary>
        /// Sets the day to sick, depending on formular and settings.
        /// </summary>
        /// <param name="frm">The frm.</param>
        /// <param name="dm">The dm.</param>
        /// <param name="day">The day.</param>
        [CanBeNull]
        static ts_DataDienstplanEintrag SetDayToSick(frmAddAbsendDialog frm, DienstplanManager dm, DateTime day)
        {
            // The final argument asks the manager for an entry on this day; a null result is
            // passed on unchanged, and the callers leave it out of their lists.
            var entry = dm.GetDienstplanEintrag(frm.Contract, day, true);
            if (entry == null) return null;
            // The chosen type replaces shift 1 and shifts 2 and 3 are deleted, so the day holds
            // only the absence; the remark is overwritten with the dialog's application text.
            entry.SetAzTyp(ts_Schicht.S1, frm.ShiftType1);
            entry.Status1 = frm.Status1;
            entry.DeleteShift(ts_Schicht.S2);
            entry.DeleteShift(ts_Schicht.S3);
            entry.Anmerkung = frm.ApplicationText;
            return entry;
        }

        /// <summary>
        /// Shows the health note dialog.
        /// </summary>
        /// <param name="entries">The entries.</param>
        /// <param name="departmens">The departmens.</param>
        /// <param name="onlyReturns">if set to <c>true</c> [only returns].</param>
        /// <param name="date">The date.</param>
        private void ShowSickReturnDialog(IEnumerable<ts_DataDienstplanEintrag> entries, IList<ts_DataDienstplanArten> departmens, bool onlyReturns, DateTime date)
        {
            // The content control is resolved from the container and filled before it is wrapped
            // in the dialog.
            var content = Dependency.Resolve<HealthNoteDialogControl>(name: null);
            content.Departments = departmens;
            content.OnlyReturns = onlyReturns;
            content.Date = date;
            content.Entries = entries;

            var dialog = new frmTaskDialogLayout(content)
            {
                TopMost = true,
                Width = 180,
                Height = 400,
                FormBorderStyle = FormBorderStyle.SizableToolWindow
            };
            // Show is non-modal and returns at once; the window stays on top.
            dialog.Show();
        }


        /// <summary>
        /// Checks if there are health notes
        /// </summary>
        /// <param name="date">The date.</param>
        public void CheckAndShowSickReturnDialog(DateTime date, bool forceOpen)
        {
            // forceOpen overrides each of the three early exits below: setting missing or off, no
            // departments, no entries. When forced, the dialog can receive a null entry list.
            var settings = m_settingsService.GetUserSetting<PersoApplicationSettings>(false);
            if (settings == null || !settings.DisplaySickReturns)
            {
                if (!forceOpen)
                {
                    return;
                }
            }

            // Only duty-roster departments in which the current user may write are considered.
            var departments = this.LoadDepartmentsWithWritePermission();
            if (departments.Count == 0 && !forceOpen)
            {
                return;
            }

            // Passing true asks only for returns from sickness on this date.
            var entries = LoadSickReturns(date, departments, true);
            if (entries == null || entries.Count() == 0)
            {
                if (!forceOpen)
                {
                    return;
                }
            }
            this.ShowSickReturnDialog(entries, departments, true, date);
        }

        /// <summary>
        /// Checks if there are health notes
        /// </summary>
        /// <param name="date">The date.</param>
        public IEnumerable<ts_DataDienstplanEintrag> LoadSickReturns(DateTime date, IList<ts_DataDienstplanArten> departments, bool onlyReturns)
        {
            var contracts = LoadContracts(date, departments);
            // Returns null rather than an empty sequence when no contracts match, so callers must
            // check for null.
            if (contracts.Count == 0) return null;
            var entries = LoadSickReturnEntries(contracts, date, onlyReturns);
            return entries;
        }

        private IEnumerable<ts_DataDienstplanEintrag> LoadSickReturnEntries(IList<ts_DataPersContract> contracts, DateTime date, bool onlyReturns)
        {
            var filter = new SicknessFilter
            {
                Date = date,
                Contracts = contracts,
                OnlyReturns = onlyReturns
            };
            // Loads the entries that match the filter over the current connection; the filter also
            // carries OnlyReturns.
            IEnumerable<ts_DataDienstplanEintrag> entries = new ts_DataDienstplanEintrag_C(ts_evt.aktConnection, filter);
            if (onlyReturns)
            {
                // Drops entries whose Status1 already carries the ReturnFromHealth flag; the Where
                // is deferred and runs again every time the result is enumerated, as by Count() in
                // CheckAndShowSickReturnDialog and later by the dialog.
                entries = entries.Where(e => !e.Status1.HasFlag(ts_DataDienstplanEintrag.PlanningStatus.ReturnFromHealth));
            }
            return entries;
        }

        private IList<ts_DataDienstplanArten> LoadDepartmentsWithWritePermission()
        {
            var departments = ts_evt.BasicCache.DepartmentOfCurrentUserWrite
                .Where(dep => dep.Gruppe.Modul == ts_Module.Dienstplan)
                .ToList();
            return departments;
        }

        private IList<ts_DataPersContract> LoadContracts(DateTime date, IEnumerable<ts_DataDienstplanArten> departments)
        {
            // A one-day period, so only contracts valid on that date match the filter.
            Zeitraum period = new Zeitraum(date);
            var contractFilter = new ContractFilter
            {
                Period = period,
                Departments = departments,

            };
            // The filtered contract collection itself is returned as the list.
            var contracts = new ts_DataPersContract_C(ts_evt.aktConnection, contractFilter);
            return contracts;
        }
        /// <summary>
        /// Prints the health message.
        /// </summary>
        /// <param name="entry">The entry.</param>
        public void PrintHealthMessage(ts_DataDienstplanEintrag entry)
        {
            // The note is built from the entry alone, with an empty application text, its period
            // and first shift.
            var shiftNote = new ShiftNote
                {
                    Contract = entry.Vertrag, 
                    ApplicationText = string.Empty,
                    Period = entry.Period,
                    Shift1 = entry.Azt1, 
                    Status1 = entry.Status1
                };
            var converter = new ShiftNoteConverter(shiftNote);
            // Prints and sends the sickness report, and the note's text in the health-note format
            // is passed as the send text.
            ExecuteConverter.PrintAndSend(tsReportType.DP_MELDUNG_KRANK, converter, shiftNote.ToString(Resources.ShiftDetailsViewService_HealthNote, true));
        }

        /// <summary>
        /// Same formula-to-report mapping as ShowNote, but the note is printed and sent, and
        /// nothing happens when writeNote is false.
        /// </summary>
        private void ShowNoteAndMail(ts_DataPersContract contract, bool writeNote, ts_DataZeitkonten.eFormula formula, ShiftNote shiftNote)
        {
            //Print note 
            if (writeNote)
            {
                tsReportType reportType;
                switch (formula)
                {
                    case ts_DataZeitkonten.eFormula._3010_KrankFortzahlung:
                        {
                            reportType = tsReportType.DPKRANK_TG;
                        }
                        break;
                    case ts_DataZeitkonten.eFormula._3011_Urlaub:
                    case ts_DataZeitkonten.eFormula._3012_UrlaubMitSZGTest:
                        {
                            reportType = tsReportType.DP_URLAUB_TG;
                        }
                        break;
                    default:
                        {
                            reportType = tsReportType.DPABS_TG;
                        }
                        break;
                }
                //Print and send note 
                shiftNote.Contract = contract;
                ShiftNoteConverter converter = new ShiftNoteConverter(shiftNote);
                // The note's default text is passed to PrintAndSend as the text to send with the
                // report.
                ExecuteConverter.PrintAndSend(reportType, converter, shiftNote.ToString());
            }
        }
    }
}
