/*
 * Calls the shared progress handler's Init once this component runs, then destroys its own object
 * if DoDestroyGameObject is set. The handler reference in ppFS_Global must already be set when
 * Execute runs.
 */
using UnityEngine;

public class ppFS_InitHandler : MonoBehaviour {

	public bool DoLog = false;
	public bool InitOnAwake = true;
	public bool InitOnStart = false;
	public bool ExecuteOnInit = true;
	private bool IsInitiated = false;
	
	// Settings (Set in Inspector)
	public bool DoDestroyGameObject = true;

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

	public void Execute () {
		if (!IsInitiated) return;
		Log("Execute");
		ppFS_Global.ppFS_HandlerScript.Init();
		
		if (DoDestroyGameObject) Destroy(gameObject);
	}

}
