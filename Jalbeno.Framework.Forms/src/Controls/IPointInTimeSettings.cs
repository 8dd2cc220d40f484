using System;
using System.Collections.Generic;
using Jalbeno.Framework.Enums;

namespace Jalbeno.Framework.Forms.Controls
{
    /// <summary>The editor of one kind of point in time, shown by PointInTimePicker.</summary>
    public interface IPointInTimeSettings
    {
        IPointInTime PointInTime { get; set; }
        Type PointInTimeType { get; }
        IPointInTimeSettingsHost PointInTimeSettingsHost { get; set; }
        TimeUnit Unit { get; }
        string Caption { get; }
        void UpdateTimeDirectionList(IList<KeyValuePair<TimeDirection, string>> list);
    }
}
