/*
 * Builds a display label for a work area, with the department's name in front when it has one.
 */
namespace Jalbeno.DataClasses.Perso
{
    public partial class ts_DataArbeitsbereich
    {
        /// <summary>"Department - work area".</summary>
        public string BezeichnungAbteilungArbeitsbereich
        {
            get { return DienstplanArten == null ? Name : DienstplanArten.Name + " - " + Name; }
        }
    }
}
