using UnityEngine;

/// <summary>
/// The menu scene's configuration: textures, colours and texts that the views read.
/// </summary>
public class NavigationConfig : MonoBehaviour
{
	public static NavigationConfig Instance;

	public Texture2D PurplzScorePopup;
	public Texture2D FriendBeatenIcon;
	public Texture2D NotationIcon;
	public Texture2D BgSplashView;
	public Texture2D HeaderSplashView;

	public Color FacebookNormalColor;
	public Color FacebookHoverColor;
	public Color TitleColor;
	public Color PopupColor;
	public Color ParamsbuttonColor;
	public Color ParamsbuttonPressedColor;
	public Color ScoreColor;

	public string GameName;
	public string FacebookPage;
	public string TwitterPage;
	public string RatePage;

	void Awake()
	{
		Instance = this;
	}
}
