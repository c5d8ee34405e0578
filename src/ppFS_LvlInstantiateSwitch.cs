/*
 * Instantiates one of two prefab lists at the origin once, chosen by comparing the current level
 * with LvlLimit, then destroys its own object if DoDestroyGameObject is set.
 */
using UnityEngine;

public class ppFS_LvlInstantiateSwitch : MonoBehaviour {

	public bool DoLog = false;
	public bool InitOnAwake = true;
	public bool InitOnStart = false;
	public bool ExecuteOnInit = true;
	private bool IsInitiated = false;
	
	// Settings (Set in Inspector)
	public int LvlLimit = 50;
	public GameObject[] InstantiateIfBelow;
	public GameObject[] InstantiateIfEqualAndOver;
	public bool DoDestroyGameObject = true;

	public void Log(object TheMessage) {
		if (DoLog) Debug.Log("FS_1_Two_LoadLvlSwitch : " + TheMessage);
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
		
		GameObject[] InstantiateGameObjects = null;
		
		float TheLevelUpDistance = ppFS_Global.ppFS_HandlerScript.LevelUpDistance;
		float Lvl = ppFS_Global.ppFS_HandlerScript.Progress / TheLevelUpDistance;
		// Uses the fractional level: with a distance of 100, a progress of 4999 is 49.99 and takes
		// the below list, while 5000 is 50 and takes the equal-and-over list.
		if (LvlLimit > Lvl ) InstantiateGameObjects = InstantiateIfBelow;
		else InstantiateGameObjects = InstantiateIfEqualAndOver;
		
		GameObject TheClone = null;
		for (int i=0;i < InstantiateGameObjects.Length; i++) {
			// Each clone is placed at the origin with no rotation.
			TheClone = Instantiate(InstantiateGameObjects[i] ,Vector3.zero, Quaternion.identity);
		}
		
		if (DoDestroyGameObject) Destroy(gameObject);
	}

}
