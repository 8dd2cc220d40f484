// Stand-in for DevExpress.XtraEditors.BaseEdit (DevExpress): the base of the editors; holds the
// edited value (EditValue), its settings (Properties) and the hint settings.
using System;
using System.ComponentModel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public abstract class BaseEdit : System.Windows.Forms.Control
    {
        private object m_editValue;
        private RepositoryItem m_properties;
        private readonly System.Windows.Forms.ToolTip m_hint = new System.Windows.Forms.ToolTip();
        private string m_toolTip;

        public event EventHandler EditValueChanged;
        /// <summary>Raised (after the Properties' EditValueChanging) before the value changes; a cancel keeps the old value.</summary>
        public event ChangingEventHandler EditValueChanging;
        public event InvalidValueExceptionEventHandler InvalidValue;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public RepositoryItem Properties
        {
            get
            {
                if (m_properties == null)
                {
                    m_properties = CreateRepositoryItem();
                    m_properties.PropertiesChanged += (s, e) => OnPropertiesChanged();
                }
                return m_properties;
            }
        }

        protected abstract RepositoryItem CreateRepositoryItem();

        public virtual object EditValue
        {
            get { return m_editValue; }
            set
            {
                // No value is null here, also when a binding gives DBNull (as Mono's bindings do for a null source).
                if (value == DBNull.Value) value = null;
                if (Equals(m_editValue, value)) return;
                var changing = new ChangingEventArgs(value);
                Properties.RaiseEditValueChanging(this, changing);
                if (!changing.Cancel && EditValueChanging != null) EditValueChanging(this, changing);
                if (changing.Cancel) return;
                m_editValue = value;
                OnEditValueChanged();
            }
        }

        protected virtual void OnEditValueChanged()
        {
            if (EditValueChanged != null) EditValueChanged(this, EventArgs.Empty);
            Properties.RaiseEditValueChanged(this);
        }

        /// <summary>Called when a setting in Properties changed.</summary>
        protected virtual void OnPropertiesChanged()
        {
        }

        /// <summary>Takes over the typed text as value; false when the text is not valid.</summary>
        public virtual bool DoValidate()
        {
            return true;
        }

        /// <summary>Raises InvalidValue; true when a handler chose to keep the value silently.</summary>
        protected bool OnInvalidValue()
        {
            var args = new InvalidValueExceptionEventArgs();
            if (InvalidValue != null) InvalidValue(this, args);
            return args.ExceptionMode == ExceptionMode.NoAction;
        }

        /// <summary>One spin step (arrow key or wheel on a spin editor).</summary>
        protected virtual void OnSpin(SpinEventArgs e)
        {
        }

        public DefaultBoolean AllowHtmlTextInToolTip { get; set; }
        public ToolTipIconType ToolTipIconType { get; set; }
        public string ToolTipTitle { get; set; }
        public ToolTipController ToolTipController { get; set; }
        public bool AutoSizeInLayoutControl { get; set; }

        /// <summary>The hint shown while the mouse rests on the editor.</summary>
        public string ToolTip
        {
            get { return m_toolTip; }
            set
            {
                m_toolTip = value;
                m_hint.ToolTipTitle = ToolTipTitle ?? string.Empty;
                m_hint.SetToolTip(this, value);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) m_hint.Dispose();
            base.Dispose(disposing);
        }
    }
}
