// The example host, doing Unity's part: it builds the menu scene, or with "arena" the game's
// scene, then reads lines from standard input and prints the scene after each.
// Options: --engine (the build has the engine scene), --accounts FILE (the accounts of the
// Facebook and leaderboard stand-ins), --lang LANGUAGE (the device language).
using System;
using System.IO;
using Boomlagoon.JSON;
using Facebook;
using UnityEngine;

int at = Array.IndexOf(args, "--accounts");
if (at >= 0) {
	JSONObject accounts = JSONObject.Parse(File.ReadAllText(args[at + 1]));
	FB.Init(accounts);
	LeaderboardServer.Load(accounts);
}
at = Array.IndexOf(args, "--lang");
if (at >= 0) {
	Application.systemLanguage = Enum.Parse<SystemLanguage>(args[at + 1]);
}
bool arena = Array.IndexOf(args, "arena") >= 0;
if (arena) {
	ArenaScene.Build();
} else {
	MenuScene.Build(Array.IndexOf(args, "--engine") >= 0);
}
Console.Write(arena ? ArenaScene.Print() : MenuScene.Print());
for (string line; (line = Console.ReadLine()) != null; ) {
	Console.Write(arena ? ArenaScene.Run(line.Trim()) : MenuScene.Run(line.Trim()));
}
