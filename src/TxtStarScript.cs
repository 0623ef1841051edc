/*
 * Shows a rating sprite with its sound and replays every attached tween; changeState chooses which
 * rating the next playAnim shows.
 */
using UnityEngine;
using System.Collections.Generic;

public class TxtStarScript : MonoBehaviour {

	public Sprite good;
	public Sprite bad;
	public Sprite miss;
	public Sprite perfect;
	private SpriteRenderer sprite;
	private string state;
	private UITweener[] tweens;

	private static Dictionary<string, int> dd;

	// Use this for initialization
	void Start () {
		// sprite and tweens are cached here, so playAnim needs Start to have run first.
		sprite = GetComponent<SpriteRenderer> ();
		tweens = GetComponents<UITweener> ();
	}

	public void playAnim() {
		for(int i = 0; i < tweens.Length; ++i) {
			tweens[i].enabled = true;
			tweens[i].ResetToBeginning();
			tweens[i].PlayForward();
		}
		// An unknown or unset state still replays the tweens but keeps the current sprite and
		// plays no sound.
		switch (state) {
		case "good":
			sprite.sprite = good;
			AudioEngine.Instance.PlaySound(Sounds.GOOD, false, 0.8f);
			break;
		case "bad":
			sprite.sprite = bad;
			AudioEngine.Instance.PlaySound(Sounds.BAD, false, 0.8f);
			break;
		case "perfect":
			sprite.sprite = perfect;
			AudioEngine.Instance.PlaySound(Sounds.PERFECT, false, 0.8f);
			break;
		case "miss":
			sprite.sprite = miss;
			// Miss plays at full volume, while the other ratings play at 0.8.
			AudioEngine.Instance.PlaySound(Sounds.MISS, false, 1.0f);
			break;
		}
	}

	public void changeState(string str) {
		state = str;
	}
}
