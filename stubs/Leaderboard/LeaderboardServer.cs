// Stand-in for the game's leaderboard server (not rebuilt): the best score of each account of the
// host's accounts file that has one, and top 20 lists of all players or of given ones.
using System.Collections.Generic;
using System.Linq;
using Boomlagoon.JSON;

public static class LeaderboardServer
{
	private static Dictionary<string, JSONObject> players = new Dictionary<string, JSONObject>();

	public static void Load(JSONObject accountsFile)
	{
		players.Clear();
		foreach (string group in new[] { "friends", "others" }) {
			foreach (JSONObject account in (JSONArray)accountsFile[group]) {
				players[account.GetString("id")] = new JSONObject(account);
			}
		}
		JSONObject player = (JSONObject)accountsFile["player"];
		players[player.GetString("id")] = new JSONObject(player);
	}

	/// <summary>
	/// Keeps the higher of the stored and the sent score.
	/// </summary>
	public static void SendBestScore(string id, int score)
	{
		if (players.TryGetValue(id, out JSONObject player) && (!player.ContainsKey("score") || score > player.GetNumber("score"))) {
			player["score"] = score;
		}
	}

	public static int GetScore(string id)
	{
		return players.TryGetValue(id, out JSONObject player) ? (int)player.GetNumber("score") : 0;
	}

	/// <summary>
	/// The 20 best of the players with a score, of all of them when ids is null.
	/// </summary>
	public static List<RankingVO> GetTop20(ICollection<string> ids)
	{
		return players.Values.Where(p => p.ContainsKey("score") && (ids == null || ids.Contains(p.GetString("id"))))
			.OrderByDescending(p => p.GetNumber("score")).Take(20)
			.Select((p, i) => new RankingVO(i + 1, p.GetString("id"), p.GetString("first_name"), (int)p.GetNumber("score"))).ToList();
	}
}
