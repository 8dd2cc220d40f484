/*
 * Adapts a DevExpress lookup editor to serve as an embedded cell editor for C1FlexGrid through
 * IC1EmbeddedEditor. The grid hands it a value and an optional DataSource, sets its bounds, asks
 * whether a key finishes editing, and reads the value back. Popup events switch the border: none
 * while closed, so it blends into the cell, and a simple border while the list is open.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using KeyEventArgs = System.Windows.Forms.KeyEventArgs;
using Keys = System.Windows.Forms.Keys;

namespace Jalbeno.Framework.Forms.Controls
{
    public class C1EmbedableLookUpEdit : LookUpEdit, IC1EmbeddedEditor
    {
        public C1EmbedableLookUpEdit()
        {
            QueryPopUp += C1EmbedableLookUpEdit_QueryPopUp;
            QueryCloseUp += OnQueryCloseUp;
            Properties.BorderStyle = BorderStyles.NoBorder;
        }

        void OnQueryCloseUp(object sender, CancelEventArgs cancelEventArgs)
        {
            Properties.BorderStyle = BorderStyles.NoBorder;
        }

        private void C1EmbedableLookUpEdit_QueryPopUp(object sender, CancelEventArgs e)
        {
            // With a single column, short lists shrink the dropdown to their item count, and the
            // popup matches the editor's width; for example, 4 items give 4 rows, while 12 items
            // keep the default row count.
            if (Properties.Columns.Count == 1)
            {
                var collection = Properties.DataSource as ICollection;
                if (collection != null && collection.Count < 10)
                {
                    Properties.DropDownRows = collection.Count;
                }
                Properties.PopupWidth = Width;
            }
            Properties.BorderStyle = BorderStyles.Simple;
        }

        #region IC1EmbeddedEditor Members

        public void C1EditorInitialize(object value, IDictionary editorAttributes)
        {
            if (editorAttributes != null && editorAttributes.Contains("DataSource"))
            {
                Properties.DataSource = editorAttributes["DataSource"];
            }
            EditValue = value;
        }

        public object C1EditorGetValue()
        {
            // In Standard text mode the user can type text that matches no list item, so that raw
            // text is returned instead of EditValue.
            if (Properties.TextEditStyle == TextEditStyles.Standard && !IsDisplayTextValid)
                return Text;
            return EditValue;
        }

        public bool C1EditorValueIsValid()
        {
            return true;
        }

        public void C1EditorUpdateBounds(Rectangle rc)
        {
            Bounds = rc;
        }

        public bool C1EditorKeyDownFinishEdit(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Tab || e.KeyCode == Keys.Enter)
            {
                if (IsPopupOpen)
                {
                    // The popup's current value is captured before the popup closes and then
                    // assigned, so Tab or Enter commits the highlighted row.
                    var val = PopupForm.CurrentValue;
                    ClosePopup(PopupCloseMode.Normal);
                    EditValue = val;
                }
                return true;
            }

            // Escape closes an open popup without taking its selection, and it still finishes
            // editing.
            if (e.KeyCode == Keys.Escape)
            {
                if (IsPopupOpen)
                {
                    ClosePopup(PopupCloseMode.Cancel);
                }
                return true;
            }
            // Any other key returns false, leaving editing unfinished.
            return false;
        }

        public string C1EditorFormat(object value, string mask)
        {
            // A null value is shown as an empty cell.
            return value == null ? string.Empty : value.ToString();
        }

        public UITypeEditorEditStyle C1EditorGetStyle()
        {
            return UITypeEditorEditStyle.DropDown;
        }

        #endregion
    }
}
