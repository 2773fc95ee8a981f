using UnityEngine;

/// <summary>
/// Plays the game's sound effects through its AudioSource; every screen reaches it as getInstance.
/// </summary>
public class AudioManager : MonoBehaviour {

	public static AudioManager getInstance;

	// One clip per SOUNDEFFECT, in the enum's order.
	public AudioClip[] soundEffects;

	private AudioSource mySource;

	void Awake () {
		getInstance = this;
		mySource = GetComponent<AudioSource> ();
	}

	public void PlayEffect (SOUNDEFFECT effect) {
		mySource.PlayOneShot (soundEffects [(int)effect]);
	}
}
