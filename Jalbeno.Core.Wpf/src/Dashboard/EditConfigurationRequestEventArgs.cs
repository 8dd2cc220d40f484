/*
 * Carries the configuration object a dashboard view asks to have edited, which Dashboard passes to
 * the provider's editor.
 */
using System;

namespace Jalbeno.Core.Wpf.Dashboard
{
    public class EditConfigurationRequestEventArgs : EventArgs
    {
        private readonly object m_configuration;

        public EditConfigurationRequestEventArgs(object configuration)
        {
            m_configuration = configuration;
        }

        public object Configuration => m_configuration;
    }
}
