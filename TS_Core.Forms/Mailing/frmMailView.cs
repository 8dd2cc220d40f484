/*
 * Sends one mail to a list of persons and can record it as a note for each of them. DataSource
 * fills the receiver list. Send collects the distinct non-empty addresses and sends them all as
 * blind copies with the typed subject and body. It then writes notes if LogMail is set and closes
 * the form.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.Core.Interfaces;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework.Mail;

namespace Jalbeno.Core.Forms.Mailing
{
    /// <summary>
    /// A mail to persons (their e-mail addresses as blind copies): the user writes subject and text
    /// and sends; with LogMail every person gets a note of the mail (of the note kind for e-mails).
    /// </summary>
    public class frmMailView : Form
    {
        private readonly ListBox m_lstReceivers = new ListBox { Dock = DockStyle.Left, Width = 200, IntegralHeight = false };
        private readonly TextBox m_txtSubject = new TextBox { Dock = DockStyle.Top };
        private readonly TextBox m_txtBody = new TextBox { Dock = DockStyle.Fill, Multiline = true, ScrollBars = ScrollBars.Vertical, AcceptsReturn = true };
        private IList<ts_DataPersonal> m_dataSource = new List<ts_DataPersonal>();

        public frmMailView()
        {
            Text = "E-mail";
            Size = new Size(640, 420);
            var send = new Button { Text = "Send", Dock = DockStyle.Bottom };
            send.Click += (sender, e) => Send();
            // Docking runs from the last added control to the first. The Send button takes the
            // bottom, the receiver list the left, and the editor fills the rest, with the subject
            // above the body.
            var editor = new Panel { Dock = DockStyle.Fill };
            editor.Controls.Add(m_txtBody);
            editor.Controls.Add(m_txtSubject);
            Controls.Add(editor);
            Controls.Add(m_lstReceivers);
            Controls.Add(send);
        }

        public string Body
        {
            get { return m_txtBody.Text; }
            set { m_txtBody.Text = value; }
        }

        /// <summary>Whether every person gets a note of the mail.</summary>
        public bool LogMail { get; set; }

        /// <summary>The persons the mail goes to.</summary>
        public IList<ts_DataPersonal> DataSource
        {
            get { return m_dataSource; }
            set
            {
                // Null becomes an empty list; each entry shows the name and address, even for
                // persons who have no address.
                m_dataSource = value ?? new List<ts_DataPersonal>();
                m_lstReceivers.Items.Clear();
                m_lstReceivers.Items.AddRange(m_dataSource.Select(p => (object)(p.Fullname + " <" + p.Mail + ">")).ToArray());
            }
        }

        private void Send()
        {
            string[] addresses = m_dataSource.Select(p => p.Mail).Where(m => !string.IsNullOrEmpty(m)).Distinct().ToArray();
            // Without any address nothing is sent and the form stays open.
            if (addresses.Length == 0)
                return;
            // To and CC are empty, so the receivers do not see each other's addresses.
            Dependency.Resolve<IMailerService>().SendMailTo(new string[0], new string[0], addresses, m_txtSubject.Text, m_txtBody.Text, new AttachmentInfo[0], false);
            if (LogMail)
            {
                // The first note type for e-mail communication is used; without one the mail is
                // still sent, but no note is written.
                ts_DataNotizTyp noteType = ts_evt.BasicCache.GetData_C<ts_DataNotizTyp_C>(ts_BasicData.tsNotizTypList).FirstOrDefault(t => t.KomTyp == ts_DataKomTyp.KomTyp.EMail);
                if (noteType != null)
                {
                    var notes = new ts_DataPersNotiz_C(ts_evt.aktConnection, -1);
                    // Every person with an address gets a note, even when several persons share
                    // one address and that address got a single mail.
                    foreach (ts_DataPersonal person in m_dataSource.Where(p => !string.IsNullOrEmpty(p.Mail)))
                        notes.AddNotiz(person, noteType.NotizTypID, m_txtSubject.Text, m_txtBody.Text);
                }
            }
            // Reached only when sending did not throw, so a mailer error leaves the form open.
            Close();
        }
    }
}
