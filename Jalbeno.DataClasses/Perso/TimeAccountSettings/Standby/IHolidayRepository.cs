using System;

namespace Jalbeno.DataClasses.TimeAccountSettings
{
    /// <summary>Tells which dates are public holidays.</summary>
    public interface IHolidayRepository
    {
        bool IsHoliday(DateTime date);
    }
}
