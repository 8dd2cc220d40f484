namespace Jalbeno.Core.Mailing
{
    /// <summary>An SMTP account mails are sent from; stored in the settings (a property grid edits it in TS_Core.Forms' mail account dialog).</summary>
    [Jalbeno.DataClasses.AttributeClasses.SettingsInfo("DutyRoster", "SendMailAccount")]
    [System.ComponentModel.Editor("Jalbeno.Core.Forms.Email.EmailAccountEditor, TS_Core.Forms", typeof(System.Drawing.Design.UITypeEditor))]
    public class SendMailAccount
    {
        public SendMailAccount()
        {
            Port = 25;
        }

        /// <summary>The name and sender address, as a property grid shows the account.</summary>
        public override string ToString()
        {
            return (AccountName + " <" + SenderAddress + ">").Trim();
        }

        public string AccountName { get; set; }

        public string SenderAddress { get; set; }

        public string SmtpServer { get; set; }

        public int Port { get; set; }

        public bool EnableSsl { get; set; }

        public string UserName { get; set; }

        public string Password { get; set; }
    }
}
