/*
 * Music and sound switches stored in PlayerPrefs, on by default. The first wake and every change
 * reapply both: music mutes its own AudioSource, and sound sets the global listener volume to 1 or
 * 0.
 */
using UnityEngine;

public class SoundManager : CustomUnitySingletonPersistent<SoundManager> {

	AudioSource music;

	public bool musicEnabled {
		get {
			return PlayerPrefs.GetInt("musicEnabled", 1) == 1;
		}
		set {
			PlayerPrefs.SetInt("musicEnabled", value ? 1 : 0);
			apply();
		}
	}

	public bool soundEnabled {
		get {
			return PlayerPrefs.GetInt("soundEnabled", 1) == 1;
		}
		set {
			PlayerPrefs.SetInt("soundEnabled", value ? 1 : 0);
			apply();
		}
	}

	protected override void CustomAwake() {
		music = gameObject.AddComponent<AudioSource>();
		apply();
	}

	void apply() {
		music.mute = !musicEnabled;
		AudioListener.volume = soundEnabled ? 1f : 0f;
	}
}
