// Stand-in for DevExpress.Utils.AppearanceObject (DevExpress): colors and font of a control
// or item; tells its owner when one of them changes.
using System;
using System.Drawing;

namespace DevExpress.Utils
{
    public class AppearanceObject
    {
        private Color m_backColor;
        private Color m_foreColor;
        private Font m_font;

        public AppearanceObject()
        {
            Options = new AppearanceOptions();
            TextOptions = new TextOptions();
        }

        public TextOptions TextOptions { get; private set; }

        internal event EventHandler Changed;

        public AppearanceOptions Options { get; private set; }

        public Color BackColor
        {
            get { return m_backColor; }
            // Setting a color, image or font leaves Options unchanged in this stub, unlike
            // DevExpress, which turns on the matching Use option.
            set { m_backColor = value; OnChanged(); }
        }

        public Color ForeColor
        {
            get { return m_foreColor; }
            set { m_foreColor = value; OnChanged(); }
        }

        private Image m_image;

        public Image Image
        {
            get { return m_image; }
            set { m_image = value; OnChanged(); }
        }

        public Font Font
        {
            get { return m_font; }
            set { m_font = value; OnChanged(); }
        }

        private void OnChanged()
        {
            if (Changed != null)
                Changed(this, EventArgs.Empty);
        }
    }
}
