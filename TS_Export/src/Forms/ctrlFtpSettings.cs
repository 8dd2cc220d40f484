/*
 * Edits an export's FTP upload settings and proxy choice through data binding to its FtpSettings
 * object. The binding source is typed at construction and receives the settings object when
 * Setting is assigned. The proxy radio buttons are not bound, so Setting loads them and
 * OnBeforeSaving writes them back.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Windows.Forms;
using Jalbeno.DataClasses.Plan;
using Jalbeno.Framework.Extensions;
using Jalbeno.Framework.Forms.Extensions;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Export.Forms
{
    public partial class ctrlFtpSettings : UserControl, IExportSettingsPage
    {
        private ts_DataPlanExport m_setting;

        public ctrlFtpSettings()
        {
            InitializeComponent();

            InitializeBindings();
        }

        private void InitializeBindings()
        {
            // Setting a type as data source gives the binding source its property list before any
            // object exists, so bindings can be created in the constructor.
            bsSettings.DataSource = typeof (ts_DataPlanExport.FtpUploadSettings);

            // The upload flag is written back as soon as the checkbox changes; the text boxes use
            // the default update mode.
            Binding b = chkFtpUpload.DataBindings.Add("Checked", bsSettings, "UploadFile", true, DataSourceUpdateMode.OnPropertyChanged);
            txtFtpServer.DataBindings.Add("Text", bsSettings, "FtpServer");
            txtFtpPath.DataBindings.Add("Text", bsSettings, "FtpDirectory");
            txtFtpUser.DataBindings.Add("Text", bsSettings, "FtpUser");
            // Format decrypts the stored password for display, and Parse encrypts typed text
            // before it reaches FtpPassword.
            b = txtFtpPassword.DataBindings.Add("Text", bsSettings, "FtpPassword");
            b.Format += txtFtpPasswordTextBinding_Format;
            b.Parse += txtFtpPasswordTextBinding_Parse;
            // The settings panel follows chkFtpUpload, and the custom proxy panel follows
            // rbUseCustomProxy.
            pnlSettings.Bind(c => c.Enabled, chkFtpUpload, chk => chk.Checked);
            pnlCustomProxySettings.Bind(lb => lb.Enabled, rbUseCustomProxy, rb => rb.Checked);
            txtProxyServer.Bind(
              txt => txt.Text,
              bsSettings,
              (ts_DataPlanExport.FtpUploadSettings settings) => settings.ProxyServer
              );

        }

        private void txtFtpPasswordTextBinding_Format(object sender, ConvertEventArgs e)
        {
            e.Value = ts_Crypto.Decrypt((string)e.Value);
        }

        private void txtFtpPasswordTextBinding_Parse(object sender, ConvertEventArgs e)
        {
            e.Value = ts_Crypto.Encrypt((string)e.Value);
        }

        #region IExportSettingsPage Members

        public ts_DataPlanExport Setting
        {
            get { return m_setting; }
            set
            {
                if (m_setting != null)
                {
                    // The previous settings object is removed so that only the new one is shown.
                    bsSettings.Clear();
                }

                m_setting = value;

                if (m_setting != null)
                {
                    bsSettings.Add(m_setting.FtpSettings);

                    // Only the two known proxy modes are mapped to radio buttons; any other value
                    // throws.
                    switch (m_setting.FtpSettings.UseProxy)
                    {
                        case ts_DataPlanExport.ProxyUsage.DefaultSystemProxy:
                            rbNoProxy.Checked = true;
                            break;
                        case ts_DataPlanExport.ProxyUsage.CustomProxy:
                            rbUseCustomProxy.Checked = true;
                            break;
                        default:
                            throw new ArgumentOutOfRangeException();
                    }
                }
            }
        }

        public string Caption
        {
            get { return "FTP"; }
        }

        public UserControl PageControl
        {
            get { return this; }
        }

        public void OnBeforeClosing(CancelEventArgs args)
        {
        }

        public void OnBeforeSaving()
        {
            if (m_setting == null)
            {
                return;
            }

            // Commits pending text box edits into FtpSettings before the proxy mode is written.
            bsSettings.EndEdit();
            // An unticked custom proxy button stores the default system proxy mode.
            m_setting.FtpSettings.UseProxy = rbUseCustomProxy.Checked ?
                ts_DataPlanExport.ProxyUsage.CustomProxy :
                ts_DataPlanExport.ProxyUsage.DefaultSystemProxy;
        }

        public void RequestRefresh()
        {
        }

        #endregion
    }
}
