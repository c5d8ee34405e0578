using UnityEngine;

[System.Serializable]
public class opC_Sel_Global : MonoBehaviour {
	
	/// <summary>
	/// Set by opC_Sel_Handler.Awake; null before that, and the last handler to wake replaces it.
	/// </summary>
	public static opC_Sel_Handler opC_Sel_HandlerScript = null;
	
	//contains functionality if script is triggered by a scene
}
