using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Security;

namespace Jalbeno.DataClasses.Plan
{
    /// <summary>The address lists, by name.</summary>
    public class ts_DataAddressPlan_C : List<ts_DataAddressPlan>
    {
        private readonly TsDBA m_connection;

        public ts_DataAddressPlan_C(TsDBA connection)
        {
            m_connection = connection;
            AddRange(connection.Load(ts_DataAddressPlan.SelectSql + " ORDER BY t.Name", r => new ts_DataAddressPlan(connection, r)));
        }

        /// <summary>The address list with the key (none for a key no list has: a collection to make new lists with).</summary>
        public ts_DataAddressPlan_C(TsDBA connection, int addressPlanId)
        {
            m_connection = connection;
            AddRange(connection.Load(ts_DataAddressPlan.SelectSql + " WHERE t.AddressPlanId = @p0", r => new ts_DataAddressPlan(connection, r), addressPlanId));
        }

        /// <summary>All address lists, by name (loadAll: as the parameterless form).</summary>
        public ts_DataAddressPlan_C(TsDBA connection, bool loadAll) : this(connection)
        {
        }

        /// <summary>A new row (not yet stored).</summary>
        /// <summary>The user's right on the address lists.</summary>
        public static SQLRight GetPermission()
        {
            return ts_Security.GetPermission("AddressPlan", SQLRight.Write);
        }

        public ts_DataAddressPlan GetNew()
        {
            return new ts_DataAddressPlan(m_connection)
            {
                Grouping = ts_DataAddressPlan.GroupingEnum.None, FilterProductionteam = ts_DataAddressPlan.CastSelection.None,
                FilterSex = PersonFilter.Sex.Both, FilterWithBirthday = false, Landscape = false, PaperKind = System.Drawing.Printing.PaperKind.A4,
                Font = new Jalbeno.Framework.FontInfo { FontFamily = "Arial", Size = "10" }
            };
        }
    }
}
