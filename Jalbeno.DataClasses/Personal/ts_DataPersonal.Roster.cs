using System;

namespace Jalbeno.DataClasses.Personal
{
    public partial class ts_DataPersonal
    {
        /// <summary>The date of birth; null when not known.</summary>
        public DateTime? Birthday
        {
            get { return PersDetails == null ? null : PersDetails.Geburtsdatum; }
        }
    }
}
