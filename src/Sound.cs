/*
 * Serializable sound data: a named Sound holds clip variants, each with pitch and volume ranges,
 * and SoundFormat either holds a Sound directly or names one in the handler.
 */
using UnityEngine;

[System.Serializable]
public class SoundClip {
	public float Pitch = 1f;
	public float RandomPitchSubtract = 0f;
	public float Volume = 1f;
	public float RandomVolumeSubtract = 0f;
	public float TheDopplerLevel = 0f;
	public float ThePan = 0f;
	public AudioClip AudioClip;
}

[System.Serializable]
public class Sound {
	public string TheName;
	public SoundClip[] SoundClip;
	public Sound() {
	}
}

[System.Serializable]
public class SoundFormat {
	public bool UseSoundHandeler = true;
	public string TheName;
	public Sound Sound;
	public SoundFormat() {
	}
}
