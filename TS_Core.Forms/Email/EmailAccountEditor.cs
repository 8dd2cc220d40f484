using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using Jalbeno.Core.Mailing;

namespace Jalbeno.Core.Forms.Email
{
    /// <summary>Edits a mail account of a property grid (the sender account of the validation settings) in the mail account dialog.</summary>
    public class EmailAccountEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            using (var dialog = new EmailAccountDialog { Account = EmailAccountControl.Copy(value as SendMailAccount ?? new SendMailAccount()) })
            {
                return dialog.ShowDialog() == DialogResult.OK ? dialog.Account : value;
            }
        }
    }
}
