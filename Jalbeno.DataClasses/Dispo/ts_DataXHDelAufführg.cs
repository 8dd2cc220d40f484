using System.Data;
using Jalbeno.DataClasses.Dispo.History;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>A logged change of an activity (a row of ActivityHistory) that the user has not confirmed yet.</summary>
    public class ts_DataXHDelAufführg : ts_DataActivityHistory
    {
        internal ts_DataXHDelAufführg(TsDBA connection, IDataRecord record) : base(connection, record)
        {
        }

        public XHMode XhMode
        {
            get { return (XHMode)ChangeType; }
        }
    }
}
