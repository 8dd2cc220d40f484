/*
 * Lists the production costs of the current contract in a tree grid, with one header row per role
 * contract above its cost rows. A contract change first clears the grid, setting it up once, and
 * then SetData loads the costs, wraps each in CostData, rebinds and inserts the header rows. An
 * edited cost is saved at once. Adding goes through a dialog and removing unlinks costs from their
 * role contract, and both are followed by a reload. CostsFlex makes header rows span every column.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.Framework.Forms;
using Jalbeno.Core;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.Kontakt.Properties;
using Jalbeno.DataClasses.Personal;

// ReSharper disable PossibleNullReferenceException

namespace Jalbeno.Kontakt.Contracts.Pages {
	internal partial class RoleBudgetPage : Jalbeno.Kontakt.Contracts.Pages.ContractDetailsPage {
		#region Konstanten und Felder

		private readonly C1.Win.C1FlexGrid.CellStyle m_groupStyle;
		private bool m_isInitialized;

		#endregion

		#region Konstruktor und Initialisierung
		public RoleBudgetPage() {
			InitializeComponent();

			tsbtnAdd.Image = ImageResources.Add;
			tsbtnRemove.Image = ImageResources.Delete;
			tsCosts.Renderer = new CustomizableToolStripRenderer {ShowBackground = true, ShowBorder = false, RoundedEdges = false};
			tsCosts.BackColor = Color.Transparent;

			m_groupStyle = grid.Styles.Add( "GroupStyle", grid.Styles.Fixed );
			// The group style is a copy of the fixed-row style, darkened by 30 %.
			m_groupStyle.BackColor = ControlPaint.Dark( m_groupStyle.BackColor, 0.3f );
		}
		#endregion


		public override string Caption {
			get { return Resources.RoleBudgetPage_Caption; }
		}

		public override System.Windows.Forms.UserControl PageControl {
			get { return this; }
		}


		protected override void OnBeforeContractChanging() {
			Initialize();
			ResetData();
		}

		protected override void OnContractChanged() {
			SetData();
		}

		private void SetData() {
			if (Contract == null) {
				return;
			}

			ts_DataCostProduction_C costs = new ts_DataCostProduction_C( ts_evt.aktConnection, Contract );

			var data = costs.Select( c => new CostData( c ) ).ToList();

			// The data source is dropped before InitializeGrid resets rows and columns, and is
			// then bound to the freshly configured two columns.
			grid.DataSource = null;
			InitializeGrid();
			grid.DataSource = data;
			AddNodes();
		}

		private void ResetData() {
			grid.DataSource = null;
		}


		private void Initialize() {
			// Only the first call configures the grid; later calls return at once.
			if (m_isInitialized) {
				return;
			}

			InitializeGrid();

			m_isInitialized = true;
		}

		private void InitializeGrid() {
			// zurücksetzen
			grid.Cols.Count = 0;
			grid.Rows.Count = 0;

			// Standardkonfiguration
			grid.Rows.Count = 1;
			grid.Rows.Fixed = 1;
			
			grid.Cols.Count = 2;

			C1.Win.C1FlexGrid.Column c = grid.Cols[0];
			c.Caption = Resources.RoleBudgetPage_CostGrid_CostTypeColumnCaption;
			c.Name = "CostType";
			c.Width = 200;
			c.AllowEditing = false;

			c = grid.Cols[1];
			c.Caption = Resources.RoleBudgetPage_CostGrid_CostValueColumnCaption;
			c.Name = "CostValue";
			c.Width = 100;
			// "C" shows values as currency in the current culture.
			c.Format = "C";

			Framework.Forms.Tools.SetJalbenoStyle( grid );
			grid.Tree.Column = 0;
			grid.Tree.Style = C1.Win.C1FlexGrid.TreeStyleFlags.Symbols | C1.Win.C1FlexGrid.TreeStyleFlags.Lines | C1.Win.C1FlexGrid.TreeStyleFlags.Leaf;
			// With custom merging, CostsFlex.GetMergedRange decides which cells merge.
			grid.AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.Custom;
			grid.AfterEdit += grid_AfterEdit;
		}

		private void ShowAddCostDialog() {
			AddCostDialog dialog = new AddCostDialog( Contract );

			DialogResult res = dialog.ShowDialog();
			if (res != DialogResult.OK) {
				return;
			}
			SetData();
		}

		private void AddNodes() {
			ts_DataPersContractRolle currentValue = null;
			// Rows.Count is read on every pass because each inserted header grows the grid.
			// Example: role contracts X, X, Y give header X, X, X, header Y, Y, since the row
			// pushed to i+1 matches currentValue and is skipped. Leading rows without a role
			// contract get no header, because currentValue starts as null.
			for (int i = grid.Rows.Fixed; i < grid.Rows.Count; i++) {
				C1.Win.C1FlexGrid.Row r = grid.Rows[i];
				CostData cd = r.DataSource as CostData;
				if (cd == null || cd.RoleContract == currentValue) {
					continue;
				}

				grid.Rows.InsertNode( i, 0 );
				grid[i, 0] = cd.RoleContract != null ? cd.RoleContract.ToString() : string.Empty;
				currentValue = cd.RoleContract;
			}
		}

		#region Ereignisbehandlung
		private void grid_AfterEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e) {
			var r = grid.Rows[e.Row];
			CostData cd = (CostData) r.DataSource;
			// Only rows bound to a CostData save their cost production after an edit.
			if (cd != null) {
				cd.CostProduction.Save();
			}
		}

		private void tsbtnAdd_Click(object sender, EventArgs e) {
			ShowAddCostDialog();
		}

		private void tsbtnRemove_Click(object sender, EventArgs e) {
			C1.Win.C1FlexGrid.RowCollection rows = grid.Rows.Selected;
			if (rows.Count == 0) {
				return;
			}

			// ReSharper disable once PossibleInvalidCastException
			foreach (CostData cd in rows.OfType<C1.Win.C1FlexGrid.Row>().Where( r => !r.IsNode ).Select( r => r.DataSource ).OfType<CostData>()) {
				cd.CostProduction.RoleContract = null;
				cd.CostProduction.Save();
			}

			ResetData();
			SetData();
		}
		#endregion
	}


	public class CostsFlex : C1.Win.C1FlexGrid.C1FlexGrid {
		public override C1.Win.C1FlexGrid.CellRange GetMergedRange(int row, int col, bool clip) {
			var currentRow = Rows[row];
			if (currentRow.IsNode) {
				// A header row covers all columns, so the caption in column 0 is drawn across the
				// row.
				return new C1.Win.C1FlexGrid.CellRange{c1 = 0, c2 = Cols.Count-1, r1 = row, r2=row};
			}
			return base.GetMergedRange( row, col, clip );
		}
	}
}
