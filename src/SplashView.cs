/*
 * Shows the title screen, with a play button leading to the start view and a parameters button
 * leading to settings. Initialize applies the configured background and header textures when
 * present, hooks the handlers and tints the parameters button. Remove unhooks the same four
 * handlers before destroying the references.
 */
using UnityEngine;

public class SplashView : Navigation.BasicView
{
	public static string ID = "SplashView";
	
	public UITexture Background;
	public UITexture Header;
	public GameObject BtnPlay;
	public GameObject BtnParameters;
	
	#region INTERNAL FUNCTIONS
	public override void Initialize()
	{
		if(NavigationConfig.Instance.BgSplashView != null)
		{
			Background.mainTexture = NavigationConfig.Instance.BgSplashView;
			// Only the width is forced to 1136; the height keeps its scene value, while the header
			// below takes its texture's native size.
			Background.width = 1136;
		}
		
		if(NavigationConfig.Instance.HeaderSplashView != null)
		{
			Header.mainTexture = NavigationConfig.Instance.HeaderSplashView;
			Header.width = NavigationConfig.Instance.HeaderSplashView.width;
			Header.height = NavigationConfig.Instance.HeaderSplashView.height;
		}
		
		UIEventListener.Get(BtnPlay).onClick += onClickPlay;
		UIEventListener.Get(BtnParameters).onClick += onClickParameters;
		// One handler serves hover and press, so hovering also shows the pressed color, and
		// leaving or releasing restores the normal one.
		UIEventListener.Get(BtnParameters).onHover += onPressParameters;
		UIEventListener.Get(BtnParameters).onPress += onPressParameters;

		BtnParameters.GetComponent<UISprite>().color = NavigationConfig.Instance.ParamsbuttonColor;
	}
	
	public override void Remove()
	{
		UIEventListener.Get(BtnPlay).onClick -= onClickPlay;
		UIEventListener.Get(BtnParameters).onClick -= onClickParameters;
		UIEventListener.Get(BtnParameters).onHover -= onPressParameters;
		UIEventListener.Get(BtnParameters).onPress -= onPressParameters;
		
		Destroy(Background);
		Destroy(Header);
		Destroy(BtnPlay);
		Destroy(BtnParameters);
	}
	#endregion
	#region CALLBACKS
	
	private void onClickPlay(GameObject go)
	{
		ChangeView(StartView.ID);	
	}
	
	private void onClickParameters(GameObject go)
	{
		ChangeView(ParametersView.ID);	
	}
	
	private void onPressParameters(GameObject go, bool state)
	{
		BtnParameters.GetComponent<UISprite>().color = (!state) ? NavigationConfig.Instance.ParamsbuttonColor : NavigationConfig.Instance.ParamsbuttonPressedColor;	
	}
	
	#endregion
}
