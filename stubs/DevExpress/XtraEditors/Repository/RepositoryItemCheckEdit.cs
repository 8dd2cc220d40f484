// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit (DevExpress): settings of a
// check editor: caption and, for CheckStyles.UserDefined, the pictures of both states.
using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemCheckEdit : RepositoryItem
    {
        private string m_caption;
        private CheckStyles m_checkStyle;
        private Image m_pictureChecked;
        private Image m_pictureUnchecked;

        public string Caption
        {
            get { return m_caption; }
            set { m_caption = value; OnPropertiesChanged(); }
        }

        public CheckStyles CheckStyle
        {
            get { return m_checkStyle; }
            set { m_checkStyle = value; OnPropertiesChanged(); }
        }

        public Image PictureChecked
        {
            get { return m_pictureChecked; }
            set { m_pictureChecked = value; OnPropertiesChanged(); }
        }

        public Image PictureUnchecked
        {
            get { return m_pictureUnchecked; }
            set { m_pictureUnchecked = value; OnPropertiesChanged(); }
        }

        public DefaultBoolean AllowHtmlDraw { get; set; }

        public bool AllowFocused { get; set; }

        /// <summary>The look of the caption (its font).</summary>
        public AppearanceObject Appearance { get; } = new AppearanceObject();

        public bool AutoWidth { get; set; }

        public HorzAlignment GlyphAlignment { get; set; }

        /// <summary>How the indeterminate state is shown (the stand-in shows the check box's own).</summary>
        public StyleIndeterminate NullStyle { get; set; }
    }
}
