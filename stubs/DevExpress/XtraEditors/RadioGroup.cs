// Stand-in for DevExpress.XtraEditors.RadioGroup (DevExpress): one radio button per item of
// Properties.Items, stacked; the value is the checked item's value.
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// Unlike DevExpress, which paints its items itself, this stub rebuilds child RadioButtons
    /// whenever the properties change, sized to the width at that moment; m_updating stops syncing
    /// their checks from writing EditValue back.
    /// </summary>
    public class RadioGroup : BaseEdit
    {
        private bool m_updating;

        public new RepositoryItemRadioGroup Properties
        {
            get { return (RepositoryItemRadioGroup)base.Properties; }
        }

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemRadioGroup();
        }

        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            Controls.Clear();
            if (Properties.Appearance.Options.UseBackColor) BackColor = Properties.Appearance.BackColor;
            int top = 0;
            foreach (RadioGroupItem item in Properties.Items)
            {
                var button = new RadioButton { Text = item.Description, Tag = item, Left = 2, Top = top, Width = Width - 4, Checked = Equals(item.Value, EditValue) };
                button.CheckedChanged += (s, e) =>
                {
                    var radio = (RadioButton)s;
                    if (!m_updating && radio.Checked) EditValue = ((RadioGroupItem)radio.Tag).Value;
                };
                Controls.Add(button);
                top += button.Height;
            }
        }

        protected override void OnEditValueChanged()
        {
            m_updating = true;
            foreach (Control control in Controls)
            {
                var radio = control as RadioButton;
                if (radio != null) radio.Checked = Equals(((RadioGroupItem)radio.Tag).Value, EditValue);
            }
            m_updating = false;
            base.OnEditValueChanged();
        }
    }
}
