using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Jalbeno.Core.Commands;
using Jalbeno.Core.Interfaces;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Core.Forms
{
    /// <summary>
    /// The contact views the start offers until the contacts module registers its own: a contact is chosen
    /// from a list of the contacts of the address type; the details open through the contacts' command.
    /// </summary>
    public class ContactViewService : IContactViewService
    {
        private readonly ICommandService m_commandService;

        public ContactViewService(ICommandService commandService)
        {
            m_commandService = commandService;
        }

        public AddContactResult AddContact(AddContactParameter parameter)
        {
            using (var form = new Form { Text = "Jalbeno", ClientSize = new Size(320, 360), StartPosition = FormStartPosition.CenterParent, MinimizeBox = false, MaximizeBox = false })
            {
                var contacts = new ListBox { Dock = DockStyle.Fill };
                contacts.Items.AddRange(new ts_DataPersonal_C(ts_evt.aktConnection, new PersonFilter { Adressart = parameter.AddressType }).ToArray());
                var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 34 };
                buttons.Controls.Add(new Button { Text = "Cancel", DialogResult = DialogResult.Cancel });
                buttons.Controls.Add(new Button { Text = parameter.OpenText ?? "OK", AutoSize = true, DialogResult = DialogResult.OK });
                form.Controls.AddRange(new Control[] { contacts, buttons });
                if (form.ShowDialog() != DialogResult.OK || contacts.SelectedItem == null)
                {
                    return null;
                }
                return new AddContactResult((ts_DataPersonal)contacts.SelectedItem);
            }
        }

        public void OpenContactDetailsView(ts_DataPersonal contact)
        {
            m_commandService.ExecuteCommand("jalbeno.contact.showpersondetailsview", new Dictionary<string, object> { { "person", contact } });
        }
    }
}
