/*
 * Lets a tool strip button take part in WinForms data binding by supplying the binding collection
 * and binding context that IBindableComponent requires.
 */
using System.Windows.Forms;

namespace Jalbeno.Framework.Forms.Controls
{
    /// <summary>A tool strip button whose properties can be bound to data.</summary>
    public class ToolStripButtonEx : ToolStripButton, IBindableComponent
    {
        private ControlBindingsCollection m_dataBindings;
        private BindingContext m_bindingContext;

        public ControlBindingsCollection DataBindings
        {
            // The bindings collection is created on first read and kept.
            get { return m_dataBindings ?? (m_dataBindings = new ControlBindingsCollection(this)); }
        }

        public BindingContext BindingContext
        {
            // A context set from outside is used instead of the one created on first read.
            get { return m_bindingContext ?? (m_bindingContext = new BindingContext()); }
            set { m_bindingContext = value; }
        }
    }
}
