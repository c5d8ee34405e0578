using UnityEngine;

[System.Serializable]
public class OpSoundPlayer : MonoBehaviour {
	
	public float GlobalSoundEffectLevelMultiplyer = 1f;
	
	//called at start of scene
	public  virtual void  Start (){
		// Registered in Start, not Awake.
		OpSoundGlobalVariables.SoundPlayerScript = this;
	}
	
	//called to play sound
	public  virtual void  PlaySound ( Sound  TheSound  , Vector3  ThePosition  , float  PlayAtVolume  ){
		
		//break if not sound is availible
		if (TheSound.SoundClip.Length <= 0) {
			return;
		}
		
		//select a random sound from array of sounds if (soundclip.length > 1)
		int TheSoundNumber = Random.Range(0,  TheSound.SoundClip.Length);
		
		//get soundclip
		SoundClip TheSoundClip = TheSound.SoundClip[TheSoundNumber];
		
		//play the soundclip
		PlaySoundClip (TheSoundClip, ThePosition, PlayAtVolume);
	}
	
	//called to play sound
	public  virtual void  PlaySoundClip ( SoundClip  TheSoundClip  , Vector3  ThePosition  , float  PlayAtVolume  ){
		
			//add audiosource with soundclip to player and play
			GameObject TheAudioSource  = new GameObject("One Shot Audio");
			TheAudioSource.transform.position = ThePosition; 
			TheAudioSource.AddComponent(typeof(AudioSource));
			AudioSource TheAudioSourceComponent = TheAudioSource.GetComponent<AudioSource>();
			TheAudioSourceComponent.clip = TheSoundClip.AudioClip;
			TheAudioSourceComponent.dopplerLevel = TheSoundClip.TheDopplerLevel;
			TheAudioSourceComponent.spatialBlend = TheSoundClip.ThePan;
			// Volume 1, subtract 0.3, PlayAtVolume 1 and multiplier 0.5 give 0.35 to 0.5.
			TheAudioSourceComponent.volume = Random.Range(TheSoundClip.Volume - TheSoundClip.RandomVolumeSubtract, TheSoundClip.Volume) * PlayAtVolume * GlobalSoundEffectLevelMultiplyer;
			TheAudioSourceComponent.pitch = Random.Range(TheSoundClip.Pitch - TheSoundClip.RandomPitchSubtract, TheSoundClip.Pitch);
			TheAudioSourceComponent.Play();
			// Parented to the player so these objects go when it is destroyed.
			TheAudioSource.transform.parent = transform;

			// Lifetime is the clip length in seconds at the playback pitch.
			Destroy(TheAudioSource,  TheSoundClip.AudioClip.length / Mathf.Abs(TheAudioSourceComponent.pitch));
		
	}
}
