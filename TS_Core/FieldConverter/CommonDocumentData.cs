using System;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.Core.FieldConverter
{
    /// <summary>What every document can show: the day it is made and the user who makes it.</summary>
    public class CommonDocumentData
    {
        public CommonDocumentData()
        {
            Date = DateTime.Today;
            UserName = ts_evt.aktConnection == null ? string.Empty : ts_evt.aktConnection.UserName;
        }

        public DateTime Date { get; private set; }

        public string UserName { get; private set; }
    }
}
