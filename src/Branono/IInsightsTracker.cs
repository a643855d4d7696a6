/*
 * Event tracking contract: initialize with an optional user id, track events by numeric id with
 * optional JSON data, then send.
 */
using UnityEngine;
using Boomlagoon.JSON;

namespace Branono
{
	public interface IInsightsTracker
	{
		Coroutine WWWCoroutine { get; set; }
		
		void Initialize (string userID = "");
		void TrackEvent (int eventID, JSONObject data = null, int timestamp = -1);
		void SendEvent();
	}
}
