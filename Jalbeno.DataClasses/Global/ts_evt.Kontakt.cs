using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Security;

namespace Jalbeno.DataClasses.Global
{
    public static partial class ts_evt
    {
        /// <summary>The licensed products that bring a module.</summary>
        private static readonly Dictionary<ts_Module, JalbenoProduct[]> s_moduleProducts = new Dictionary<ts_Module, JalbenoProduct[]>
        {
            { ts_Module.Dispo, new[] { JalbenoProduct.Dispo, JalbenoProduct.Disposition, JalbenoProduct.DispoManagement } },
            { ts_Module.Plan, new[] { JalbenoProduct.Management, JalbenoProduct.DispoManagement } },
            { ts_Module.Perso, new[] { JalbenoProduct.Perso, JalbenoProduct.JalbenoPerso, JalbenoProduct.JalbenoPerson } },
            { ts_Module.Choir, new[] { JalbenoProduct.Chor, JalbenoProduct.TS_Chor } },
            { ts_Module.Orchestra, new[] { JalbenoProduct.Orchester, JalbenoProduct.TS_Orchester } },
            { ts_Module.Kontakt, new[] { JalbenoProduct.Contact } },
            { ts_Module.mLeistungsmodul, new[] { JalbenoProduct.Performance, JalbenoProduct.PerformanceMaster } }
        };

        /// <summary>The modules the licence brings, as flags.</summary>
        public static ts_Module ModulFlag
        {
            get { return s_moduleProducts.Keys.Where(HasModul).Aggregate(ts_Module.None, (modules, module) => modules | module); }
        }

        /// <summary>Whether the licence brings the module (through one of the licensed products).</summary>
        public static bool HasModul(ts_Module module)
        {
            JalbenoProduct[] products;
            return LicensedProducts != null && s_moduleProducts.TryGetValue(module, out products) && LicensedProducts.Intersect(products).Any();
        }

        /// <summary>Whether the to-do check of contract dates regards their start times (global setting Contract/ConsiderStartTimeOnToDoChecking).</summary>
        public static bool ConsiderStartTimeOfContractDatesOnToDoChecking
        {
            get { return ts_DataSetting_C.GetGlobalSetting("Contract", "ConsiderStartTimeOnToDoChecking", false); }
        }

        /// <summary>Whether contract dates show their start times (global setting Contract/ShowStartTimeForContractDates).</summary>
        public static bool ShowStartTimeForContractDates
        {
            get { return ts_DataSetting_C.GetGlobalSetting("Contract", "ShowStartTimeForContractDates", false); }
        }

        /// <summary>The country new addresses get (global setting Global/CountryAdr).</summary>
        public static string CountryAdr
        {
            get { return ts_DataSetting_C.GetGlobalSetting("Global", "CountryAdr", string.Empty); }
        }

        /// <summary>What is dialled before a phone number (global setting Global/TelPrefix, e.g. "0" for an outside line).</summary>
        public static string TelPrefix
        {
            get { return ts_DataSetting_C.GetGlobalSetting("Global", "TelPrefix", string.Empty); }
        }

        /// <summary>Whether the internal numbers of records are shown (global setting Global/Intern).</summary>
        public static bool Intern
        {
            get { return ts_DataSetting_C.GetGlobalSetting("Global", "Intern", false); }
        }
    }
}
