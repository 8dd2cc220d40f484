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
        private readonly AppearanceObject m_appearance = new AppearanceObject();

        public RepositoryItemCheckEdit()
        {
            m_appearance.Changed += (sender, e) => OnPropertiesChanged();
        }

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

        /// <summary>The font of the caption (Appearance.Font, when Appearance.Options.UseFont).</summary>
        public AppearanceObject Appearance
        {
            get { return m_appearance; }
        }

        /// <summary>Whether the check box size follows its caption (kept).</summary>
        public bool AutoWidth { get; set; }

        /// <summary>Whether the editor can take the focus (kept).</summary>
        public bool AllowFocused { get; set; }

        /// <summary>Where the check glyph sits (kept).</summary>
        public HorzAlignment GlyphAlignment { get; set; }

        /// <summary>How a null value shows (kept: null shows unchecked).</summary>
        public StyleIndeterminate NullStyle { get; set; }
    }
}
