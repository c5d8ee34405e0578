/*
 * Each frame, computes the level from the shared handler's progress and writes it as "LVL : n"
 * into the Text on this object.
 */
using UnityEngine;
using UnityEngine.UI;

public class ppFS_LevelHUD : MonoBehaviour {

	public bool DoLog = false;
	public bool InitOnAwake = true;
	public bool InitOnStart = false;
	public bool ExecuteOnInit = true;
	private bool IsInitiated = false;

	// Private Variables
	private int DisplayLevel = -1;

	public void Log(object TheMessage) {
		if (DoLog) Debug.Log("ScriptName : " + TheMessage);
	}

	public void Awake() {
		Log("Awake");
		if (InitOnAwake) Init ();
	}
	
	public void Start () {
		Log("Start");
		if (InitOnStart) Init ();
	}

	public void Init () {
		Log("Init");
		IsInitiated = true;
		if (ExecuteOnInit) Execute ();
	}

	public void Update () {
		Execute ();
	}

	public void Execute () {
		if (!IsInitiated) return;
		Log("Execute");
		
		float TheLevelUpDistance = ppFS_Global.ppFS_HandlerScript.LevelUpDistance;
		float Lvl = ppFS_Global.ppFS_HandlerScript.Progress / TheLevelUpDistance;
		// The fractional level is compared with the stored whole level, so the text is set again
		// whenever progress is not an exact multiple of LevelUpDistance.
		if (Lvl != DisplayLevel) {
			// Truncates, so 2.7 shows as 2.
			DisplayLevel = (int)Lvl ;
			
			Text TheText = GetComponent(typeof(Text)) as Text;
			TheText.text = "LVL : " + DisplayLevel;
		}
	}

}
