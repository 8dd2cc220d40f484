namespace Jalbeno.DataClasses.Security
{
    public partial class ts_DataUserGruppe
    {
        /// <summary>The levels of a right in a group (the values of Schreiben): none, reading, changing, creating, deleting.</summary>
        public enum ts_SQLRechte
        {
            Keine_0 = 0,
            Lesen_1 = 1,
            Aendern_2 = 2,
            Erstellen_3 = 3,
            Loeschen_4 = 4
        }
    }
}
