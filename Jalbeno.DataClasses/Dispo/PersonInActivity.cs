using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Jalbeno.Framework;
using Jalbeno.Framework.Tools;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>A person's casts in one activity, as one calendar entry: from the first start to the last end, with the activity and the roles.</summary>
    public class PersonInActivity : IAppointment
    {
        public PersonInActivity(IList<ts_DataBesetzungData> castedList)
        {
            CastedList = castedList;
        }

        public IList<ts_DataBesetzungData> CastedList { get; private set; }

        public ts_DataAuff Activity
        {
            get { return CastedList.Select(c => c.Auff).FirstOrDefault(); }
        }

        public string Key
        {
            get { return "Cast" + string.Join("_", CastedList.Select(c => c.Value)); }
        }

        public DateTime Start
        {
            get { return CastedList.Min(c => c.Start); }
        }

        public DateTime End
        {
            get { return CastedList.Max(c => c.End); }
        }

        public Zeitraum Period
        {
            get { return new Zeitraum(Start, End); }
        }

        public eAppStatus AppStatus
        {
            get { return eAppStatus.Fixed; }
        }

        /// <summary>Grey when every cast is canceled.</summary>
        public BackAndForeColor Colors
        {
            get { return CastedList.All(c => c.IsCanceled) ? new BackAndForeColor(Color.LightGray, Color.DimGray) : new BackAndForeColor(Color.LightYellow, Color.Black); }
        }

        /// <summary>Whether a cast is canceled.</summary>
        public bool Highlight
        {
            get { return CastedList.Any(c => c.IsCanceled); }
        }

        /// <summary>The activity with the roles of the person.</summary>
        /// <summary>The notes of the activity.</summary>
        public string Description
        {
            get { return Activity == null ? string.Empty : Activity.Bemerkung; }
        }

        public string AppointmentSubject
        {
            get { return (Activity == null ? string.Empty : Activity.Titel) + " (" + string.Join(", ", CastedList.Select(c => c.Rolle).Distinct()) + ")"; }
        }

        public string ToString(string format, IFormatProvider formatProvider)
        {
            return AppointmentSubject;
        }

        public override string ToString()
        {
            return AppointmentSubject;
        }
    }
}
