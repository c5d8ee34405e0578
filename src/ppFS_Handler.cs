/*
 * Tracks spin progress and stores it in PlayerPrefs as an invariant-culture string. The level is
 * Progress divided by LevelUpDistance, truncated. Awake registers the handler in ppFS_Global; Init
 * loads saved progress and instantiates the init prefabs of every level already reached. Execute,
 * run each frame, instantiates prefabs when the level changes. Update also quits on escape.
 */
using UnityEngine;

[System.Serializable]
public class CLASS_ppFS_H_InstantiateAtLvl {
	public int TheLvl;
	public GameObject[] InstantiateAtInit;
	public GameObject[] InstantiateAtLevelUp;
}

public class ppFS_Handler : MonoBehaviour {

	public bool DoLog = false;
	public bool InitOnAwake = true;
	public bool InitOnStart = false;
	public bool ExecuteOnInit = true;
	private bool IsInitiated = false;

	// Public Variables
	public float Progress;
	public bool ClearPlayerPrefsAtInit;

	/// <summary>
	/// Example: a Progress of 250 with a distance of 100 is level 2.
	/// </summary>
	public float LevelUpDistance = 100;
	/// <summary>
	/// Starting at -1 makes the first Execute, with no saved progress, see level 0 as a change;
	/// saved progress sets the level in GetPlayerPrefs, so no level-up runs then.
	/// </summary>
	public int TheLvl = -1;
	public CLASS_ppFS_H_InstantiateAtLvl[] InstantiateAtLevel;
	public GameObject InstantiateAtEachLevelUp;

	// Private Variables
	private string PlayerPrefsKey = "ppFS_Progress";

	public void Log(object TheMessage) {
		if (DoLog) Debug.Log("ppFS_Handler : " + TheMessage);
	}

	public void Awake() {
		Log("Awake");
		ppFS_Global.ppFS_HandlerScript = this;
		if (InitOnAwake) Init ();
	}
	
	public void Start () {
		Log("Start");
		
		if (InitOnStart)
			Init();
	}
	
	public void Init () {
		Log("Init");
		IsInitiated = true;
		if (ClearPlayerPrefsAtInit) ClearPlayerPrefs ();
		GetPlayerPrefs();
		
		
		// Entries at or below the current level all get their init prefabs.
		for (int i=0;i < InstantiateAtLevel.Length; i++) {
			if (InstantiateAtLevel[i].TheLvl <= TheLvl) {
				for (int i2=0;i2 < InstantiateAtLevel[i].InstantiateAtInit.Length; i2++) {
					MonoBehaviour.Instantiate(InstantiateAtLevel[i].InstantiateAtInit[i2]);
				}
			}
		}
		
		if (ExecuteOnInit) Execute ();
	}
	
	public void Update () {
		Execute ();
		
		if (Input.GetKey("escape"))
            Application.Quit();
	}
	
	public void Execute () {
		if (!IsInitiated) return;
		Log("Execute");
		
		int NewTheLvl = (int)(Progress/LevelUpDistance);
		if (NewTheLvl != TheLvl) {
			// The shared level-up prefab is made on every change, then the level-up prefabs of any
			// entry for exactly the new level.
			MonoBehaviour.Instantiate(InstantiateAtEachLevelUp);
			Log(NewTheLvl+" : "+TheLvl);
			TheLvl = NewTheLvl;
			
			for (int i=0;i < InstantiateAtLevel.Length; i++) {
				if (TheLvl == InstantiateAtLevel[i].TheLvl) {
					for (int i2=0;i2 < InstantiateAtLevel[i].InstantiateAtLevelUp.Length; i2++) {
						MonoBehaviour.Instantiate(InstantiateAtLevel[i].InstantiateAtLevelUp[i2]);
					}
				}
			}
		}
	}
	
	public void AddDragVelocity (float DragVelocity) {
		// Each call also writes the value to PlayerPrefs.
		Progress += Mathf.Abs(DragVelocity) * 0.001f;
		
		SetPlayerPrefsKey ();
	}
	
	public void ClearPlayerPrefs () {
		Log("ClearPlayerPrefs");
		PlayerPrefs.DeleteKey(PlayerPrefsKey);
	}
	
	public void GetPlayerPrefs () {
		Log("GetPlayerPrefs");
		if (PlayerPrefs.HasKey (PlayerPrefsKey)) {
			string data = PlayerPrefs.GetString(PlayerPrefsKey);
			// The invariant culture matches the format used by SetPlayerPrefsKey, so the decimal
			// point reads the same in any locale.
			Progress = float.Parse(data, System.Globalization.CultureInfo.InvariantCulture);
			
			TheLvl = (int)(Progress/LevelUpDistance);
			Log("Successfully GetPlayerPrefs");
		} else Log("No GetPlayerPrefs Found");
	}
	
	public void SetPlayerPrefsKey () {
		Log("SetPlayerPrefsKey");
		
		PlayerPrefs.SetString(PlayerPrefsKey, Progress.ToString(System.Globalization.CultureInfo.InvariantCulture));
		
		Log("Successfully SetPlayerPrefsKey");
	}
}
