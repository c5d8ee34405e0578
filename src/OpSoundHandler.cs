/*
 * Registers itself in Awake as the global, name-searchable sound list.
 */
using UnityEngine;

[System.Serializable]
public class OpSoundHandler : MonoBehaviour {
	public Sound[] Sounds;
	void Awake() {
		OpSoundGlobalVariables.SoundHandlerScript = this;
	}
}
