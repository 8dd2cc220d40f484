// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItem (DevExpress): the settings of an
// in-place editor; turns a value into the text a grid cell shows.
using System;
using System.ComponentModel;
using System.Globalization;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItem : Component, ISupportInitialize
    {
        public event CustomDisplayTextEventHandler CustomDisplayText;
        public event ChangingEventHandler EditValueChanging;
        /// <summary>Raised after the value of an editor with these settings changed.</summary>
        public event EventHandler EditValueChanged;

        internal void RaiseEditValueChanged(object editor)
        {
            if (EditValueChanged != null)
                EditValueChanged(editor, EventArgs.Empty);
        }

        internal void RaiseEditValueChanging(object editor, ChangingEventArgs e)
        {
            if (EditValueChanging != null)
                EditValueChanging(editor, e);
        }

        public object Tag { get; set; }

        private DevExpress.LookAndFeel.UserLookAndFeel m_lookAndFeel;

        /// <summary>The editor's own look and feel (drawn with Windows Forms here).</summary>
        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel
        {
            get { return m_lookAndFeel ?? (m_lookAndFeel = new DevExpress.LookAndFeel.UserLookAndFeel()); }
        }

        /// <summary>
        /// The delay in milliseconds, for all editors of the application, between a change typed into an
        /// editor and its EditValueChanged event.
        /// </summary>
        public static int EditValueChangedFiringDelay { get; set; }

        /// <summary>The text shown for the value; CustomDisplayText handlers may change it.</summary>
        public string GetDisplayText(object editValue)
        {
            var args = new CustomDisplayTextEventArgs(editValue, GetDisplayTextCore(editValue));
            if (CustomDisplayText != null)
                CustomDisplayText(this, args);
            return args.DisplayText;
        }

        protected virtual string GetDisplayTextCore(object editValue)
        {
            return editValue == null || editValue == DBNull.Value ? string.Empty : Convert.ToString(editValue, CultureInfo.CurrentCulture);
        }

        /// <summary>Raised when a setting the editor shows changes.</summary>
        internal event EventHandler PropertiesChanged;

        private BorderStyles m_borderStyle;

        public BorderStyles BorderStyle
        {
            get { return m_borderStyle; }
            set { m_borderStyle = value; OnPropertiesChanged(); }
        }

        protected internal void OnPropertiesChanged()
        {
            if (PropertiesChanged != null)
                PropertiesChanged(this, EventArgs.Empty);
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
            OnPropertiesChanged();
        }
    }
}
