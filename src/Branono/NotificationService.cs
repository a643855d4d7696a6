/*
 * Tags and subscribed channels are collected as JSON, and Save writes them as one object with
 * "tags" and "channels" members to notifications.json in the persistent data folder. Local
 * notifications and badge updates are held in a dictionary keyed by id, and Save does not write
 * them. The targeted push only logs its arguments.
 */
using System.Collections.Generic;
using System.IO;
using Boomlagoon.JSON;
using UnityEngine;

namespace Branono
{
	/// <summary>
	/// Keeps the device's tags and channels and saves them under the game's persistent data; local
	/// notifications are kept by id. A targeted push needs a server that can't be had here, so it is
	/// printed on the console.
	/// </summary>
	public class NotificationService : INotificationService
	{
		public const string FileName = "notifications.json";

		private readonly JSONObject tags = new JSONObject();
		private readonly JSONArray channels = new JSONArray();
		private readonly Dictionary<int, JSONObject> localNotifications = new Dictionary<int, JSONObject>();

		public void SetString(string paramName, string paramValue)
		{
			tags.Add(paramName, paramValue);
		}

		public void SetInteger(string paramName, int paramValue)
		{
			tags.Add(paramName, paramValue);
		}

		public void SetDate(string paramName, double paramTimestamp)
		{
			tags.Add(paramName, paramTimestamp);
		}

		public void SubscribeChannel(string paramName)
		{
			// Channels are appended, so subscribing to the same channel twice lists it twice.
			channels.Add(paramName);
		}

		public void SendNotificationWhereStringParamEqualsTo(string paramName, string paramValue, string paramMessage, string paramUtm)
		{
			Debug.Log("push to " + paramName + "=" + paramValue + ": " + paramMessage + " (" + paramUtm + ")");
		}

		public void Save()
		{
			JSONObject device = new JSONObject();
			device.Add("tags", tags);
			device.Add("channels", channels);
			// This creates the folder when it is missing and does nothing when it exists;
			// WriteAllText needs the folder to be there.
			Directory.CreateDirectory(Application.persistentDataPath);
			// Each save overwrites the whole file with the current tags and channels.
			File.WriteAllText(Path.Combine(Application.persistentDataPath, FileName), device.ToString());
		}

		public void ScheduleLocalNotification(int paramNotificationId, string paramTitle, string paramMessage, string paramUtm, double paramTimestamp, int paramRecurrence)
		{
			JSONObject notification = new JSONObject();
			notification.Add("title", paramTitle);
			notification.Add("message", paramMessage);
			notification.Add("utm", paramUtm);
			notification.Add("timestamp", paramTimestamp);
			notification.Add("recurrence", paramRecurrence);
			// An id that is already scheduled is replaced. Badge updates use the same ids, so one
			// can replace a message notification and the other way round.
			localNotifications[paramNotificationId] = notification;
		}

		public void ScheduleBadgeNumberUpdate(int paramNotificationId, int paramValue, double paramTimestamp, int paramRecurrence)
		{
			JSONObject notification = new JSONObject();
			notification.Add("badge", paramValue);
			notification.Add("timestamp", paramTimestamp);
			notification.Add("recurrence", paramRecurrence);
			localNotifications[paramNotificationId] = notification;
		}

		public void CancelLocalNotification(int paramNotificationId)
		{
			// Cancelling an id that was never scheduled does nothing.
			localNotifications.Remove(paramNotificationId);
		}
	}
}
