/*
 * Exposes the localized strings used by the DradaNix report and its form as static properties.
 * Each property reads the string for its own resource key from a resource set embedded in this
 * assembly. All lookups go through one shared ResourceManager and an optional shared culture.
 */
namespace Jalbeno.Perso.Forms.BedarfsPlan.DradaNix
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;

    [DebuggerNonUserCode, GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    internal class DradaNixReport_SR
    {
        /// <summary>
        /// Left null until ResourceManager is first read, then reused by every later lookup.
        /// </summary>
        private static System.Resources.ResourceManager resourceMan;
        /// <summary>
        /// When null, GetString resolves strings for the thread's current UI culture.
        /// </summary>
        private static System.Globalization.CultureInfo resourceCulture;

        internal DradaNixReport_SR()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                // Builds the manager on first access only, from the embedded resource set named
                // after this class.
                if (object.ReferenceEquals(resourceMan, null))
                {
                    System.Resources.ResourceManager manager = new System.Resources.ResourceManager("Jalbeno.Perso.Forms.BedarfsPlan.DradaNix.DradaNixReport_SR", typeof(DradaNixReport_SR).Assembly);
                    resourceMan = manager;
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            // Assigning a culture changes the language of every property read afterwards, for all
            // callers, because the field is static.
            set
            {
                resourceCulture = value;
            }
        }

        internal static string Column_Header_Date
        {
            get
            {
                // Every string property follows this pattern; GetString returns null when the key
                // is not in the resource set for the resolved culture or its fallbacks.
                return ResourceManager.GetString("Column_Header_Date", resourceCulture);
            }
        }

        internal static string Column_Header_Employee
        {
            get
            {
                return ResourceManager.GetString("Column_Header_Employee", resourceCulture);
            }
        }

        internal static string Column_Header_Tasks
        {
            get
            {
                return ResourceManager.GetString("Column_Header_Tasks", resourceCulture);
            }
        }

        internal static string Column_Header_Time
        {
            get
            {
                return ResourceManager.GetString("Column_Header_Time", resourceCulture);
            }
        }

        internal static string Form_Caption
        {
            get
            {
                return ResourceManager.GetString("Form_Caption", resourceCulture);
            }
        }

        internal static string NotInShiftTasksCellText
        {
            get
            {
                return ResourceManager.GetString("NotInShiftTasksCellText", resourceCulture);
            }
        }

        internal static string Report_Department_Header
        {
            get
            {
                return ResourceManager.GetString("Report_Department_Header", resourceCulture);
            }
        }

        internal static string Report_Header
        {
            get
            {
                return ResourceManager.GetString("Report_Header", resourceCulture);
            }
        }

        internal static string UnassignedTaskTableHeader
        {
            get
            {
                return ResourceManager.GetString("UnassignedTaskTableHeader", resourceCulture);
            }
        }
    }
}
