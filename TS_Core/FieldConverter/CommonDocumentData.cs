using System;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.Core.FieldConverter
{
    /// <summary>What every document shows besides its data: when and by whom it was made.</summary>
    public class CommonDocumentData
    {
        public CommonDocumentData()
        {
            Created = DateTime.Now;
            UserName = ts_evt.Security == null ? Environment.UserName : ts_evt.Security.User.FullUserName;
        }

        public DateTime Created { get; private set; }

        public string UserName { get; private set; }
    }
}
