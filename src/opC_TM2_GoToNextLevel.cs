using UnityEngine;

[System.Serializable]
public class opC_TM2_GoToNextLevel : MonoBehaviour {
	public bool DoLog = false;
	/// <summary>
	/// Init runs in Awake by default, so the level advances as soon as this object wakes.
	/// </summary>
	public bool InitOnAwake = true;
	public bool InitOnStart = false;
	public bool ExecuteOnInit = true;
	private bool IsInitiated = false;
	
	//Log function for displaying debug logs
	public virtual void Log(string TheMessage) {
		if (DoLog == true) {
			Debug.Log("ScriptName : " + TheMessage);
		}
	}

	//called at initialization of scene
	public virtual void Awake() {
		Log("Awake");
		
		if (InitOnAwake == true) {
			Init();
		}
	}

	//called at start of scene
	public virtual void Start() {
		Log("Start");
		
		if (InitOnStart == true) {
			Init();
		}
	}

	//initializes script variables
	public virtual void Init() {
		Log("Init");
		IsInitiated = true;

		//execute
		if (ExecuteOnInit == true) {
			Execute();
		}
	}
	
	//contains fuctionality of script
	public virtual void Execute() {
		if (IsInitiated == false) {
			return;
		}
		
		Log ("Execute");
		
		// The tile map handler must already be registered when this runs.
		opC_TM2_Global.opC_TM2_TileMapHandlerScript.NextLevel();
				
	}

	//contains functionality if script is triggered by a scene
}
