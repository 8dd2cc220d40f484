/*
 * Shows one grid row per person data category and lets the user view and edit a person's text
 * value for each one. The rows are built once in the constructor from the cached category list,
 * and m_disctRowCategories maps each category to its row so a person's data can be placed without
 * searching. Setting Person clears the value column, checks the rights, and fills in the person's
 * values, storing each data object as user data of its cell. Edits are written to the database in
 * AfterEdit: emptying a cell deletes the record, and entering text creates or updates it. Save and
 * RejectChanges only end or cancel the current cell edit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.Core;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Security;

namespace Jalbeno.Kontakt.Forms.Controls
{
    /// <summary>
    /// Zeigt ein Grid mit Feldern an, welche eine Personen-Kategorie betreffen
    /// </summary>
    public partial class ctrlPersDataCategoryData : UserControl, IPersonControl
    {
        // ------------------------------------------------------------------ //
        // - Fields ---------------------------------------------------------- //

        private ts_DataPersonal m_person;
        /// <summary>
        /// Category to grid row index, filled by InitGrid and read by FillGrid; the dictionary
        /// indexer there throws KeyNotFoundException for a category that matches no key here.
        /// </summary>
        private IDictionary<ts_DataPersDataCategories, int> m_disctRowCategories;

        // ------------------------------------------------------------------ //
        // - Constructor ----------------------------------------------------- //

        /// <summary>
        /// Initializes a new instance of this class.
        /// </summary>
        public ctrlPersDataCategoryData()
        {
            InitializeComponent();

            // In design mode the grid is left without columns setup and rows.
            if (DesignUtilities.InDesignMode)
                return;

            InitGrid();
        }

        // ------------------------------------------------------------------ //
        // - Methods --------------------------------------------------------- //

        private void InitGrid()
        {
            var categories = ts_evt.BasicCache.GetData_C<ts_DataPersDataCategories_C>(ts_BasicData.PersDataCategories);

            m_disctRowCategories = new Dictionary<ts_DataPersDataCategories, int>(categories.Count);

            // Column 0 is fixed and holds the category name, and column 1 holds the value; with no
            // fixed rows the row index equals the category position, e.g. the third category lands
            // in row 2.
            c1FlexGrid1.Cols.Count = 2;
            c1FlexGrid1.Cols.Fixed = 1;
            c1FlexGrid1.ExtendLastCol = true;

            c1FlexGrid1.Cols[0].Width = 200;
            c1FlexGrid1.Cols[1].Style = c1FlexGrid1.Styles.Normal;
            c1FlexGrid1.Cols[1].Style.TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.LeftCenter;

            c1FlexGrid1.Rows.Count = categories.Count;

            int row = 0;

            foreach (ts_DataPersDataCategories category in categories)
            {
                c1FlexGrid1.SetData(row, 0, category.CategoryName);
                // The category is kept as user data of the name cell so AfterEdit can attach it to
                // a newly created record.
                c1FlexGrid1.SetUserData(row, 0, category);

                m_disctRowCategories.Add(category, row);

                row++;
            }
        }

        private void InitPerson()
        {
            // Clearing first ensures no values of a previous person stay visible, even when the
            // control is then disabled.
            ClearGrid();

            // A missing person or details, or Deny on either the category data in general or this
            // person's details, disables the whole control.
            if (m_person == null
                || ts_DataPersDataCategoryData_C.GetPermission() == SQLRight.Deny
                || m_person.PersDetails == null
                || m_person.PersDetails.Permission == SQLRight.Deny)
            {
                Enabled = false;

                return;
            }

            Enabled = true;

            // Editing needs Full on both rights; any other non-Deny combination gives a read-only
            // view.
            c1FlexGrid1.AllowEditing = ts_DataPersDataCategoryData_C.GetPermission() == SQLRight.Full
                && m_person.PersDetails.Permission == SQLRight.Full;

            FillGrid();
        }

        private void ClearGrid()
        {
            // Only the value column is reset; category names and their user data stay.
            for (int row = 0; row < c1FlexGrid1.Rows.Count; row++)
            {
                c1FlexGrid1.SetData(row, 1, null);
                c1FlexGrid1.SetUserData(row, 1, null);
            }
        }

        private void FillGrid()
        {
            // Each record is written to its category's row; if two records share a category, the
            // later one overwrites the earlier in the grid.
            foreach (ts_DataPersDataCategoryData pdcd in m_person.PersDataCategoryData)
            {
                c1FlexGrid1.SetData(m_disctRowCategories[pdcd.PersDataCategory], 1, pdcd.TextValue);
                c1FlexGrid1.SetUserData(m_disctRowCategories[pdcd.PersDataCategory], 1, pdcd);
            }
        }

        private void c1FlexGrid1_AfterEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            string newValue = Convert.ToString(c1FlexGrid1[e.Row, e.Col]);
            var persDataCategoryData = c1FlexGrid1.GetUserData(e.Row, 1) as ts_DataPersDataCategoryData;

            // Three cases: empty text with a record deletes it and removes it from the person;
            // non-empty text updates the record, creating it first if needed; empty text without a
            // record does nothing.
            if (String.IsNullOrEmpty(newValue) && persDataCategoryData != null)
            {
                persDataCategoryData.Delete();

                c1FlexGrid1.SetData(e.Row, 1, null);
                c1FlexGrid1.SetUserData(e.Row, 1, null);

                m_person.PersDataCategoryData.Remove(persDataCategoryData);
            }
            else if (!String.IsNullOrEmpty(newValue))
            {
                if (persDataCategoryData == null)
                {
                    // A new record gets this person and the category from the name cell, and is
                    // stored in the value cell so the next edit updates it instead of creating
                    // another.
                    persDataCategoryData = new ts_DataPersDataCategoryData_C(ts_evt.aktConnection, -1).GetNew();
                    persDataCategoryData.Person = m_person;
                    persDataCategoryData.PersDataCategory = (ts_DataPersDataCategories)c1FlexGrid1.GetUserData(e.Row, 0);

                    m_person.PersDataCategoryData.Add(persDataCategoryData);

                    c1FlexGrid1.SetUserData(e.Row, 1, persDataCategoryData);
                }

                persDataCategoryData.TextValue = newValue;

                string message;

                // A failed save is raised as an exception carrying the returned message; by then
                // the record is already in the person's list and the cell.
                if (!persDataCategoryData.Save(out message))
                    throw new Exception(message);
            }
        }

        // ------------------------------------------------------------------ //
        // - IPersonControl -------------------------------------------------- //

        /// <summary>
        /// Returns/Sets the actual person.
        /// </summary>
        public ts_DataPersonal Person
        {
            get
            {
                return m_person;
            }
            set
            {
                m_person = value;
                // Assigning always rebuilds the value column, also when the same person is set
                // again.
                InitPerson();
            }
        }

        /// <summary>
        /// Saves all the data into the database.
        /// </summary>
        public void Save()
        {
            // Committing a pending cell edit raises AfterEdit, which performs the write; with no
            // open edit nothing is saved here.
            c1FlexGrid1.FinishEditing();
        }

        /// <summary>
        /// Rejects the changes.
        /// </summary>
        public void RejectChanges()
        {
            // Passing true cancels the pending cell edit; values already saved in AfterEdit stay
            // saved.
            c1FlexGrid1.FinishEditing(true);
        }

        /// <summary>
        /// Returns/Sets the parent container of this control.
        /// </summary>
        public IPersonControl ParentContainer { get; set; }

        // ------------------------------------------------------------------ //
    }
}
