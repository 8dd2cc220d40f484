using System.Reflection;

namespace Jalbeno.Core
{
    /// <summary>Name and version of the running program (its entry assembly).</summary>
    public class ProgramInformation
    {
        private readonly AssemblyName m_name;

        private ProgramInformation(Assembly assembly)
        {
            m_name = assembly.GetName();
        }

        public static ProgramInformation FromEntryAssembly()
        {
            return new ProgramInformation(Assembly.GetEntryAssembly() ?? Assembly.GetCallingAssembly());
        }

        /// <summary>The version as major.minor.build, e.g. "5.2.0".</summary>
        public string GetVersionString()
        {
            return m_name.Version.ToString(3);
        }
    }
}
