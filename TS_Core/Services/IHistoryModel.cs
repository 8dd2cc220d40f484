using System;
using System.Drawing;
using Jalbeno.DataClasses.Security;

namespace Jalbeno.Core.Services
{
    /// <summary>An entry of the change history of an object as history lists show it.</summary>
    public interface IHistoryModel
    {
        Image Icon { get; }

        string ChangeInformation { get; }

        ts_DataUser User { get; }

        DateTime DateOfChange { get; }

        string Type { get; }

        string ChangeType { get; }
    }
}
