/*
 * Builds two modal receiver dialogs in code. SendMail reads the blind-copy setting and lists the
 * receivers. After OK it stores that choice, keeps the checked receivers that have an address, and
 * sends one mail through the mailer service resolved from Dependency. It turns certain mailer
 * errors into failed results. ShowDialog only collects receivers, subject and body into a
 * MailInformation for the caller to send, and writes the edited text back into the given
 * MailParameter.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.Core.Interfaces;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.Core.Mailing;
using Jalbeno.Core.Settings;
using Jalbeno.Framework;
using Jalbeno.Framework.Mail;

namespace Jalbeno.Core.Forms
{
    /// <summary>
    /// Lets the user choose the receivers of a mail (grouped under the header the grouping gives,
    /// unchecked: those without address) and whether all get blind copies, then hands the mail to
    /// the mailer service (addressees, copies, blind copies by the receivers' delivery types). The
    /// blind copies choice is kept in the user setting of the mail parameters.
    /// </summary>
    public static class MailReceiverSelector
    {
        public static OperationResult SendMail(ISettingsService settingsService, IContactService contactService, IList<IMailingReceiver> receivers,
            SettingsInfo mailingSettingsInfo, SettingsInfo mailParameterSettingsInfo,
            Func<IMailingReceiver, object> groupingFunction = null, Func<IMailingReceiver, string> groupingHeaderFunction = null)
        {
            // Defaults to no blind copies when the user has no setting yet.
            bool blindCopies = settingsService.GetUserSetting(mailParameterSettingsInfo, false);
            using (var form = new Form { Text = "E-mail", Size = new Size(520, 460), StartPosition = FormStartPosition.CenterParent })
            {
                var list = new ListView { Dock = DockStyle.Fill, View = View.Details, CheckBoxes = true, FullRowSelect = true };
                list.Columns.Add("Name", 200);
                list.Columns.Add("E-mail", 180);
                list.Columns.Add(string.Empty, 60);
                var groups = new Dictionary<object, ListViewGroup>();
                foreach (IMailingReceiver receiver in receivers)
                {
                    // The third column shows the delivery type; a receiver without a person shows
                    // an empty name.
                    var item = new ListViewItem(new[] { receiver.Receiver == null ? string.Empty : receiver.Receiver.Fullname, receiver.EMailAddress, receiver.DeliveryType.ToString() }) { Tag = receiver };
                    item.Checked = !string.IsNullOrEmpty(receiver.EMailAddress);
                    if (groupingFunction != null)
                    {
                        // Receivers with a null group key share one group under the empty key.
                        object key = groupingFunction(receiver) ?? string.Empty;
                        ListViewGroup group;
                        if (!groups.TryGetValue(key, out group))
                            list.Groups.Add(groups[key] = group = new ListViewGroup(groupingHeaderFunction == null ? key.ToString() : groupingHeaderFunction(receiver)));
                        item.Group = group;
                    }
                    list.Items.Add(item);
                }
                var blind = new CheckBox { Text = "Blind copies to all", Checked = blindCopies, AutoSize = true, Dock = DockStyle.Bottom };
                var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, FlowDirection = FlowDirection.RightToLeft };
                var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
                var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
                buttons.Controls.AddRange(new Control[] { cancel, ok });
                form.Controls.Add(list);
                form.Controls.Add(blind);
                form.Controls.Add(buttons);
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                if (form.ShowDialog() != DialogResult.OK)
                    return new OperationResult(true, null, true);

                List<IMailingReceiver> chosen = list.Items.Cast<ListViewItem>().Where(i => i.Checked).Select(i => (IMailingReceiver)i.Tag)
                                                    .Where(r => !string.IsNullOrEmpty(r.EMailAddress)).ToList();
                // The choice is stored even when no receiver remains.
                settingsService.SetUserSetting(mailParameterSettingsInfo, blind.Checked);
                if (chosen.Count == 0)
                    return new OperationResult(false, "There is no receiver with an e-mail address.");

                // With blind copies, every chosen address goes to BCC and the To and CC lists stay
                // empty; otherwise addresses are sorted by delivery type, with All going to To.
                // For example, A as An, B as CC, C as All and D as BCC give To A and C, CC B and
                // BCC D. Duplicates are removed only within each list.
                Func<MailingDeliveryType, string[]> addresses = type => chosen.Where(r => blind.Checked ? type == MailingDeliveryType.BCC : Kind(r) == type)
                                                                              .Select(r => r.EMailAddress).Distinct().ToArray();
                try
                {
                    // The mail goes out with an empty subject, an empty body and no attachments.
                    Dependency.Resolve<IMailerService>().SendMailTo(addresses(MailingDeliveryType.An), addresses(MailingDeliveryType.CC), addresses(MailingDeliveryType.BCC),
                        string.Empty, string.Empty, new AttachmentInfo[0], false);
                    return OperationResult.Succeeded();
                }
                catch (Exception exception) when (exception is System.Net.Mail.SmtpException || exception is System.IO.IOException || exception is FormatException)
                {
                    // Only SMTP, IO and format errors become failed results; any other exception
                    // reaches the caller.
                    return OperationResult.Failed(exception.Message);
                }
            }
        }

        /// <summary>Asks the receivers of a mailing (checked), its subject and body, before it is sent.</summary>
        public static OperationResult<MailInformation> ShowDialog(IList<IMailingReceiver> receivers, SendMailAccount account, MailParameter parameter, bool allowHtml, bool allowAttachments)
        {
            using (var form = new Form { Text = "Mail", ClientSize = new Size(520, 420), StartPosition = FormStartPosition.CenterParent, MinimizeBox = false, MaximizeBox = false })
            {
                var list = new CheckedListBox { Dock = DockStyle.Top, Height = 160, CheckOnClick = true };
                // Each receiver starts checked or unchecked as its IncludeInMailing says.
                foreach (IMailingReceiver receiver in receivers)
                    list.Items.Add(receiver, receiver.IncludeInMailing);
                var subject = new TextBox { Dock = DockStyle.Top, Text = parameter.Subject };
                // BodyText is shown in preference to Body when it is set.
                var body = new TextBox { Dock = DockStyle.Fill, Multiline = true, ScrollBars = ScrollBars.Vertical, Text = parameter.BodyText ?? parameter.Body };
                var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 34 };
                buttons.Controls.Add(new Button { Text = "Cancel", DialogResult = DialogResult.Cancel });
                buttons.Controls.Add(new Button { Text = "Send", DialogResult = DialogResult.OK });
                // Docking runs from the last control in the collection to the first. So the
                // buttons take the bottom; the list, label and subject stack at the top in that
                // order; and the body, which is first, fills the rest.
                form.Controls.AddRange(new Control[] { body, subject, new Label { Dock = DockStyle.Top, Text = "Subject:", Height = 18 }, list, buttons });
                if (form.ShowDialog() != DialogResult.OK)
                    return new OperationResult<MailInformation>(string.Empty, true);
                parameter.Subject = subject.Text;
                parameter.Body = body.Text;
                // The same text goes into both Body and BodyText, and parameter is changed in
                // place, so the caller sees the edits as well.
                parameter.BodyText = body.Text;
                // The result carries only the checked receivers, whether or not they have an
                // address.
                return new OperationResult<MailInformation>(new MailInformation
                {
                    MailParameter = parameter,
                    MailReceivers = list.CheckedItems.Cast<IMailingReceiver>().ToList(),
                    Account = account
                });
            }
        }

        /// <summary>Receivers left to the sender (All) are addressees.</summary>
        private static MailingDeliveryType Kind(IMailingReceiver receiver)
        {
            return receiver.DeliveryType == MailingDeliveryType.All ? MailingDeliveryType.An : receiver.DeliveryType;
        }
    }
}
