/*
 * Shows the end-of-game score screen. Initialize swaps in the configured popup texture at its own
 * pixel size when one is set, and hooks the continue button, which returns to the start view.
 * ShowScore writes the score into the label. Remove unhooks the handler before destroying the
 * referenced objects.
 */
using UnityEngine;

public class EndView : Navigation.BasicView
{
	public static string ID = "EndView";
	
	public GameObject BtnContinue;
	public UITexture Purplz;
	public UILabel ScoreLabel;
	
	public override void Initialize()
	{
		if(NavigationConfig.Instance.PurplzScorePopup != null)
		{
			Purplz.mainTexture = NavigationConfig.Instance.PurplzScorePopup;
			Purplz.width = NavigationConfig.Instance.PurplzScorePopup.width;
			Purplz.height = NavigationConfig.Instance.PurplzScorePopup.height;	
		}
		UIEventListener.Get(BtnContinue).onClick += onClickContinue;
	}
	
	public override void Remove()
	{
		UIEventListener.Get(BtnContinue).onClick -= onClickContinue;
		Destroy(BtnContinue);
		Destroy(Purplz);
		Destroy(ScoreLabel);
	}
	#region CALLBACKS
	
	private void onClickContinue(GameObject go)
	{
		ChangeView(StartView.ID);	
	}
	#endregion	
	#region API
	
	public void ShowSplash()
	{
		ChangeView (SplashView.ID);	
	}
	
	public void ShowScore(int score)
	{
		ScoreLabel.text = score.ToString();
	}
	#endregion
}
