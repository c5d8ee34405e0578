using UnityEngine;

[System.Serializable]
//holds global variables for the sound scripts
public class OpSoundGlobalVariables : MonoBehaviour {
	public static OpSoundHandler SoundHandlerScript = null;
	/// <summary>
	/// Set in OpSoundPlayer.Start, so it is null for anything playing during Awake.
	/// </summary>
	public static OpSoundPlayer SoundPlayerScript = null;
	
	//contains functionality if script is triggered by a scene
}
