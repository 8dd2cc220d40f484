/*
 * An ErrorProvider that also keeps a set of the controls currently showing an error, so callers
 * can test HasErrors or clear every error at once. Each constructor creates the empty set, and the
 * shadowing SetError keeps that set in step with the base provider.
 */
namespace Jalbeno.Framework.Forms
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Forms;

    public class ErrorProviderEx : ErrorProvider
    {
        /// <summary>
        /// Only calls through this type's SetError update it, because new hides the base method
        /// rather than overriding it.
        /// </summary>
        private HashSet<Control> m_controlsWithErrors;

        public ErrorProviderEx()
        {
            this.InitializeControlsHashSet();
        }

        public ErrorProviderEx(ContainerControl parentControl) : base(parentControl)
        {
            this.InitializeControlsHashSet();
        }

        public ErrorProviderEx(IContainer container) : base(container)
        {
            this.InitializeControlsHashSet();
        }

        private void InitializeControlsHashSet()
        {
            this.m_controlsWithErrors = new HashSet<Control>();
        }

        public bool HasErrors
        {
            get { return this.m_controlsWithErrors.Count > 0; }
        }

        public new void SetError(Control control, string error)
        {
            base.SetError(control, error);
            if (string.IsNullOrEmpty(error))
            {
                //remove control
                this.m_controlsWithErrors.Remove(control);
            }
            else
            {
                //add control
                this.m_controlsWithErrors.Add(control);
            }
        }

        public void ClearErrors()
        {
            // ToList copies the set first, since SetError removes each control from it during the
            // loop.
            this.m_controlsWithErrors.ToList().ForEach(c => this.SetError(c, null));
            this.m_controlsWithErrors.Clear();
        }
    }
}
