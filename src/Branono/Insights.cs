/*
 * Contracts for an event tracker that records events by integer id and sends them, and for objects
 * that convert to and from JSONObject.
 */
using UnityEngine;
using System.Security.Cryptography;
using Boomlagoon.JSON;

using Branono;
using Branono.Services;

using UILabel = UnityEngine.GUIText;
using UIButton = UnityEngine.GameObject;

namespace Branono
{
	public interface IInsightsTracker
	{
		Coroutine WWWCoroutine { get; set; }
		
		void Initialize (string userID = "");
		/// <summary>
		/// Omitted data defaults to null and an omitted timestamp to -1.
		/// </summary>
		void TrackEvent (int eventID, JSONObject data = null, int timestamp = -1);
		void SendEvent ();
	}

	public interface IJSONSerializable 
	{
		JSONObject ToJson();
		void FromJson (JSONObject json);
	}
}
