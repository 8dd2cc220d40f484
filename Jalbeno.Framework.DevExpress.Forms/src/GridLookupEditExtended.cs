using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;
using System.ComponentModel;
using Keys = System.Windows.Forms.Keys;
using MouseEventArgs = System.Windows.Forms.MouseEventArgs;
using PreviewKeyDownEventArgs = System.Windows.Forms.PreviewKeyDownEventArgs;

namespace Jalbeno.Framework.DevExpress.Forms
{
    /// <summary>
    /// Summary description for GridLookUpEditScrolling
    /// Requirements: 
    /// Check properties: Scroll Selection on Key Preview + Expand Groups on Popup
    /// For searching to work, also set the property: View Group Sort + Sort Info
    /// </summary>
    public partial class GridLookupEditExtended : GridLookUpEdit
    {
        public GridLookupEditExtended()
        {
            // To make full use of this class, set the "ViewGroupSort GroupInterval/SortOrder" in RepositoryItemGridLookUpEdit
            // Under "View" the sub-properties "ExpandGroupsOnPopup" need to have value "True".            
            EnableKeysScrolling = true;
            EnableMouseWheelScrolling = true;
            ExpandGroupsOnPopup = true;
            // Groups are expanded on every popup request while ExpandGroupsOnPopup is true.
            QueryPopUp += OnQueryPopUp;
            InvalidValue += OnInvalidValue;
        }

        // Selected Item presentation
        // When a grid lookup with grouped data is shown, and a data item is selected, the grid is scrolled to show the record.
        // the grid scrolling behavior can be changed, by using ((GridView)glExample.Popup.Form).ScrollToRow(value);

        private void OnQueryPopUp(object sender,CancelEventArgs cancelEventArgs)
        {
            // Expand GroupView
            if (ExpandGroupsOnPopup) Properties.View.ExpandAllGroups();
        }

        #region Private/Protected methods

        private void DoScroll( bool moveup)
        {
            // Index is the record's position in the lookup's data; stepping is by that index, not
            // by the visible grouped order.
            var rowIndex = Properties.GetIndexByKeyValue(EditValue);
            if (moveup)
                rowIndex--;
            else
                rowIndex++;
            var newValue = Properties.GetKeyValue(rowIndex);
            // A null key means the new index fell before the first or past the last record, so the
            // value stays put instead of wrapping.
            if (newValue == null)    // Invalid index number or start/end erached
                return;
            EditValue = newValue;   // This worked                         
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            if (EnableMouseWheelScrolling)
            {
                // Positive Delta is a wheel turn away from the user, mapped to the previous
                // record.
                var moveup = e.Delta > 0;
                DoScroll(moveup);
            }
            // Base handlers still run after our step, so the default wheel, key and spin handling
            // also applies.
            base.OnMouseWheel(e);
        }

        protected override void OnPreviewKeyDown(PreviewKeyDownEventArgs e)
        {
            if (EnableKeysScrolling)
            {
                if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
                {
                    var moveup = e.KeyCode == Keys.Up;
                    DoScroll(moveup);
                    // Set only for Up/Down keys; mouse wheel and spin scrolling never set it, so
                    // their validation is not suppressed.
                    m_scrolling = true;                    
                }
            }
            base.OnPreviewKeyDown(e);
        }

        protected override void OnSpin(SpinEventArgs e)
        {
            if (EnableKeysScrolling)
            {
                var moveup = e.IsSpinUp;
                DoScroll(moveup);
            }
            base.OnSpin(e);
        }

        /// <summary>
        /// While m_scrolling is set, every validation is cancelled, including the one raised when
        /// the popup closes, so a key scroll cannot fail validation and reset the value.
        /// </summary>
        protected override void OnValidating(CancelEventArgs e)
        {
            if (m_scrolling)
            {   // Workaround.
                // Need this to stop the validation that is done in the close of the popup.
                // Memo: Took me a while to figure out the messages are sent from the popup form!
                e.Cancel = true;
            }
            base.OnValidating(e);
        }

        /// <summary>
        /// Runs only while m_scrolling is set; it clears the flag, so one key scroll suppresses one
        /// invalid-value reaction and later invalid input is handled normally.
        /// </summary>
        protected void OnInvalidValue(object sender,InvalidValueExceptionEventArgs invalidValueExceptionEventArgs)
        {
            if (m_scrolling)
            {   // Need this to stop the Popup from being closed when the InvalidValue is raised
                // NoAction will keep the current value when the value is invalid.
                m_scrolling = false;
                invalidValueExceptionEventArgs.ExceptionMode = ExceptionMode.NoAction;
            }
        }
        #endregion
    }
}
