using System;
using System.Net;
using Boomlagoon.JSON;
using UnityEngine;

namespace Branono
{
	/// <summary>
	/// Builds the source data of an install from its tracking query.
	/// </summary>
	public static class InsightsSourceDatasBuilder
	{
		/// <summary>
		/// One member for each key=value pair of the query string, URL-decoded.
		/// </summary>
		public static JSONObject Build(string query)
		{
			JSONObject datas = new JSONObject();
			foreach (string pair in query.Split('&'))
			{
				int separator = pair.IndexOf('=');
				if (separator < 0)
					continue;
				datas.Add(WebUtility.UrlDecode(pair.Substring(0, separator)), WebUtility.UrlDecode(pair.Substring(separator + 1)));
			}
			return datas;
		}
	}

	/// <summary>
	/// Queues the tracked events and hands them on together. No insights server can be had here, so
	/// SendEvent prints the batch as JSON on the console.
	/// </summary>
	public class InsightsTracker : IInsightsTracker
	{
		private string user = "";
		private JSONArray events = new JSONArray();

		public Coroutine WWWCoroutine { get; set; }

		public void Initialize(string userID = "")
		{
			user = userID;
		}

		public void TrackEvent(int eventID, JSONObject data = null, int timestamp = -1)
		{
			JSONObject trackedEvent = new JSONObject();
			trackedEvent.Add("id", eventID);
			trackedEvent.Add("data", data ?? new JSONObject());
			trackedEvent.Add("timestamp", timestamp == -1 ? DateTimeOffset.UtcNow.ToUnixTimeSeconds() : timestamp);
			events.Add(trackedEvent);
		}

		public void SendEvent()
		{
			JSONObject batch = new JSONObject();
			batch.Add("user", user);
			batch.Add("events", events);
			Debug.Log(batch.ToString());
			events = new JSONArray();
		}
	}
}
