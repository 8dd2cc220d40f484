using System;
using System.Reflection;
using System.Runtime.InteropServices;

namespace Jalbeno.Framework
{
    /// <summary>Microsoft Access files, made through the ADOX COM catalog of the Jet engine (Windows only).</summary>
    public static class AccessTools
    {
        /// <summary>Creates an empty Access 2000 database (Jet engine type 5) at the path.</summary>
        public static void CreateEmpty2000Database(string path)
        {
            Type catalogType = Type.GetTypeFromProgID("ADOX.Catalog", true);
            object catalog = Activator.CreateInstance(catalogType);
            catalogType.InvokeMember("Create", BindingFlags.InvokeMethod, null, catalog,
                new object[] { "Provider=Microsoft.Jet.OLEDB.4.0;Jet OLEDB:Engine Type=5;Data Source=" + path });
            Marshal.ReleaseComObject(catalog);
        }
    }
}
