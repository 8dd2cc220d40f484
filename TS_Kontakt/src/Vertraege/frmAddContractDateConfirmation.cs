/*
 * A dialog that lists the dates of the given confirmation's contract that have a start and no date
 * confirmation yet, grouped by contract role. The user picks dates, and each one becomes a new
 * date confirmation. Load fills the list view and stores each date object in its item's Tag. OK
 * reads those tags back from the selected items and adds new entries to the confirmation passed to
 * the constructor. Cancel closes the dialog without changing the confirmation.
 */
using Jalbeno.DataClasses;

namespace Jalbeno.Kontakt.Vertraege
{
	using System;
	using System.Globalization;
	using System.Linq;
	using System.Windows.Forms;

	using Jalbeno.DataClasses.Global;
	using Jalbeno.DataClasses.Personal;
	using Jalbeno.Framework;
	using System.ComponentModel;

	public class frmAddContractDateConfirmation : System.Windows.Forms.Form
	{
		#region Fields

		/// <summary>
		/// Holds the confirmation whose existing date confirmations filter the listed dates and
		/// which receives the new ones.
		/// </summary>
		private readonly ts_DataPersContractConfirmation m_confirmation;

		#endregion

		#region Constructors

		public frmAddContractDateConfirmation(ts_DataPersContractConfirmation confirmation)
		{
			InitializeComponent();

			this.lvDates.Groups.Add(new ListViewGroup { Name = "Performances", Header = Properties.Resources.frmAddContractDateConfirmation_PerformanceDatesHeader });
			this.lvDates.Groups.Add(new ListViewGroup { Name = "Rehearsals", Header = Properties.Resources.frmAddContractDateConfirmation_RhearsalDatesHeader });

			m_confirmation = confirmation;
		}

		#endregion

		#region Event Handlers

		private void frmAddContractDate_Load(object sender, EventArgs e)
		{
			ts_DataPersContractDate_C coContractDate = new ts_DataPersContractDate_C(ts_evt.aktConnection, m_confirmation.Contract);
			// The roles are loaded before the collection is enumerated below as the candidate
			// dates.
			coContractDate.LoadContractRoles();

			// get all dates from those contract roles, that are not already known and are complete
			var rolesWithoutConfirmation = coContractDate.Except((from c in m_confirmation.ContractDateConfirmations
																		select c.ContractDate).Distinct())
				.Where(date => date.Start.HasValue)
				.GroupBy(d => d.ContractRole);

			foreach (var rolesGroup in rolesWithoutConfirmation)
			{
				// One group per role, named by the role value in invariant culture and headed by
				// its display value.
				ListViewGroup group = lvDates.Groups.Add(rolesGroup.Key.Value.ToString(CultureInfo.InvariantCulture), rolesGroup.Key.DisplayValue);

				foreach (var date in rolesGroup)
				{
					ListViewItem lvi = lvDates.Items.Add(PrettyFormatDate(date));
					lvi.SubItems.Add(date.Note);
					// The type column names rehearsal or performance only for cast or activity
					// dates. Any other date gets an empty cell.
					lvi.SubItems.Add(date.IsCastDate || date.IsActivityDate
						? date.IsRehearsal
						? Contracts.frmAddContractDateConfirmation_SR.Rehearsal
						: Contracts.frmAddContractDateConfirmation_SR.Performance
						: string.Empty);

					// Cancelled dates show the cancelled text. All others show their status name
					// with a leading space.
					lvi.SubItems.Add( date.IsCanceled ? Contracts.frmAddContractDateConfirmation_SR.Canceled : " " + date.Status.Name);
					lvi.Group = group;
					// The date object is read back from the Tag in btnOk_Click.
					lvi.Tag = date;
				}
			}
		}

		/// <summary>
		/// Formats the date for UI. Shows just hours and minutes for time 
		/// </summary>
		/// <param name="date">The date.</param>
		/// <returns>Pretty string</returns>
		[Localizable(false)]
		private string PrettyFormatDate(ts_DataPersContractDate date)
		{
			Assumes.IsTrue(date.Start != null);
			// With an end: equal start and end give a short date only, and the same day gives a
			// full start with only the end time (for example "g - 22:00"). Different days give
			// both in full. Without an end, midnight gives a short date and any other time a short
			// date and time.
			if (date.End != null)
			{
				if (date.Start != null && date.Start.GetValueOrDefault() == date.End.Value)
				{
					return date.Start.Value.ToString("d");
				}

				if (date.Start.Value.Date == date.End.Value.Date)
				{
					return string.Format("{0:g} - {1:t}", date.Start, date.End.Value);
				}
				
				return string.Format("{0:g} - {1:g}", date.Start, date.End.Value);
			}

			if (date.Start.Value.TimeOfDay != new TimeSpan())
			{
				return date.Start.Value.ToString("g");
			}

			return date.Start.Value.ToString("d");
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void btnOk_Click(object sender, EventArgs e)
		{
			ts_DataPersContractDateConfirmation_C btCastConfirmation = new ts_DataPersContractDateConfirmation_C(ts_evt.aktConnection, -1);

			foreach (ListViewItem lviItem in lvDates.SelectedItems)
			{
				ts_DataPersContractDate cContractDate = (ts_DataPersContractDate)lviItem.Tag;
				// Each selected date gets a fresh confirmation object from this collection.
				ts_DataPersContractDateConfirmation newDateConfirmation = btCastConfirmation.GetNew();
				newDateConfirmation.ContractDate = cContractDate;
				// The new confirmation is marked as a cancellation exactly when the date itself is
				// cancelled.
				newDateConfirmation.IsCancellation = cContractDate.IsCanceled;
				newDateConfirmation.ContractConfirmation = m_confirmation;
				// The new entry is linked both ways, to the date and to the parent confirmation.
				// It is also added to the parent's collection.
				m_confirmation.ContractDateConfirmations.Add(newDateConfirmation);
			}

			// The result is OK even when nothing is selected, in which case the confirmation is
			// unchanged.
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void lblSelectAll_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			foreach (ListViewItem lvi in lvDates.Items)
			{
				lvi.Selected = true;
			}

			// Focusing the list makes the selection visible.
			lvDates.Select(); // Show the selection
		}

		#endregion

		#region Critical Protected Overrides

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose(disposing);
		}

		#endregion

		#region Windows Forms Designer generated code
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAddContractDateConfirmation));
			this.btnOk = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.lblDescription = new System.Windows.Forms.Label();
			this.lvDates = new System.Windows.Forms.ListView();
			this.colDate = new System.Windows.Forms.ColumnHeader();
			this.colNote = new System.Windows.Forms.ColumnHeader();
			this.colIsRehearsal = new System.Windows.Forms.ColumnHeader();
			this.colIsConfirmed = new System.Windows.Forms.ColumnHeader();
			this.lblSelectAll = new System.Windows.Forms.LinkLabel();
			this.SuspendLayout();
			//
			// btnOk
			//
			resources.ApplyResources(this.btnOk, "btnOk");
			this.btnOk.Name = "btnOk";
			this.btnOk.UseVisualStyleBackColor = true;
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			//
			// btnCancel
			//
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			//
			// lblDescription
			//
			resources.ApplyResources(this.lblDescription, "lblDescription");
			this.lblDescription.Name = "lblDescription";
			//
			// lvDates
			//
			resources.ApplyResources(this.lvDates, "lvDates");
			this.lvDates.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colDate,
            this.colNote,
            this.colIsRehearsal,
            this.colIsConfirmed});
			this.lvDates.FullRowSelect = true;
			this.lvDates.Name = "lvDates";
			this.lvDates.UseCompatibleStateImageBehavior = false;
			this.lvDates.View = System.Windows.Forms.View.Details;
			//
			// colDate
			//
			resources.ApplyResources(this.colDate, "colDate");
			//
			// colNote
			//
			resources.ApplyResources(this.colNote, "colNote");
			//
			// colIsRehearsal
			//
			resources.ApplyResources(this.colIsRehearsal, "colIsRehearsal");
			//
			// colIsConfirmed
			//
			resources.ApplyResources(this.colIsConfirmed, "colIsConfirmed");
			//
			// lblSelectAll
			//
			resources.ApplyResources(this.lblSelectAll, "lblSelectAll");
			this.lblSelectAll.Name = "lblSelectAll";
			this.lblSelectAll.TabStop = true;
			this.lblSelectAll.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblSelectAll_LinkClicked);
			//
			// frmAddContractDateConfirmation
			//
			this.AcceptButton = this.btnOk;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.lblSelectAll);
			this.Controls.Add(this.lvDates);
			this.Controls.Add(this.lblDescription);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOk);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "frmAddContractDateConfirmation";
			this.Load += new System.EventHandler(this.frmAddContractDate_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Label lblDescription;
		private System.Windows.Forms.ListView lvDates;
		private System.Windows.Forms.ColumnHeader colDate;
		private System.Windows.Forms.ColumnHeader colNote;
		private System.Windows.Forms.ColumnHeader colIsConfirmed;
		private System.Windows.Forms.LinkLabel lblSelectAll;
		private System.Windows.Forms.ColumnHeader colIsRehearsal;

		#endregion
	}
}
