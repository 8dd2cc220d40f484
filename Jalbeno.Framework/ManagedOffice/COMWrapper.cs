using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;

namespace Jalbeno.Framework.ManagedOffice
{
    /// <summary>
    /// Lets a COM object of Outlook be used through one of the interfaces of this namespace: a
    /// property or method of the interface is called by its name on the COM object (late bound).
    /// </summary>
    public sealed class COMWrapper : RealProxy
    {
        /// <summary>The wrapped COM object</summary>
        private object m_comObject;

        private COMWrapper(object comObject, Type type)
            : base(type)
        {
            m_comObject = comObject;
        }

        /// <summary>The COM object as the interface type; null for null.</summary>
        public static object Wrap(object comObject, Type type)
        {
            if (comObject == null)
            {
                return null;
            }
            return new COMWrapper(comObject, type).GetTransparentProxy();
        }

        public override IMessage Invoke(IMessage msg)
        {
            var call = (IMethodCallMessage)msg;
            var method = (MethodInfo)call.MethodBase;
            // Dispose lets go of the COM object.
            if (method.DeclaringType == typeof(IDisposable))
            {
                if (m_comObject != null && Marshal.IsComObject(m_comObject))
                {
                    Marshal.ReleaseComObject(m_comObject);
                }
                m_comObject = null;
                return new ReturnMessage(null, null, 0, call.LogicalCallContext, call);
            }

            string name = method.Name;
            BindingFlags flags = BindingFlags.InvokeMethod;
            if (method.IsSpecialName && name.StartsWith("get_"))
            {
                name = name.Substring(4);
                flags = BindingFlags.GetProperty;
            }
            else if (method.IsSpecialName && name.StartsWith("set_"))
            {
                name = name.Substring(4);
                flags = BindingFlags.SetProperty;
            }
            // Outlook takes its enumerations as numbers.
            object[] args = call.Args;
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] is Enum)
                {
                    args[i] = Convert.ToInt32(args[i]);
                }
            }

            object result;
            try
            {
                result = m_comObject.GetType().InvokeMember(name, flags, null, m_comObject, args);
            }
            catch (TargetInvocationException ex)
            {
                return new ReturnMessage(ex.InnerException, call);
            }
            Type returnType = method.ReturnType;
            if (result != null && returnType.IsEnum)
            {
                result = Enum.ToObject(returnType, result);
            }
            else if (result != null && returnType.IsInterface)
            {
                result = Wrap(result, returnType);
            }
            return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
        }
    }
}
