using System.Linq;
using Jalbeno.DataClasses.Security;

namespace Jalbeno.DataClasses.Global
{
    public static partial class ts_evt
    {
        /// <summary>
        /// Whether a licensed product brings the module: the staff planning (Perso) with the Perso products,
        /// the disposition with the Dispo products, choir and orchestra with theirs. The time recording and
        /// flex options of the staff planning belong to no product of the licence here.
        /// </summary>
        public static bool HasModul(ts_Module module)
        {
            var products = LicensedProducts ?? new JalbenoProduct[0];
            switch (module)
            {
                case ts_Module.Perso:
                    return products.Any(p => p == JalbenoProduct.Perso || p == JalbenoProduct.JalbenoPerso || p == JalbenoProduct.JalbenoPerson);
                case ts_Module.Dispo:
                    return products.Any(p => p == JalbenoProduct.Dispo || p == JalbenoProduct.DispoManagement || p == JalbenoProduct.Disposition);
                case ts_Module.Choir:
                    return products.Any(p => p == JalbenoProduct.Chor || p == JalbenoProduct.TS_Chor);
                case ts_Module.Orchestra:
                    return products.Any(p => p == JalbenoProduct.Orchester || p == JalbenoProduct.TS_Orchester);
                default:
                    return false;
            }
        }
    }
}
