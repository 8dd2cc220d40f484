// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit (DevExpress): settings of
// a button editor: its buttons and whether text can be typed.
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        private TextEditStyles m_textEditStyle;

        public RepositoryItemButtonEdit()
        {
            Buttons = new EditorButtonCollection();
        }

        public EditorButtonCollection Buttons { get; private set; }

        /// <summary>Raised when one of the buttons is clicked.</summary>
        public event ButtonPressedEventHandler ButtonClick;

        internal void RaiseButtonClick(object editor, EditorButton button)
        {
            if (ButtonClick != null)
                ButtonClick(editor, new ButtonPressedEventArgs(button));
        }

        public TextEditStyles TextEditStyle
        {
            get { return m_textEditStyle; }
            set { m_textEditStyle = value; OnPropertiesChanged(); }
        }
    }
}
