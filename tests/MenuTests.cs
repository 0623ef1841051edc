/*
 * Exercises the menu scene without accounts: navigation between splash, parameters, start, game,
 * end and rating views, button colour feedback and best-score keeping. It also covers the
 * engine-backed game path, the stored FX setting, page links and localisation. Each test rebuilds
 * the scene with Scene.Menu, drives it by button names and commands, and checks the open view,
 * labels, colours or captured console output.
 */
using Branono;
using Navigation;
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void SplashOpensStartOnPlayAndParametersOnParameters()
	{
		Scene.Menu();
		Assert.NotNull(Scene.Open<SplashView>());
		Scene.Run("BtnParameters");
		Assert.NotNull(Scene.Open<ParametersView>());
		Scene.Run("back", "BtnPlay");
		Assert.NotNull(Scene.Open<StartView>());
		Assert.Null(Scene.Open<SplashView>());
	}

	[Fact]
	public void TheParametersButtonTakesItsPressedColourOnHoverAndPressAndItsNormalOneOnRelease()
	{
		Scene.Menu();
		GameObject button = GameObject.Find("BtnParameters");
		// Hover sets the pressed colour, and a press release brings back the normal colour.
		button.SendMessage("OnHover", true);
		Assert.Equal(NavigationConfig.Instance.ParamsbuttonPressedColor, button.GetComponent<UISprite>().color);
		button.SendMessage("OnPress", false);
		Assert.Equal(NavigationConfig.Instance.ParamsbuttonColor, button.GetComponent<UISprite>().color);
	}

	[Fact]
	public void AFakeGameCountsTapsAndItsEndShowsTheScoreAndKeepsTheBest()
	{
		Scene.Menu();
		// The first BtnPlay goes from splash to start, and the next one starts the fake game.
		Scene.Run("BtnPlay");
		Assert.Equal("Set a new score", Scene.Open<StartView>().Title.text);
		Assert.Equal("0", Scene.Open<StartView>().BestScoreLabel.text);
		Scene.Run("BtnPlay", "BtnAdd", "BtnAdd", "BtnAdd");
		Assert.Equal("Score: 3", Scene.Open<FakeGameView>().Label.text);
		Scene.Run("BtnEnd");
		Assert.Equal("3", Scene.Open<EndView>().ScoreLabel.text);
		Scene.Run("BtnContinue");
		// After a first score the title asks to beat it. The best stays 3 after a later score of
		// 1, so a lower score does not replace it.
		Assert.Equal("Beat your Bestscore:", Scene.Open<StartView>().Title.text);
		Scene.Run("BtnPlay", "BtnAdd", "BtnEnd", "BtnContinue");
		Assert.Equal("3", Scene.Open<StartView>().BestScoreLabel.text);
	}

	[Fact]
	public void WithTheEngineScenePlayLoadsLevelOneAndEndGameTurnsTheCameraBackOn()
	{
		// With the engine enabled, play loads level 1 additively and hides the navigation camera
		// instead of opening the fake game. The "end 4" command closes the game with score 4 and
		// turns the camera back on.
		Scene.Menu(engine: true);
		Scene.Run("BtnPlay", "BtnPlay");
		Assert.Contains("LoadLevelAdditive: 1", Scene.Output.ToString());
		Assert.False(Main.NAV_CAM.gameObject.activeSelf);
		Assert.Null(Scene.Open<FakeGameView>());
		Scene.Run("end 4");
		Assert.True(Main.NAV_CAM.gameObject.activeSelf);
		Assert.Equal("4", Scene.Open<EndView>().ScoreLabel.text);
	}

	[Fact]
	public void AfterThreeGamesTheRatingPromptOpensAndOnceRatedNeverAgain()
	{
		// Three finished games open the rating prompt. After rating, three more games lead back to
		// start with no prompt.
		Scene.Menu();
		Scene.Run("BtnPlay");
		for (int i = 0; i < 3; i++) {
			Scene.Run("BtnPlay", "BtnEnd", "BtnContinue");
		}
		Assert.NotNull(Scene.Open<NotationView>());
		Scene.Run("BtnRate");
		Assert.Contains("OpenURL: https://store.example/rate", Scene.Output.ToString());
		for (int i = 0; i < 3; i++) {
			Scene.Run("BtnPlay", "BtnEnd", "BtnContinue");
		}
		Assert.NotNull(Scene.Open<StartView>());
	}

	[Fact]
	public void TheBackKeyLeavesEachScreenAsItsApiSays()
	{
		Scene.Menu();
		Scene.Run("BtnPlay", "back");
		Assert.NotNull(Scene.Open<SplashView>());
		Scene.Run("BtnParameters", "back");
		Assert.NotNull(Scene.Open<SplashView>());
		Scene.Run("BtnPlay", "BtnPlay", "BtnEnd", "back");
		Assert.NotNull(Scene.Open<SplashView>());
		// The game count carries over a return to splash within one scene: the earlier game plus
		// these two reach three and open the rating prompt.
		Scene.Run("BtnPlay", "BtnPlay", "BtnEnd", "BtnContinue", "BtnPlay", "BtnEnd", "BtnContinue");
		Assert.NotNull(Scene.Open<NotationView>());
		Scene.Run("back");
		Assert.NotNull(Scene.Open<StartView>());
	}

	[Fact]
	public void TheFXCheckboxShowsTheStoredValueAndMutesOrUnmutesEffects()
	{
		Scene.Menu();
		// A stored FX of 0 starts muted with the box unticked. Unticking the box again writes 0
		// back to the FX preference.
		Assert.True(AudioEngine.Instance.MuteSound);
		Scene.Run("BtnParameters");
		CheckBox fx = Scene.Open<ParametersView>().checkFX;
		Assert.False(fx.State);
		Scene.Run("checkFX");
		Assert.True(fx.State);
		Assert.False(AudioEngine.Instance.MuteSound);
		Scene.Run("checkFX");
		Assert.False(fx.State);
		Assert.True(AudioEngine.Instance.MuteSound);
		Assert.Equal(0, PlayerPrefs.GetFloat("FX"));
	}

	[Fact]
	public void AStoredFXOfOneLeavesEffectsOnAtStart()
	{
		Scene.Menu(fx: 1);
		Scene.Run("BtnParameters");
		Assert.False(AudioEngine.Instance.MuteSound);
		Assert.True(Scene.Open<ParametersView>().checkFX.State);
	}

	[Fact]
	public void ThePageButtonsOpenThePagesAndTrackTheirEvents()
	{
		Scene.Menu();
		// Each page button logs its tracking event just before it opens its link.
		Scene.Run("BtnParameters", "BtnFacebook", "BtnTwitter");
		string output = Scene.Output.ToString();
		Assert.Contains("Insights: event 40020\nOpenURL: https://facebook.example/page", output);
		Assert.Contains("Insights: event 40021\nOpenURL: https://twitter.example/page", output);
	}

	[Fact]
	public void TextsComeFromTheDeviceLanguageTableElseTheKeyIsTheText()
	{
		Scene.Menu();
		// A Localization created after the language is set uses that language's table. A key with
		// no entry comes back unchanged.
		Application.systemLanguage = SystemLanguage.French;
		ServiceLocator.Instance.Localization = new Localization();
		Scene.Run("BtnPlay");
		Assert.Equal("Établis un nouveau score", Scene.Open<StartView>().Title.text);
		Assert.Equal("Not translated", ServiceLocator.Instance.Localization.Get("Not translated"));
		Application.systemLanguage = SystemLanguage.English;
		Assert.Equal("Beat", new Localization().Get("Beat"));
	}

	[Fact]
	public void HexToColorReadsRedGreenAndBlue()
	{
		// Each hex pair becomes a channel over 255 with alpha 1: 9d gives 157, e0 gives 224 and c1
		// gives 193.
		Assert.Equal(new Color(157 / 255f, 224 / 255f, 193 / 255f, 1), ColorUtils.HexToColor("9de0c1"));
	}
}
