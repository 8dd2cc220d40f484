using System.Collections.Generic;
using System.Linq;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>Activities in season subscriptions.</summary>
    [AttributeClasses.MasterDataTypeInfo(ResourceType = typeof(Properties.Resources), DisplayNameResourceName = "ts_DataAbo_Auff_C")]
    public class ts_DataAbo_Auff_C : List<ts_DataAbo_Auff>
    {
        /// <summary>The season subscriptions of some activities.</summary>
        public ts_DataAbo_Auff_C(TsDBA connection, IEnumerable<ts_DataAuff> auff)
        {
            SqlWhere where = new SqlWhere().AddIn("t.AuffNr", auff.Select(a => a.AuffNr));
            AddRange(connection.Load(ts_DataAbo_Auff.SelectSql + where + " ORDER BY t.AuffNr, t.AboNr", record => new ts_DataAbo_Auff(connection, record), where.Values));
        }


        /// <summary>The distinct subscriptions the entries' season subscriptions belong to.</summary>
        /// <summary>The user's right on the subscriptions of activities (the area Dispo).</summary>
        public static Security.ts_enumRight GetPermission()
        {
            return Security.ts_Security.GetPermission(Security.ts_DataUserGruppe.ts_Berechtigungsbereich.Dispo);
        }

        public IEnumerable<ts_DataAbo> LoadAboRing()
        {
            return this.Where(a => a.Subscription != null).Select(a => a.Subscription.SubscriptionMain).Where(a => a != null).Distinct().ToList();
        }
    }
}
