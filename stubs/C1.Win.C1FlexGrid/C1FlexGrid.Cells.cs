// Stand-in for ComponentOne C1FlexGrid: the check boxes of cells, the cells by index and the events of
// changed cells.
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace C1.Win.C1FlexGrid
{
    public partial class C1FlexGridBase
    {
        private static Image s_checked;
        private static Image s_unchecked;
        private static Image s_grayed;

        /// <summary>Raised when a check box of a cell is changed by the user.</summary>
        public event RowColEventHandler CellChecked;

        /// <summary>Raised after a cell's value is set.</summary>
        public event RowColEventHandler CellChanged;

        /// <summary>Raised when an edited value of an unbound column of a bound grid is to be kept.</summary>
        public event UnboundValueEventHandler SetUnboundValue;

        /// <summary>The value of a cell.</summary>
        public object this[int row, int col]
        {
            get { return GetData(row, col); }
            set { SetData(row, col, value); }
        }

        /// <summary>The value of a cell of the named column.</summary>
        public object this[int row, string colName]
        {
            get { return GetData(row, Cols[colName].Index); }
            set { SetData(row, Cols[colName].Index, value); }
        }

        public CheckEnum GetCellCheck(int row, int col)
        {
            var cell = GetCellInfo(row, col, false);
            return cell == null ? CheckEnum.None : cell.Check;
        }

        public void SetCellCheck(int row, int col, CheckEnum check)
        {
            var cell = GetCellInfo(row, col, true);
            if (cell == null) return;
            cell.Check = check;
            Invalidate();
        }

        /// <summary>Closes the editor, keeping the edited value.</summary>
        public void FinishEditing()
        {
            FinishEditing(true);
        }

        /// <summary>A click on a check box of an editable row switches it (and, with MultiCheck, those of the other selected cells).</summary>
        private bool ToggleCheck(int row, int col)
        {
            CheckEnum check = GetCellCheck(row, col);
            if (check == CheckEnum.None || !AllowEditing || !Rows[row].AllowEditing) return false;
            CheckEnum next = check == CheckEnum.Checked || check == CheckEnum.TSChecked ? (check == CheckEnum.Checked ? CheckEnum.Unchecked : CheckEnum.TSUnchecked)
                : (check == CheckEnum.Unchecked ? CheckEnum.Checked : CheckEnum.TSChecked);
            SetCellCheck(row, col, next);
            if ((EditOptions & EditFlags.MultiCheck) != 0 && Selection.Contains(row, col))
            {
                CellRange selection = Selection;
                for (int r = selection.TopRow; r <= selection.BottomRow; r++)
                    for (int c = selection.LeftCol; c <= selection.RightCol; c++)
                        if ((r != row || c != col) && GetCellCheck(r, c) != CheckEnum.None && Rows[r].AllowEditing) SetCellCheck(r, c, next);
            }
            if (CellChecked != null) CellChecked(this, new RowColEventArgs(row, col));
            return true;
        }

        private void OnCellChanged(int row, int col)
        {
            if (SetUnboundValue != null && m_dataSource != null && row >= Rows.Fixed && col >= Cols.Fixed && GetBoundProperty(row, col) == null)
            {
                SetUnboundValue(this, new UnboundValueEventArgs(row, col) { Value = GetData(row, col) });
                // The real grid keeps no values of unbound columns: the row's cells show what GetUnboundValue gives for the value kept.
                for (int c = Cols.Fixed; c < Cols.Count; c++) ShowBoundValue(row, c);
            }
            if (CellChanged != null) CellChanged(this, new RowColEventArgs(row, col));
        }

        private static Image CheckImage(CheckEnum check)
        {
            switch (check)
            {
                case CheckEnum.Checked:
                case CheckEnum.TSChecked:
                    return s_checked ?? (s_checked = DrawCheck(ButtonState.Checked));
                case CheckEnum.Unchecked:
                case CheckEnum.TSUnchecked:
                    return s_unchecked ?? (s_unchecked = DrawCheck(ButtonState.Normal));
                case CheckEnum.TSGrayed:
                    return s_grayed ?? (s_grayed = DrawCheck(ButtonState.Checked | ButtonState.Inactive));
                default:
                    return null;
            }
        }

        private static Image DrawCheck(ButtonState state)
        {
            var bitmap = new Bitmap(13, 13);
            using (var g = Graphics.FromImage(bitmap)) ControlPaint.DrawCheckBox(g, 0, 0, 13, 13, state | ButtonState.Flat);
            return bitmap;
        }
    }
}
