/*
 * Shows the ERedy-status cast entries of one role contract in a grouped list and returns the ones
 * the user picks. On load it fetches the cast, can drop entries already booked on active contract
 * dates, sorts by start time and sorts rows into performance or rehearsal groups. OK or a
 * double-click copies the selected rows' cast objects into SelectedCast and closes with OK. Cancel
 * leaves SelectedCast unset.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Kontakt.Vertraege
{
	public class frmSelectCast : Form
	{
		ts_DataPersContractRolle m_contract;
		/// <summary>
		/// Stays null until OK or a double-click fills it.
		/// </summary>
		ts_DataBesetzungData[] m_selectedCast;

		private System.ComponentModel.IContainer components = null;
		private Button btnOk;
		private Button btnCancel;
		private Label lblDescription;
		private ListView lvCast;
		private ColumnHeader colDate;
		private ColumnHeader colBeginTime;
		private ColumnHeader colRole;
		private ColumnHeader colStage;
		private ColumnHeader colAufftyp;
		private LinkLabel lblSelectAll;

        public frmSelectCast(ts_DataPersContractRolle contract)
		{
			InitializeComponent();

			// The groups are created here, before the Load handler, because it looks them up by
			// these names.
			lvCast.Groups.Add(new ListViewGroup() { Name = "Performances", Header = Kontakt.Properties.Resources.frmSelectCast_PerformanceDatesHeader });
			lvCast.Groups.Add(new ListViewGroup() { Name = "Rehearsals", Header = Kontakt.Properties.Resources.frmSelectCast_RehearsalDatesHeader });

			m_contract = contract;
			// The MultiSelect setter keeps this visibility in step with MultiSelect.
			lblDescription.Visible = lvCast.MultiSelect;
		}

		public bool MultiSelect
		{
			get { return lvCast.MultiSelect; }
			set { lvCast.MultiSelect = value; lblSelectAll.Visible = value; lblDescription.Visible = value;}
		}
		
		public ts_DataBesetzungData[] SelectedCast
		{
			get { return m_selectedCast; }
		}

        public bool FilterCastWithContractDate { get; set; }

		public string Description
		{
			get { return lblDescription.Text; }
			set { lblDescription.Text = value ?? string.Empty; }
		}

        private void frmSelectCast_Load(object sender, EventArgs e)
        {
            var data = ContractsBL.GetCast(m_contract).Where(a => a.CastStatus.CastStatus == ts_DataCastStatus.CastStatusTyp.ERedy);
            if (FilterCastWithContractDate)
            {
                // Removes cast entries already used by a contract date that is not cancelled and
                // whose appearance is in master and not cancelled. Except also drops duplicate
                // entries.
                data = data.Except(m_contract.ContractDates.Where(a => a.Cast != null && !a.IsCanceled && a.Cast.Auff.IsInMasterAndNotCanceled).Select(cd=>cd.Cast));
            }

            // Rows are ordered by Start, not by the displayed Datum.
            data = data.OrderBy(c => c.Start);

            lvCast.Items.Clear();
			ListViewItem item;
			foreach (ts_DataBesetzungData cast in data)
			{
				item = lvCast.Items.Add(cast.Datum.ToShortDateString());
				item.SubItems.Add(cast.Start.ToShortTimeString());
				item.SubItems.Add(cast.Rolle);
				item.SubItems.Add(cast.AuffTyp.ShortName);
				item.SubItems.Add(cast.Auff.Buehne.ShortName);
				// OK and double-click read the cast back from Tag.
				item.Tag = cast;
				// Public appearance types go under Performances and all others under Rehearsals.
				if (cast.AuffTyp.IsPublic)
					item.Group = lvCast.Groups["Performances"];
				else
					item.Group = lvCast.Groups["Rehearsals"];
			}

		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		private void btnOk_Click(object sender, EventArgs e)
		{
			// With nothing selected, this gives an empty array, not null.
			m_selectedCast = new ts_DataBesetzungData[lvCast.SelectedItems.Count];
			for (int i = 0; i < m_selectedCast.Length; i++)
				m_selectedCast[i] = lvCast.SelectedItems[i].Tag as ts_DataBesetzungData;

			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void lvCast_DoubleClick(object sender, EventArgs e)
		{
			// Works the same as OK.
			m_selectedCast = new ts_DataBesetzungData[lvCast.SelectedItems.Count];
			for (int i = 0; i < m_selectedCast.Length; i++)
				m_selectedCast[i] = lvCast.SelectedItems[i].Tag as ts_DataBesetzungData;

			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void lblSelectAll_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			foreach (ListViewItem item in lvCast.Items)
			{
				item.Selected = true;
			}
			// Focuses the list so the new selection is highlighted.
			lvCast.Select();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSelectCast));
			this.btnOk = new Button();
			this.btnCancel = new Button();
			this.lblDescription = new Label();
			this.lvCast = new ListView();
			this.colDate = new ColumnHeader();
			this.colBeginTime = new ColumnHeader();
			this.colRole = new ColumnHeader();
			this.colAufftyp = new ColumnHeader();
			this.colStage = new ColumnHeader();
			this.lblSelectAll = new LinkLabel();
			this.SuspendLayout();
			// 
			// btnOk
			// 
			resources.ApplyResources(this.btnOk, "btnOk");
			this.btnOk.Name = "btnOk";
			this.btnOk.UseVisualStyleBackColor = true;
			this.btnOk.Click += new EventHandler(this.btnOk_Click);
			// 
			// btnCancel
			// 
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
			// 
			// lblDescription
			// 
			resources.ApplyResources(this.lblDescription, "lblDescription");
			this.lblDescription.Name = "lblDescription";
			// 
			// lvCast
			// 
			resources.ApplyResources(this.lvCast, "lvCast");
			this.lvCast.Columns.AddRange(new ColumnHeader[] {
				this.colDate,
				this.colBeginTime,
				this.colRole,
				this.colAufftyp,
				this.colStage});
			this.lvCast.FullRowSelect = true;
			this.lvCast.Name = "lvCast";
			this.lvCast.UseCompatibleStateImageBehavior = false;
			this.lvCast.View = View.Details;
			this.lvCast.DoubleClick += new EventHandler(this.lvCast_DoubleClick);
			// 
			// colDate
			// 
			resources.ApplyResources(this.colDate, "colDate");
			// 
			// colBeginTime
			// 
			resources.ApplyResources(this.colBeginTime, "colBeginTime");
			// 
			// colRole
			// 
			resources.ApplyResources(this.colRole, "colRole");
			// 
			// colAufftyp
			// 
			resources.ApplyResources(this.colAufftyp, "colAufftyp");
			// 
			// colStage
			// 
			resources.ApplyResources(this.colStage, "colStage");
			// 
			// lblSelectAll
			// 
			resources.ApplyResources(this.lblSelectAll, "lblSelectAll");
			this.lblSelectAll.Name = "lblSelectAll";
			this.lblSelectAll.TabStop = true;
			this.lblSelectAll.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lblSelectAll_LinkClicked);
			// 
			// frmSelectCast
			// 
			this.AcceptButton = this.btnOk;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.lblSelectAll);
			this.Controls.Add(this.lvCast);
			this.Controls.Add(this.lblDescription);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOk);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.Name = "frmSelectCast";
			this.Load += new EventHandler(this.frmSelectCast_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
