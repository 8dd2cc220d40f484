namespace Jalbeno.Core.Mailing
{
    /// <summary>An SMTP account mails are sent from; stored in the settings.</summary>
    public class SendMailAccount
    {
        public SendMailAccount()
        {
            Port = 25;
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
