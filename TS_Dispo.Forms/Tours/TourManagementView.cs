using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.Core.Forms.Regions;
using Jalbeno.Core.Services;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Tours;
using Jalbeno.Dispo.Tours;

namespace Jalbeno.Dispo.Forms.Tours
{
    /// <summary>
    /// The tours the user validates (Dispo): those of the owner groups in the statuses each group may edit, as the
    /// start page's tour validation page selects them, with title, start, end, status and owner group. A double
    /// click opens the tour's details; a button moves the selected tour to its next status.
    /// </summary>
    [ViewInfo(Name = "Tour management", Id = "jalbeno.dispo.tourmanagementview")]
    public class TourManagementView : ViewBase
    {
        #region fields

        private readonly IValidationService m_validationService;
        private readonly TourManager m_tourManager;

        /// <summary>
        /// the tours of the grid's rows
        /// </summary>
        private List<ts_DataTour> m_tours = new List<ts_DataTour>();

        private Button btnRefresh;
        private Button btnNextStatus;
        private DataGridView dgvTours;

        #endregion

        #region constructor / deconstructor

        public TourManagementView(IValidationService validationService, TourManager tourManager)
        {
            m_validationService = validationService;
            m_tourManager = tourManager;
            Caption = "Tour management";

            var top = new Panel { Name = "pnlTop", Dock = DockStyle.Top, Height = 32 };
            btnRefresh = new Button { Name = "btnRefresh", Text = "Aktualisieren", Left = 8, Top = 3, Width = 110 };
            btnRefresh.Click += (sender, e) => RefreshData();
            btnNextStatus = new Button { Name = "btnNextStatus", Text = "Nächster Status", Left = 126, Top = 3, Width = 130 };
            btnNextStatus.Click += btnNextStatus_Click;
            top.Controls.AddRange(new Control[] { btnRefresh, btnNextStatus });

            dgvTours = new DataGridView
            {
                Name = "dgvTours", Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
                RowHeadersVisible = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false
            };
            dgvTours.Columns.Add(new DataGridViewTextBoxColumn { Name = "Title", HeaderText = "Titel", Width = 260 });
            dgvTours.Columns.Add(new DataGridViewTextBoxColumn { Name = "Start", HeaderText = "Beginn", Width = 100 });
            dgvTours.Columns.Add(new DataGridViewTextBoxColumn { Name = "End", HeaderText = "Ende", Width = 100 });
            dgvTours.Columns.Add(new DataGridViewTextBoxColumn { Name = "Status", HeaderText = "Status", Width = 140 });
            dgvTours.Columns.Add(new DataGridViewTextBoxColumn { Name = "OwnerGroup", HeaderText = "Besitzergruppe", Width = 160 });
            dgvTours.CellDoubleClick += dgvTours_CellDoubleClick;

            Controls.Add(dgvTours);
            Controls.Add(top);
            Size = new System.Drawing.Size(900, 600);

            RefreshData();
        }

        #endregion

        /// <summary>Loads the tours of the owner groups in the statuses they may edit.</summary>
        public void RefreshData()
        {
            m_tours = new ts_DataTour_C(ts_evt.aktConnection, new TourFilter { OwnerStatus = m_validationService.GetTourStatusToEdit() }).ToList();
            dgvTours.Rows.Clear();
            foreach (ts_DataTour tour in m_tours)
            {
                dgvTours.Rows.Add(tour.Title, tour.StartDate.ToShortDateString(), tour.EndDate.ToShortDateString(),
                                  tour.Status == null ? string.Empty : tour.Status.Name,
                                  tour.Gruppe == null ? string.Empty : tour.Gruppe.Name);
            }
        }

        private void dgvTours_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
                m_tourManager.ShowTourDetails(m_tours[e.RowIndex]);
        }

        /// <summary>The selected tour moves to its next status; the list is loaded anew.</summary>
        private void btnNextStatus_Click(object sender, EventArgs e)
        {
            if (dgvTours.CurrentRow == null)
                return;
            m_tourManager.SetNextStatus(m_tours[dgvTours.CurrentRow.Index]);
            RefreshData();
        }
    }
}
