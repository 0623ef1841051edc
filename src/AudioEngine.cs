/*
 * Lazily created singleton that plays sound effects and one music track through Unity
 * AudioSources, caching each clip it loads from Resources under its path. Each effect gets its own
 * new GameObject and AudioSource, tracked in fxChannel, while music reuses the single source made
 * in initialize. initialize also attaches an AudioUpdate component whose per-frame call to update
 * removes and destroys effect sources that are no longer playing, so finished or stopped effects
 * are cleaned up on the next frame.
 */
using UnityEngine;
using System.Collections.Generic;

public class AudioEngine {	
	// singelton
	private static AudioEngine instance;

	// sounds
	public Dictionary<string, AudioClip> sounds;
    public List<AudioClip> musicChannel;
    public List<AudioClip> soundsChannel;
	
	// instance vars
    GameObject go;

	public AudioSource music;
	public AudioSource fx;
	
	/// <summary>
	/// Holds each effect source made by PlaySound until update or stopAllSounds removes it;
	/// MuteSound, GetSound and StopSound all scan this list.
	/// </summary>
	public List<AudioSource> fxChannel;
	private bool muteSound = false;

	public AudioClip currentMusic;

	/// <summary>
	/// First access builds the dictionary, lists and music source in initialize, which every other
	/// member needs, so go through Instance rather than new.
	/// </summary>
	public static AudioEngine Instance {
		get {
			if (instance == null) {
				instance = new AudioEngine();
				instance.initialize();
			}
			return instance;
		}
	}

	/// <summary>
	/// Any channel value other than "fx" is sent to the music source.
	/// </summary>
	public void Play(string path, bool loop = false, string channel = "fx") {
		if (channel == "fx") {
			PlaySound(path, loop);
		} else {
			PlayMusic(path, loop);
		}
	}
	
	public void PlaySound (string path, bool loop = false, float volume = 1, Transform transform = null) {
		GameObject go = new GameObject();
		go.name = path;
		go.transform.parent = GameObject.Find("engine").transform;
		GameObject.DontDestroyOnLoad(go);

		if ( transform ) {
			go.transform.position = transform.position;
		}

		AudioSource source = go.AddComponent<AudioSource>();
		fxChannel.Add(source);

		// A failed load stores null under the path, so later calls reuse that entry without
		// loading again.
		if (!sounds.ContainsKey(path)) {
			sounds.Add(path, Resources.Load(path) as AudioClip);
		}

		AudioClip sound = sounds[path];
        // A positional sound keeps its default volume and fades linearly between 1 and 20 units
        // away; only non-positional sounds use the volume argument.
        if (transform) {
            source.rolloffMode = AudioRolloffMode.Linear;
            source.maxDistance = 20;
            source.minDistance = 1;
        } else {
            source.volume = volume;
        } 
		source.clip = sound;
		source.loop = loop;
		source.mute = muteSound;

		source.Play();
	}
	
	public void PlayMusic (string path, bool loop = true) {
		if (!sounds.ContainsKey(path)) {
			sounds.Add(path, Resources.Load(path) as AudioClip);
			musicChannel.Add(sounds[path]);
		}
		AudioClip sound = sounds[path];
		
		// Asking for the clip that is already playing leaves it running instead of restarting it.
		if (music.clip == sound && music.isPlaying) {
			return;
		}

        music.clip = sound;
        music.loop = loop;
        music.Play();
	}

	public bool MuteSound {
		get {
			return muteSound;
		} set {
			muteSound = value;
			for (int i = fxChannel.Count-1; i >= 0; --i) {
				fxChannel[i].mute = muteSound;
			}
		}
	}

	public bool GetSound (string path) {
		if (!sounds.ContainsKey(path)) {
			return false;
		}

		AudioClip sound = sounds[path];
		
		for (int i = fxChannel.Count-1; i >= 0; --i) {
			if (fxChannel[i].clip == sound) {
				return true;
			}
		}
		return false;
	}

	private void initialize() {
		sounds = new Dictionary<string, AudioClip>();
		soundsChannel = new List<AudioClip>();
		musicChannel = new List<AudioClip>();

		// init a gameobject for sounds and 
		go = new GameObject("Audioengine");
        music = go.AddComponent<AudioSource>();
        music.playOnAwake = false;
		
		// make permament
        if (fx) {
            GameObject.DontDestroyOnLoad(fx);
        }
		GameObject.DontDestroyOnLoad(music);
        GameObject.DontDestroyOnLoad(go);
        fxChannel = new List<AudioSource>();

		// add the af updater//
		go.AddComponent<AudioUpdate>();
	}

	/// <summary>
	/// Stops every source, destroys its object and empties the list.
	/// </summary>
	public void stopAllSounds () {
		for (int i = fxChannel.Count-1; i >= 0; --i) {
			fxChannel[i].Stop();
			GameObject.Destroy(fxChannel[i].gameObject);
			fxChannel[i] = null;
		}
		fxChannel.Clear();
	}

	/// <summary>
	/// Only stops matching sources; update then removes and destroys them on its next pass because
	/// they are no longer playing.
	/// </summary>
	public void StopSound (string path) {

		if ( !sounds.ContainsKey(path) ) {
			return;
		}

		AudioClip sound = sounds[path];

		for (int i = fxChannel.Count-1; i >=0; --i) {
			if (fxChannel[i].clip == sound) {
				fxChannel[i].Stop();
			}
		}
	}

	public void update() {
		// Walks backward because Remove shifts later items down, so the entries not yet visited
		// keep their indices.
		for (int i = fxChannel.Count-1; i >=0; --i) {
			if (fxChannel[i] != null) {
				if (!fxChannel[i].isPlaying) {
					AudioSource src = fxChannel[i];
					fxChannel.Remove(src);
					GameObject.Destroy(src.gameObject);
					GameObject.Destroy(src);

				}
			}
		}
	}
}
