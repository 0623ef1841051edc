/*
 * Builds a fixed game scene in code, then lets a host drive it line by line. Build creates the
 * objects and wires their script fields, then runs one Engine.Step before the first Print. Run
 * turns a command into input, engine steps or a SendMessage, and always returns Print's output.
 * Print walks every visible root recursively and ends with the playing sound effects.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

/// <summary>
/// The game's scene, doing the engine's part: purplz followed by the camera, two enemies, a star,
/// the rating and point texts, and objects tagged pausable and slowable. Physics is not
/// simulated: the host sends the trigger and collision messages.
/// </summary>
public static class ArenaScene
{
	/// <summary>
	/// Root names that Print skips; HOTween.To, for one, creates a root named "HOTween" for each
	/// tween.
	/// </summary>
	private static readonly string[] hidden = { "engine", "Audioengine", "Prefabs", "HOTween" };

	public static void Build()
	{
		new GameObject("engine");
		// Prefabs is set inactive, so the paper object under it is inactive in the hierarchy and
		// serves only as the object handed to player.paper.
		GameObject prefabs = new GameObject("Prefabs");
		prefabs.SetActive(false);
		GameObject paper = new GameObject("paper");
		paper.AddComponent<PaperScript>();
		paper.transform.parent = prefabs.transform;

		GameObject purplz = new GameObject("purplz") { tag = "purplz" };
		PurplzScript player = purplz.AddComponent<PurplzScript>();
		player.purplz = purplz.AddComponent<SpriteRenderer>();
		child(purplz, "animator").AddComponent<Animator>();
		player.circles = child(purplz, "circles");
		// circles starts inactive; only PurplzScript can show it.
		player.circles.SetActive(false);
		player.paper = paper;
		purplz.AddComponent<CircleCollider2D>();

		Camera camera = new GameObject("camera").AddComponent<Camera>();
		// The camera sits at z -10, behind the z 0 scene, and SmoothCamera2D gets bounds of -2 to
		// 2 on x and -4 to 4 on y.
		camera.orthographicSize = 16;
		camera.transform.position = new Vector3(0, 0, -10);
		SmoothCamera2D follow = camera.gameObject.AddComponent<SmoothCamera2D>();
		follow.target = purplz.transform;
		follow.limitLeft = -2;
		follow.limitRight = 2;
		follow.limitBottom = -4;
		follow.limitTop = 4;

		// One array of 15 sprites, num0 to num14, is shared by both enemies.
		Sprite[] numbers = Enumerable.Range(0, 15).Select(i => new Sprite { name = "num" + i }).ToArray();
		foreach (string name in new[] { "enemy1", "enemy2" }) {
			GameObject enemy = new GameObject(name) { tag = "enemy" };
			PlayerScript script = enemy.AddComponent<PlayerScript>();
			script.sprite = child(enemy, "sprite").AddComponent<SpriteRenderer>();
			script.expression = child(enemy, "expression").AddComponent<SpriteRenderer>();
			script.expression.gameObject.AddComponent<Animator>();
			script.expression.gameObject.SetActive(false);
			script.num1 = child(enemy, "num1").AddComponent<SpriteRenderer>();
			script.num2 = child(enemy, "num2").AddComponent<SpriteRenderer>();
			script.num3 = child(enemy, "num3").AddComponent<SpriteRenderer>();
			script.spritesNum = numbers;
			enemy.AddComponent<AudioSource>();
			enemy.AddComponent<Rigidbody2D>();
			enemy.AddComponent<CircleCollider2D>();
			// Each enemy gets two circle colliders, the second with radius 4.
			enemy.AddComponent<CircleCollider2D>().radius = 4;
		}
		// Positions are set after the loop, through Find, because both enemies are built by the
		// same code.
		GameObject.Find("enemy1").transform.position = new Vector3(3, 2);
		GameObject.Find("enemy2").transform.position = new Vector3(-5, -8);

		GameObject star = new GameObject("star");
		star.transform.position = new Vector3(0, 6);
		StarScript starScript = star.AddComponent<StarScript>();
		starScript.star = star.AddComponent<SpriteRenderer>();
		starScript.star.color = new Color(1, 1, 1, 0.5f);
		starScript.circle = child(star, "circle").AddComponent<SpriteRenderer>();
		star.AddComponent<Animator>();
		star.AddComponent<CircleCollider2D>();
		child(star, "arrows");
		// The gauge outline and gauge start hidden.
		child(star, "jaugeContour").SetActive(false);
		child(star, "jauge").SetActive(false);

		GameObject rating = new GameObject("txtStar");
		TxtStarScript txtStar = rating.AddComponent<TxtStarScript>();
		rating.AddComponent<SpriteRenderer>();
		rating.AddComponent<UITweener>().enabled = false;
		rating.AddComponent<UITweener>().enabled = false;
		txtStar.good = new Sprite { name = "good" };
		txtStar.bad = new Sprite { name = "bad" };
		txtStar.miss = new Sprite { name = "miss" };
		txtStar.perfect = new Sprite { name = "perfect" };

		new GameObject("txtPoint").AddComponent<TxtPointScript>();
		foreach (string tag in new[] { "pausable", "slowable" }) {
			// Each object is named after its own tag and has a collider, so it can be the ARG of a
			// trigger or collision message.
			new GameObject(tag) { tag = tag }.AddComponent<CircleCollider2D>();
		}
		Engine.Step();
	}

	/// <summary>
	/// "down X Y" presses the pointer at a screen point, "up" releases it, "step N" runs N fixed
	/// frames, "send OBJECT METHOD [ARG]" is the engine's SendMessage; a trigger or collision
	/// message takes ARG as the other object.
	/// </summary>
	public static string Run(string line)
	{
		// Empty entries are dropped, so extra spaces don't shift the word indexes; an empty line
		// matches no case but still returns Print.
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (words.FirstOrDefault()) {
		case "down":
			// Invariant culture, so "2.5" parses the same in every locale.
			Input.Press(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture));
			break;
		case "up":
			Input.Release();
			break;
		case "step":
			// A count of zero or less runs no step.
			for (int i = int.Parse(words[1]); i > 0; i--) {
				Engine.Step();
			}
			break;
		case "send":
			object value = words.Length > 3 ? words[3] : null;
			// Any message starting with OnTrigger gets the named object's Collider2D, e.g. "send
			// star OnTriggerEnter2D purplz" passes purplz's CircleCollider2D; words[3] must then
			// exist.
			if (words[2].StartsWith("OnTrigger")) {
				value = GameObject.Find(words[3]).GetComponent<Collider2D>();
			} else if (words[2] == "OnCollisionEnter2D") {
				value = new Collision2D { collider = GameObject.Find(words[3]).GetComponent<Collider2D>() };
			}
			GameObject.Find(words[1]).SendMessage(words[2], value);
			break;
		}
		return Print();
	}

	/// <summary>
	/// Each object's position, rotation about z, scale and activity, then the effects playing.
	/// </summary>
	public static string Print()
	{
		StringBuilder text = new StringBuilder();
		foreach (GameObject root in Engine.Roots.Where(o => !hidden.Contains(o.name))) {
			print(text, root.transform, "");
		}
		// An empty channel list prints just "fx: ".
		text.AppendLine("fx: " + string.Join(", ", AudioEngine.Instance.fxChannel.Where(s => s.isPlaying).Select(s => s.name)));
		return text.ToString();
	}

	private static void print(StringBuilder text, Transform t, string indent)
	{
		Quaternion q = t.localRotation;
		SpriteRenderer sprite = t.GetComponent<SpriteRenderer>();
		// For a rotation about z only, q is (0, 0, sin(a/2), cos(a/2)), so twice atan2(q.z, q.w)
		// gives a; e.g. 90° gives q.z = q.w ≈ 0.707, atan2 = 45°, doubled 90. Position is world,
		// but scale is local. The sprite name appears only when the renderer and its sprite both
		// exist. " inactive" uses activeSelf, so a child under an inactive parent still prints as
		// active.
		text.AppendLine(string.Format(CultureInfo.InvariantCulture, "{0}{1} pos={2} rot={3:F1} scale={4}{5}{6}", indent, t.name, t.position,
			2 * Math.Atan2(q.z, q.w) * Mathf.Rad2Deg, t.localScale, sprite && sprite.sprite ? " sprite=" + sprite.sprite.name : "",
			t.gameObject.activeSelf ? "" : " inactive"));
		// Each level of depth adds two spaces.
		foreach (Transform child in t) {
			print(text, child, indent + "  ");
		}
	}

	/// <summary>
	/// Creates a bare object with no components under parent.
	/// </summary>
	private static GameObject child(GameObject parent, string name)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		return go;
	}
}
