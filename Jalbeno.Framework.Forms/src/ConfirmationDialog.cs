/*
 * Shows a modal warning dialog that reports confirmation only after the user types a given word.
 * Show checks its arguments, builds the form with the caption, message and word, and runs it
 * modally. The OK button starts disabled. A binding made on Load enables it only while the typed
 * text matches the word, ignoring case. Show returns true only for the Yes result that the OK
 * handler sets.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Jalbeno.Framework.Forms.Properties;

namespace Jalbeno.Framework.Forms
{
    public class ConfirmationDialog : Form
    {
        private string m_confirmationWord;
        /// <summary>
        /// Made once by the static constructor and shared by every dialog instance.
        /// </summary>
        private static readonly Bitmap WarningBitmap;

        private IContainer components;
        private Button btnOK;
        private Button btnCancel;
        private TextBox txtConfirmation;
        private Label lblConfirmation;
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel2;
        private PictureBox pbWarningIcon;
        private RichTextBox txtMessage;

        static ConfirmationDialog()
        {
            WarningBitmap = SystemIcons.Warning.ToBitmap();
        }

        /// <summary>
        /// Private, so dialogs are created only through Show.
        /// </summary>
        private ConfirmationDialog()
        {
            InitializeComponent();
            btnOK.Enabled = false;
        }

        private string ConfirmationWord
        {
            get { return m_confirmationWord; }
            // Null becomes empty. On a change, the prompt label is rebuilt and MaxLength is capped
            // at the word's length, so for "delete" at most six characters can be typed.
            set
            {
                if (value == null)
                {
                    value = String.Empty;
                }
                if (value != m_confirmationWord)
                {
                    m_confirmationWord = value;
                    UpdateConfirmationText();
                    txtConfirmation.MaxLength = value.Length;
                }
            }
        }


        private void UpdateConfirmationText()
        {
            // The word is shown in upper case to match the text box, whose CharacterCasing
            // converts typed input to upper case.
            lblConfirmation.Text = string.Format(Resources.ConfirmationDialog_UpdateConfirmationText,
                                                 m_confirmationWord.ToUpper());
        }

        private string Message
        {
            get { return txtMessage.Text; }
            set { txtMessage.Text = value ?? String.Empty; }
        }

        public static bool Show(string caption, string message, string confirmationWord)
        {
            Requires.NotNullOrEmpty(caption, "caption");
            Requires.NotNullOrEmpty(message, "message");
            Requires.NotNullOrEmpty(confirmationWord, "confirmationWord");

            ConfirmationDialog dlgBox = new ConfirmationDialog {Text = caption, ConfirmationWord = confirmationWord, Message = message};

            // Only btnOK_Click sets Yes. Cancel, Escape or closing the window give another result,
            // and so false.
            return DialogResult.Yes == dlgBox.ShowDialog();
        }

        #region Events

        private void btnOK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Yes;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.No;
        }

        private void ConfirmationDialog_Load(object sender, EventArgs e)
        {
            //Enable/Disable OK button
            Binding okBinding = btnOK.DataBindings.Add("Enabled", txtConfirmation, "Text", true,
                                                       DataSourceUpdateMode.OnValidation);
            // Binds OK's Enabled to the text box's Text, and the Format handler turns that text
            // into a bool.
            okBinding.Format += okBinding_Format;

            //Set warning icon
            pbWarningIcon.Image = WarningBitmap;
            pbWarningIcon.Size = WarningBitmap.Size;

            txtConfirmation.Focus();
        }

        private void okBinding_Format(object sender, ConvertEventArgs e)
        {
            string confirmationText = Convert.ToString(e.Value);
            // Compares case-insensitively in the current culture. With the word "delete", the
            // input "DELETE" gives true, and a partial "DEL" gives false.
            e.Value = confirmationText.Equals(m_confirmationWord, StringComparison.CurrentCultureIgnoreCase);
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ConfirmationDialog));
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.txtConfirmation = new TextBox();
            this.lblConfirmation = new Label();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.pbWarningIcon = new PictureBox();
            this.txtMessage = new RichTextBox();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((ISupportInitialize)(this.pbWarningIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // txtConfirmation
            // 
            resources.ApplyResources(this.txtConfirmation, "txtConfirmation");
            this.txtConfirmation.CharacterCasing = CharacterCasing.Upper;
            this.tableLayoutPanel1.SetColumnSpan(this.txtConfirmation, 2);
            this.txtConfirmation.Name = "txtConfirmation";
            // 
            // lblConfirmation
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.lblConfirmation, 2);
            resources.ApplyResources(this.lblConfirmation, "lblConfirmation");
            this.lblConfirmation.Name = "lblConfirmation";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.btnOK, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.txtConfirmation, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.btnCancel, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.lblConfirmation, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel1.SetColumnSpan(this.tableLayoutPanel2, 2);
            this.tableLayoutPanel2.Controls.Add(this.pbWarningIcon, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.txtMessage, 1, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // pbWarningIcon
            // 
            resources.ApplyResources(this.pbWarningIcon, "pbWarningIcon");
            this.pbWarningIcon.Name = "pbWarningIcon";
            this.pbWarningIcon.TabStop = false;
            // 
            // txtMessage
            // 
            resources.ApplyResources(this.txtMessage, "txtMessage");
            this.txtMessage.BackColor = SystemColors.Control;
            this.txtMessage.BorderStyle = BorderStyle.None;
            this.txtMessage.Name = "txtMessage";
            this.txtMessage.ReadOnly = true;
            // 
            // ConfirmationDialog
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "ConfirmationDialog";
            this.ShowInTaskbar = false;
            this.Load += new EventHandler(this.ConfirmationDialog_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            ((ISupportInitialize)(this.pbWarningIcon)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
