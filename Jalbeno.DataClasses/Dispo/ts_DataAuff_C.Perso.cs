using System.Collections.Generic;
using System.Linq;

namespace Jalbeno.DataClasses.Dispo
{
    public partial class ts_DataAuff_C
    {
        /// <summary>Loads the department details of all activities with one query; the result are all of them.</summary>
        public IList<ts_DataAuffDienstplanArten> LoadDepartmentDetails()
        {
            if (Count == 0)
                return new List<ts_DataAuffDienstplanArten>();
            TsDBA connection = Global.ts_evt.aktConnection;
            SqlWhere where = new SqlWhere().AddIn("t.AuffNr", this.Select(a => a.AuffNr));
            List<ts_DataAuffDienstplanArten> details = connection.Load(ts_DataAuffDienstplanArten.SelectSql + where, record => new ts_DataAuffDienstplanArten(connection, record), where.Values);
            ILookup<int, ts_DataAuffDienstplanArten> byActivity = details.ToLookup(d => d.AuffNr);
            ForEach(a => a.SetDepartmentDetails(byActivity[a.AuffNr]));
            return details;
        }

        /// <summary>Loads the logged changes of the activities the user has not confirmed yet, with one query.</summary>
        public void LoadUncomfirmedLog()
        {
            if (Count == 0)
                return;
            ILookup<int, ts_DataXHDelAufführg> log = ts_DataAuff.LoadUnconfirmedLog(this[0].Connection, this.Select(a => a.AuffNr));
            ForEach(a => a.AuffLogUnComfirmd = log[a.AuffNr].ToList());
        }
    }
}
