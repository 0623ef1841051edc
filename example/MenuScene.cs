using System;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using Navigation;

/// <summary>
/// The menu scene as Unity would load it: Main with its camera, the configuration, and one prefab
/// per view with the children that its fields and lookups need. Run taps an object by name.
/// </summary>
public static class MenuScene
{
	private static GameObject prefabs;

	public static void Build(bool engine)
	{
		Application.levelCount = engine ? 2 : 1;
		NavigationConfig config = new GameObject("NavigationConfig").AddComponent<NavigationConfig>();
		config.PurplzScorePopup = new Texture2D(256, 256);
		config.FriendBeatenIcon = new Texture2D(128, 128);
		config.NotationIcon = new Texture2D(256, 256);
		config.BgSplashView = new Texture2D(1136, 640);
		config.HeaderSplashView = new Texture2D(512, 128);
		config.FacebookNormalColor = ColorUtils.HexToColor("3b5998");
		config.FacebookHoverColor = ColorUtils.HexToColor("8b9dc3");
		config.TitleColor = ColorUtils.HexToColor("5b2c83");
		config.PopupColor = ColorUtils.HexToColor("ffffff");
		config.ParamsbuttonColor = ColorUtils.HexToColor("00c4ce");
		config.ParamsbuttonPressedColor = ColorUtils.HexToColor("85f3f9");
		config.ScoreColor = ColorUtils.HexToColor("f5a623");
		config.GameName = "this game";
		config.FacebookPage = "https://facebook.example/page";
		config.TwitterPage = "https://twitter.example/page";
		config.RatePage = "https://store.example/rate";

		prefabs = new GameObject("Prefabs");
		prefabs.SetActive(false);
		Main main = new GameObject("Main").AddComponent<Main>();
		main.NavCam = new GameObject("NavCamera").AddComponent<Camera>();
		main.Views = new[] { typeof(SplashView), typeof(StartView), typeof(GameView), typeof(FakeGameView), typeof(EndView),
			typeof(FriendBeatenView), typeof(NotationView), typeof(ParametersView), typeof(RankingView), typeof(FacebookConnectView) }.Select(prefab).ToArray();

		Child(main.Views[5], "Icon", typeof(UITexture));
		Child(main.Views[6], "Purplz", typeof(UITexture));
		ParametersView parameters = main.Views[7].GetComponent<ParametersView>();
		Child(parameters.gameObject, "Title", typeof(UILabel));
		wire(parameters.checkFX, parameters, "ChangeFXState");
		wire(parameters.checkAUID, parameters, "ChangeAcountState");
		wire(Child(parameters.gameObject, "BtnFacebook", typeof(UIButtonMessage)), parameters, "OpenFacebookPage");
		wire(Child(parameters.gameObject, "BtnTwitter", typeof(UIButtonMessage)), parameters, "OpenTwitterPage");
		RankingView ranking = main.Views[8].GetComponent<RankingView>();
		Child(ranking.BtnGlobal, "Label", typeof(UILabel));
		Child(ranking.BtnFriends, "Label", typeof(UILabel));
		for (int i = 0; i < 20; i++) {
			fill(Child(ranking.Container, "RankingItem" + i, typeof(RankingItem)));
		}
		Engine.Step();
	}

	/// <summary>
	/// A line names an object to tap (NGUI's OnPress(true), OnPress(false), OnClick); "back"
	/// presses the back key; "end N" ends the engine's game with N. Then one frame runs.
	/// </summary>
	public static string Run(string line)
	{
		GameObject tapped = GameObject.Find(line);
		if (line == "back") {
			Input.PressKey(KeyCode.Escape);
		} else if (line.StartsWith("end ")) {
			Engine.Roots.Select(o => o.GetComponent<GameView>()).First(v => v).EndGame(int.Parse(line.Substring(4)));
		} else if (tapped) {
			tapped.SendMessage("OnPress", true);
			tapped.SendMessage("OnPress", false);
			tapped.SendMessage("OnClick");
		} else if (line != "") {
			Console.WriteLine("nothing named " + line);
		}
		Engine.Step();
		return Print();
	}

	/// <summary>
	/// The open views, each with the text of its labels and the state of its checkboxes.
	/// </summary>
	public static string Print()
	{
		StringBuilder text = new StringBuilder();
		foreach (BasicView view in Engine.Roots.Select(o => o.GetComponent<BasicView>()).Where(v => v && v.gameObject.activeInHierarchy)) {
			text.AppendLine("[" + view.name + "]");
			foreach (UILabel label in view.gameObject.GetComponentsInChildren<UILabel>()) {
				text.AppendLine("  " + label.name + ": " + label.text.Replace("\n", " "));
			}
			foreach (CheckBox box in view.gameObject.GetComponentsInChildren<CheckBox>()) {
				text.AppendLine("  " + box.name + ": " + (box.State ? "on" : "off"));
			}
		}
		text.AppendLine("sound effects: " + (AudioEngine.Instance.MuteSound ? "muted" : "on"));
		return text.ToString();
	}

	private static GameObject prefab(Type type)
	{
		GameObject root = new GameObject((string)type.GetField("ID")?.GetValue(null) ?? type.Name);
		root.transform.parent = prefabs.transform;
		fill(root.AddComponent(type));
		return root;
	}

	/// <summary>
	/// A child for each public field of the component: a button (a UISprite) for a GameObject,
	/// else the field's component.
	/// </summary>
	private static void fill(Component component)
	{
		foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly)) {
			if (field.FieldType == typeof(GameObject)) {
				field.SetValue(component, Child(component.gameObject, field.Name, typeof(UISprite)).gameObject);
			} else if (typeof(Component).IsAssignableFrom(field.FieldType)) {
				field.SetValue(component, Child(component.gameObject, field.Name, field.FieldType));
			}
		}
	}

	private static void wire(Component sender, MonoBehaviour receiver, string function)
	{
		if (sender is CheckBox box) {
			box.eventReceiver = receiver;
			box.functionName = function;
		} else {
			((UIButtonMessage)sender).target = receiver.gameObject;
			((UIButtonMessage)sender).functionName = function;
		}
	}

	public static Component Child(GameObject parent, string name, Type type)
	{
		GameObject child = new GameObject(name);
		child.transform.parent = parent.transform;
		return child.AddComponent(type);
	}
}
