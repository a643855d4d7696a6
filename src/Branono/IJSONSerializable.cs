using UnityEngine;
using Boomlagoon.JSON;


namespace Branono
{
	/*
	 * This interface provides basic good practices for objects intending to be serialize in JSON
	 */
	public interface IJSONSerializable 
	{
		/// <summary>
		/// ToJson and FromJson are meant to round-trip the same object.
		/// </summary>
		JSONObject ToJson();
		void FromJson(JSONObject json);
	}
}
