// Stand-in for the Facebook SDK, a sign-in service (not rebuilt): login against an accounts file
// given by the host (refused without one), the player's profile and friends, blank pictures, and
// posts, which it prints.
using System;
using Boomlagoon.JSON;
using UnityEngine;

namespace Facebook
{
	public delegate void FacebookDelegate(string result);

	public static class FB
	{
		private static JSONObject accounts;

		public static string UserId = "";

		/// <summary>
		/// accountsFile: {"player": {"id", "first_name"}, "friends": [...], "others": [...]}.
		/// </summary>
		public static void Init(JSONObject accountsFile)
		{
			accounts = accountsFile;
			UserId = "";
		}

		public static bool Login()
		{
			if (accounts == null) {
				Console.WriteLine("Facebook: login refused");
				return false;
			}
			UserId = Me().GetString("id");
			return true;
		}

		public static void Logout()
		{
			UserId = "";
		}

		public static JSONObject Me()
		{
			return profile((JSONObject)accounts["player"]);
		}

		public static JSONArray Friends()
		{
			JSONArray friends = new JSONArray();
			foreach (JSONObject friend in (JSONArray)accounts["friends"]) {
				friends.Add(profile(friend));
			}
			return friends;
		}

		public static Texture2D GetPicture(string userId, int size)
		{
			return new Texture2D(size, size) { name = userId };
		}

		public static void Feed(string name, string description)
		{
			Console.WriteLine("Facebook post: " + name + " " + description);
		}

		private static JSONObject profile(JSONObject account)
		{
			return new JSONObject { { "id", account.GetString("id") }, { "first_name", account.GetString("first_name") } };
		}
	}
}

namespace Facebook.MiniJSON
{
	public static class Json
	{
	}
}

namespace MiniJSON
{
	public static class Json
	{
	}
}
