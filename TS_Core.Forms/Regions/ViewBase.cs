using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Jalbeno.Core.Forms.Regions
{
    /// <summary>
    /// The base of the views shown in the main window: a control with a caption that learns
    /// when it is first shown (OnViewLoaded) and is closed through Close, which asks ViewClosing first.
    /// </summary>
    public class ViewBase : UserControl
    {
        private string m_caption;

        /// <summary>Raised before the view closes; a handler may cancel an unforced close.</summary>
        public event CancelEventHandler ViewClosing;

        public string Caption
        {
            get { return m_caption; }
            set
            {
                m_caption = value;
                Text = value;
            }
        }

        /// <summary>Called once when the view is first shown.</summary>
        protected virtual void OnViewLoaded()
        {
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (!DesignMode)
                OnViewLoaded();
        }

        /// <summary>Closes the view: ViewClosing may keep it open unless force; a closed view is removed and disposed.</summary>
        public void Close(bool force)
        {
            var args = new CancelEventArgs();
            if (ViewClosing != null)
                ViewClosing(this, args);
            if (args.Cancel && !force)
                return;
            if (Parent != null)
                Parent.Controls.Remove(this);
            Dispose();
        }
    }
}
