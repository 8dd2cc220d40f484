using System.Collections.Generic;
using System.Linq;
using CommonServiceLocator;
using Jalbeno.DataClasses.Security;
using Microsoft.Practices.Prism.Modularity;

namespace Jalbeno.DataClasses.Global
{
    /// <summary>The global state of a session: its connection, security, caches and licensed products.</summary>
    public static partial class ts_evt
    {
        private static readonly ts_BasicCache s_basicCache = new ts_BasicCache();
        private static readonly ts_DataCache s_dataCache = new ts_DataCache();

        /// <summary>The person number that stands for "no person" in cast slots.</summary>
        public const int PersNrNULL = 260;

        public static TsDBA aktConnection { get; set; }

        /// <summary>Whether basic casts are kept per season (global setting Dispo/BesetzungNachSPZ).</summary>
        public static bool BesetzungNachSPZ
        {
            get { return ts_DataSetting_C.GetGlobalSetting("Dispo", "BesetzungNachSPZ", false); }
        }

        /// <summary>Whether contract documents print the start time of performances (global setting Contract/PrintStartTimeOfPerformances).</summary>
        public static bool PrintStartTimeOfPerformancesInContractDocuments
        {
            get { return ts_DataSetting_C.GetGlobalSetting("Contract", "PrintStartTimeOfPerformances", false); }
        }

        /// <summary>The font of the text of reports.</summary>
        public static System.Drawing.Font DefaultFont
        {
            get { return new System.Drawing.Font("Arial", 10f); }
        }

        /// <summary>The font of the tables of reports.</summary>
        public static System.Drawing.Font DefaultFontTable
        {
            get { return new System.Drawing.Font("Arial", 8f); }
        }

        public static ts_Security Security { get; set; }

        /// <summary>The folder of the document templates (global setting Global/VorlagenPfad).</summary>
        public static string VorlagenPfad
        {
            get { return ts_DataSetting_C.GetGlobalSetting("Global", "VorlagenPfad", string.Empty); }
        }

        /// <summary>Basic data (lookup tables) of the database, loaded once per session.</summary>
        public static ts_BasicCache BasicCache
        {
            get { return s_basicCache; }
        }

        public static ts_DataCache DataCache
        {
            get { return s_dataCache; }
        }

        /// <summary>The products whose modules were initialized by <see cref="InitializeModules"/>.</summary>
        public static IList<JalbenoProduct> LicensedProducts { get; private set; }

        /// <summary>
        /// Initializes the modules of the catalog that belong to one of the given products; the module
        /// manager of the running bootstrapper reads the products from <see cref="LicensedProducts"/>.
        /// </summary>
        public static void InitializeModules(IEnumerable<JalbenoProduct> products)
        {
            LicensedProducts = products.ToList();
            ServiceLocator.Current.GetInstance<IModuleManager>().Run();
        }
    }
}
