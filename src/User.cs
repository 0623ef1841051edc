using UnityEngine;
using Boomlagoon.JSON;

/// <summary>
/// The player. The best score and the rating state are kept in PlayerPrefs; the Facebook account
/// and the friends, each with its "score", in memory.
/// </summary>
public class User : IUser
{
	public string Fbuid { get; set; } = "";
	public bool GrantUserFriend { get; set; }
	public bool GrantPublicProfile { get; set; }
	public bool GrantPublishActions { get; set; }
	public bool AlreadyAskedPerms { get; set; }
	public bool ExistInParse { get; set; }
	public int InterParts { get; set; }
	public int LastScore { get; set; }
	public JSONObject Me { get; set; }
	public JSONArray Friends { get; set; } = new JSONArray();
	public JSONObject LastBeatFriend { get; set; }

	public int BestScore {
		get { return PlayerPrefs.GetInt("BestScore"); }
		set { PlayerPrefs.SetInt("BestScore", value); }
	}

	/// <summary>
	/// Games finished since the rating prompt was last shown.
	/// </summary>
	public int NotationCount {
		get { return PlayerPrefs.GetInt("NotationCount"); }
		set { PlayerPrefs.SetInt("NotationCount", value); }
	}

	public bool AlreadyRate {
		get { return PlayerPrefs.GetInt("AlreadyRate") == 1; }
		set { PlayerPrefs.SetInt("AlreadyRate", value ? 1 : 0); }
	}

	/// <summary>
	/// The friend with the lowest score above the best score, or null.
	/// </summary>
	public JSONObject GetFriendToBeat()
	{
		JSONObject toBeat = null;
		foreach (JSONObject friend in Friends) {
			double score = friend.GetNumber("score");
			if (score > BestScore && (toBeat == null || score < toBeat.GetNumber("score"))) {
				toBeat = friend;
			}
		}
		return toBeat;
	}

	/// <summary>
	/// Of the friends that LastScore passes and the best score had not passed, the highest, or
	/// null; so it is asked before the best score takes LastScore.
	/// </summary>
	public JSONObject GetBeatFriend()
	{
		JSONObject beaten = null;
		foreach (JSONObject friend in Friends) {
			double score = friend.GetNumber("score");
			if (score < LastScore && score >= BestScore && (beaten == null || score > beaten.GetNumber("score"))) {
				beaten = friend;
			}
		}
		return beaten;
	}

	public void SetFriendScore(string uid, string score)
	{
		foreach (JSONObject friend in Friends) {
			if (friend.GetString("id") == uid) {
				friend["score"] = int.Parse(score);
			}
		}
	}
}
