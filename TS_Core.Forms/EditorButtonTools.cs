using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace Jalbeno.Core.Forms
{
    /// <summary>Makes the editor buttons the forms share.</summary>
    public static class EditorButtonTools
    {
        /// <summary>A button of the kind (+, ..., x) whose Tag holds the kind.</summary>
        public static EditorButton CreateNewButton(ButtonKind kind)
        {
            return CreateNewButton(kind, true);
        }

        /// <summary>A button of the kind (+, ..., x); with setTag its Tag holds the kind, for one ButtonClick handler to tell the buttons apart.</summary>
        public static EditorButton CreateNewButton(ButtonKind kind, bool setTag)
        {
            var button = new EditorButton(kind == ButtonKind.Add || kind == ButtonKind.NewEmpty ? ButtonPredefines.Plus
                : kind == ButtonKind.Delete ? ButtonPredefines.Delete : ButtonPredefines.Ellipsis);
            if (setTag)
                button.Tag = kind;
            return button;
        }

        /// <summary>The editor accepts an empty value (null), shown as empty text.</summary>
        public static void MakeNullableEditor(TextEdit editor)
        {
            NullableEditorExtensions.MakeNullableEditor(editor);
        }

        /// <summary>Lets the editor be emptied (null) with Ctrl+Delete or Ctrl+0, without a button for it.</summary>
        public static void MakeNullableWithoutButton(TextEdit editor)
        {
            editor.Properties.AllowNullInput = DefaultBoolean.True;
            editor.KeyDown += (sender, e) =>
            {
                if (e.Control && (e.KeyCode == Keys.Delete || e.KeyCode == Keys.D0))
                {
                    editor.EditValue = null;
                    e.Handled = true;
                }
            };
        }

        /// <summary>
        /// A filter editor: nullable, with a delete button (unless it has one) that sets the edited value
        /// to null, so a filter editor can be emptied.
        /// </summary>
        public static void MakeNullableFilter(this ButtonEdit editor)
        {
            MakeNullableWithoutButton(editor);
            editor.ButtonClick -= ClearOnDelete;
            editor.ButtonClick += ClearOnDelete;
            foreach (EditorButton existing in editor.Properties.Buttons)
            {
                if (existing.Kind == ButtonPredefines.Delete)
                    return;
            }
            editor.Properties.Buttons.Add(CreateNewButton(ButtonKind.Delete));
        }

        private static void ClearOnDelete(object sender, ButtonPressedEventArgs e)
        {
            var editor = sender as BaseEdit;
            if (editor != null && e.Button != null && e.Button.Kind == ButtonPredefines.Delete)
                editor.EditValue = null;
        }
    }
}
