// Stand-in for DevExpress.XtraEditors.SpinEdit (DevExpress): a number editor; arrow keys, the wheel
// and its button step the value by Properties.Increment within the range (Spin may take over a step).
using System;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class SpinEdit : ButtonEdit
    {
        public event SpinEventHandler Spin;

        public new RepositoryItemSpinEdit Properties
        {
            get { return (RepositoryItemSpinEdit)base.Properties; }
        }

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemSpinEdit();
        }

        /// <summary>The value; no value reads as 0.</summary>
        public decimal Value
        {
            get { return EditValue == null ? 0m : Convert.ToDecimal(EditValue, CultureInfo.CurrentCulture); }
            set { EditValue = Properties.Clamp(value); }
        }

        protected override bool TryParseText(string text, out object value)
        {
            value = null;
            if (string.IsNullOrEmpty(text)) return true;
            decimal parsed;
            if (!decimal.TryParse(text, NumberStyles.Number, CultureInfo.CurrentCulture, out parsed)) return false;
            value = Properties.Clamp(parsed);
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

        /// <summary>The first button steps up.</summary>
        protected override void OnClickButton(EditorButtonObjectInfoArgs buttonInfo)
        {
            base.OnClickButton(buttonInfo);
            // The button only steps up in this stub; the DevExpress spin button has an upper and a
            // lower half that step up and down.
            if (buttonInfo.Button.Index == 0) OnSpin(new SpinEventArgs(true));
        }

        protected override void OnSpin(SpinEventArgs e)
        {
            base.OnSpin(e);
            DoValidate();
            if (Spin != null) Spin(this, e);
            if (e.Handled) return;
            Value = Value + (e.IsSpinUp ? Properties.Increment : -Properties.Increment);
        }
    }
}
