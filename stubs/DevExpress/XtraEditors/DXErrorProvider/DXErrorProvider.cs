// Stand-in for DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider (DevExpress): errors shown beside
// the controls of a container (a Windows Forms error provider) and whether any is set.
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraEditors.DXErrorProvider
{
    public class DXErrorProvider : Component
    {
        private readonly ErrorProvider m_provider = new ErrorProvider();
        private readonly HashSet<Control> m_errors = new HashSet<Control>();

        public DXErrorProvider()
        {
        }

        public DXErrorProvider(IContainer container) : this()
        {
            if (container != null) container.Add(this);
        }

        public ContainerControl ContainerControl
        {
            get { return m_provider.ContainerControl; }
            set { m_provider.ContainerControl = value; }
        }

        public bool HasErrors
        {
            get { return m_errors.Count > 0; }
        }

        public void SetError(Control control, string errorText)
        {
            m_provider.SetError(control, errorText);
            if (string.IsNullOrEmpty(errorText)) m_errors.Remove(control);
            else m_errors.Add(control);
        }

        public void ClearErrors()
        {
            foreach (Control control in m_errors) m_provider.SetError(control, string.Empty);
            m_errors.Clear();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) m_provider.Dispose();
            base.Dispose(disposing);
        }
    }
}
