/*
 * Wraps a task that has no fixed time so that it can be drawn on a chart for a given day. Start
 * and End place it at the start of that day, shifted by the chart's display offset. The duration
 * comes from the task's own times when an interval task is attached, or is four hours otherwise.
 * When an interval task is attached, its name also becomes the description, and its sub-task times
 * are subtracted from the planned duration.
 */
namespace Jalbeno.Perso.Forms.BedarfsPlan
{
    using System;
    using System.Linq;
    using Jalbeno.DataClasses;
    using Jalbeno.DataClasses.Dispo;
    using Jalbeno.DataClasses.Global;
    using Jalbeno.Framework.Extensions;
    using Jalbeno.Perso.Forms.BedarfsPlan.DradaNix;

    public class UnboundTask
    {
        private DateTime m_date;

        public UnboundTask(ts_DataAuffTechAufgabe task, DateTime date)
        {
            this.Task = task;
            this.m_date = date;
        }

        /// <summary>
        /// An attached interval task means the task's own offset times set the length. Without one,
        /// a fixed four-hour block is used.
        /// </summary>
        private TimeSpan Lenght
        {
            get
            {
                if (this.IntervalTask != null)
                {
                    return (this.Task.EndWithOffset - this.Task.StartWithOffset);
                }
                return new TimeSpan(4, 0, 0);
            }
        }

        public double IntendedDuration
        {
            get
            {
                // Worked example: the task runs from 08:00 to 12:00 (240 minutes) and has two
                // 30-minute sub-tasks, which leaves 180 minutes. With two workers the result is
                // 360 minutes.
                if (this.IntervalTask != null)
                {
                    TimeSpan retVal = this.Lenght;
                    (from t in this.IntervalTask.Tasks select t.EndWithOffset - t.StartWithOffset).ForEach<TimeSpan>(delegate (TimeSpan ts)
                    {
                        retVal -= ts;
                    });
                    return (retVal.TotalMinutes * this.Task.ArbeiterAnzahl);
                }
                // Without an interval task, the task's stored planned duration is returned
                // unchanged.
                return this.Task.IntendedDuration;
            }
        }

        public DateTime Start
        {
            get
            {
                return this.m_date.Date.AddHours(DailyDispoChartHelper.DisplayOffSet);
            }
        }

        public DateTime End
        {
            get
            {
                // End is always Start plus Lenght, because both begin at midnight of the stored
                // date and add the same offset.
                return this.m_date.Date.Add(this.Lenght).AddHours(DailyDispoChartHelper.DisplayOffSet);
            }
        }

        public int Value
        {
            get
            {
                return this.Task.Value;
            }
        }

        public string Description
        {
            get
            {
                if (this.IntervalTask != null)
                {
                    return this.IntervalTask.IntervalName;
                }
                return this.Task.Beschreibung;
            }
        }

        public ts_DataAuffTechAufgabe Task
        {
            get;
            private set;
        }

        public ts_DataIntervalTask IntervalTask
        {
            get;
            // Settable after construction, so Lenght, IntendedDuration and Description change as
            // soon as it is assigned.
            set;
        }
    }
}
