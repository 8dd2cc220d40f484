using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>The kinds of duty roster entries.</summary>
    public class ts_DataDienstplanEintragArt_C : List<ts_DataDienstplanEintragArt>
    {
        public ts_DataDienstplanEintragArt_C(TsDBA connection)
        {
            AddRange(connection.Load(ts_DataDienstplanEintragArt.SelectSql + " ORDER BY t.DienstplanEintragArtId", record => new ts_DataDienstplanEintragArt(connection, record)));
        }

        public ts_DataDienstplanEintragArt_C(TsDBA connection, int primaryKey)
        {
            AddRange(connection.Load(ts_DataDienstplanEintragArt.SelectSql + " WHERE t.DienstplanEintragArtId = @p0", record => new ts_DataDienstplanEintragArt(connection, record), primaryKey));
        }

        /// <summary>The target plan: the first kind of roster that is not the work plan (the cached instance); null when there is none.</summary>
        public static ts_DataDienstplanEintragArt GetSollplan()
        {
            return Global.ts_evt.BasicCache.GetData_C<ts_DataDienstplanEintragArt_C>(Global.ts_BasicData.DienstplanEintragArt).Where(a => !a.IsArbeitsplan).OrderBy(a => a.DienstplanEintragArtId).FirstOrDefault();
        }

        /// <summary>The kind of the work plan, the roster the time sheets read (the cached instance); null when there is none.</summary>
        public static ts_DataDienstplanEintragArt GetArbeitsplan()
        {
            return Global.ts_evt.BasicCache.GetData_C<ts_DataDienstplanEintragArt_C>(Global.ts_BasicData.DienstplanEintragArt).FirstOrDefault(a => a.IsArbeitsplan);
        }
    }
}
