/*
 * Shows and saves a production's notes for one department: two notes that apply in every season
 * and two that belong to the current season, next to a cast control and a bonus control. The
 * CurrentProduction, CurrentDepartment and CurrentSeason setters pass values to the child
 * controls. The production and department setters also reload the note boxes. RefreshData reloads
 * all parts under the m_refreshing flag, which stops season-change handling and saving while it
 * runs. Save stores the cast control's settings first, then writes the notes through the service
 * only when production, department and season are all set.
 */
using System;
using System.Windows.Forms;
using Jalbeno.Core;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.Core.Settings;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Perso;
using Jalbeno.Framework;
using Jalbeno.Framework.Annotations;

namespace Jalbeno.Chor.Forms
{
    [UsedImplicitly]
    public partial class DepartmentInformation : UserControl
    {
        #region Private Member

        private readonly IProductionDepartmentInformationService m_productionDepartmentInformationService;
        private readonly ISettingsService m_settingsService;
        private readonly ctrlDepartmentCast m_departmentCast;
        private readonly ctrlChorProductionBonus m_bonuses;
        private ts_DataStueck m_production;
        private ts_DataDienstplanArten m_department;
        private ts_DataSpielzeit m_season;
        /// <summary>
        /// True only while RefreshData runs; it stops the season-change handler and Save from
        /// acting during a reload.
        /// </summary>
        private bool m_refreshing;

        #endregion

        #region Constructors

        public DepartmentInformation(IProductionDepartmentInformationService productionDepartmentInformationService, ISettingsService settingsService)
        {
            m_productionDepartmentInformationService = productionDepartmentInformationService;
            m_settingsService = settingsService;
         
            InitializeComponent();

            // The child controls are resolved after InitializeComponent because the
            // split-container panels they are added to exist only from then on.
            m_departmentCast = Dependency.Resolve<ctrlDepartmentCast>();
            m_departmentCast.SeasonChanged += DepartmentCastOnSeasonChanged;
            // These are the user's stored settings, or defaults when none are stored; Save writes
            // them back.
            m_departmentCast.Settings = LoadDepartmentCastSettings();
            scLeftRight.Panel1.Controls.Add(m_departmentCast);
            m_departmentCast.Dock = DockStyle.Fill;

            m_bonuses = Dependency.Resolve<ctrlChorProductionBonus>();
            scRightTopDown.Panel2.Controls.Add(m_bonuses);
            m_bonuses.Dock = DockStyle.Fill;
            m_bonuses.BringToFront();

            tsbtnSave.Image = ImageResources.Save;
            InitializeDataBindings();
        }

        #endregion

        #region Methods

        private void DepartmentCastOnSeasonChanged(object sender, EventArgs eventArgs)
        {
            // A null season is ignored and the last one is kept. During RefreshData,
            // m_departmentCast.RefreshData runs and this handler returns early, so it cannot start
            // a nested refresh.
            if (m_departmentCast.CurrentSeason == null || m_refreshing)
            {
                return;
            }
            m_season = m_departmentCast.CurrentSeason;
            RefreshData();
        }

        private void InitializeDataBindings()
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Write-only, and it does not reload the note boxes itself; it only sets the season here
        /// and on the cast control.
        /// </summary>
        public ts_DataSpielzeit CurrentSeason
        {
            set
            {
                m_season = value;
                m_departmentCast.CurrentSeason = value;
            }
        }

        public ts_DataDienstplanArten CurrentDepartment
        {
            set
            {
                m_department = value;
                m_departmentCast.CurrentDepartment = value;
                UpdateDataSource();
                // With a null department, or without write permission from the service, all four
                // note boxes are disabled.
                var readWrite = m_department != null && m_productionDepartmentInformationService.HasWritePermission(m_department);
                txtNoteSeasonless.Enabled = readWrite;
                txtNote2Seasonless.Enabled = readWrite;
                txtNote.Enabled = readWrite;
                txtNote2.Enabled = readWrite;
            }
        }

        private void UpdateDataSource()
        {
            // Until both production and department are known, the boxes and labels keep whatever
            // they showed before.
            if (m_department == null || m_production == null)
            {
                return;
            }
            // A null season asks the service for the seasonless record; Save passes null the same
            // way to store it.
            var seasonlessInformation = m_productionDepartmentInformationService.GetProductionDepartmentData(m_production, m_department, null);
            if (seasonlessInformation == null)
            {
                txtNoteSeasonless.Text = string.Empty;
                txtNote2Seasonless.Text = string.Empty;
            }
            else
            {
                txtNoteSeasonless.Text = seasonlessInformation.Note;
                txtNote2Seasonless.Text = seasonlessInformation.Note2;
            }

            var seasonInformation = m_productionDepartmentInformationService.GetProductionDepartmentData(m_production, m_department, m_season);
            if (seasonInformation == null)
            {
                txtNote.Text = string.Empty;
                txtNote2.Text = string.Empty;
            }
            else
            {
                txtNote.Text = seasonInformation.Note;
                txtNote2.Text = seasonInformation.Note2;
            }
            // The season object fills the format placeholder; a null season formats as an empty
            // string.
            lblNote.Text = string.Format(Properties.Resources.DepartmentInformation_Note1Text, m_season);
            lblNote2.Text = string.Format(Properties.Resources.DepartmentInformation_Note2Text, m_season);
        }

        public ts_DataStueck CurrentProduction
        {
            get { return m_production; }
            set
            {
                m_production = value;
                m_departmentCast.CurrentProduction = value;
                m_bonuses.CurrentProduction = value;
                UpdateDataSource();
            }
        }

        #endregion

        public void RefreshData()
        {
            m_refreshing = true;
            m_departmentCast.RefreshData();
            m_bonuses.RefreshData();
            UpdateDataSource();
            m_refreshing = false;
        }

        private DepartmentCastSettings LoadDepartmentCastSettings()
        {
            var settings = m_settingsService.GetUserSetting<DepartmentCastSettings>(false) ?? new DepartmentCastSettings();
            return settings;
        }

        public bool ValidateChanges()
        {
            // &= rather than && so the bonus control validates even when the cast control fails.
            var ret = m_departmentCast.ValidateChanges();
            ret &= m_bonuses.ValidateChanges();
            return ret;
        }

        public bool Save(out string message)
        {
            message = string.Empty;
            // Calls during a refresh save nothing and report success.
            if (m_refreshing)
            {
                return true;
            }
            m_settingsService.SetUserSetting(m_departmentCast.Settings);

            // The seasonless notes also need a season before anything is written, because both
            // writes sit behind this check.
            if (m_production == null || m_department == null || m_season == null)
            {
                return true;
            }
            m_productionDepartmentInformationService.SaveNotes(m_department, m_production, m_season, txtNote.Text, txtNote2.Text);
            m_productionDepartmentInformationService.SaveNotes(m_department, m_production, null, txtNoteSeasonless.Text, txtNote2Seasonless.Text);
            // Always returns true with an empty message.
            return true;
        }

        private void tsbtnSave_Click(object sender, EventArgs e)
        {
            string message;
            // The result and message are discarded; the button gives no feedback.
            Save(out message);
        }
    }
}
