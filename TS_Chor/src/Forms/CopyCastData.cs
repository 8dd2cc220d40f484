/*
 * Groups a person, an activity and a list of cast entries in settable properties.
 */
using System.Collections.Generic;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Chor.Forms
{
    class CopyCastData
    {
        public ts_DataPersonal Person { get; set; }

        public ts_DataAuff Activity { get; set; }

        public IList<ts_DataBesetzungData> Cast { get; set; } 
    }
}
