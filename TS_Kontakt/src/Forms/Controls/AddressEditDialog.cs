/*
 * Shows one ts_DataAddress in a tool-window dialog, with the postal fields edited by
 * ctrl_Anschrift1 and the name and secrecy flag bound through bsAddress. Address is assigned
 * before the dialog is used, since its setter fills the binding source and decides which commands
 * are enabled. Except Clear, each button ends by setting DialogResult and closing. OK saves,
 * Cancel rejects changes, and delete or set-as-primary close with Yes.
 */
using System;
using System.Windows.Forms;
using System.Linq;
using System.ComponentModel;
using System.Data;
using Infragistics.Win;
using Jalbeno.Framework.Forms;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Export;
using Jalbeno.Framework;
using Jalbeno.Core;
using Jalbeno.Core.InversionOfControl;
using DevExpress.XtraEditors;
using Jalbeno.Kontakt.Properties;
namespace Jalbeno.Kontakt.Forms.Controls
{
    public partial class AddressEditDialog : Form
    {
        private IContainer components;

        /// <summary>
        /// Erstellt einen neuen Dialog zum Anzeigen und editieren der Daten
        /// </summary>
        public AddressEditDialog()
        {
            InitializeComponent();
            btnClear.Image = ImageResources.paintcan;
            btnDelete.Image = ImageResources.Delete;

            bsAddress.DataSource = typeof (ts_DataAddress);

            this.txtAdressName.DataBindings.Add("ReadOnly", this.bsAddress, "IsLocked");
            // The name is written to the address on every change, not only when the box loses
            // focus.
            this.txtAdressName.DataBindings.Add("Text", this.bsAddress, "AdrName", false, DataSourceUpdateMode.OnPropertyChanged);
			this.chkIsSecret.DataBindings.Add("Checked", this.bsAddress, "IsSecret");
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            IMessageService messageService = Dependency.Resolve<IMessageService>();
            if (messageService.AskYesNoQuestion(Resources.AddressEditDialog_DeleteAdressQuestion) == MessageServiceResult.Yes)
            {
                //Address löschen
                ctrl_Anschrift1.Adresse.Delete();
                // Picks the lowest Sort among the parent's addresses not flagged deleted as the
                // new primary. With Sort 1 deleted and 2 and 3 left, Sort 2 becomes primary; if
                // none remain, no primary is set.
                ts_DataAddress adr = ctrl_Anschrift1.Adresse.Parent.Adressen.Where(n => !n.IsDeleted).OrderBy(n => n.Sort).FirstOrDefault();
                if (adr != null) adr.SetPrimaer();
                // Delete and set-as-primary both close with Yes, distinct from OK and Cancel.
                DialogResult = DialogResult.Yes;
                Close();
            }
        }

        /// <summary>
        /// Ruft die Adresse ab oder legt sie fest, die angezeigt werden soll
        /// </summary>
        public ts_DataAddress Address
        {
            get { return ctrl_Anschrift1.Adresse; }
            set
            {
                ctrl_Anschrift1.Adresse = value;
                // The binding source holds just this one address, so every binding refers to it;
                // value must not be null because its members are read directly.
                bsAddress.Clear();
                bsAddress.Add(value);
                // Enabled states are computed once here from IsLocked; the secret box additionally
                // needs HasPermissionForSecret.
                this.btnDelete.Enabled = !value.IsLocked;
                this.btnClear.Enabled = !value.IsLocked;
                this.cmdSetToFirst.Enabled = !value.IsLocked;
                this.btnOK.Enabled = !value.IsLocked;
				this.chkIsSecret.Enabled = !value.IsLocked && value.HasPermissionForSecret();
                this.lblLastModified.Text = value.LastModified.ToShortDateString();
                this.lblUserModified.Text = value.UserNameModified;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            //änderungen rückgängig machen
            ctrl_Anschrift1.Adresse.RejectChanges();
            DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Both edit layers are committed before Save, so it stores what is on screen rather
            // than the last validated state.
            bsAddress.EndEdit();
            ctrl_Anschrift1.EndEdit();
            DialogResult = DialogResult.OK;
            ctrl_Anschrift1.Adresse.Save();
            Close();
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            IMessageService messageService = Dependency.Resolve<IMessageService>();
            if (messageService.AskYesNoQuestion(Resources.AddressEditDialog_ClearAddressQuestion) == MessageServiceResult.Yes)
            {
                ctrl_Anschrift1.Adresse.Plz = string.Empty;
                ctrl_Anschrift1.Adresse.Str = string.Empty;
                ctrl_Anschrift1.Adresse.Co = string.Empty;
                ctrl_Anschrift1.Adresse.Ort = string.Empty;
                // Nothing is saved here; the emptied fields are only stored if OK is pressed
                // later.
                ctrl_Anschrift1.Adresse = ctrl_Anschrift1.Adresse;  // Refresh
            }
        }

        private void cmdSetToFirst_Click(object sender, EventArgs e)
        {
            // Edits are committed, but unlike btnOK_Click, Save is not called here.
            bsAddress.EndEdit();
            this.ctrl_Anschrift1.EndEdit();
            ctrl_Anschrift1.Adresse.SetPrimaer();
            DialogResult = DialogResult.Yes;
            this.Close();
        }

		private void chkIsSecret_CheckedChanged(object sender, EventArgs e) {
			// This reads the checkbox state directly, so it does not depend on the Checked binding
			// having written the value first.
			this.pbIsSecret.Image = this.chkIsSecret.Checked ? ImageResources.Lock : null;
		}
    }
}
