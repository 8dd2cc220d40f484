namespace Jalbeno.DataClasses.Perso
{
    public partial class ts_DataArbeitsbereich
    {
        public string Bezeichnung
        {
            get { return Name; }
        }

        /// <summary>The place of the work area in lists (column Sort).</summary>
        public int Sort
        {
            get
            {
                object sort = Connection.ExecuteScalar("SELECT t.Sort FROM AB t WHERE t.ABId = @p0", ArbeitsbereichId);
                return sort == null ? 0 : System.Convert.ToInt32(sort);
            }
        }

        /// <summary>"Department - work area".</summary>
        public string BezeichnungAbteilungArbeitsbereich
        {
            get { return DienstplanArten == null ? Name : DienstplanArten.Name + " - " + Name; }
        }
    }
}
