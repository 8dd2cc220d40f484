/*
 * Shows the about dialog. Its version label's resource text is used as a format string and filled
 * with the entry assembly version, and on every layout pass the contact label is moved so its
 * bottom lines up with the close button's bottom.
 */
namespace ClassLibrary {
    public partial class AboutDialog : DevExpress.XtraEditors.XtraForm {
        public AboutDialog() {
            InitializeComponent();
            lblVersionAndCopyright.Text = string.Format(lblVersionAndCopyright.Text, Tools.GetEntryAssemblyVersion());
        }

        private void btnClose_Click(object sender, System.EventArgs e) {
            Close();
        }

        protected override void OnLayout(System.Windows.Forms.LayoutEventArgs levent) {
            // The label is null until InitializeComponent has created it, so layout passes that
            // run earlier skip the move.
            if (lblContactInformation != null) {
                int newX = lblContactInformation.Location.X;
                int newY = btnClose.Bottom - lblContactInformation.Height;
                lblContactInformation.Location = new System.Drawing.Point(newX, newY);
            }
            base.OnLayout(levent);
        }
    }
}
