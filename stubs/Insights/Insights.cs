// Stand-in for the analytics service (not rebuilt): records and prints each tracked event.
using System;
using System.Collections.Generic;
using Boomlagoon.JSON;
using UnityEngine;

namespace Branono
{
	public class Insights : IInsightsTracker
	{
		public List<int> Events = new List<int>();

		public Coroutine WWWCoroutine { get; set; }

		public void Initialize(string userID = "")
		{
		}

		public void TrackEvent(int eventID, JSONObject data = null, int timestamp = -1)
		{
			Events.Add(eventID);
			Console.WriteLine("Insights: event " + eventID);
		}

		public void SendEvent()
		{
		}
	}
}
