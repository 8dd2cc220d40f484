using System;
using System.Reflection;
using System.Runtime.InteropServices;

namespace Jalbeno.Framework.ManagedOffice
{
    /// <summary>Outlook, reached late bound through its ProgID, so no Outlook assembly is needed.</summary>
    public sealed class OutlookApplication : IDisposable
    {
        /// <summary>The COM object of Outlook.Application</summary>
        private object m_application;

        private OutlookApplication(object application)
        {
            m_application = application;
        }

        /// <summary>The running (or a started) Outlook; throws where Outlook is not installed.</summary>
        public static OutlookApplication Create()
        {
            Type type = Type.GetTypeFromProgID("Outlook.Application");
            if (type == null)
            {
                throw new InvalidOperationException("Outlook is not installed on this computer.");
            }
            return new OutlookApplication(Activator.CreateInstance(type));
        }

        /// <summary>The MAPI session of Outlook.</summary>
        public NameSpace Session
        {
            get
            {
                object session = m_application.GetType().InvokeMember("Session", BindingFlags.GetProperty, null, m_application, null);
                return (NameSpace)COMWrapper.Wrap(session, typeof(NameSpace));
            }
        }

        /// <summary>Lets go of Outlook; Outlook itself keeps running.</summary>
        public void Dispose()
        {
            if (m_application != null && Marshal.IsComObject(m_application))
            {
                Marshal.ReleaseComObject(m_application);
            }
            m_application = null;
        }
    }
}
