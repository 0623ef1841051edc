/*
 * Gives AudioEngine a per-frame hook: each Update calls its update to clean up finished effect
 * sources.
 */
using UnityEngine;

public class AudioUpdate : MonoBehaviour {
	public void Update() {
		AudioEngine.Instance.update();
	}
}
