/*
 * Declares the schedule operations that RemoteObject exposes remotely and forwards to the service
 * attached in Cache.
 */
using System;

namespace Jalbeno.Remote
{
	/// <summary>
	/// RemoteObject returns each result unchanged; meaning depends on the attached implementation.
	/// </summary>
	public interface IRemoteDailyScheduleService
	{
        string GetNameByMatchCode(string matchCode, int activityId, string cellContent, int planId);
        string CastActivity(int activityId,string cellContent,int planId);
        string[] DeleteCast(int activityId);
        string EditActivity(int activityId,int planId);
        bool DeleteActivity(int activityId);
        string AddActivity(DateTime startDate,DateTime endDate,int planId);
        bool DeleteOneCast(string selectedName,int activityId);
	}
}
