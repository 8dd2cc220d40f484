using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.Core.Mailing;
using Jalbeno.Framework;
using Jalbeno.Framework.Mail;

namespace Jalbeno.Core.Forms
{
    /// <summary>Asks the receivers of a mailing (checked), its subject and body, before it is sent.</summary>
    public static class MailReceiverSelector
    {
        public static OperationResult<MailInformation> ShowDialog(IList<IMailingReceiver> receivers, SendMailAccount account, MailParameter parameter, bool allowHtml, bool allowAttachments)
        {
            using (var form = new Form { Text = "Mail", ClientSize = new Size(520, 420), StartPosition = FormStartPosition.CenterParent, MinimizeBox = false, MaximizeBox = false })
            {
                var list = new CheckedListBox { Dock = DockStyle.Top, Height = 160, CheckOnClick = true };
                foreach (IMailingReceiver receiver in receivers)
                    list.Items.Add(receiver, receiver.IncludeInMailing);
                var subject = new TextBox { Dock = DockStyle.Top, Text = parameter.Subject };
                var body = new TextBox { Dock = DockStyle.Fill, Multiline = true, ScrollBars = ScrollBars.Vertical, Text = parameter.BodyText ?? parameter.Body };
                var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 34 };
                buttons.Controls.Add(new Button { Text = "Cancel", DialogResult = DialogResult.Cancel });
                buttons.Controls.Add(new Button { Text = "Send", DialogResult = DialogResult.OK });
                form.Controls.AddRange(new Control[] { body, subject, new Label { Dock = DockStyle.Top, Text = "Subject:", Height = 18 }, list, buttons });
                if (form.ShowDialog() != DialogResult.OK)
                    return new OperationResult<MailInformation>(string.Empty, true);
                parameter.Subject = subject.Text;
                parameter.Body = body.Text;
                parameter.BodyText = body.Text;
                return new OperationResult<MailInformation>(new MailInformation
                {
                    MailParameter = parameter,
                    MailReceivers = list.CheckedItems.Cast<IMailingReceiver>().ToList(),
                    Account = account
                });
            }
        }
    }
}
