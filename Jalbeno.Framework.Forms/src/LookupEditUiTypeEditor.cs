/*
 * Provides a modal property editor that opens the popup of the lookup editor given at construction
 * and returns that editor's edit value.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;

namespace Jalbeno.Framework.Forms
{
    public class LookupEditUiTypeEditor : UITypeEditor
    {
        private DevExpress.XtraEditors.LookUpEdit m_cbo { get; set; }

        public LookupEditUiTypeEditor(DevExpress.XtraEditors.LookUpEdit cbo)
        {
            this.m_cbo = cbo;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            m_cbo.ShowPopup();

            // The incoming value is not used; the result comes from the editor.
            return m_cbo.EditValue;
        }

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }
    }
}
