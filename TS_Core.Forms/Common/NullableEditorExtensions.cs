using DevExpress.Utils;
using DevExpress.XtraEditors;

namespace Jalbeno.Core.Forms
{
    /// <summary>Sets up editors of optional values.</summary>
    public static class NullableEditorExtensions
    {
        /// <summary>The editor accepts an empty value (null) and shows it as empty text.</summary>
        public static void MakeNullableEditor(this TextEdit editor)
        {
            editor.Properties.AllowNullInput = DefaultBoolean.True;
            editor.Properties.NullText = string.Empty;
        }
    }
}
