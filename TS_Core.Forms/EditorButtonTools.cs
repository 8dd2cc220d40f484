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
            var button = new EditorButton(kind == ButtonKind.Add ? ButtonPredefines.Plus : kind == ButtonKind.Delete ? ButtonPredefines.Delete : ButtonPredefines.Ellipsis);
            if (setTag)
                button.Tag = kind;
            return button;
        }
    }
}
