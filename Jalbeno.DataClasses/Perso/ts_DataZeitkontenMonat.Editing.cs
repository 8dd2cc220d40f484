using System.Linq;

namespace Jalbeno.DataClasses.Perso
{
    public partial class ts_DataZeitkontenMonat
    {
        /// <summary>Whether the user may change the value: only values entered by hand, not those the closings booked.</summary>
        public bool AllowUserModifie
        {
            get { return IsManualEntry; }
        }

        /// <summary>Takes back unsaved changes: the stored row is read again (a new value keeps its values).</summary>
        public void RejectChanges()
        {
            if (IsNew)
                return;
            ts_DataZeitkontenMonat stored = Connection.Load(SelectSql + " WHERE t.ZkmId = @p0", record => new ts_DataZeitkontenMonat(Connection, record), ZeitkontenMonatID).FirstOrDefault();
            if (stored == null)
                return;
            ZmType = stored.ZmType;
            Wert = stored.Wert;
            IsManualEntry = stored.IsManualEntry;
            FromDifferentTimeAccountId = stored.FromDifferentTimeAccountId;
            Bemerkung = stored.Bemerkung;
            Sort = stored.Sort;
            MarkSaved();
        }
    }
}
