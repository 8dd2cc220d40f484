// Stand-in for DevExpress.XtraEditors.TimeEdit (DevExpress): edits a time of day as text in the
// format of Properties.Mask.EditMask; arrow keys and the wheel step it by a minute.
using System;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class TimeEdit : ButtonEdit
    {
        public new RepositoryItemTimeEdit Properties
        {
            get { return (RepositoryItemTimeEdit)base.Properties; }
        }

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemTimeEdit();
        }

        /// <summary>The edited time; no value reads as DateTime.MinValue.</summary>
        public DateTime Time
        {
            get { return EditValue is DateTime ? (DateTime)EditValue : DateTime.MinValue; }
            set { EditValue = value; }
        }

        protected override bool TryParseText(string text, out object value)
        {
            value = null;
            if (string.IsNullOrEmpty(text)) return true;
            DateTime parsed;
            if (!DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.NoCurrentDateDefault, out parsed))
                return false;
            // The date part of the old value stays; only the time is taken from the text.
            value = Time.Date + parsed.TimeOfDay;
            return true;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (!e.Handled && (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down))
            {
                OnSpin(new SpinEventArgs(e.KeyCode == Keys.Up));
                e.Handled = true;
            }
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            if (e.Delta != 0) OnSpin(new SpinEventArgs(e.Delta > 0));
        }

        protected override void OnSpin(SpinEventArgs e)
        {
            base.OnSpin(e);
            if (e.Handled) return;
            DoValidate();
            int start = SelectionStart;
            Time = Time.AddMinutes(e.IsSpinUp ? 1 : -1);
            SelectionStart = start;
        }
    }
}
