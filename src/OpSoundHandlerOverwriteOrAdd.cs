/*
 * Merges its own Sounds into the global handler's list in Awake. A sound whose name matches
 * existing entries replaces each of them, and every sound with no match is appended after the
 * existing ones. The handler must already have registered itself in opC-free
 * OpSoundGlobalVariables before this Awake runs.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class OpSoundHandlerOverwriteOrAdd : MonoBehaviour {

	public Sound[] Sounds;

	public void Awake() {
	
		int i, j;
		
		// Marks each of this component's sounds that replaced at least one entry; the unmarked
		// ones are the ones appended below.
		bool[] SoundAdded = new bool[Sounds.Length];
		
		OpSoundHandler TheSoundHandler = OpSoundGlobalVariables.SoundHandlerScript;
		
		//overwrite existing
		for(i = 0; i < TheSoundHandler.Sounds.Length; i++) {
			for(j = 0; j < Sounds.Length; j++) {
				if(TheSoundHandler.Sounds[i].TheName == Sounds[j].TheName) {
					TheSoundHandler.Sounds[i] = Sounds[j];
					SoundAdded[j] = true;
				}
			}
		}
		
		//check for unadded
		List<int> NotAddedIndexes = new List<int>();
		
		for(i = 0; i < SoundAdded.Length; i++) {
			if(SoundAdded[i] == false) {
				NotAddedIndexes.Add(i);
			}
		}
		
		//create new Array
		Sound[] NewSounds = new Sound[TheSoundHandler.Sounds.Length + NotAddedIndexes.Count];
		
		for(i = 0; i < TheSoundHandler.Sounds.Length; i++) {
			NewSounds[i] = TheSoundHandler.Sounds[i];
		}
		
		for(i = 0; i < NotAddedIndexes.Count; i++) {
			NewSounds[TheSoundHandler.Sounds.Length + i] = Sounds[NotAddedIndexes[i]];
		}
	
		//save
		TheSoundHandler.Sounds = NewSounds;
	}
}
