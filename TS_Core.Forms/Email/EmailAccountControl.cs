/*
 * A read-only text box showing an account as name and sender address, with a button that opens
 * EmailAccountDialog on a copy of the account and takes the copy over only on OK.
 */
using System.Windows.Forms;
using Jalbeno.Core.Mailing;

namespace Jalbeno.Core.Forms.Email
{
    /// <summary>Shows a mail account (its sender address) and edits it in the mail account dialog.</summary>
    public class EmailAccountControl : UserControl
    {
        private readonly TextBox m_text = new TextBox { ReadOnly = true, Dock = DockStyle.Fill };
        private readonly Button m_edit = new Button { Text = "...", Dock = DockStyle.Right, Width = 30 };
        private SendMailAccount m_data;

        public EmailAccountControl()
        {
            Controls.Add(m_text);
            Controls.Add(m_edit);
            Height = 23;
            m_edit.Click += (sender, e) =>
            {
                // The dialog edits a copy, so Cancel leaves m_data untouched; OK replaces m_data
                // with the edited copy, a new object. With no account set, a new empty one is
                // edited.
                using (EmailAccountDialog dialog = new EmailAccountDialog { Account = Copy(m_data ?? new SendMailAccount()) })
                {
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                    {
                        Data = dialog.Account;
                    }
                }
            };
        }

        /// <summary>The account; null when none is set.</summary>
        public SendMailAccount Data
        {
            get { return m_data; }
            set
            {
                m_data = value;
                // The text is "name <address>", trimmed, so an empty account name leaves just the
                // bracketed address.
                m_text.Text = value == null ? string.Empty : (value.AccountName + " <" + value.SenderAddress + ">").Trim();
            }
        }

        /// <summary>
        /// Copies field by field; a property added to SendMailAccount but not copied here is lost
        /// whenever the account is edited.
        /// </summary>
        internal static SendMailAccount Copy(SendMailAccount account)
        {
            return new SendMailAccount
            {
                AccountName = account.AccountName,
                SenderAddress = account.SenderAddress,
                SmtpServer = account.SmtpServer,
                Port = account.Port,
                EnableSsl = account.EnableSsl,
                UserName = account.UserName,
                Password = account.Password
            };
        }
    }
}
