/*
 * A dialog that lets a user pick a month and a set of departments and then runs the month-end
 * closing for them on a BackgroundWorker. Choosing a year or month rebuilds the department list,
 * where each row shows the last closed month and a status, and rows exactly one month behind the
 * chosen month are pre-checked. The button click copies the choices into fields that the worker
 * thread reads. The worker builds per-department checks and asks for confirmation on the UI thread
 * through Invoke. It then closes month by month: the monthly closing, due year closings, new
 * follow-up periods and holiday entitlements. When it finishes, the list is reloaded and the form
 * is enabled again.
 */
namespace Jalbeno.Perso.Forms.Verwaltung
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Globalization;
    using System.Linq;
    using System.Windows.Forms;

    using Jalbeno.Core;
    using Jalbeno.Core.Commands;
    using Jalbeno.Core.Forms;
    using Jalbeno.Core.Interfaces;
    using Jalbeno.Core.InversionOfControl;
    using Jalbeno.Core.License;
    using Jalbeno.DataClasses;
    using Jalbeno.DataClasses.Perso;
    using Jalbeno.DataClasses.Security;
    using Jalbeno.Dispo.Payment;
    using Jalbeno.Framework;
    using Jalbeno.Framework.Annotations;
    using Jalbeno.Framework.Extensions;
    using Jalbeno.Framework.Forms;
    using Jalbeno.Framework.Tools;
    using Jalbeno.Perso.Management;
    using static Jalbeno.Perso.Management.YearClose;
    using Jalbeno.Perso.Rapport;

    using YearMonth1 = Framework.Tools.YearMonth;
    using Message = Framework.Message;
    using Global = Jalbeno.DataClasses.Global;

    public class MonthEndClosingDialog : Form, IConfigurable<IDialogConfiguration>
    {
        /// <summary>
        /// Lazy, so the message service is resolved only the first time a message is shown, from
        /// either thread through Invoke.
        /// </summary>
        private readonly Lazy<IMessageService> m_messageService;

        /// <summary>
        /// The month being worked on. LoadDepartments, PreSelect and the button click overwrite it.
        /// The list items' text delegates read it whenever they render, so their status text
        /// follows its current value.
        /// </summary>
        private YearMonth1 m_yearMonth;
        /// <summary>
        /// Left at default unless Configure supplies "closingmonth"; the Load handler then falls
        /// back to the current month.
        /// </summary>
        private YearMonth1 m_preSelectedClosingDate;
        /// <summary>
        /// Null means no restriction: PreSelect may then check any department that is due.
        /// </summary>
        private HashSet<ts_DataDienstplanArten> m_preSelectedDepartments;

        /// <summary>
        /// This field, m_worker and m_withoutClose are filled by the button click before the worker
        /// starts, so the worker thread reads them instead of reading the controls.
        /// </summary>
        private ts_DataDienstplanArten[] m_departments;
        private BackgroundWorker m_worker;
        private bool m_withoutClose;

        private IContainer components;
        private Button btnAbschluss;
        private ComboBox cboMonat;
        private NumericUpDown numJahr;
        private CheckedListBox clstAbteilungen;
        private Label lblAbteilungen;
        private Label lblZeitraum;
        private CheckBox chkFakeClose;
        private ProgressBar progressBar;
        private CheckBox chkCreateCashCommand;

        /// <summary>
        /// Only the message service is injected; everything else is read from Global, Dependency
        /// and the controls.
        /// </summary>
        public MonthEndClosingDialog(Lazy<IMessageService> messageService)
        {
            m_messageService = messageService;

            this.InitializeComponent();

            // Must run after InitializeComponent, because it works on the month items that
            // InitializeComponent creates.
            this.InitializeTimeControls();
        }

        /// <summary>
        /// Configure has to be called before this handler for its pre-selection to take effect.
        /// </summary>
        private void frmMonatsaabschluss_Load(object sender, EventArgs e)
        {
            if (m_preSelectedClosingDate == default(YearMonth1))
            {
                m_preSelectedClosingDate = DateTime.Now.GetYearMonth();
            }

            // The month index is Month - 1, so March selects index 2. Whenever a value actually
            // changes, the change handlers rebuild the department list.
            this.numJahr.Value = m_preSelectedClosingDate.Year;
            this.cboMonat.SelectedIndex = m_preSelectedClosingDate.Month - 1;

            if (!this.DesignMode)
            {
                // These tab offsets align the tab-separated columns that LoadDepartments writes
                // into each item text.
                this.clstAbteilungen.UseCustomTabOffsets = true;
                this.clstAbteilungen.CustomTabOffsets.Add(85);
                this.clstAbteilungen.CustomTabOffsets.Add(90);

                // Without the "PersoCloseWrite" database role, the dialog can show the list but
                // cannot start a closing.
                this.btnAbschluss.Enabled = ts_Security.IsMemberInDatabaseRole("PersoCloseWrite");

                // The cash-command option appears only when the AK product is licensed.
                if (Dependency.Resolve<ILicenseManager>().GetUserLicensedProducts().Contains(JalbenoProduct.AK))
                {
                    chkCreateCashCommand.Visible = true;
                    // The option is ticked and editable only for users in a cash-module group with
                    // write rights. Otherwise it stays visible but unticked and locked.
                    var checkedAndEnabled = Global.ts_evt.Security.User.UserGroups.Any(n => n.Gruppe.Modul == ts_Module.Kasse && n.Berechtigungsbereich == ts_DataUserGruppe.ts_Berechtigungsbereich.mod_kasse && n.HasWriteRight);
                    this.chkCreateCashCommand.Enabled = checkedAndEnabled;
                    this.chkCreateCashCommand.Checked = checkedAndEnabled;
                }
                else
                {
                    chkCreateCashCommand.Visible = false;
                    chkCreateCashCommand.Checked = false;
                }
            }
        }

		/// <summary>
		/// Rebuilds the list from the current user's cached departments and then re-applies the
		/// pre-selection.
		/// </summary>
		private void LoadDepartments()
		{
			IList<ts_DataDienstplanArten> departments = Global.ts_evt.BasicCache.DepartmentOfCurrentUser;

			clstAbteilungen.SuspendLayout();
			clstAbteilungen.Items.Clear();

			// Set before the items are added, because their text delegates compare against this
			// field.
			m_yearMonth = new YearMonth1((int) numJahr.Value, cboMonat.SelectedIndex + 1);

			foreach (ts_DataDienstplanArten department in departments)
			{
				// The text is built lazily on every ToString call rather than once, so it always
				// uses the m_yearMonth of the moment.
				var wrapper = new ToStringWrapper<ts_DataDienstplanArten>(department)
					{
						ToStringDelegate = o =>
						{
							// Columns are short name, last closed month and status. A closing
							// month in year 1900 means no closing is recorded and shows a fixed
							// text instead of the month.
							string text = o.ShortName + "\t" + (o.MAYearMonth.Year == 1900 ? Properties.Resources.MonthEndClosingDialog_LastClosing1900 : o.MAYearMonth.ToString("MMM yyyy")) + "\t";

							// Status choice: already closed if the last closing is at or after the
							// chosen month, due if it is exactly one month before, no start month
							// for 1900, and otherwise a count of pending months.
							if (o.MAYearMonth.Value >= m_yearMonth.Value)
							{
								text += Properties.Resources.MonthEndClosingDialog_AlreadyClosedText;
							}
							else if (((o.MAYearMonth.AddMonths(1))).Value == m_yearMonth.Value)
							{
								text += Properties.Resources.frmZeitkontenMonatDetails_CloseText;
							}
							else if (o.MAYearMonth.Year == 1900)
							{
								text += Properties.Resources.MonthEndClosingDialog_NoStartMonthForDepartment;
							}
							else
							{
								text += String.Format(Jalbeno.Core.Forms.Properties.Resources.MonthEndClosingDialog_CloseMonthsText, new PeriodMonth(o.MAYearMonth, m_yearMonth).GetTotalMonth() - 1);
							}
							return text;
						}
					};

				clstAbteilungen.Items.Add(wrapper);
			}

			clstAbteilungen.ResumeLayout();

			// Runs after all items exist, because it indexes the list.
			PreSelect();
		}

        /// <summary>
        /// Ticks only departments whose last closed month plus one equals the chosen month. If the
        /// last closing is May and June is chosen, the row is ticked; if it is April, the row is
        /// not.
        /// </summary>
        private void PreSelect()
		{
			m_yearMonth = new YearMonth1((int)numJahr.Value, cboMonat.SelectedIndex + 1);

			for (int i = 0; i < clstAbteilungen.Items.Count; i++)
			{
			    var wrapper = (clstAbteilungen.Items[i] as ToStringWrapper<ts_DataDienstplanArten>);
                Debug.Assert(wrapper != null, "wrapper != null");
                bool checkItem = (wrapper.Value.MAYearMonth.AddMonths(1)).Value == m_yearMonth.Value;

				// Pre-selected departments are matched through HashSet equality of the department
				// objects.
				if (m_preSelectedDepartments != null && !m_preSelectedDepartments.Contains(wrapper.Value))
				    checkItem = false;

                // SetItemChecked passes through clstAbteilungen_ItemCheck, which can still turn a
                // check into unchecked.
                clstAbteilungen.SetItemChecked(i, checkItem);
			}
		}

		/// <summary>
		/// Leaves the twelve designer month entries in the combo and selects the current month.
		/// </summary>
		private void InitializeTimeControls()
		{
			System.Globalization.DateTimeFormatInfo dtfi = DateTimeFormatInfo.CurrentInfo;
			if (dtfi != null)
			    cboMonat.Items.Add(dtfi.MonthNames);

			cboMonat.Items.RemoveAt(12);

			// Index is month minus one, for example 11 for December.
			cboMonat.SelectedIndex = DateTime.Now.Month - 1;
		}

		/// <summary>
		/// Starts the closing for the checked departments on a new BackgroundWorker each time.
		/// </summary>
		private void btnAbschluss_Click(object sender, EventArgs e)
		{
			// With nothing checked, the click does nothing.
			if (clstAbteilungen.CheckedItems.Count == 0)
			{
				return;
			}

			// Set up the progress bar
            this.progressBar.Maximum = 100;
			this.progressBar.Value = 0;
		    this.progressBar.Visible = true;
			// Marquee style animates without regard to Value, so the bar only shows that work is
			// running.
			this.progressBar.Style = ProgressBarStyle.Marquee;

			// The month, the departments and the calculation-only flag are captured here, on the
			// UI thread, for the worker to use.
			m_yearMonth = new YearMonth1((int)numJahr.Value, (cboMonat.SelectedIndex + 1));

            m_departments = GetDepartmentsFromCheckList();
            m_withoutClose = chkFakeClose.Checked;

			// Make sure the background operation supports progress reports
			m_worker = new BackgroundWorker() {WorkerReportsProgress = true};
			m_worker.DoWork += WorkerOnDoWork;
			m_worker.ProgressChanged += m_worker_ProgressChanged;
			// Disabling the whole form blocks a second start or a change of selection until
			// worker_RunWorkerCompleted enables it again.
			this.Enabled = false;
			m_worker.RunWorkerCompleted += worker_RunWorkerCompleted;
			this.Cursor = Cursors.WaitCursor;
			m_worker.RunWorkerAsync();
		}

		void m_worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
		}


		/// <summary>
		/// Runs on the UI thread after the worker ends, whether it succeeded, returned early or
		/// threw.
		/// </summary>
		private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			if (e.Error != null)
			{
				m_messageService.Value.ShowErrorWithDetails(Properties.Resources.MonthEndClosingDialog_worker_RunWorkerCompleted_ErrorMessage, e.Error);
			}

			// Reloading the list makes the status texts reflect the new closing months.
			// CloseDepartmentsDo clears the cache on a full run so these are read fresh.
			LoadDepartments();

			this.Enabled = true;
			this.progressBar.Visible = false;

			this.Cursor = Cursors.Default;
		}

        /// <summary>
        /// A null creator means no cash commands are produced. That is the case when the option is
        /// off or no ICashCommandService can be resolved.
        /// </summary>
        private void WorkerOnDoWork(object sender, DoWorkEventArgs doWorkEventArgs)
		{
            // check if CashCommand should be created
		    CashCommandCreator creator = null;
		    ICashCommandService cashCommandService;
            if (chkCreateCashCommand.Checked && Dependency.TryResolve(out cashCommandService))
		    {
                creator = new CashCommandCreator(cashCommandService);
            }

            // close everything
            CloseDepartments(m_departments, m_yearMonth, m_worker, m_withoutClose, creator);
		}

        /// <summary>
        /// Runs on the worker thread: builds the checks, waits for the user's confirmation, then
        /// closes what stays checked.
        /// </summary>
        private void CloseDepartments(IEnumerable<ts_DataDienstplanArten> departments, YearMonth1 monthToClose, BackgroundWorker worker, bool onlyCalculation, [CanBeNull] CashCommandCreator creator)
		{
		    // prepare informationen about closing and create a list of departmentclosings
		    IList<CheckObject<ts_DataDienstplanArten>> checkDepartmentCLosings = CheckDepartmentClosings(departments, monthToClose, onlyCalculation);

		    // No departments means no dialog and no work.
		    if (!checkDepartmentCLosings.Any()) 
                return;

            // show dialog to user
            // The confirmation dialog is created and shown on the UI thread, and cancelling
            // ends the run without closing anything.
            var dialogResult = (DialogResult)this.Invoke(new Func<DialogResult>(() =>
            {
		        var d = new ctrlCheckObjects(checkDepartmentCLosings.OfType<ICheckObjects>().ToList())
		        {
		            Caption = String.Format(Properties.Resources.MonthEndClosingDialog_CloseDepartments_Caption, monthToClose.GetMonthName(), monthToClose.Year),
		            Description = Properties.Resources.MonthEndClosingDialog_CloseDepartments_Description,
		            OKTextFormat = Properties.Resources.MonthEndClosingDialog_CloseDepartments_OKText,
		            CheckingColWidth = 40
		        };
                return new frmTaskDialogLayout(d).ShowDialog();
            }));

            // Anything but OK, including closing the dialog, ends the run. Only departments the
            // user left checked are passed on.
            if (dialogResult != DialogResult.OK)
		        return;

            // close the selected ones
            CloseDepartmentsDo(checkDepartmentCLosings.Where(c => c.Checked).ToList(), monthToClose, worker, onlyCalculation, creator);
        }


	    /// <summary>
	    /// Check the possibilities to close the selected departmetns
	    /// </summary>
	    /// <param name="departments">The departemnts.</param>
	    /// <param name="monthToClose">The month to close.</param>
	    /// <param name="onlyCalculation">if set to <c>true</c> [only calculate].</param>
	    /// <returns></returns>
	    private static IList<CheckObject<ts_DataDienstplanArten>> CheckDepartmentClosings(IEnumerable<ts_DataDienstplanArten> departments, YearMonth1 monthToClose, bool onlyCalculation)
	    {
            // Returns one check object per department, in input order. Each one starts checked and
            // is unchecked by any blocking error found below.
            var checkedDepartments = new List<CheckObject<ts_DataDienstplanArten>>();
            foreach (var department in departments)
            {
                var checkDep = new CheckObject<ts_DataDienstplanArten>(department, department.Name)
                {
                    Checked = true,
                    TrueText = onlyCalculation ? Properties.Resources.MonthEndClosingDialog_CheckDepartmentClosings_OnlyCalculationOkText : Properties.Resources.MonthEndClosingDialog_CheckDepartmentClosings_DefaultTrueText,
                    FalseText = Properties.Resources.MonthEndClosingDialog_CheckDepartmentClosings_FalseText
                };
                var messages = new List<Message>();

                // Check if User is allowd to close
                if (!onlyCalculation && !department.PrintPermission.IsFlaggedWith(DienstplanArtenPermission.rw))
                {
                    // Without the rw permission, a real closing is blocked. The department can
                    // still be re-checked, and then its text reads as a calculation-only run.
                    messages.Add(new Message(MessageType.Error, Properties.Resources.MonthEndClosingDialog_CheckDepartmentClosings_NoCloseRight_Message));
                    checkDep.Checked = false;
                    checkDep.TrueText = Properties.Resources.MonthEndClosingDialog_CheckDepartmentClosings_OnlyCalculationOkText;
                }

            
                // Check if more than one Month can be closed
                var monthDiff = monthToClose.GetMonthDifference(department.MAYearMonth);
                // A gap of more than one month between the last closing and the target month
                // unchecks the department and reports the gap in the message.
                if (monthDiff > 1)
                {
                    messages.Add(new Message(MessageType.Error, String.Format(Properties.Resources.MonthEndClosingDialog_CheckDepartmentClosings_MultipleMonth_Message, monthDiff)));
                    checkDep.Checked = false;
                }

                // All Open Yearclosings
                var yearClosings = new ts_DataJahresabschluss_C(Global.ts_evt.aktConnection, department, null, department.MAYearMonth.AddMonths(1), monthToClose.AddMonths(24)).ToList();

                // Filter YearClosings which are in Range
                var openYearClosings = yearClosings.Where(yc => yc.BisYearMonth <= monthToClose && !yc.Abgeschlossen).ToList();

                // Check if new open YearClosingPeriods should created
                if (openYearClosings.Count > 0)
                {
                    // The Closing info carries every period loaded for the department, not only
                    // the open ones. CloseDepartmentsDo later closes only those that end in a
                    // processed month.
                    var closingPeriods = new YearClosingCheckInfo
                    {
                        InfoType = YearClosingCheckInfoType.Closing,
                        YearClosings = yearClosings
                    };

                    var yearClosingsCheck = new CheckObject<YearClosingCheckInfo>(closingPeriods, Properties.Resources.MonthEndClosingDialog_CheckDepartmentClosings_yearClosings);
                    checkDep.CheckObjects.Add(yearClosingsCheck);


                    // Holiday entitlements are offered only when some due period's type has an
                    // account with the LEAVE formula.
                    if (openYearClosings.Any(yc => yc.YearCloseType.Accounts.Any(n => n.Formula == ts_DataZeitkonten.eFormula.LEAVE)))
                    {
                        var holidayErrorInfo = new YearClosingCheckInfo
                        {
                            YearClosings = yearClosings,
                            InfoType = YearClosingCheckInfoType.HolidayEntitlement
                        };

                        var hollidayChk = new CheckObject<YearClosingCheckInfo>(holidayErrorInfo, Properties.Resources.MonthEndClosingDialog_CheckDepartmentClosings_HolidayCalculation);
                        checkDep.CheckObjects.Add(hollidayChk);
                    }

                    // Both flags start true and are AND-ed over every due period, so a single
                    // missing successor makes its flag false.
                    var next = true;
                    var afternext = true;
                    foreach (ts_DataJahresabschluss closing in openYearClosings)
                    {
                        // next and afternext stay true only if for every due period a period of the
                        // same type covers the month twelve or twenty-four months after it starts;
                        // for a due period starting Jan 2023 that is Jan 2024 and Jan 2025.
                        var sameTypePeriod = yearClosings.Where(yc => yc.YearCloseTypeId == closing.YearCloseTypeId).ToList();
                        next &= sameTypePeriod.Any(yc => yc.PeriodMonth.Contains(closing.VonYearMonth.AddMonths(12)));
                        afternext &= sameTypePeriod.Any(yc => yc.PeriodMonth.Contains(closing.VonYearMonth.AddMonths(24)));
                    }

                    // Offers to create periods only when at least one of the two following years
                    // is missing for some type; the next period is made only for the periods that
                    // lack it.
                    if (!next || !afternext)
                    {
                        // Collects each loaded period that has no same-type period covering the
                        // month twelve months after its start, that is, the periods lacking a
                        // follow-up year.
                        var closingCreatePeriod = new YearClosingCheckInfo
                        {
                            YearClosings = yearClosings.Where(p => !yearClosings.Any(yc => yc.YearCloseTypeId == p.YearCloseTypeId && yc.PeriodMonth.Contains(p.VonYearMonth.AddMonths(12)))).ToList(),
                            InfoType = YearClosingCheckInfoType.NewClosingPeriods,
                            CreateNextPeriod = !next,
                            CreatePeriodAfterNext = !afternext
                        };

                        var check = new CheckObject<YearClosingCheckInfo>(closingCreatePeriod, Properties.Resources.MonthEndClosingDialog_CheckDepartmentClosings_Next2YearPeriods);
                        checkDep.CheckObjects.Add(check);
                    }
                }

                checkDep.Messages = messages;
                checkedDepartments.Add(checkDep);
            }
            
            return checkedDepartments;
        }


	    /// <summary>
	    /// Runs on the worker thread. The UI-bound settings and warnings are shown through Invoke.
	    /// </summary>
	    private void CloseDepartmentsDo(IList<CheckObject<ts_DataDienstplanArten>> departments, YearMonth1 monthToClose, BackgroundWorker worker, bool onlyCalculation, [CanBeNull] CashCommandCreator creator)
	    {
            // The first month to process is the month after the earliest last closing among the
            // confirmed departments. Departments further ahead join the loop later.
            var startMonth = departments.Min(d => d.Data.MAYearMonth).AddMonths(1);

            // Only the year-closing sub-checks the user left ticked are merged, keyed by period.
            var allYearClosings = CreateYearClosingPeriodDictionary(departments.SelectMany(d => d.CheckObjects.OfType<CheckObject<YearClosingCheckInfo>>().Where(c => c.Checked)));


            // Used only through GetNew, as a factory for new period records.
            var yearCloseFac = new ts_DataJahresabschluss_C(Global.ts_evt.aktConnection, -100);

            // With months = 3, the reported values are 1*100/3 = 33, then 66, then 100.
            var months = monthToClose.GetMonthDifference(startMonth) + 1;
            var progress = 1;

            // Only periods flagged Closing are handed to the year-closing step and to the settings
            // query.
            var dbYearClosings = allYearClosings.Where(d => d.Value.InfoType.IsFlaggedWith(YearClosingCheckInfoType.Closing)).Select(n => n.Key).ToList();

            // The settings dialogs are shown on the UI thread.
            OperationResult<Dictionary<ts_DataZeitkonten, YearCloseAccountSetings>> settings = null;
            // The settings query may show dialogs, so it runs on the UI thread. The worker blocks
            // until it returns.
            this.Invoke(new Action(() => settings = YearCloseTools.GetSettings(dbYearClosings)));

            // Cancelling here, or a failed query below, ends the run before any month is closed.
            if (settings.CanceledByUser)
                return;

            if (!settings.Success)
            {
                this.Invoke(new Action(() => m_messageService.Value.ShowWarning(settings.Message)));
                return;
            }

            var yearCloseSettings = settings.ReturnValue;

            // Months are processed strictly in order. For each month the steps run in this order:
            // month closing, due year closings, creating follow-up periods, then holiday
            // entitlements.
            for (var currentProcessingMonth = startMonth; currentProcessingMonth <= monthToClose; currentProcessingMonth = currentProcessingMonth.AddMonths(1))
            {
                worker.ReportProgress(progress * 100 / months);
                progress++;

                // A department joins only once the loop passes its last closed month. With A last
                // closed two months back and B one month back, the first month closes A only and
                // the next closes both.
                Close(departments.Where(n => n.Data.MAYearMonth < currentProcessingMonth).Select(n => n.Data).ToList(), currentProcessingMonth, onlyCalculation, creator);

                // close year
                YearClose.ClosePersoDepartmentYear(dbYearClosings.Where(n => n.BisYearMonth == currentProcessingMonth), yearCloseSettings);

                // create next YearClosing period
                var yearClosings = allYearClosings.Where(k => k.Key.BisYearMonth == currentProcessingMonth).ToList();

                // The new period starts the month after the old one ends and spans twelve months:
                // a period ending in December yields January through December of the next year.
                var createNext = yearClosings.Where(dk => dk.Value.CreateNextPeriod);
                foreach (var yc in createNext)
                {
                    var newyc = yearCloseFac.GetNew();
                    newyc.YearCloseType = yc.Key.YearCloseType;
                    newyc.VonYearMonth = yc.Key.BisYearMonth.AddMonths(1);
                    newyc.BisYearMonth = yc.Key.BisYearMonth.AddMonths(12);
                    newyc.DienstplanArt = yc.Key.DienstplanArt;

                    newyc.Save();
                }
                
                // calculate holiday entitlements at employees
                var holidayYearclosings = yearClosings.Where(yp => yp.Value.InfoType.IsFlaggedWith(YearClosingCheckInfoType.HolidayEntitlement));
                // This step runs after the new periods are saved, so the query for the following
                // thirteen months also finds periods created in this same iteration.
                var holidayYearclosingList = new List<ts_DataJahresabschluss>();
                foreach (var holidayYearclosing in holidayYearclosings)
                {
                    holidayYearclosingList.AddRange(new ts_DataJahresabschluss_C(Global.ts_evt.aktConnection, holidayYearclosing.Key.DienstplanArt,
                                                                                    holidayYearclosing.Key.YearCloseType,
                                                                                    holidayYearclosing.Key.BisYearMonth.AddMonths(1),
                                                                                    holidayYearclosing.Key.BisYearMonth.AddMonths(13)));
                }

                // Recalculates employee holiday entitlements for the periods that follow each due
                // holiday period.
                YearClose.CalculateEntitlements(holidayYearclosingList);
            }

            // Clearing the cache makes the next LoadDepartments read the updated last-closing
            // months.
            Global.ts_evt.BasicCache.Clear();
	    }


	    /// <summary>
	    /// One period can appear under several check infos, for example under Closing and
	    /// HolidayEntitlement. Its entry then combines the flags.
	    /// </summary>
	    private static Dictionary<ts_DataJahresabschluss, YearClosingCheckInfo> CreateYearClosingPeriodDictionary(IEnumerable<CheckObject<YearClosingCheckInfo>> checkObjects)
	    {
            var dict = new Dictionary<ts_DataJahresabschluss, YearClosingCheckInfo>();

            foreach (var checkObject in checkObjects)
            {
                checkObject.Data.YearClosings.ForEach(yc =>
                {
                    YearClosingCheckInfo checkInfo;
                    // The first sighting copies the info, so later merges never change the check
                    // objects' own data.
                    if (!dict.TryGetValue(yc, out checkInfo))
                    {
                        dict.Add(yc, new YearClosingCheckInfo{
                            InfoType = checkObject.Data.InfoType,
                            CreateNextPeriod = checkObject.Data.CreateNextPeriod,
                            CreatePeriodAfterNext = checkObject.Data.CreatePeriodAfterNext
                        });
                    }
                    else
                    {
                        // Flags are united and the period-creation wishes are OR-ed, so any
                        // request to create a follow-up period is kept.
                        dict[yc].InfoType = (YearClosingCheckInfoType)dict[yc].InfoType.SetFlagg(checkObject.Data.InfoType);
                        dict[yc].CreateNextPeriod |= checkObject.Data.CreateNextPeriod;
                        dict[yc].CreatePeriodAfterNext |= checkObject.Data.CreatePeriodAfterNext;
                    }
                });
            }

            return dict;
	    }


	    /// <summary>
	    /// Returns the checked departments in list order, unwrapped from their display wrappers.
	    /// </summary>
	    private ts_DataDienstplanArten[] GetDepartmentsFromCheckList()
		{
			var departments = new ts_DataDienstplanArten[clstAbteilungen.CheckedItems.Count];

			for (int i = 0; i < clstAbteilungen.CheckedItems.Count; i++)
			{
				departments[i] = (clstAbteilungen.CheckedItems[i] as ToStringWrapper<ts_DataDienstplanArten>).Value;
			}

			return departments;
		}


	    /// <summary>
	    /// Closes one month for the given departments. The flag withoutClose is the
	    /// calculation-only option.
	    /// </summary>
	    private void Close([NotNull] IList<ts_DataDienstplanArten> departments, YearMonth1 monthToClose, bool withoutClose, [CanBeNull] CashCommandCreator creator)
	    {
	        Requires.NotNull(departments, "departments");

	        // The report covers exactly this month and only the contracts of these departments.
	        var managed = new RapportManager(new ReportPeriod(monthToClose), RapportManager.GetContractsByDepartments(departments, monthToClose));
	        var admin = new MonatsabschlussManager(managed, monthToClose);

	        // check for errors in cash command
	        if (creator != null)
	        {
	            // A non-empty message from the contract check stops this month's closing for all
	            // given departments.
	            var ckMessage = creator.CheckPersoContracts(managed.Contracts);
	            if (!String.IsNullOrEmpty(ckMessage))
	            {
	                this.Invoke(new Action(() => m_messageService.Value.ShowWarning(ckMessage, Properties.Resources.MonthEndClosingDialog_CloseNotPossibleError)));
	                // The run then goes on: the caller still does this month's year steps and the
	                // following months.
	                return;
	            }
	        }

	        // The creator is passed through, so cash commands are produced only when one exists.
	        admin.DoAbschluss(departments, withoutClose, creator);
        }

		private void cboMonat_SelectedIndexChanged(object sender, EventArgs e)
		{
			LoadDepartments();
		}

		private void numJahr_ValueChanged(object sender, EventArgs e)
		{
			LoadDepartments();
		}


		/// <summary>
		/// Vetoes checking departments with no recorded closing (year 1900) or already closed at or
		/// past the chosen month. Unchecking is always allowed, and multi-month gaps can be checked
		/// and are reported in the confirmation dialog.
		/// </summary>
		private void clstAbteilungen_ItemCheck(object sender, ItemCheckEventArgs e)
		{
			var ym = new YearMonth1((int) numJahr.Value, cboMonat.SelectedIndex + 1);

			var item = (clstAbteilungen.Items[e.Index] as ToStringWrapper<ts_DataDienstplanArten>);
		    Debug.Assert(item != null, "item != null");
		    if ((e.NewValue == CheckState.Checked))
			{
				if (item.Value.MAYearMonth.Year == 1900 ||
					item.Value.MAYearMonth >= ym)
					e.NewValue = CheckState.Unchecked;
			}
		}


        /// <summary>
        /// The property bag values are cast without checks, so a wrong type raises an
        /// InvalidCastException.
        /// </summary>
        public void Configure(IDialogConfiguration configuration)
        {
            object val;
            if (configuration.PropertyBag.TryGetValue("closingmonth", out val))
            {
                m_preSelectedClosingDate = (YearMonth1) val;
            }

            if (configuration.PropertyBag.TryGetValue("departments", out val))
            {
                // The given departments are copied into a set, so later changes to the source do
                // not affect pre-selection.
                m_preSelectedDepartments = new HashSet<ts_DataDienstplanArten>((IEnumerable<ts_DataDienstplanArten>) val);
            }
        }

		/// <summary>
		/// Opens the help page named after the form inside the help file.
		/// </summary>
		private void MonthEndClosingDialog_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			Help.ShowHelp(this, "jalbeno.chm", this.Name + ".htm");
		}

		/// <summary>
		/// The button caption tells whether the run only calculates or really closes.
		/// </summary>
		private void chkFakeClose_CheckedChanged(object sender, EventArgs e)
		{
			btnAbschluss.Text = chkFakeClose.Checked ? Properties.Resources.MonthEndClosingDialog_ButtonClose_Calculate : Properties.Resources.MonthEndClosingDialog_ButtonClose_Close;
		}

        /// <summary>
        /// Disposes the designer container together with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the year box allows 1900 to 2100, and its initial value is replaced in
        /// the Load handler.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MonthEndClosingDialog));
            this.btnAbschluss = new Button();
            this.cboMonat = new ComboBox();
            this.numJahr = new NumericUpDown();
            this.clstAbteilungen = new CheckedListBox();
            this.lblAbteilungen = new Label();
            this.lblZeitraum = new Label();
            this.chkFakeClose = new CheckBox();
            this.progressBar = new ProgressBar();
            this.chkCreateCashCommand = new CheckBox();
            ((ISupportInitialize)(this.numJahr)).BeginInit();
            this.SuspendLayout();
            // 
            // btnAbschluss
            // 
            resources.ApplyResources(this.btnAbschluss, "btnAbschluss");
            this.btnAbschluss.Name = "btnAbschluss";
            this.btnAbschluss.UseVisualStyleBackColor = true;
            this.btnAbschluss.Click += new EventHandler(this.btnAbschluss_Click);
            // 
            // cboMonat
            // 
            resources.ApplyResources(this.cboMonat, "cboMonat");
            this.cboMonat.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboMonat.FormattingEnabled = true;
            this.cboMonat.Items.AddRange(new object[] {
                resources.GetString("cboMonat.Items"),
                resources.GetString("cboMonat.Items1"),
                resources.GetString("cboMonat.Items2"),
                resources.GetString("cboMonat.Items3"),
                resources.GetString("cboMonat.Items4"),
                resources.GetString("cboMonat.Items5"),
                resources.GetString("cboMonat.Items6"),
                resources.GetString("cboMonat.Items7"),
                resources.GetString("cboMonat.Items8"),
                resources.GetString("cboMonat.Items9"),
                resources.GetString("cboMonat.Items10"),
                resources.GetString("cboMonat.Items11")});
            this.cboMonat.Name = "cboMonat";
            this.cboMonat.SelectedIndexChanged += new EventHandler(this.cboMonat_SelectedIndexChanged);
            // 
            // numJahr
            // 
            resources.ApplyResources(this.numJahr, "numJahr");
            this.numJahr.Maximum = new decimal(new int[] { 2100, 0, 0, 0 });
            this.numJahr.Minimum = new decimal(new int[] { 1900, 0, 0, 0 });
            this.numJahr.Name = "numJahr";
            this.numJahr.Value = new decimal(new int[] { 2008, 0, 0, 0 });
            this.numJahr.ValueChanged += new EventHandler(this.numJahr_ValueChanged);
            // 
            // clstAbteilungen
            // 
            resources.ApplyResources(this.clstAbteilungen, "clstAbteilungen");
            this.clstAbteilungen.CheckOnClick = true;
            this.clstAbteilungen.Name = "clstAbteilungen";
            this.clstAbteilungen.UseTabStops = false;
            this.clstAbteilungen.ItemCheck += new ItemCheckEventHandler(this.clstAbteilungen_ItemCheck);
            // 
            // lblAbteilungen
            // 
            resources.ApplyResources(this.lblAbteilungen, "lblAbteilungen");
            this.lblAbteilungen.Name = "lblAbteilungen";
            // 
            // lblZeitraum
            // 
            resources.ApplyResources(this.lblZeitraum, "lblZeitraum");
            this.lblZeitraum.Name = "lblZeitraum";
            // 
            // chkFakeClose
            // 
            resources.ApplyResources(this.chkFakeClose, "chkFakeClose");
            this.chkFakeClose.Name = "chkFakeClose";
            this.chkFakeClose.UseVisualStyleBackColor = true;
            this.chkFakeClose.CheckedChanged += new EventHandler(this.chkFakeClose_CheckedChanged);
            // 
            // progressBar
            // 
            resources.ApplyResources(this.progressBar, "progressBar");
            this.progressBar.Name = "progressBar";
            // 
            // chkCreateCashCommand
            // 
            resources.ApplyResources(this.chkCreateCashCommand, "chkCreateCashCommand");
            this.chkCreateCashCommand.Name = "chkCreateCashCommand";
            this.chkCreateCashCommand.UseVisualStyleBackColor = true;
            // 
            // MonthEndClosingDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.chkCreateCashCommand);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.chkFakeClose);
            this.Controls.Add(this.btnAbschluss);
            this.Controls.Add(this.cboMonat);
            this.Controls.Add(this.numJahr);
            this.Controls.Add(this.clstAbteilungen);
            this.Controls.Add(this.lblAbteilungen);
            this.Controls.Add(this.lblZeitraum);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "MonthEndClosingDialog";
            this.Load += new EventHandler(this.frmMonatsaabschluss_Load);
            this.HelpRequested += new HelpEventHandler(this.MonthEndClosingDialog_HelpRequested);
            ((ISupportInitialize)(this.numJahr)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
	}
}
