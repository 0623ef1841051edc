/*
 * Shows a beaten-friend screen with both players' names, scores and avatars, plus skip and share
 * buttons. Initialize caches the two buttons' UISprite backgrounds and hooks click, hover and
 * press handlers that recolor them; Remove must unhook the same six handlers. showUserProfile
 * fills the top half and ShowBeatFriend the bottom half and description, from JSON objects read
 * for first_name, score and id. Skip returns to the start view and share dispatches FBEvent.OG.
 */
using UnityEngine;
using Branono;
using Boomlagoon.JSON;

public class FriendBeatenView : Navigation.BasicView
{
	public static string ID = "FriendBeatenView";
    
	public GameObject BtnSkip;
	public GameObject BtnShare;
	public UILabel LabelUp;
	public UILabel LabelDown;
	public UILabel Description;
	
	public FacebookAvatarLoader MeAvatar;
	public FacebookAvatarLoader FriendAvatar;
	
	/// <summary>
	/// Cached in Initialize so the hover and press callbacks can recolor without a lookup; they
	/// stay null until Initialize has run.
	/// </summary>
	private UISprite btnShareBg;
	private UISprite btnSkipBg;
	
	public override void Initialize()
	{
		UIEventListener.Get(BtnSkip).onClick += onSkipClick;
		UIEventListener.Get(BtnSkip).onHover += changeSkipButtonState;
		UIEventListener.Get(BtnSkip).onPress += changeSkipButtonState;
		btnSkipBg = BtnSkip.GetComponent<UISprite>();
		btnSkipBg.color = ColorUtils.HexToColor("9de0c1");
		
		btnShareBg = BtnShare.GetComponent<UISprite>();
		btnShareBg.color = NavigationConfig.Instance.FacebookNormalColor;
		
		UIEventListener.Get(BtnShare).onClick += onShareClick;
		UIEventListener.Get(BtnShare).onHover += changeFacebookButtonState;
		UIEventListener.Get(BtnShare).onPress += changeFacebookButtonState;
		
		if(NavigationConfig.Instance.FriendBeatenIcon != null)
		{
			// Only looked up when an icon is configured; it needs a child named "Icon" carrying a
			// UITexture, otherwise FindChild yields null and GetComponent throws.
			UITexture iconTx = transform.FindChild("Icon").GetComponent<UITexture>();
			iconTx.mainTexture = NavigationConfig.Instance.FriendBeatenIcon;
		}
	}
	
	public override void Remove()
	{
		UIEventListener.Get(BtnSkip).onClick -= onSkipClick;
		UIEventListener.Get(BtnSkip).onHover -= changeSkipButtonState;
		UIEventListener.Get(BtnSkip).onPress -= changeSkipButtonState;
		UIEventListener.Get(BtnShare).onClick -= onShareClick;
		UIEventListener.Get(BtnShare).onHover -= changeFacebookButtonState;
		UIEventListener.Get(BtnShare).onPress -= changeFacebookButtonState;
		Destroy(BtnSkip);
		Destroy(BtnShare);
		Destroy(LabelUp);
		Destroy(LabelDown);
		Destroy(Description);
		Destroy(MeAvatar);
		Destroy(FriendAvatar);
	}


	#region CALLBACKS
	
	private void changeSkipButtonState (GameObject go, bool state)
	{
		// One handler serves both hover and press, so true (hovered or pressed) picks the lighter
		// color and false the darker one.
		btnSkipBg.color = ColorUtils.HexToColor(state ? "85f3f9" : "00c4ce");
	}
	private void changeFacebookButtonState (GameObject go, bool state)
	{
		btnShareBg.color = state ? NavigationConfig.Instance.FacebookHoverColor : NavigationConfig.Instance.FacebookNormalColor;
	}
	
	private void loadUserPicture(JSONObject user, FacebookAvatarLoader avatar)
	{
		// The avatar is fetched by the JSON "id" field with a size argument of 100.
		avatar.Load(user.GetString("id"), 100);
	}
	private void onSkipClick(GameObject go)
	{
		ChangeView(StartView.ID);
	}
	
	private void onShareClick(GameObject go)
	{
		dispatcher.Dispatch(FBEvent.OG);
	}
	
	#endregion	
	#region API

	public void ShowSplash ()
	{
		ChangeView(SplashView.ID);
	}
	public void showUserProfile(JSONObject user)
	{
		LabelUp.text = user.GetString("first_name")+"\n"+user.GetNumber("score");
		loadUserPicture(user, MeAvatar);
	}
	
	public void ShowBeatFriend(JSONObject friend)
	{
		// The localized template has its placeholders replaced in turn, the game name first, then
		// the friend's first name.
		string txt = ServiceLocator.Instance.Localization.Get("I have just beaten %firstname_friend% in %game_name%");
		txt = txt.Replace("%game_name%", NavigationConfig.Instance.GameName);
		Description.text = txt.Replace("%firstname_friend%", friend.GetString("first_name"));
		LabelDown.text = friend.GetString("first_name")+"\n"+friend.GetNumber("score");
		loadUserPicture(friend, FriendAvatar);
	}
		
	#endregion
}
