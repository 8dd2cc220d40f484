using System.ComponentModel;
using System.Windows.Forms;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Kontakt.Forms.Controls
{
    /// <summary>
    /// One address of a person on a tab of ctrl_Adressen: its lines, read only; "Edit" (or a double
    /// click) opens the AddressEditDialog. When the dialog saved, deleted or reordered the address,
    /// PropertyChanged tells the tabs to rebuild.
    /// </summary>
    public class AddressViewControl : UserControl, INotifyPropertyChanged
    {
        private readonly Label m_lblAddress = new Label { Dock = DockStyle.Fill, Padding = new Padding(4) };
        private readonly LinkLabel m_lnkEdit = new LinkLabel { Dock = DockStyle.Bottom, Text = "Edit...", Padding = new Padding(4, 0, 0, 0) };
        private ts_DataAddress m_address;

        public AddressViewControl()
        {
            Controls.Add(m_lblAddress);
            Controls.Add(m_lnkEdit);
            m_lnkEdit.LinkClicked += (sender, e) => EditAddress();
            m_lblAddress.DoubleClick += (sender, e) => EditAddress();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ts_DataAddress Address
        {
            get { return m_address; }
            set
            {
                m_address = value;
                m_lblAddress.Text = value == null ? string.Empty : value.Anschrift;
            }
        }

        /// <summary>
        /// Opens the address in the edit dialog; OK (saved) and Yes (deleted or made the first
        /// address) raise PropertyChanged, Cancel leaves the address as it was.
        /// </summary>
        public void EditAddress()
        {
            if (m_address == null)
                return;

            DialogResult result;
            using (var dialog = new AddressEditDialog { Address = m_address })
            {
                result = dialog.ShowDialog(this);
            }

            Address = m_address;
            if (result == DialogResult.OK || result == DialogResult.Yes)
                OnPropertyChanged("Address");
        }

        private void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
