/*
 * Pairs a person with an activity and with the start and end of the shift that a cast gives them.
 * The period is derived from those two times whenever it is asked for.
 */
using System;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Core.DataModel
{
    /// <summary>The shift a cast gives its person: the activity's time.</summary>
    public class CastShift
    {
        public CastShift(ts_DataAuff activity, ts_DataPersonal person, DateTime start, DateTime end)
        {
            Activity = activity;
            Person = person;
            Start = start;
            End = end;
        }

        public ts_DataAuff Activity { get; private set; }

        public ts_DataPersonal Person { get; private set; }

        public DateTime Start { get; private set; }

        public DateTime End { get; private set; }

        public Zeitraum Period
        {
            // Built anew on each read from Start and End, so it always follows them.
            get { return new Zeitraum(Start, End); }
        }
    }
}
