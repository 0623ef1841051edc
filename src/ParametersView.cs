/*
 * Settings screen. Initialize tints the title, reads the effects checkbox from the "FX" preference
 * and leaves the account checkbox off until ChangeAUIDState reports a non-empty id. The
 * parameterless public methods either track an analytics event and open the configured social
 * page, or dispatch mute and login or logout events.
 */
using UnityEngine;

public class ParametersView : Navigation.BasicView
{
	public static string ID = "ParametersView";
	
	public Navigation.CheckBox checkFX;
	public Navigation.CheckBox checkAUID;
	
	
	public override void Initialize()
	{
		UILabel Title = transform.Find("Title").GetComponent<UILabel>();
		Title.color = NavigationConfig.Instance.TitleColor;
		
		// Only a stored value of exactly 1 counts as on; a missing key reads as 0 and leaves the
		// box unchecked.
		checkFX.State = PlayerPrefs.GetFloat("FX")==1 ? true : false;
		checkAUID.State = false;
	}
	
	public override void Remove()
	{
		Destroy(checkFX);
		Destroy(checkAUID);
	}
		
	public void ChangeAUIDState (string fbuid)
	{
		checkAUID.State = fbuid == string.Empty ? false : true;
	}

	#region CALLBACKS
	
	public void OpenFacebookPage()
	{		
		Branono.ServiceLocator.Instance.Insights.TrackEvent(40020, null, -1);
		Application.OpenURL(NavigationConfig.Instance.FacebookPage);
	}
	
	public void OpenTwitterPage()
	{
		Branono.ServiceLocator.Instance.Insights.TrackEvent(40021, null, -1);
		Application.OpenURL(NavigationConfig.Instance.TwitterPage);
	}

	public void ChangeFXState()
	{
		dispatcher.Dispatch(ParametersEvent.MUTE);
	}
	
	public void ChangeAcountState()
	{
		// Checked dispatches LOGIN and unchecked dispatches LOGOUT, based on the checkbox's
		// current State.
		dispatcher.Dispatch(checkAUID.State ? FBEvent.LOGIN : FBEvent.LOGOUT);
	}
	#endregion
	#region API
	
	public void ShowSplash ()
	{
		ChangeView(SplashView.ID);
	}

	#endregion
}
