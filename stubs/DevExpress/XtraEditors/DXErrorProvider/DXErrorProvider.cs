// Stand-in for DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider (DevExpress): the error marks of
// controls, through a Windows Forms ErrorProvider; HasErrors while one control has an error text.
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraEditors.DXErrorProvider
{
    public class DXErrorProvider : Component, ISupportInitialize
    {
        private readonly ErrorProvider m_provider = new ErrorProvider();
        private readonly Dictionary<Control, string> m_errors = new Dictionary<Control, string>();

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

        /// <summary>An empty or null text clears the control's error.</summary>
        public void SetError(Control control, string errorText)
        {
            if (string.IsNullOrEmpty(errorText)) m_errors.Remove(control);
            else m_errors[control] = errorText;
            // This stub marks each control with a Windows Forms ErrorProvider icon, including
            // DevExpress editors, which in DevExpress show the error inside the editor.
            m_provider.SetError(control, errorText ?? string.Empty);
        }

        public void SetIconAlignment(Control control, ErrorIconAlignment alignment)
        {
            m_provider.SetIconAlignment(control, alignment);
        }

        public void ClearErrors()
        {
            foreach (Control control in m_errors.Keys) m_provider.SetError(control, string.Empty);
            m_errors.Clear();
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) m_provider.Dispose();
            base.Dispose(disposing);
        }
    }
}
