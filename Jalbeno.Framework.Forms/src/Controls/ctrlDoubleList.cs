/*
 * Lets the user move items from a source list to a target list and reorder the target list.
 * Callers fill either list through SetSourceItems or SetTargetItems, which wrap each item in
 * ExtendedObject<T>. They read the items back through GetSourceItems or GetTargetItems, using the
 * same T. The button handlers move the wrapped objects between the lists and raise
 * TargetListChanged. HideSortButtions collapses the column that holds the up and down buttons.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace Jalbeno.Framework.Forms.Controls
{
    public partial class ctrlDoubleList : UserControl
    {
        /// <summary>
        /// Backs HideSortButtions. It starts false, so the up and down buttons are visible at
        /// first.
        /// </summary>
        private bool m_isSortButtonsHided;

        public ctrlDoubleList()
        {
            m_isSortButtonsHided = false;
            InitializeComponent();
        }

        #region Properties

        public bool HideSortButtions
        {
            get { return m_isSortButtonsHided; }
            set
            {
                if (value != m_isSortButtonsHided)
                {
                    m_isSortButtonsHided = value;

                    btnDown.Visible = !value;
                    btnUp.Visible = !value;
                    if (value)
                    {
                        // Column 3 holds pnlRight with the up and down buttons. Width 0 collapses
                        // it, and 47 restores the designer's absolute width.
                        tblpnl1.ColumnStyles[3].Width = 0;
                    }
                    else
                    {
                        tblpnl1.ColumnStyles[3].Width = 47;
                    }
                }
            }
        }

        
        #region Header properties
        /// <summary>
        /// The getter reads the source label and the setter ignores its value. The attributes hide
        /// the property from the designer and from serialization.
        /// </summary>
        [Obsolete("Use SourceHeader instead")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string SoucreHeader
        {
            get { return lblSource.Text; }
            set { }
        }

        public string SourceHeader
        {
            get { return lblSource.Text; }
            set { lblSource.Text = value ?? string.Empty; }
        }

        public string TargetHeader
        {
            get { return lblTarget.Text; }
            set { lblTarget.Text = value ?? string.Empty; }
        }    
        #endregion

        #endregion

        public void SetSourceItems<T>(IEnumerable<T> items, Func<T, string> displayFunc)
        {
            SetListItems(lstSource, items, displayFunc);
        }

        /// <summary>
        /// Clears the list first, so null items leave it empty. Each item is wrapped with
        /// displayFunc as its ToStringDelegate.
        /// </summary>
        private void SetListItems<T>(ListBox lst, IEnumerable<T> items, Func<T, string> displayFunc)
        {
            lst.Items.Clear();
            if (items == null)
            {
                return;
            }
            foreach (T item in items)
            {
                lst.Items.Add(new ExtendedObject<T>(item) {ToStringDelegate = displayFunc});
            }
        }

        public void SetTargetItems<T>(IEnumerable<T> items, Func<T, string> displayFunc)
        {
            SetListItems(lstTarget, items, displayFunc);
        }

        public IEnumerable<T> GetTargetItems<T>()
        {
            return GetListItems<T>(lstTarget);
        }

        /// <summary>
        /// Runs lazily, so the list is read when the caller enumerates. Each entry must be an
        /// ExtendedObject&lt;T&gt; of the same T, or the foreach cast throws InvalidCastException.
        /// </summary>
        private IEnumerable<T> GetListItems<T>(ListBox lst)
        {
            foreach (ExtendedObject<T> item in lst.Items)
            {
                yield return item.WrappedObject;
            }
        }

        public IEnumerable<T> GetSourceItems<T>()
        {
            return GetListItems<T>(lstSource);
        }

        #region Events

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Indices are collected during the loop and removed afterwards, from the last one
            // back. Removing inside the loop would change SelectedItems, and removing from the
            // back keeps the remaining indices valid. With indices 1 and 3 selected, 3 is removed
            // first, then 1.
            List<int> removeIndexList = new List<int>();

            foreach (object item in lstSource.SelectedItems)
            {
                lstTarget.Items.Add(item);
                removeIndexList.Add(lstSource.Items.IndexOf(item));
            }

            for (int i = removeIndexList.Count - 1; i >= 0; i--)
            {
                lstSource.Items.RemoveAt(removeIndexList[i]);
            }

            if (TargetListChanged != null)
               TargetListChanged(this, e);
                

        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            // Does the same as btnAdd_Click in the other direction.
            List<int> removeIndexList = new List<int>();

            foreach (object item in lstTarget.SelectedItems)
            {
                lstSource.Items.Add(item);
                removeIndexList.Add(lstTarget.Items.IndexOf(item));
                
            }

            for (int i = removeIndexList.Count - 1; i >= 0; i--)
            {
                lstTarget.Items.RemoveAt(removeIndexList[i]);
            }

            if (TargetListChanged != null)
                TargetListChanged(this, e);
        }

        private void btnUp_Click(object sender, EventArgs e)
        {
            if (lstTarget.SelectedIndices.Count > 0)
                {
                    // Only the first selected item moves. Inserting at index-1 pushes the original
                    // to index+1, which is then removed. For [A,B,C] with B selected, the list
                    // becomes [B,A,B,C] and then [B,A,C].
                    int index = lstTarget.SelectedIndices[0];
                    if (index > 0)
                    {
                        object item = lstTarget.SelectedItem;
                        lstTarget.Items.Insert(index - 1, item);
                        lstTarget.Items.RemoveAt(index + 1);
                        lstTarget.SelectedItem = item;
                    }

                    // Raised whenever an item is selected, even when it was already at the top.
                    if (TargetListChanged != null)
                        TargetListChanged(this, e);
                }
        }

        private void btnDown_Click(object sender, EventArgs e)
        {
            if (lstTarget.SelectedIndices.Count > 0)
            {
                int index = lstTarget.SelectedIndices[0];
                if (index < lstTarget.Items.Count - 1)
                {
                    object item = lstTarget.SelectedItem;
                    // Inserting at index+2 places a copy after the next item, and removing at
                    // index drops the original. For [A,B,C] with A selected, the list becomes
                    // [A,B,A,C] and then [B,A,C].
                    lstTarget.Items.Insert(index + 2, item);
                    lstTarget.Items.RemoveAt(index);
                    lstTarget.SelectedItem = item;
                }

                if (TargetListChanged != null)
                    TargetListChanged(this, e);
            }
        }

        private void btnAddAll_Click(object sender, EventArgs e)
        {
            if (lstSource.Items.Count > 0)
            {
                // Copies every item first and then removes them from the end. The count check
                // guarantees that the target list has an Items[0] to select.
                for (int i = 0; i < lstSource.Items.Count; i++)
                {
                    lstTarget.Items.Add(lstSource.Items[i]);
                }
                for (int i = lstSource.Items.Count - 1; i >= 0; i--)
                {
                    lstSource.Items.RemoveAt(i);
                }
                lstTarget.SelectedItem = lstTarget.Items[0];

                if (TargetListChanged != null)
                    TargetListChanged(this, e);
            }
        }

        private void btnRemoveAll_Click(object sender, EventArgs e)
        {
            // Works like btnAddAll_Click in the other direction.
            if (lstTarget.Items.Count > 0)
            {
                for (int i = 0; i < lstTarget.Items.Count; i++)
                {
                    lstSource.Items.Add(lstTarget.Items[i]);
                }
                for (int i = lstTarget.Items.Count - 1; i >= 0; i--)
                {
                    lstTarget.Items.RemoveAt(i);
                }
                lstSource.SelectedItem = lstSource.Items[0];

                if (TargetListChanged != null)
                    TargetListChanged(this, e);
            }

        }

        private void ctrlDoubleList_EnabledChanged(object sender, EventArgs e)
        {
            // The control's only direct child is tblpnl1, so this switches the whole layout on or
            // off. The list colours are then set to look active or greyed.
            foreach (Control ctrl in Controls)
            {
                ctrl.Enabled = Enabled;
            }
            if (Enabled)
            {
                lstSource.BackColor = Color.FromKnownColor(KnownColor.Window);
                lstTarget.BackColor = Color.FromKnownColor(KnownColor.Window);
                lstSource.ForeColor = Color.FromKnownColor(KnownColor.WindowText);
                lstTarget.ForeColor = Color.FromKnownColor(KnownColor.WindowText);
            }
            else
            {
                lstSource.BackColor = Color.FromKnownColor(KnownColor.Control);
                lstTarget.BackColor = Color.FromKnownColor(KnownColor.Control);
                lstSource.ForeColor = Color.FromKnownColor(KnownColor.ControlDark);
                lstTarget.ForeColor = Color.FromKnownColor(KnownColor.ControlDark);
            }
        }
        #endregion

        #region delegate

        public delegate void TargetListChangedEventHandler(object sender, EventArgs e);

        /// <summary>
        /// Raised after items move between the lists or the target list is reordered. It passes the
        /// button's click arguments.
        /// </summary>
        public event TargetListChangedEventHandler TargetListChanged;


        #endregion
    }
}
