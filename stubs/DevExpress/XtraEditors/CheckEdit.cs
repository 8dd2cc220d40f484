// Stand-in for DevExpress.XtraEditors.CheckEdit (DevExpress): a check box whose EditValue is the
// checked state; with CheckStyles.UserDefined it shows the checked/unchecked pictures.
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class CheckEdit : BaseEdit
    {
        private readonly CheckBox m_checkBox = new CheckBox();

        public event EventHandler CheckedChanged;

        public CheckEdit()
        {
            m_checkBox.Dock = DockStyle.Fill;
            m_checkBox.CheckedChanged += (s, e) => EditValue = m_checkBox.Checked;
            m_checkBox.KeyDown += (s, e) => OnKeyDown(e);
            Controls.Add(m_checkBox);
            EditValue = false;
            ApplyProperties();
        }

        public new RepositoryItemCheckEdit Properties
        {
            get { return (RepositoryItemCheckEdit)base.Properties; }
        }

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemCheckEdit();
        }

        public bool Checked
        {
            // Only a boxed true counts as checked in this stub; DevExpress compares EditValue with
            // Properties.ValueChecked and also has a grayed CheckState.
            get { return EditValue is bool && (bool)EditValue; }
            set { EditValue = value; }
        }

        protected override void OnEditValueChanged()
        {
            m_checkBox.Checked = Checked;
            ApplyProperties();
            base.OnEditValueChanged();
            if (CheckedChanged != null) CheckedChanged(this, EventArgs.Empty);
        }

        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            ApplyProperties();
        }

        private void ApplyProperties()
        {
            var properties = Properties;
            m_checkBox.Text = properties.Caption ?? string.Empty;
            if (properties.Appearance.Options.UseFont && properties.Appearance.Font != null)
                m_checkBox.Font = properties.Appearance.Font;
            bool pictures = properties.CheckStyle == CheckStyles.UserDefined;
            m_checkBox.Appearance = pictures ? Appearance.Button : Appearance.Normal;
            m_checkBox.FlatStyle = pictures ? FlatStyle.Flat : FlatStyle.Standard;
            m_checkBox.FlatAppearance.BorderSize = 0;
            m_checkBox.Image = pictures ? (Checked ? properties.PictureChecked : properties.PictureUnchecked) : null;
        }
    }
}
