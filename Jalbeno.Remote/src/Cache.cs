/*
 * Stores a schedule service passed to Attach so RemoteObject instances can fetch it later.
 */
namespace Jalbeno.Remote
{
	public class Cache
	{
		private static Cache m_myInstance;
		/// <summary>
		/// Static: GetActivityService returns it from any instance, including the one GetInstance
		/// creates.
		/// </summary>
		public static IRemoteDailyScheduleService m_activityService;

		private Cache()
		{
		}

		public static void Attach( IRemoteDailyScheduleService activityservice )
		{
			m_activityService = activityservice;
		}



		public IRemoteDailyScheduleService GetActivityService()
		{
			return m_activityService;
		}

		public static Cache GetInstance()
		{
			if (m_myInstance == null)
			{
				m_myInstance = new Cache();
			}
			return m_myInstance;
		}
	}
}
