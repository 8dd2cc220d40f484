namespace Jalbeno.DataClasses.Security
{
    /// <summary>The membership of users in groups; the parts use only its permission areas.</summary>
    public class ts_DataUserGruppe
    {
        /// <summary>The area a permission of a group covers.</summary>
        public enum ts_Berechtigungsbereich
        {
            ts_Submissionsbereich = 1
        }
    }
}
