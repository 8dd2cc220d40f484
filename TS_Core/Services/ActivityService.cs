using System;
using System.Data.Common;
using Jalbeno.Core.Interfaces;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.Framework;

namespace Jalbeno.Core.Services
{
    /// <summary>The IActivityService registered by the program start: activities of the table Auff.</summary>
    public class ActivityService : IActivityService
    {
        public ts_DataAuff GetActivity(int activityId)
        {
            return ts_evt.DataCache.GetDataByPK<ts_DataAuff_C, ts_DataAuff>(activityId);
        }

        public ts_DataAuff GetNewActivity(DateTime start, ts_DataBuehne stage)
        {
            return new ts_DataAuff_C(ts_evt.aktConnection, 0).GetNew(start, stage);
        }

        /// <summary>Deletes the activity with its cast and details; fails with the database's message when it refuses.</summary>
        public OperationResult DeleteActivity(ts_DataAuff activity)
        {
            try
            {
                activity.Delete();
                return OperationResult.Succeeded();
            }
            catch (DbException exception)
            {
                return OperationResult.Failed(exception.Message);
            }
        }
    }
}
