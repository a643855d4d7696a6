/*
 * Contract for notification services: set typed parameters, subscribe to channels, send to users
 * whose string parameter matches, and save.
 */
using UnityEngine;
using Branono.Services;

namespace Branono
{
	/**
	 *  Interface for all notification services
	 */
	public interface INotificationService
	{
		void SetString(string paramName, string paramValue);
		void SetInteger(string paramName, int paramValue);
		void SetDate(string paramName, double paramTimestamp);
		void SubscribeChannel(string paramName);
		void SendNotificationWhereStringParamEqualsTo(string paramName, string paramValue, string paramMessage, string paramUtm);
		void Save();
		/// <summary>
		/// Local notifications and badge updates share integer ids and double timestamps;
		/// CancelLocalNotification removes a scheduled notification by that id.
		/// </summary>
		void ScheduleLocalNotification(int paramNotificationId, string paramTitle, string paramMessage, string paramUtm, double paramTimestamp, int paramRecurrence);
		void ScheduleBadgeNumberUpdate(int paramNotificationId, int paramValue, double paramTimestamp, int paramRecurrence);
		void CancelLocalNotification(int paramNotificationId);
	}
}
