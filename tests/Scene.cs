/*
 * Gives each test a fresh run: reset clears the engine, audio, Facebook setup, language and
 * console capture. Menu or Arena then builds one scene and records which one, so Run sends each
 * command line to the right builder. Because all of this is static shared state, parallel test
 * runs are disabled.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Boomlagoon.JSON;
using Branono;
using Facebook;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Resets the engine and the stand-ins, then builds and runs a scene of the example.
/// </summary>
static class Scene
{
	public static StringWriter Output;
	private static bool arena;

	private static void reset()
	{
		Engine.Reset();
		// Reflection clears AudioEngine's private static instance so that audio state from an
		// earlier test is not reused.
		typeof(AudioEngine).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		FB.Init(null);
		Application.systemLanguage = SystemLanguage.English;
		ServiceLocator.Instance.Localization = new Localization();
		Output = new StringWriter();
		Console.SetOut(Output);
	}

	public static void Menu(bool engine = false, bool accounts = false, float fx = 0)
	{
		reset();
		PlayerPrefs.SetFloat("FX", fx);
		if (accounts) {
			JSONObject file = JSONObject.Parse(File.ReadAllText("accounts.json"));
			FB.Init(file);
			LeaderboardServer.Load(file);
		}
		MenuScene.Build(engine);
		arena = false;
	}

	public static void Arena()
	{
		reset();
		ArenaScene.Build();
		arena = true;
	}

	public static void Run(params string[] lines)
	{
		foreach (string line in lines) {
			if (arena) {
				ArenaScene.Run(line);
			} else {
				MenuScene.Run(line);
			}
		}
	}

	public static T Open<T>() where T : Component
	{
		// FirstOrDefault(v => v) uses Unity's object truth test to skip roots without T. The
		// result is null when no root has one.
		return Engine.Roots.Select(o => o.GetComponent<T>()).FirstOrDefault(v => v);
	}

	public static T Get<T>(string name)
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	public static string[] Playing()
	{
		return AudioEngine.Instance.fxChannel.Where(s => s.isPlaying).Select(s => s.name).ToArray();
	}
}
