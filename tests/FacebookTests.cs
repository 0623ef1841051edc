/*
 * Drives the menu scene through Facebook login, the ranking tabs, the friend-beaten screen and the
 * account checkbox, then checks User's friend selection directly. Each scene test starts from a
 * fresh Scene.Menu, most with accounts loaded, and presses named buttons in order. It then asserts
 * on view labels, sprite colours and captured console output. The helpers ranking, beatBob and
 * friends build the setups the tests share.
 */
using System.Linq;
using Boomlagoon.JSON;
using UnityEngine;
using Xunit;

public class FacebookTests
{
	/// <summary>
	/// Reads the name labels of the open ranking view's items in child order, so the assertions
	/// check order as well as membership.
	/// </summary>
	private static string[] ranking()
	{
		return Scene.Open<RankingView>().Container.GetComponentsInChildren<RankingItem>().Select(i => i.NameLabel.text).ToArray();
	}

	/// <summary>
	/// The first BtnPlay opens the connect popup, the login closes it, and the second BtnPlay
	/// starts the fake game, where each BtnAdd adds one point. Callers pass 6 and 7, both above the
	/// 5 that the start view shows for the friend to beat, so the game ends on FriendBeatenView.
	/// </summary>
	private static FriendBeatenView beatBob(int score)
	{
		Scene.Menu(accounts: true);
		Scene.Run("BtnPlay", "BtnFbLogin", "BtnPlay");
		for (int i = 0; i < score; i++) {
			Scene.Run("BtnAdd");
		}
		Scene.Run("BtnEnd");
		return Scene.Open<FriendBeatenView>();
	}

	[Fact]
	public void LoginSwapsThePopupForTheGlobalRankingAndTheTitleForTheFriendToBeat()
	{
		Scene.Menu(accounts: true);
		Scene.Run("BtnPlay");
		Assert.NotNull(Scene.Open<FacebookConnectView>());
		Scene.Run("BtnFbLogin");
		// Before login the popup stands in front of play. After a successful login it is gone and
		// the global tab lists three friends.
		Assert.Null(Scene.Open<FacebookConnectView>());
		Assert.Equal(new[] { "Dee", "Cid", "Bob" }, ranking());
		StartView start = Scene.Open<StartView>();
		Assert.Equal("Beat Bob", start.Title.text);
		Assert.Equal("5", start.FriendScore.text);
		Assert.Equal(300, start.Friend.GetComponent<UITexture>().mainTexture.width);
		// Once a friend target is shown, the best-score label is hidden rather than filled in.
		Assert.False(start.BestScoreLabel.gameObject.activeSelf);
	}

	[Fact]
	public void TheTabsRecolourResetTheScrollAndLoadTheirTop20()
	{
		Scene.Menu(accounts: true);
		Scene.Run("BtnPlay", "BtnFbLogin");
		RankingView view = Scene.Open<RankingView>();
		// The scroll bar is moved off zero first so that the reset done by the tab switch can be
		// seen.
		view.ScrollBar.value = 0.7f;
		Scene.Run("BtnFriends");
		Assert.Equal(new[] { "Cid", "Bob" }, ranking());
		Assert.Equal(0, view.ScrollBar.value);
		// The selected tab and the unselected one each take a fixed colour, and the colours swap
		// with the selection.
		Assert.Equal(ColorUtils.HexToColor("00c4ce"), view.BtnFriends.GetComponent<UISprite>().color);
		Assert.Equal(ColorUtils.HexToColor("9de0c1"), view.BtnGlobal.GetComponent<UISprite>().color);
		Scene.Run("BtnGlobal");
		Assert.Equal(new[] { "Dee", "Cid", "Bob" }, ranking());
	}

	[Fact]
	public void PassingAFriendOpensFriendBeatenViewWhoseShareAndSkipFollow()
	{
		FriendBeatenView view = beatBob(7);
		// Each label puts a name and a score on two lines, with the winner above the beaten
		// friend.
		Assert.Equal("Ana\n7", view.LabelUp.text);
		Assert.Equal("Bob\n5", view.LabelDown.text);
		Assert.Equal("I have just beaten Bob in this game", view.Description.text);
		Scene.Run("BtnShare");
		// Sharing prints the description followed by the score that was reached.
		Assert.Contains("Facebook post: I have just beaten Bob in this game 7", Scene.Output.ToString());
		Scene.Run("BtnSkip");
		Assert.Equal("Beat Cid", Scene.Open<StartView>().Title.text);
		// After skipping, the player's 7 enters the ranking just above the beaten 5. The next
		// target is the friend ranked one place higher.
		Assert.Equal(new[] { "Dee", "Cid", "Ana", "Bob" }, ranking());
	}

	[Fact]
	public void FriendBeatenButtonsChangeColourOnHoverAndPressAndBackShowsTheSplash()
	{
		FriendBeatenView view = beatBob(6);
		// Either hover or press puts a button in its highlighted colour, and releasing either one
		// restores the normal colour, whichever event set it. Share uses the configured Facebook
		// colours and Skip uses fixed hex ones.
		view.BtnShare.SendMessage("OnHover", true);
		view.BtnSkip.SendMessage("OnPress", true);
		Assert.Equal(NavigationConfig.Instance.FacebookHoverColor, view.BtnShare.GetComponent<UISprite>().color);
		Assert.Equal(ColorUtils.HexToColor("85f3f9"), view.BtnSkip.GetComponent<UISprite>().color);
		view.BtnShare.SendMessage("OnPress", false);
		view.BtnSkip.SendMessage("OnHover", false);
		Assert.Equal(NavigationConfig.Instance.FacebookNormalColor, view.BtnShare.GetComponent<UISprite>().color);
		Assert.Equal(ColorUtils.HexToColor("00c4ce"), view.BtnSkip.GetComponent<UISprite>().color);
		Scene.Run("back");
		Assert.NotNull(Scene.Open<SplashView>());
	}

	[Fact]
	public void TheAccountCheckboxShowsTheConnectionAndLogsOutAndIn()
	{
		Scene.Menu(accounts: true);
		Scene.Run("BtnParameters");
		Navigation.CheckBox account = Scene.Open<ParametersView>().checkAUID;
		// Ticking the box logs in, and reopening parameters shows that the state was kept.
		// Unticking logs out, so Play shows the popup again.
		Scene.Run("checkAUID");
		Assert.True(account.State);
		Scene.Run("back", "BtnParameters");
		account = Scene.Open<ParametersView>().checkAUID;
		Assert.True(account.State);
		Scene.Run("checkAUID");
		Assert.False(account.State);
		Scene.Run("back", "BtnPlay");
		Assert.NotNull(Scene.Open<FacebookConnectView>());
	}

	[Fact]
	public void WithoutAnAccountLoginIsRefusedAndNothingChanges()
	{
		Scene.Menu();
		Scene.Run("BtnPlay", "BtnFbLogin");
		// Without loaded accounts the login only prints a refusal: the popup, the start title and
		// the checkbox all stay as before.
		Assert.Contains("login refused", Scene.Output.ToString());
		Assert.NotNull(Scene.Open<FacebookConnectView>());
		Assert.Equal("Set a new score", Scene.Open<StartView>().Title.text);
		Scene.Run("back", "BtnParameters", "checkAUID");
		Assert.False(Scene.Open<ParametersView>().checkAUID.State);
	}

	/// <summary>
	/// Each friend gets id i and first name "F" plus its score, so the assertions can name friends
	/// by score. Scene.Menu runs first so that engine state from an earlier test is cleared.
	/// </summary>
	private static User friends(params int[] scores)
	{
		Scene.Menu();
		User user = new User();
		for (int i = 0; i < scores.Length; i++) {
			user.Friends.Add(new JSONObject { { "id", i.ToString() }, { "first_name", "F" + scores[i] }, { "score", scores[i] } });
		}
		return user;
	}

	[Fact]
	public void TheFriendToBeatIsTheLowestScoreAboveTheBest()
	{
		User user = friends(20, 5, 12);
		user.BestScore = 4;
		Assert.Equal("F5", user.GetFriendToBeat().GetString("first_name"));
		user.BestScore = 12;
		Assert.Equal("F20", user.GetFriendToBeat().GetString("first_name"));
		user.BestScore = 20;
		Assert.Null(user.GetFriendToBeat());
	}

	[Fact]
	public void TheFriendBeatenIsTheHighestThatTheScorePassesAndTheBestHadNot()
	{
		User user = friends(20, 5, 12);
		user.BestScore = 5;
		user.LastScore = 20;
		Assert.Equal("F12", user.GetBeatFriend().GetString("first_name"));
		user.LastScore = 12;
		Assert.Equal("F5", user.GetBeatFriend().GetString("first_name"));
		user.BestScore = 6;
		Assert.Null(user.GetBeatFriend());
	}
}
