using UnityEngine;
using System.Collections.Generic;
using Navigation;
using Boomlagoon.JSON;
using Facebook;

/// <summary>
/// Start of the menu scene. It opens each view from its prefab, named by the view's ID, hands it
/// the dispatcher and its data, and answers what the views dispatch.
/// </summary>
public class Main : MonoBehaviour
{
	public static Camera NAV_CAM;

	public Camera NavCam;
	public GameObject[] Views;

	private Dispatcher dispatcher = new Dispatcher();
	private IUser user = new User();
	private BasicView currentView;
	private BasicView bottomPopup;

	void Start()
	{
		NAV_CAM = NavCam;
		dispatcher.AddListener(NavigationEvent.CHANGE_VIEW, onChangeView);
		dispatcher.AddListener(NavigationEvent.SET_BOTTOM_POPUP, onSetBottomPopup);
		dispatcher.AddListener(NavigationEvent.DESTROY_BOTTOM_POPUP, onDestroyBottomPopup);
		dispatcher.AddListener(GameEvent.END_GAME, onEndGame);
		dispatcher.AddListener(RateEvent.SHOW_PROMPT, onShowPrompt);
		dispatcher.AddListener(RateEvent.SHOW_RATE_VIEW, onShowRateView);
		dispatcher.AddListener(ParametersEvent.MUTE, onMute);
		dispatcher.AddListener(FBEvent.LOGIN, onLogin);
		dispatcher.AddListener(FBEvent.LOGOUT, onLogout);
		dispatcher.AddListener(FBEvent.OG, onShare);
		dispatcher.AddListener(RankingEvent.GET_GLOBAL_TOP_20, onGetGlobalTop20);
		dispatcher.AddListener(RankingEvent.GET_FRIENDS_TOP_20, onGetFriendsTop20);
		dispatcher.AddListener(RankingEvent.SEND_BEST_SCORE, onSendBestScore);

		applyFX();
		dispatcher.Dispatch(NavigationEvent.CHANGE_VIEW, SplashView.ID);
	}

	/// <summary>
	/// The back key calls the open view's own API: ShowStart on NotationView, ShowSplash on the
	/// views that have it.
	/// </summary>
	void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape)) {
			currentView.SendMessage(currentView is NotationView ? "ShowStart" : "ShowSplash");
		}
	}

	private BasicView instantiateView(string id)
	{
		GameObject go = (GameObject)Instantiate(System.Array.Find(Views, v => v.name == id));
		BasicView view = go.GetComponent<BasicView>();
		view.dispatcher = dispatcher;
		return view;
	}

	private void applyFX()
	{
		AudioEngine.Instance.MuteSound = PlayerPrefs.GetFloat("FX") != 1;
	}

	#region CALLBACKS

	/// <summary>
	/// The new view becomes currentView before its Initialize, which may itself change the view
	/// (GameView without the engine scene); the data goes to whichever view is open after it.
	/// </summary>
	private void onChangeView(object id)
	{
		dispatcher.Dispatch(NavigationEvent.DESTROY_BOTTOM_POPUP);
		if (currentView != null) {
			currentView.Remove();
			Destroy(currentView.gameObject);
		}
		BasicView view = instantiateView((string)id);
		currentView = view;
		view.Initialize();
		if (currentView != view) {
			return;
		}
		if (view is StartView) {
			showStart((StartView)view);
		} else if (view is EndView) {
			((EndView)view).ShowScore(user.LastScore);
		} else if (view is FriendBeatenView) {
			user.Me["score"] = user.LastScore;
			((FriendBeatenView)view).showUserProfile(user.Me);
			((FriendBeatenView)view).ShowBeatFriend(user.LastBeatFriend);
		} else if (view is ParametersView) {
			((ParametersView)view).ChangeAUIDState(user.Fbuid);
		}
	}

	private void showStart(StartView view)
	{
		if (user.NotationCount >= 3 && !user.AlreadyRate) {
			dispatcher.Dispatch(RateEvent.SHOW_PROMPT);
			return;
		}
		JSONObject friend = user.GetFriendToBeat();
		if (friend != null) {
			view.ShowFriendToBeat(friend);
		} else {
			view.ShowBestScore(user.BestScore);
		}
		dispatcher.Dispatch(NavigationEvent.SET_BOTTOM_POPUP);
	}

	/// <summary>
	/// Under StartView: the ranking when connected, else the login popup.
	/// </summary>
	private void onSetBottomPopup(object data)
	{
		bottomPopup = instantiateView(user.Fbuid != "" ? RankingView.ID : "FacebookConnectView");
		bottomPopup.Initialize();
		if (bottomPopup is RankingView) {
			dispatcher.Dispatch(RankingEvent.GET_GLOBAL_TOP_20);
		}
	}

	private void onDestroyBottomPopup(object data)
	{
		if (bottomPopup != null) {
			bottomPopup.Remove();
			Destroy(bottomPopup.gameObject);
			bottomPopup = null;
		}
	}

	/// <summary>
	/// The friend beaten is found before the best score takes this one.
	/// </summary>
	private void onEndGame(object score)
	{
		user.LastScore = (int)score;
		user.LastBeatFriend = user.GetBeatFriend();
		user.NotationCount++;
		if (user.LastScore > user.BestScore) {
			user.BestScore = user.LastScore;
			dispatcher.Dispatch(RankingEvent.SEND_BEST_SCORE);
		}
		dispatcher.Dispatch(NavigationEvent.CHANGE_VIEW, user.LastBeatFriend != null ? FriendBeatenView.ID : EndView.ID);
	}

	/// <summary>
	/// The prompt counts games anew each time it is shown.
	/// </summary>
	private void onShowPrompt(object data)
	{
		user.NotationCount = 0;
		((StartView)currentView).ShowNotation();
	}

	private void onShowRateView(object data)
	{
		Application.OpenURL(NavigationConfig.Instance.RatePage);
		user.AlreadyRate = true;
		((NotationView)currentView).ShowStart();
	}

	private void onMute(object data)
	{
		PlayerPrefs.SetFloat("FX", PlayerPrefs.GetFloat("FX") == 1 ? 0 : 1);
		applyFX();
	}

	/// <summary>
	/// Each friend gets its score from the leaderboard. A refusal leaves the account unconnected.
	/// </summary>
	private void onLogin(object data)
	{
		if (FB.Login()) {
			user.Fbuid = FB.UserId;
			user.Me = FB.Me();
			user.Friends = FB.Friends();
			foreach (JSONObject friend in user.Friends) {
				string id = friend.GetString("id");
				user.SetFriendScore(id, LeaderboardServer.GetScore(id).ToString());
			}
		}
		refreshAccount();
	}

	private void onLogout(object data)
	{
		FB.Logout();
		user.Fbuid = "";
		user.Me = null;
		user.Friends = new JSONArray();
		refreshAccount();
	}

	private void refreshAccount()
	{
		if (currentView is ParametersView) {
			((ParametersView)currentView).ChangeAUIDState(user.Fbuid);
		} else if (currentView is StartView) {
			onDestroyBottomPopup(null);
			showStart((StartView)currentView);
		}
	}

	private void onShare(object data)
	{
		FB.Feed(((FriendBeatenView)currentView).Description.text, user.LastScore.ToString());
	}

	private void onSendBestScore(object data)
	{
		if (user.Fbuid != "") {
			LeaderboardServer.SendBestScore(user.Fbuid, user.BestScore);
		}
	}

	private void onGetGlobalTop20(object data)
	{
		showRanking(LeaderboardServer.GetTop20(null));
	}

	private void onGetFriendsTop20(object data)
	{
		List<string> ids = new List<string> { user.Fbuid };
		foreach (JSONObject friend in user.Friends) {
			ids.Add(friend.GetString("id"));
		}
		showRanking(LeaderboardServer.GetTop20(ids));
	}

	/// <summary>
	/// RankingView has 20 rows: one per result, the others reset and hidden.
	/// </summary>
	private void showRanking(List<RankingVO> ranking)
	{
		RankingView view = (RankingView)bottomPopup;
		for (int i = 0; i < 20; i++) {
			if (i < ranking.Count) {
				view.BuildRankingItem(ranking[i], i);
			} else {
				view.ResetRankingItem(i);
			}
		}
	}

	#endregion
}
