/*
 * Lets the user set how each stage shows in a department's duty roster and, unless limited to
 * stages, the filter for the roster header. The constructor fills the filter controls from the
 * department's header settings. On load the grid gets its columns and is bound to one
 * StageVisibilityData row per stage, sorted by name and joined to the department's existing stage
 * configurations by stage number. OK writes the rows back through SaveList, then copies the check
 * box and filter controls to the department and saves it. Each row keeps two exclusive check
 * flags, and a three-state visibility is derived from them.
 */
namespace Jalbeno.Perso.EinsatzPlan {
	using System;
	using System.Windows.Forms;
	using System.Collections.Generic;
	using System.Linq;
	using System.ComponentModel;
	using Jalbeno.DataClasses.Dispo;
	using Jalbeno.DataClasses.Global;
	using Jalbeno.Core.Controls.Filter;
	using Jalbeno.Core;
	using Jalbeno.Core.InversionOfControl;
	using Jalbeno.Framework.Forms;
	using Jalbeno.Framework.Tools;
	using Jalbeno.DataClasses.Perso;
	using Jalbeno.Perso.Forms;
	using Properties = Jalbeno.Perso.Forms.Properties;

	/// <summary>
	/// Stage visibility in the duty roster for each department
	/// </summary>
	public partial class frmBuehnenSichtbarkeit : Form {
		/// <summary>
		/// Created on first use by GetNew and reused for every new configuration record after that.
		/// </summary>
		ts_DataDienstplanArtenKopf_C m_configDAL;
		ts_DataDienstplanArten m_abteilung;
		DutyRosterHeaderSettings m_dutyRosterHeaderSettings;
		bool m_onlyStages;
		/// <summary>
		/// Rows bound to the grid; filled by LoadData and read back by SaveList, so OK must not run
		/// before the form has loaded.
		/// </summary>
		IList<StageVisibilityData> m_data;
		IMessageService m_msgService;

		/// <summary>
		/// Displays the form and lets the user modify the stage visibility configuration of the specified department
		/// </summary>
		/// <param name="abteilung">Department to change the configuration of</param>
		/// <param name="onlyStages">Disables modifications that do not directly relate to stage configuration</param>
		public frmBuehnenSichtbarkeit(ts_DataDienstplanArten abteilung, bool onlyStages) {
			// The department is used by every later step, so a null one is rejected before any
			// control is built.
			if (abteilung == null)
				throw new ArgumentNullException(nameof(abteilung));

			InitializeComponent();
			m_abteilung = abteilung;
			m_dutyRosterHeaderSettings = abteilung.DutyRosterHeaderSettings;

			cboLayer.Properties.DisplayMember = "Value";
			cboLayer.Properties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Value"));
			// The combo lists the layer enum as key/value pairs; EditValue below is set to a pair
			// of the same shape, and the OK handler casts it back to that type.
			cboLayer.Properties.DataSource = ts_Tools.EnumToList<ts_AuffLayer>(new ts_AuffLayer[0]);
			cboLayer.Properties.ShowHeader = false;

			m_onlyStages = onlyStages;

			chkGroupGuestPerformanceStages.Checked = abteilung.GroupGuestPerformingStages;

			// In stages-only mode no radio button is checked, so neither CheckedChanged handler
			// runs and the filter controls stay disabled as set here.
			if (onlyStages) {
				opLayerSelection.Enabled = false;
				opTreeSelection.Enabled = false;
				TreeViewGenre.Enabled = false;
				TreeViewActivityCategories.Enabled = false;
				cboLayer.Enabled = false;
				lblActivityCategory.Enabled = false;
				lblGenre.Enabled = false;
				lblStages.Enabled = false;
			} else {
				// Checking a radio button fires its CheckedChanged handler, which sets the enabled
				// state of the combo or the activity tree.
				if (m_dutyRosterHeaderSettings.FilterByLayer)
					opLayerSelection.Checked = true;
				else
					opTreeSelection.Checked = true;

				cboLayer.EditValue = new KeyValuePair<ts_AuffLayer, string>(m_dutyRosterHeaderSettings.Layer, m_dutyRosterHeaderSettings.Layer.ConvertToString());
				TreeViewGenre.ActiveNodeNames = m_dutyRosterHeaderSettings.GenreNodeNames;
				TreeViewActivityCategories.ActiveNodeNames = m_dutyRosterHeaderSettings.ActivityNodeNames;
			}
		}

		/// <summary>
		/// Every call returns a new record from the same lazily created data access object.
		/// </summary>
		ts_DataDienstplanArtenKopf GetNew() {
			if (m_configDAL is null)
				m_configDAL = new ts_DataDienstplanArtenKopf_C(ts_evt.aktConnection, -1);
			return m_configDAL.GetNew();
		}

		#region Events

		void OnFormLoad(object sender, EventArgs e) {
			// Columns must exist before LoadData binds the list, so the grid has somewhere to show
			// the row properties.
			InitializeGrid();
			LoadData();
		}

		void InitializeGrid() {
			// Column names match the StageVisibilityData property names, and only the two bool
			// columns can be edited.
			fgData.Cols.Add(3);
			var col = fgData.Cols[0];
			col.Name = "Stage";
			col.Caption = Properties.Resources.frmBuehnenSichtbarkeit_StageCaption;
			col.DataType = typeof(string);
			col.AllowEditing = false;
			col.Width = 120;

			col = fgData.Cols[1];
			col.Name = "IsAlwaysVisible";
			col.Caption = Properties.Resources.frmBuehnenSichtbarkeit_IsAlwaysVisibleCaption;
			col.DataType = typeof(bool);
			col.Width = 60;

			col = fgData.Cols[2];
			col.Name = "IsOnActivitiesVisible";
			col.Caption = Properties.Resources.frmBuehnenSichtbarkeit_IsOnActivitiesVisibleCaption;
			col.DataType = typeof(bool);
			col.Width = 60;

			fgData.SetJalbenoStyle();
			fgData.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Default;
			fgData.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
		}

		void LoadData() {
			// Existing configurations keyed by stage number; ToDictionary throws if two share a
			// ZrNr.
			var configurations = m_abteilung.Stages.ToDictionary(c => c.ZrNr);
			var stages = ts_evt.BasicCache.GetData_C<ts_DataBuehne_C>(ts_BasicData.BuehneData);

			m_data = new List<StageVisibilityData>(stages.Count);
			ts_DataDienstplanArtenKopf config;
			foreach (var stage in stages.OrderBy(s => s.Name)) {
				// A stage without a stored configuration gets a row that defaults to visible on
				// activities.
				if (configurations.TryGetValue(stage.Nr, out config)) {
					m_data.Add(new StageVisibilityData(stage, config));
				} else {
					m_data.Add(new StageVisibilityData(stage));
				}
			}

			bsData.DataSource = m_data;
		}

		/// <summary>
		/// Resolved on first use and cached for later error messages.
		/// </summary>
		Core.IMessageService MessageService => m_msgService ?? (m_msgService = Dependency.Resolve<IMessageService>(null));


		void OnButtonOkClick(object sender, EventArgs e) {
			SaveList();

			m_abteilung.GroupGuestPerformingStages = chkGroupGuestPerformanceStages.Checked;

			if (!m_onlyStages) {
				m_dutyRosterHeaderSettings.FilterByLayer = opLayerSelection.Checked;
				m_dutyRosterHeaderSettings.GenreNodeNames = TreeViewGenre.ActiveNodeNames;
				m_dutyRosterHeaderSettings.ActivityNodeNames = TreeViewActivityCategories.ActiveNodeNames;
				m_dutyRosterHeaderSettings.Layer = ((KeyValuePair<ts_AuffLayer, string>)cboLayer.EditValue).Key;
			}
			m_abteilung.DutyRosterHeaderSettings = m_dutyRosterHeaderSettings;

			string resultString;
			try {
				// Save reports failure through its return value and text, while exceptions are
				// caught separately; both cases end in an error message.
				if (!(m_abteilung.Save(out resultString))) {
					MessageService.ShowError(Properties.Resources.frmBuehnenSichtbarkeit_SaveDepartmentErrorMessage + resultString, Properties.Resources.frmBuehnenSichtbarkeit_SavingErrorCaption);
				}
			} catch (Exception x) {
				MessageService.ShowError(Properties.Resources.frmBuehnenSichtbarkeit_SavingDepartmenErrorMsg, Properties.Resources.frmBuehnenSichtbarkeit_SavingErrorCaption, x);
			}

			DialogResult = DialogResult.OK;
			Close();
		}

		void OnButtonAbbrechenClick(object sender, EventArgs e) {
			Close();
		}

		/// <summary>
		/// Copies an edited value to every other row in a multi-row selection. Example: rows 2 to 5
		/// selected and row 3 of the first bool column set to true, so rows 2, 4 and 5 become true
		/// as well. The cast to bool relies on only the bool columns being editable.
		/// </summary>
		private void fgData_AfterEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e) {
			var rng = fgData.Selection;
			if (rng.IsValid && !rng.IsSingleCell && rng.TopRow != rng.BottomRow) {
				var value = (bool)fgData[e.Row, e.Col];

				for (int i = rng.TopRow; i <= rng.BottomRow; i++) {
					if (i == e.Row)
						continue;

					fgData[i, e.Col] = value;
				}
			}
		}

		/// <summary>
		/// Tree selection disables the layer combo.
		/// </summary>
		private void opTreeSelection_CheckedChanged(object sender, EventArgs e) {
			cboLayer.Enabled = !opTreeSelection.Checked;
		}

		/// <summary>
		/// Layer selection disables only the activity tree; the genre tree stays enabled in both
		/// modes.
		/// </summary>
		private void opLayerSelection_CheckedChanged(object sender, EventArgs e) {
			TreeViewActivityCategories.Enabled = !opLayerSelection.Checked;
		}

		#endregion

		/// <summary>
		/// Speichert die Liste
		/// </summary>
		void SaveList() {
			// Visible on activities is the default, so it needs no record: such rows drop any
			// existing configuration, and every other state is kept as a record.
			var neueListe = new HashSet<ts_DataDienstplanArtenKopf>();
			var deleteList = new HashSet<ts_DataDienstplanArtenKopf>();
			ts_DataDienstplanArtenKopf config;
			foreach (var item in m_data) {
				if (item.Visibility == ts_DataDienstplanArtenKopf.tsStageVisibility.VisibleOnActivities) {
					if (item.Configuration != null) {
						deleteList.Add(item.Configuration);
					}
				} else {
					config = item.Configuration;
					if (config == null) {
						// New records point to this department and stage; KatNr 3 marks them as
						// stage visibility entries.
						config = GetNew();
						config.DienstplanArtenId = m_abteilung.DienstplanArtenID;
						config.ZrNr = item.Stage.Nr;
						config.KatNr = 3; // Bühnensichtbarkeit
					}
					config.Visibility = item.Visibility;

					neueListe.Add(config);
				}

				m_abteilung.Stages = neueListe.ToList();
			}

			// Deletes run before saves, and each record's failure is shown on its own without
			// stopping the others.
			foreach (var item in deleteList) {
				try {
					item.Delete();
				} catch (Exception r) {
					MessageBox.Show(r.Message);
				}
			}

			foreach (var item in neueListe) {
				string resultString;
				try {
					if (!item.Save(out resultString)) {
						MessageBox.Show(resultString, Properties.Resources.Error);
					}
				} catch (Exception r) {
					MessageBox.Show(r.Message);
				}
			}
		}

		/// <summary>
		/// One grid row: a stage, its stored configuration if any, and two check flags that at most
		/// one of can be true.
		/// </summary>
		class StageVisibilityData : INotifyPropertyChanged {
			bool m_alwaysVisible, m_onActivitiesVisible;

			/// <summary>
			/// Without a configuration a stage starts as visible on activities.
			/// </summary>
			public StageVisibilityData(ts_DataBuehne stage) {
				Stage = stage;
				Visibility = ts_DataDienstplanArtenKopf.tsStageVisibility.VisibleOnActivities;
			}

			public StageVisibilityData(ts_DataBuehne stage, ts_DataDienstplanArtenKopf config) {
				Stage = stage;
				Configuration = config;
				if (config != null) {
					Visibility = config.Visibility;
				}
			}

			public ts_DataBuehne Stage { get; private set; }

			public ts_DataDienstplanArtenKopf Configuration { get; private set; }

			public bool IsAlwaysVisible {
				get { return m_alwaysVisible; }
				set {
					// Setting one flag to true clears the other; the inequality check ends the
					// chain, since the cleared flag's setter sees no change when clearing back.
					if (value != m_alwaysVisible) {
						m_alwaysVisible = value;
						OnPropertyChanged(nameof(IsAlwaysVisible));
						if (m_alwaysVisible) {
							IsOnActivitiesVisible = false;
						}
					}
				}
			}

			public bool IsOnActivitiesVisible {
				get { return m_onActivitiesVisible; }
				set {
					if (value != m_onActivitiesVisible) {
						m_onActivitiesVisible = value;
						OnPropertyChanged(nameof(IsOnActivitiesVisible));
						if (m_onActivitiesVisible) {
							IsAlwaysVisible = false;
						}
					}
				}
			}

			/// <summary>
			/// Both flags false means hidden. Example: the user unticks visible on activities, so
			/// the row reads Hidden and SaveList stores a record for it.
			/// </summary>
			public ts_DataDienstplanArtenKopf.tsStageVisibility Visibility {
				get {
					if (IsAlwaysVisible) return ts_DataDienstplanArtenKopf.tsStageVisibility.AlwaysVisible;
					if (IsOnActivitiesVisible) return ts_DataDienstplanArtenKopf.tsStageVisibility.VisibleOnActivities;
					return ts_DataDienstplanArtenKopf.tsStageVisibility.Hidden;
				}

				private set {
					switch (value) {
						case ts_DataDienstplanArtenKopf.tsStageVisibility.Hidden:
							// A row starts with both flags false, so for AlwaysVisible and
							// VisibleOnActivities setting one flag is enough; the other is cleared
							// by its setter.
							IsAlwaysVisible = false;
							IsOnActivitiesVisible = false;
							break;
						case ts_DataDienstplanArtenKopf.tsStageVisibility.AlwaysVisible:
							IsAlwaysVisible = true;
							break;
						case ts_DataDienstplanArtenKopf.tsStageVisibility.VisibleOnActivities:
							IsOnActivitiesVisible = true;
							break;
					}
				}
			}

			protected void OnPropertyChanged(string name) {
				PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
			}

			public event PropertyChangedEventHandler PropertyChanged;
		}
	}
}
