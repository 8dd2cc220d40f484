using System.Linq;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.DataClasses.Perso
{
    public partial class ts_DataDienstplanEintragArt
    {
        /// <summary>The name of the kind of roster.</summary>
        public string Bezeichnung
        {
            get { return Name; }
        }
    }
}
