using UnityEngine;

[System.Serializable]
public class opC_Sel_Handler : MonoBehaviour {
	public bool DoLog = false;
	public bool InitOnAwake = true;
	public bool InitOnStart = false;
	public bool ExecuteOnInit = true;
	private bool IsInitiated = false;
	
	public GameObject TheSelector;//operator selects this prefab
	
	//Log function for displaying debug logs
	public virtual void Log(object TheMessage) {
		if (DoLog == true) {
			Debug.Log("ScriptName : " + TheMessage);
		}
	}

	//called at initialization of scene
	public virtual void Awake() {
		Log("Awake");
		
		// Registered in Awake before Init so other scripts can reach it from their Start.
		opC_Sel_Global.opC_Sel_HandlerScript = this;
		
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
		// Execute only logs.
		if (IsInitiated == false) {
			return;
		}

		Log("Execute");
	}
	
	//enables the attached gameobject selector
	public virtual void EnableSelector() {
		// TheSelector must be assigned in the inspector.
		TheSelector.SetActive(true);
	}
	
	//disables the attached gameobject selector
	public virtual void DisableSelector() {
		TheSelector.SetActive(false);
	}
}
