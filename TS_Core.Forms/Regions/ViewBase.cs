using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Jalbeno.Core.Interfaces;

namespace Jalbeno.Core.Forms.Regions
{
    /// <summary>
    /// The base of the views shown in a region of the main window: a caption, an icon, closing that a
    /// view can refuse, and the shortcut keys pressed while it has the focus.
    /// </summary>
    public class ViewBase : UserControl, IView
    {
        private string m_caption = string.Empty;
        private bool m_loaded;

        public event EventHandler<EventArgs> ViewLoaded;

        public event CancelEventHandler ViewClosing;

        /// <summary>Raised when the caption changes.</summary>
        public event EventHandler CaptionChanged;

        /// <summary>Raised once, after the view is first loaded and shown.</summary>
        public event EventHandler Shown;

        /// <summary>The name the view is known by (e.g. in its settings).</summary>
        [DefaultValue(null)]
        public string ViewName { get; set; }

        object IView.Control
        {
            get { return this; }
        }

        [DefaultValue("")]
        public string Caption
        {
            get { return m_caption; }
            set
            {
                m_caption = value ?? string.Empty;
                Text = m_caption;
                if (CaptionChanged != null)
                    CaptionChanged(this, EventArgs.Empty);
            }
        }

        [Browsable(false)]
        public virtual Image IconImage
        {
            get { return null; }
        }

        /// <summary>Asks the view to close; false when it stays open. The base closes unless a ViewClosing handler cancels.</summary>
        public virtual bool CloseView(bool force)
        {
            var args = new CancelEventArgs();
            if (ViewClosing != null)
                ViewClosing(this, args);
            return force || !args.Cancel;
        }

        /// <summary>Closes the view when <see cref="CloseView"/> allows it: it leaves its region and is disposed; false when it stays open.</summary>
        public bool Close(bool force)
        {
            if (!CloseView(force))
                return false;
            if (Parent != null)
                Parent.Controls.Remove(this);
            Dispose();
            return true;
        }

        /// <summary>A key with Ctrl, Alt or a function key pressed in the view.</summary>
        protected virtual void ProcessShortCutDown(ShortCutEventArgs e)
        {
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            Keys key = keyData & Keys.KeyCode;
            if ((keyData & (Keys.Control | Keys.Alt)) != 0 || (key >= Keys.F1 && key <= Keys.F24))
            {
                var args = new ShortCutEventArgs(keyData);
                ProcessShortCutDown(args);
                if (args.Handled)
                    return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>Called once when the view is first shown, before ViewLoaded is raised.</summary>
        protected virtual void OnViewLoaded()
        {
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (!m_loaded && !DesignUtilities.InDesignMode)
            {
                m_loaded = true;
                OnViewLoaded();
                if (ViewLoaded != null)
                    ViewLoaded(this, EventArgs.Empty);
                // As a form's Shown: after the loading is done.
                if (Shown != null && IsHandleCreated)
                    BeginInvoke(new Action(() => { if (Shown != null) Shown(this, EventArgs.Empty); }));
            }
        }
    }
}
