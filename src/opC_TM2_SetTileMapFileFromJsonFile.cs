using UnityEngine;
[System.Serializable]
public class opC_TM2_SetTileMapFileFromJsonFile : MonoBehaviour{		
	//! Should we log this Component
	public bool DoLog;	
	//! Should we init on Awake
	public bool InitOnAwake;		
	//! Should we init on Start
	public bool InitOnStart;
	//! Should we auto Init after Init has been called
	public bool ExecuteOnInit;	
	//! Sets the tile map
	public TextAsset TileMapJson;	
	public opC_TM2_SetTileMapFileFromJsonFile()
	{
		DoLog = true;
		ExecuteOnInit = true;
	}
	//! Custom log for this Component
	public virtual void  Log ( string TheMessage  )
	{
		if( DoLog ) {
			Debug.Log("opC_TM2_SetTileMapFileFromJsonFile : " + TheMessage);
		}
	}
	public virtual void  Awake ()
	{	
		Log("Awake");
		if( InitOnAwake ) {
			Init();
		}
	}
	public virtual void  Start ()
	{	
		Log("Start");
		if( InitOnStart ) {
			Init();
		}
	}
	public virtual void  Init ()
	{	
		Log("Init");			
		if( ExecuteOnInit ) {
			Execute();
		}
	}
	public virtual void  Execute (){	
		Log("Execute");
		// Replaces the handler's whole level data. TileMapJson must be assigned. JsonUtility fills
		// CLASS_TM2_file by matching field names. This does not redraw.
		opC_TM2_Global.opC_TM2_TileMapHandlerScript.TileMapFile = JsonUtility.FromJson<CLASS_TM2_file>(TileMapJson.text);
	}
}
