using System.Data;

using DevExpress.XtraEditors;

namespace ClassLibrary.Classes {
    /// <summary>
    /// Ist die Basisklasse für die Usercontrols des Export-Viewers.
    /// </summary>
    public class ExportViewerUserControl : XtraUserControl {
        /// <summary>
        /// Die Elternform.
        /// Ist notwendig, damit die Controls Zugriff auf die Methoden der Form bekommen.
        /// </summary>
        protected ExportViewer m_parentForm;

        protected DataSet m_dsImport;

        public bool HasValidData { get; protected set; }

        public ExportViewerUserControl(ExportViewer parentForm) {
            m_parentForm = parentForm;
        }

        public ExportViewerUserControl() {
            
        }
    }
}
