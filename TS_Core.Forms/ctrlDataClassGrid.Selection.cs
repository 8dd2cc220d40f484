using System;
using System.ComponentModel;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Jalbeno.Core.InversionOfControl;

namespace Jalbeno.Core.Forms
{
    public partial class ctrlDataClassGrid
    {
        private EventHandler m_selectedDataChanged;
        private CancelEventHandler m_beforeSelectedDataChange;

        /// <summary>The current object; null for none.</summary>
        public object Current
        {
            get { return CurrentRowIndex < 0 || CurrentRowIndex >= m_rows.Count ? null : m_rows[CurrentRowIndex]; }
        }

        /// <summary>The collection the objects come from (it makes new ones).</summary>
        public object DALObject { get; set; }

        /// <summary>The context menu of the rows.</summary>
        public ContextMenuStrip DataContextMenu
        {
            get { return m_grid.ContextMenuStrip; }
            set { m_grid.ContextMenuStrip = value; }
        }

        /// <summary>The question asked before the current object is deleted; none asks nothing.</summary>
        public string DeleteQuestion { get; set; }

        public bool ExtendLastColumn
        {
            get { return m_grid.ExtendLastCol; }
            set { m_grid.ExtendLastCol = value; }
        }

        /// <summary>Raised when another object becomes the current one.</summary>
        public event EventHandler SelectedDataChanged
        {
            add
            {
                if (m_selectedDataChanged == null)
                    m_grid.RowColChange += Grid_RowColChange;
                m_selectedDataChanged += value;
            }
            remove { m_selectedDataChanged -= value; }
        }

        /// <summary>Raised before another object becomes the current one; a cancel keeps the current one.</summary>
        public event CancelEventHandler BeforeSelectedDataChange
        {
            add
            {
                if (m_beforeSelectedDataChange == null)
                    m_grid.BeforeRowColChange += Grid_BeforeRowColChange;
                m_beforeSelectedDataChange += value;
            }
            remove { m_beforeSelectedDataChange -= value; }
        }

        /// <summary>Raised before the current object is deleted; a cancel keeps it.</summary>
        public event CancelEventHandler BeforeSelectedDataDelete;

        public event EventHandler SelectedDataDeleted;

        /// <summary>Drops the edit of the current cell and shows the objects' values again.</summary>
        public void CancelEdit()
        {
            m_grid.FinishEditing(false);
            RereadDataFromDatasource();
        }

        public void DeleteCurrent()
        {
            DeleteCurrent(DeleteQuestion);
        }

        /// <summary>Deletes the current object (its Delete) after the question, when one is given, was answered yes.</summary>
        public void DeleteCurrent(string question)
        {
            object item = Current;
            if (item == null)
                return;
            if (!string.IsNullOrEmpty(question) && Dependency.Resolve<IMessageService>().AskYesNoQuestion(question) != MessageServiceResult.Yes)
                return;
            var args = new CancelEventArgs();
            if (BeforeSelectedDataDelete != null)
                BeforeSelectedDataDelete(this, args);
            if (args.Cancel)
                return;
            CallMethod(item, "Delete");
            m_rows.Remove(item);
            RereadDataFromDatasource();
            if (SelectedDataDeleted != null)
                SelectedDataDeleted(this, EventArgs.Empty);
        }

        private void Grid_RowColChange(object sender, EventArgs e)
        {
            if (m_selectedDataChanged != null)
                m_selectedDataChanged(this, EventArgs.Empty);
        }

        private void Grid_BeforeRowColChange(object sender, RangeEventArgs e)
        {
            if (e.OldRange.TopRow == e.NewRange.TopRow || m_beforeSelectedDataChange == null)
                return;
            var args = new CancelEventArgs();
            m_beforeSelectedDataChange(this, args);
            e.Cancel = args.Cancel;
        }
    }
}
