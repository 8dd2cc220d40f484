/*
 * Dialog that copies countdowns to a target production. It copies either one countdown type onto
 * another or every countdown type onto itself. The parameterless constructor binds the action,
 * season and countdown-type lists, and choosing a season reloads that side's production list. The
 * other constructor then preselects the same season, production and type on both sides. OK runs
 * DoCopy, which asks for confirmation before copying onto the same production and gets the copies
 * from BedarfsManager.CopyCountdowns. It saves them one by one and closes with OK only if every
 * save succeeds.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.Core;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso.PersBedarf;
using Jalbeno.Framework;
using Jalbeno.Perso.BedarfsPlan;
using Jalbeno.Perso.Forms.Properties;

namespace Jalbeno.Perso.Forms.BedarfsPlan
{
	public partial class frmCopyCountdownTemplate : Form
	{
        private IMessageService m_messageService;

        #region Enums

        /// <summary>
        /// Values behind the action combo; for CopyAllToAll, SetSelectedAction clears and disables
        /// both countdown-type combos.
        /// </summary>
        private enum CopyCountdownAction
		{
			CopyAllToAll,
            CopyOneToOne
		}

		#endregion

		#region Constructors

		/// <summary>
		/// Preselects the given season, production and type on both sides, so the starting choice
		/// is a copy onto the same production and type.
		/// </summary>
		public frmCopyCountdownTemplate(ts_DataSpielzeit sourceSeason, ts_DataStueck sourceProduction, ts_DataCountDownArt sourceType)
			: this()
		{
            Requires.NotNull(sourceSeason,"sourceSeason");
            Requires.NotNull(sourceProduction, "sourceProduction");
            Requires.NotNull(sourceType, "sourceType");

            m_messageService = Dependency.Resolve<IMessageService>();

            // Season goes first because its SelectedIndexChanged handler rebinds the production
            // combo, and the production set next has to be found in that new list.
            cboSourceSeason.SelectedItem = sourceSeason;
            cboSourceProduction.SelectedItem = sourceProduction;
            cboSourceCountdownType.SelectedItem = sourceType;
            cboTargetSeason.SelectedItem = sourceSeason;
            cboTargetProduction.SelectedItem = sourceProduction;
            cboTargetCountdownType.SelectedItem = sourceType;
		}

		public frmCopyCountdownTemplate()
		{
            InitializeComponent();
            InitializeActionSelection();
            InitializeSeasonSelections();
            InitializeCountdownTypeSelections();
		}

		private void InitializeActionSelection()
		{
			// ValueMember makes SelectedValue the enum value that cboAction_SelectedIndexChanged
			// and DoCopy cast; CopyOneToOne is listed first, so it is the initial action.
			cboAction.DisplayMember = "Description";
			cboAction.ValueMember = "Action";
			cboAction.DataSource = new[]
				{
					new
						{
							Action = CopyCountdownAction.CopyOneToOne,
							Description = Resources.frmCopyCountdownTemplate_CopyOneToOne_Description
						},
					new
						{
							Action = CopyCountdownAction.CopyAllToAll,
							Description = Resources.rmCopyCountdownTemplate_CopyAllToAll_Description
						}
				};
		}

        private void InitializeSeasonSelections()
        {
            // Seasons with SpzNr 0 or less are left out; the season whose period contains today is
            // preselected, otherwise both combos keep their first entry.
            var seasons = ts_evt.BasicCache.GetData_C<ts_DataSpielzeit_C>(ts_BasicData.Spielzeit)
                                .Where(s => s.SpzNr > 0);
            var selectedSeason = seasons.Where(s => s.Period.ContainsDate(DateTime.Today)).FirstOrDefault();

            cboSourceSeason.DisplayMember = "DisplayValue";
            // Each combo gets its own list, because combos bound to the same list share one
            // binding position and picking a source season would also move the target season.
            cboSourceSeason.DataSource = seasons.ToList();
            cboTargetSeason.DisplayMember = "DisplayValue";
            cboTargetSeason.DataSource = seasons.ToList();
            if (selectedSeason != null)
            {
                cboSourceSeason.SelectedItem = selectedSeason;
                cboTargetSeason.SelectedItem = selectedSeason;
            }
        }

		#endregion

		#region UI Events

		private void btnCancel_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

		private void btnOk_Click(object sender, EventArgs e)
		{
			// On a declined question or a failed save the dialog stays open.
			if (!DoCopy())
			    return;

			DialogResult = DialogResult.OK;
			Close();
		}

        /// <returns>Returns true if copy was executed, false if action was canceled or a countdown was not saved.</returns>
		private bool DoCopy()
		{
			// Returns false when the user declines the duplicate question, in which case nothing
			// is saved, or when saving a countdown reports an error.
			var action = (CopyCountdownAction)cboAction.SelectedValue;

			var sourceProduction = (ts_DataStueck)cboSourceProduction.SelectedItem;
			var sourceCountdownArt = (ts_DataCountDownArt)cboSourceCountdownType.SelectedItem;

			var targetProduction = (ts_DataStueck)cboTargetProduction.SelectedItem;
			var targetCountdownArt = (ts_DataCountDownArt)cboTargetCountdownType.SelectedItem;

			// Starts empty so each case can append its copies with Concat.
			var countdowns = new ts_DataCountDown[0].AsEnumerable();

			switch (action)
			{
			    case CopyCountdownAction.CopyAllToAll:
			        // Copying a production onto itself needs confirmation; any answer other than
			        // Yes ends without copying or saving.
			        if (sourceProduction == targetProduction)
			        {
			            var result = this.m_messageService.AskYesNoQuestion(Resources.rmCopyCountdownTemplate_CreateDuplicateQuestion);
			            if (result != MessageServiceResult.Yes)
			                return false;
			        }

			        var countdownArts = ts_evt.BasicCache.GetData_C<ts_DataCountDownArt_C>(ts_BasicData.CountDownArt);
                    
                    // Each cached type is copied onto the same type in the target production, e.g.
                    // source type A to target type A, so the type combos are not read in this
                    // case.
                    foreach(var countdownArt in countdownArts)
			        {
			            countdowns = countdowns.Concat(BedarfsManager.CopyCountdowns(sourceProduction, countdownArt, targetProduction, countdownArt));}
			    break;

                case CopyCountdownAction.CopyOneToOne:
			        if (sourceProduction == targetProduction && sourceCountdownArt == targetCountdownArt)
			        {
			            var result = this.m_messageService.AskYesNoQuestion(String.Format(Resources.rmCopyCountdownTemplate_CreateDuplicateOneToOneQuestion, sourceProduction, sourceCountdownArt));
			            if (result != MessageServiceResult.Yes)
			                return false;
			        }

			        countdowns = countdowns.Concat(BedarfsManager.CopyCountdowns(sourceProduction, sourceCountdownArt, targetProduction, targetCountdownArt)); 
			        break;

			    default:
			        throw new ArgumentOutOfRangeException();
			}

		    try
		    {
		        // Only the InvalidOperationException from SaveCountdowns is caught and shown;
		        // countdowns saved before the failing one are not undone here.
		        SaveCountdowns(countdowns);
		    }
		    catch (InvalidOperationException ex)
		    {
		        m_messageService.ShowError(ex.Message);
		        return false;
		    }
            return true;
		}

        private void cboAction_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetSelectedAction((CopyCountdownAction) cboAction.SelectedValue);
        }

        private void SetSelectedAction(CopyCountdownAction action)
        {
            switch (action)
            {
                case CopyCountdownAction.CopyAllToAll:
                    // Index -1 leaves no type selected, so the disabled combos show nothing while
                    // all types are copied.
                    cboSourceCountdownType.SelectedIndex = -1;
                    cboSourceCountdownType.Enabled = false;
                    cboTargetCountdownType.SelectedIndex = -1;
                    cboTargetCountdownType.Enabled = false;
                    break;

                case CopyCountdownAction.CopyOneToOne:
                    // The count checks avoid an out-of-range index when a list is empty, as can
                    // happen when cboAction is bound in the constructor before
                    // InitializeCountdownTypeSelections fills these combos.
                    if (cboSourceCountdownType.Items.Count > 0)
                        cboSourceCountdownType.SelectedIndex = 0;
                    cboSourceCountdownType.Enabled = true;
                    if (cboTargetCountdownType.Items.Count > 0)
                        cboTargetCountdownType.SelectedIndex = 0;
                    cboTargetCountdownType.Enabled = true;
                    break;

                default:
                    throw new ArgumentOutOfRangeException("action");
            }
        }
        #endregion

        private void cboSourceSeason_SelectedIndexChanged(object sender, EventArgs e)
        {
            InitializeSourceProductions((ts_DataSpielzeit) cboSourceSeason.SelectedItem);
        }

        private void InitializeSourceProductions(ts_DataSpielzeit season)
        {
            // A null season leaves the previous production list in place.
            if (season != null)
            {
                // Productions are read through the connection and filtered by season, not taken
                // from the cache used for seasons and types.
                ts_DataStueck_C pProductions = new ts_DataStueck_C(ts_evt.aktConnection, new ProductionFilter() { Season = season });

                cboSourceProduction.DisplayMember = "DisplayValue";
                cboSourceProduction.DataSource = pProductions;
            }
        }
        private void InitializeTargetProductions(ts_DataSpielzeit season)
        {
            if (season != null)
            {
                ts_DataStueck_C pProductions = new ts_DataStueck_C(ts_evt.aktConnection, new ProductionFilter() { Season = season });

                cboTargetProduction.DisplayMember = "DisplayValue";
                cboTargetProduction.DataSource = pProductions;
            }
        }

        private void cboTargetSeason_SelectedIndexChanged(object sender, EventArgs e)
        {
            InitializeTargetProductions((ts_DataSpielzeit)cboTargetSeason.SelectedItem);
        }

        private void InitializeCountdownTypeSelections()
        {
            var countdownTypes = ts_evt.BasicCache.GetData_C<ts_DataCountDownArt_C>(ts_BasicData.CountDownArt);

            cboSourceCountdownType.DisplayMember = "DisplayValue";
            // Separate lists keep the source and target type selections independent.
            cboSourceCountdownType.DataSource = countdownTypes.ToList();
            cboTargetCountdownType.DisplayMember = "DisplayValue";
            cboTargetCountdownType.DataSource = countdownTypes.ToList();
        }

        private static void SaveCountdowns(IEnumerable<ts_DataCountDown> countdowns)
        {
            string message;

            // Saves in order and stops at the first countdown whose save reports a non-empty
            // message, so later countdowns are not saved.
            foreach (var countdown in countdowns)
            {
                countdown.Save(out message);
                if (!String.IsNullOrEmpty(message))
                    throw new InvalidOperationException(message);
            }
        }
    }
}
