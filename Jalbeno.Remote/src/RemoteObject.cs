/*
 * Exposes the schedule operations across a remoting boundary by forwarding each call to the
 * service stored in Cache. Deriving from MarshalByRefObject means remote callers hold a proxy, and
 * calls run on this object. The service is read once, in the constructor, so Attach must run
 * before instances are created.
 */
using System;

namespace Jalbeno.Remote
{
	public class RemoteObject : MarshalByRefObject, IRemoteDailyScheduleService
	{
        
        IRemoteDailyScheduleService m_actserv;

		public RemoteObject()
		{
			// Captured once, so a later Attach is not seen; if Attach was never called, each
			// forwarded call throws NullReferenceException.
			m_actserv = Cache.GetInstance().GetActivityService();
		}


        #region IRemoteDailyScheduleService Members

        public string GetNameByMatchCode(string matchCode, int activityId, string cellContent, int planId)
        {
            return m_actserv.GetNameByMatchCode(matchCode, activityId, cellContent, planId);
        }

        public string CastActivity(int activityId, string cellContent, int planId)
        {
            return m_actserv.CastActivity(activityId, cellContent, planId);
        }

        public string[] DeleteCast(int activityId)
        {
            return m_actserv.DeleteCast(activityId);
        }

        public string EditActivity(int activityId, int planId)
        {

            return m_actserv.EditActivity(activityId, planId);
        }


        public bool DeleteActivity(int activityId)
        {
            return m_actserv.DeleteActivity(activityId);
        }


        public string AddActivity(DateTime startDate, DateTime endDate, int planId)
        {
            return m_actserv.AddActivity(startDate, endDate, planId);
        }


        public bool DeleteOneCast(string selectedName, int activityId)
        {
            return m_actserv.DeleteOneCast(selectedName, activityId);
        }

        #endregion
    }
}
