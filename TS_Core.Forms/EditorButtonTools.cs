using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace Jalbeno.Core.Forms
{
    /// <summary>Makes the editor buttons the forms share.</summary>
    public static class EditorButtonTools
    {
        /// <summary>A button of the kind (+, ..., x); with setTag its Tag holds the kind, for one ButtonClick handler to tell the buttons apart.</summary>
        public static EditorButton CreateNewButton(ButtonKind kind, bool setTag)
        {
            var button = new EditorButton(kind == ButtonKind.Add || kind == ButtonKind.NewEmpty ? ButtonPredefines.Plus
                : kind == ButtonKind.Delete ? ButtonPredefines.Delete : kind == ButtonKind.Remove ? ButtonPredefines.Minus : ButtonPredefines.Ellipsis);
            if (setTag)
                button.Tag = kind;
            return button;
        }

        /// <summary>A button of the kind whose Tag holds the kind.</summary>
        public static EditorButton CreateNewButton(ButtonKind kind)
        {
            return CreateNewButton(kind, true);
        }

        /// <summary>Lets the lookup be emptied (a filter without value): a button (without Tag) clears its value.</summary>
        public static void MakeNullableFilter(this LookUpEdit lookUpEdit)
        {
            MakeNullable(lookUpEdit);
        }

        /// <summary>Lets the lookup be emptied: a button (without Tag) clears its value.</summary>
        public static void MakeNullableEditor(this LookUpEdit lookUpEdit)
        {
            MakeNullable(lookUpEdit);
        }

        private static void MakeNullable(LookUpEdit lookUpEdit)
        {
            var clear = new EditorButton(ButtonPredefines.Delete);
            lookUpEdit.Properties.Buttons.Add(clear);
            lookUpEdit.ButtonClick += (sender, e) =>
            {
                if (e.Button == clear)
                    lookUpEdit.EditValue = null;
            };
        }
    }
}
