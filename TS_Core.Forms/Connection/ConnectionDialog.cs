/*
 * Asks for a connection profile and credentials, opens the connection when OK is pressed and hands
 * it back through the ShowDialog overload. ShowDialog preselects the profile and fills the boxes,
 * then shows the form modally. OkClick builds a ConnectionInfo from the selected profile and the
 * boxes and opens a TsDBA with it. Only if that succeeds does it store both in fields, note the
 * profile in the user settings and close the form. The overload reads those fields after the form
 * closes, so they must be set before DialogResult is.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.Core.Configuration;
using Jalbeno.Core.Settings;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Connection;

namespace Jalbeno.Core.Forms.Connection
{
    /// <summary>
    /// Asks for the connection: profile, user and password or Windows login. OK connects; a failed
    /// connection shows its error and the dialog stays. A successful one is noted in the user settings.
    /// </summary>
    public class ConnectionDialog : Form
    {
        private readonly ApplicationConfig m_applicationConfig;
        private readonly UserSettings m_userSettings;
        private readonly IMessageService m_messageService;
        /// <summary>
        /// The items are the profile names in ConnectionProfiles order, and OkClick maps the
        /// selected index back into that sequence, so the two must keep the same order.
        /// </summary>
        private readonly ComboBox m_profile = new ComboBox { Name = "profile", DropDownStyle = ComboBoxStyle.DropDownList, Width = 220 };
        private readonly TextBox m_userName = new TextBox { Name = "username", Width = 220 };
        private readonly TextBox m_password = new TextBox { Name = "password", Width = 220, UseSystemPasswordChar = true };
        private readonly CheckBox m_sspi = new CheckBox { Name = "sspi", Text = "Windows login", AutoSize = true };
        /// <summary>
        /// These are set only by a successful OkClick and read by ShowDialog after the form closes.
        /// A cancel leaves them as an earlier OK left them, but ShowDialog then hands out neither.
        /// </summary>
        private ConnectionInfo m_connectionInfo;
        private TsDBA m_connection;

        public ConnectionDialog(ApplicationConfig applicationConfig, UserSettings userSettings, IMessageService messageService)
        {
            m_applicationConfig = applicationConfig;
            m_userSettings = userSettings;
            m_messageService = messageService;

            Text = "Jalbeno";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = false;
            MaximizeBox = false;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;

            Button ok = new Button { Name = "ok", Text = "OK", AutoSize = true };
            // Only Cancel carries a DialogResult. OK has none, so pressing it runs OkClick without
            // closing the form, and the form closes only when OkClick sets DialogResult itself.
            Button cancel = new Button { Name = "cancel", Text = "Cancel", AutoSize = true, DialogResult = DialogResult.Cancel };
            ok.Click += OkClick;
            // With Windows login checked, the user and password boxes are disabled, yet OkClick
            // still copies their text into the ConnectionInfo.
            m_sspi.CheckedChanged += (sender, e) => m_password.Enabled = m_userName.Enabled = !m_sspi.Checked;

            TableLayoutPanel layout = new TableLayoutPanel { ColumnCount = 2, AutoSize = true, Padding = new Padding(10) };
            layout.Controls.Add(new Label { Text = "Profile", AutoSize = true, Anchor = AnchorStyles.Left });
            layout.Controls.Add(m_profile);
            layout.Controls.Add(new Label { Text = "User", AutoSize = true, Anchor = AnchorStyles.Left });
            layout.Controls.Add(m_userName);
            layout.Controls.Add(new Label { Text = "Password", AutoSize = true, Anchor = AnchorStyles.Left });
            layout.Controls.Add(m_password);
            layout.Controls.Add(new Label());
            layout.Controls.Add(m_sspi);
            FlowLayoutPanel buttons = new FlowLayoutPanel { AutoSize = true, FlowDirection = FlowDirection.RightToLeft, Dock = DockStyle.Fill };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            layout.Controls.Add(buttons);
            layout.SetColumnSpan(buttons, 2);
            Controls.Add(layout);
            AcceptButton = ok;
            CancelButton = cancel;

            m_profile.Items.AddRange(m_applicationConfig.ConnectionProfiles.Select(p => (object)p.Name).ToArray());
        }

        /// <summary>Shows the dialog filled from <paramref name="connectionInfo"/>; on OK both out values hold the new connection.</summary>
        public DialogResult ShowDialog(IWin32Window owner, ref ConnectionInfo connectionInfo, out TsDBA connection)
        {
            // connectionInfo must not be null, since its fields are read here. Without a profile
            // name, the one last chosen in the user settings is used. The match ignores case, so a
            // stored "test" selects an item "Test". No match falls back to the first profile, and
            // an empty list leaves nothing selected.
            string profileName = connectionInfo.ConnectionProfileName ?? m_userSettings.SelectedSetting;
            int index = m_profile.Items.Cast<string>().ToList().FindIndex(n => string.Equals(n, profileName, StringComparison.OrdinalIgnoreCase));
            m_profile.SelectedIndex = index >= 0 ? index : (m_profile.Items.Count > 0 ? 0 : -1);
            m_userName.Text = connectionInfo.UserName ?? string.Empty;
            m_password.Text = connectionInfo.Password ?? string.Empty;
            m_sspi.Checked = connectionInfo.UseIntegratedSecurity;

            // The form is shown modally; OkClick stores its results in the fields before it sets
            // DialogResult, so they are ready when this returns OK.
            DialogResult result = ShowDialog(owner);
            if (result == DialogResult.OK)
            {
                connectionInfo = m_connectionInfo;
            }
            // On cancel the ref value stays as it was passed in and connection is null.
            connection = result == DialogResult.OK ? m_connection : null;
            return result;
        }

        private void OkClick(object sender, EventArgs e)
        {
            // ElementAtOrDefault gives null for index -1 (nothing selected) as well as past the
            // end; OK then does nothing and the dialog stays open.
            ConnectionProfile profile = m_applicationConfig.ConnectionProfiles.ElementAtOrDefault(m_profile.SelectedIndex);
            if (profile == null)
            {
                return;
            }

            // Jet profiles get the Access server type and all others SQL Server; server and
            // database come from the profile, the credentials from the boxes.
            ConnectionInfo connectionInfo = new ConnectionInfo
            {
                ConnectionProfileName = profile.Name,
                ServerType = profile.IsJetDatabase ? (IServerType)new AccessServerType() : new SqlServerType(),
                ProviderName = profile.ProviderName,
                ServerName = profile.DatabaseServer,
                DatabaseName = profile.DatabaseName,
                UserName = m_userName.Text,
                Password = m_password.Text,
                UseIntegratedSecurity = m_sspi.Checked
            };

            try
            {
                Cursor = Cursors.WaitCursor;
                // The connection is opened in this constructor. Any exception is shown as a
                // message and leaves DialogResult unset, so the dialog stays open for another try,
                // while finally restores the cursor either way.
                m_connection = new TsDBA(connectionInfo, connectionInfo.ServerType);
            }
            catch (Exception exception)
            {
                m_messageService.ShowError(exception.Message);
                return;
            }
            finally
            {
                Cursor = Cursors.Default;
            }

            m_connectionInfo = connectionInfo;
            m_userSettings.SelectedSetting = profile.Name;
            // Only the user name and the login flag are stored for the profile, replacing any
            // earlier entry under the same name; the password is not written to the settings.
            m_userSettings.ConnectionSettings[profile.Name] = new ConnectionSetting { SqlUsername = connectionInfo.UserName, UseIntegratedSecurity = connectionInfo.UseIntegratedSecurity };
            // Setting DialogResult closes the modal form and makes ShowDialog return OK.
            DialogResult = DialogResult.OK;
        }
    }
}
