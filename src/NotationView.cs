/*
 * Shows the rating prompt. When a notation icon is configured, it replaces the texture of the
 * child named "Purplz" and resizes it to the icon's native size. The rate button dispatches
 * SHOW_RATE_VIEW, and ShowStart moves on to the start view.
 */
using UnityEngine;

public class NotationView : Navigation.BasicView
{	
	public static string ID = "NotationView";
	
	public GameObject BtnRate;
	
	public override void Initialize()
	{
		if(NavigationConfig.Instance.NotationIcon != null)
		{
			UITexture Purplz = transform.FindChild("Purplz").GetComponent<UITexture>();
			Purplz.mainTexture = NavigationConfig.Instance.NotationIcon;
			Purplz.width = NavigationConfig.Instance.NotationIcon.width;
			Purplz.height = NavigationConfig.Instance.NotationIcon.height;	
		}
		
		UIEventListener.Get(BtnRate).onClick += onRateClick;
	}
	
	public override void Remove()
	{
		UIEventListener.Get(BtnRate).onClick -= onRateClick;
		Destroy(BtnRate);
	}
	
	#region CALLBACKS
		
	private void onRateClick(GameObject go)
	{
		dispatcher.Dispatch(RateEvent.SHOW_RATE_VIEW);
	}
	
	#endregion
	#region API
	
	public void ShowStart()
	{
		ChangeView (StartView.ID);	
	}
	#endregion
}
