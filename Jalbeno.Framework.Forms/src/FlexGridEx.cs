/*
 * A C1FlexGrid that can follow another grid's row and column changes and can hold several selected
 * ranges at once. Assigning ParentGrid forwards that grid's BeforeRowColChange and RowColChange
 * through this grid's own events. With UseExtendedMultiSelection on, OnAfterSelChange records each
 * selection in a list according to the Shift and Ctrl keys, and IsCellHighlighted paints cells
 * from that list. SelectMulti adds ranges from code. With UpdateAllSelected on, an edited value is
 * copied down the edited column of every stored range, and column width and visibility can be
 * saved and restored by name.
 */
namespace Jalbeno.Framework.Forms
{
    using C1.Win.C1FlexGrid;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Forms;

    public class FlexGridEx : C1FlexGrid
    {
        /// <summary>
        /// Handlers receive the same RangeEventArgs object that the parent grid raised.
        /// </summary>
        public event RangeEventHandler BeforeParentRowColChange;
        public event EventHandler ParentRowColChange;
        public event EventHandler AfterMultiSelChange;

        private C1FlexGrid m_parentGrid;
        /// <summary>
        /// True while OnAfterEdit copies a value across the selections, so a nested OnAfterEdit
        /// returns at once.
        /// </summary>
        private bool m_auto;
        /// <summary>
        /// Set only while SelectMulti runs, making OnAfterSelChange treat that selection as a
        /// Ctrl-click.
        /// </summary>
        private bool m_internalMultiSelect;
        private IContainer components;

        /// <summary>
        /// Stored selection ranges in the order they were made; the last entry is the most recent
        /// selection.
        /// </summary>
        private readonly List<CellRange> m_selections = new List<CellRange>();

        public FlexGridEx()
        {
            this.InitializeComponent();
        }

        public FlexGridEx(IContainer container)
        {
            container.Add(this);

            this.InitializeComponent();
        }

        public C1FlexGrid ParentGrid
        {
            get { return this.m_parentGrid; }
            set
            {
                // Returning early on the same grid keeps the handlers from being attached twice.
                if (value == this.m_parentGrid)
                {
                    return;
                }

                // Detaching from the old grid first stops it from driving this grid's events;
                // assigning null only detaches.
                if (this.m_parentGrid != null)
                {
                    this.m_parentGrid.BeforeRowColChange -= this._parentGrid_BeforeRowColChange;
                    this.m_parentGrid.RowColChange -= this._parentGrid_RowColChange;
                }
                this.m_parentGrid = value;
                if (this.m_parentGrid != null)
                {
                    this.m_parentGrid.BeforeRowColChange += this._parentGrid_BeforeRowColChange;
                    this.m_parentGrid.RowColChange += this._parentGrid_RowColChange;
                }
            }
        }

        public bool UseExtendedMultiSelection { get; set; }

        private void _parentGrid_RowColChange(object sender, EventArgs e)
        {
            this.OnParentRowColChange(e);
        }

        private void OnParentRowColChange(EventArgs e)
        {
            var eh = this.ParentRowColChange;
            if (eh != null)
            {
                eh(this, e);
            }
        }

        private void _parentGrid_BeforeRowColChange(object sender, RangeEventArgs e)
        {
            this.OnBeforeParentRowColChange(e);
        }

        protected virtual void OnBeforeParentRowColChange(RangeEventArgs e)
        {
            var eh = this.BeforeParentRowColChange;
            if (eh != null)
            {
                eh(this, e);
            }
        }

        /// <summary>
        /// Columns are matched by name, and entries whose lookup returns null are skipped, so
        /// settings apply only where names match.
        /// </summary>
        public void SetGridColumnSettings(IEnumerable<FlexGridColumnSettings> settings)
        {
            foreach (FlexGridColumnSettings s in settings)
            {
                Column gridColumn = this.Cols[s.Name];
                if (gridColumn != null)
                {
                    gridColumn.Width = s.Width;
                    gridColumn.Visible = s.Visible;
                }
            }
        }

        /// <summary>
        /// Yields one entry per column in Cols order, in the form SetGridColumnSettings reads back.
        /// </summary>
        public List<FlexGridColumnSettings> GetGridColumnSettings()
        {
            List<FlexGridColumnSettings> settings = (from Column column in this.Cols
                                                     select new FlexGridColumnSettings()
                                                     {
                                                         Name = column.Name,
                                                         Visible = column.Visible,
                                                         Width = column.Width
                                                     }).ToList();

            return settings;
        }

        public CellRange[] GetSelections()
        {
            // Returns a copy, so callers such as OnAfterEdit can loop over it while the list
            // changes.
            return this.m_selections.ToArray();
        }

        public override bool IsCellHighlighted(int row, int col)
        {
            // With the feature off, highlighting is left wholly to the base grid.
            if (!this.UseExtendedMultiSelection)
            {
                return base.IsCellHighlighted(row, col);
            }

            if (this.DesignMode)
            {
                return false;
            }

            var sel = base.IsCellHighlighted(row, col);
            if (sel)
            {
                return true;
            }

            // The cursor cell stays unhighlighted while the focused grid shows a focus rectangle
            // or an editor is open, even when a stored range covers it.
            if (this.IsCellCursor(row, col))
            {
                if (this.FocusRect != FocusRectEnum.None && this.Focused)
                {
                    return false;
                }
                if (this.Editor != null)
                {
                    return false;
                }
            }

            // Otherwise a cell is highlighted when any stored range contains it.
            foreach (CellRange sc in this.m_selections)
            {
                if (sc.Contains(row, col))
                {
                    return true;
                }
            }
            return false;
        }

        protected override void OnAfterSelChange(RangeEventArgs e)
        {
            base.OnAfterSelChange(e);
            // A cancelled change leaves the stored ranges as they were.
            if (e.Cancel)
            {
                return;
            }

            if (!this.UseExtendedMultiSelection)
            {
                return;
            }

            // Shift extends the latest selection, so its old range is dropped and the new one
            // appended below takes its place.
            if ((Control.ModifierKeys & Keys.Shift) != 0 && !this.m_internalMultiSelect)
            {
                if (this.m_selections.Count > 0)
                    this.m_selections.RemoveAt(this.m_selections.Count - 1);
            }
            else if ((Control.ModifierKeys & Keys.Control) == Keys.Control || this.m_internalMultiSelect)
            {
                // Ctrl, or a call from SelectMulti, keeps earlier ranges, though MultiSelect may
                // first drop the last one.
                this.MultiSelect(e.NewRange);
            }
            else if ((Control.ModifierKeys & Keys.Control) == 0)
            {
                //Invalidate selections
                if (this.Visible && this.Redraw)
                {
                    // Repainting each old range clears its highlight; this is done only while the
                    // grid is visible and redrawing.
                    foreach (CellRange selectedRange in this.m_selections)
                    {
                        this.Invalidate(selectedRange);
                    }
                }
                this.m_selections.Clear();
            }

            // Every branch ends by appending the new range, so after a plain click the list holds
            // just that one range.
            this.m_selections.Add(e.NewRange);
            this.OnAfterMultiSelChange();
        }

        /// <summary>
        /// Selects a range from code as if Ctrl were held, adding it to the stored ranges; the flag
        /// is reset as soon as Select returns.
        /// </summary>
        public void SelectMulti(CellRange range)
        {
            this.m_internalMultiSelect = true;
            this.Select(range);
            this.m_internalMultiSelect = false;
        }

        /// <summary>
        /// If either the new range or the latest stored range contains the other, the stored one is
        /// removed, and OnAfterSelChange then appends the new one. For example, with a last range
        /// of rows 1 to 3 in column 1, a Ctrl-click on row 2, column 1 leaves the one-cell range in
        /// its place.
        /// </summary>
        private void MultiSelect(CellRange cellRange)
        {
            if (this.m_selections.Count > 0)
            {
                var cr = this.m_selections[this.m_selections.Count - 1];
                CellRange clone = cellRange;
                clone.Normalize();
                cr.Normalize();
                if (cellRange.Contains(cr.TopRow, cr.LeftCol) && cellRange.Contains(cr.BottomRow, cr.RightCol))
                {
                    this.m_selections.RemoveAt(this.m_selections.Count - 1);
                    return;
                }
                if (cr.Contains(cellRange.TopRow, cellRange.LeftCol) && cr.Contains(cellRange.BottomRow, cellRange.RightCol))
                {
                    // Clicked on a cell within the current selection so deselect current selection.
                    this.m_selections.RemoveAt(this.m_selections.Count - 1);
                }
            }
        }

        public bool UpdateAllSelected { get; set; }

        protected override void OnAfterEdit(RowColEventArgs e)
        {
            if (this.UpdateAllSelected)
            {
                if (this.m_auto)
                {
                    return;
                }
                this.m_auto = true;
                // The new value is copied down the edited column of every stored range that spans
                // it: with a range of rows 2 to 4 over columns 1 to 3, an edit at row 3, column 2
                // sets rows 2, 3 and 4 of column 2.
                object v = this.GetData(e.Row, e.Col);
                foreach (CellRange range in this.GetSelections())
                {
                    if (e.Col >= range.LeftCol && e.Col <= range.RightCol)
                    {
                        for (int r = range.TopRow; r <= range.BottomRow; r++)
                        {
                            this.SetData(r, e.Col, v);
                            // Each copied cell raises AfterEdit through the base method, not
                            // through this override.
                            base.OnAfterEdit(new RowColEventArgs(r, e.Col));
                        }
                    }
                }
                this.m_auto = false;
            }
            // AfterEdit for the edited cell itself is raised last, after any copying.
            base.OnAfterEdit(e);
        }

        protected void OnAfterMultiSelChange()
        {
            var eh = this.AfterMultiSelChange;
            if (eh != null)
            {
                eh(this, EventArgs.Empty);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the default row height to 17 inside a BeginInit/EndInit pair, with layout
        /// suspended.
        /// </summary>
        private void InitializeComponent()
        {
            ((ISupportInitialize)this).BeginInit();
            this.SuspendLayout();
            this.Rows.DefaultSize = 17;
            ((ISupportInitialize)this).EndInit();
            this.ResumeLayout(false);
        }
    }
}
