using UnityEngine;
[System.Serializable]
public class opC_TM2_SetTileSetPrefabs : MonoBehaviour{		
	//! Should we log this Component
	public bool DoLog;	
	//! Should we init on Awake
	public bool InitOnAwake;		
	//! Should we init on Start
	public bool InitOnStart;
	//! Should we auto Init after Init has been called
	public bool ExecuteOnInit;		
	//! Array of prefabs for each tile in each tile set. Prefabs are created with this array: What tile set the tile is in & what tile index it has
	public CLASS_TileSetPrefabReference[] TileSetPrefabs;
	public opC_TM2_SetTileSetPrefabs()
	{
		DoLog = true;
		ExecuteOnInit = true;
	}
	//! Custom log for this Component
	public virtual void  Log ( string TheMessage  )
	{
		if( DoLog ) {
			Debug.Log("opC_TM2_SetTileSetPrefabs : " + TheMessage);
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
		// The handler shares this same array. Entries are matched to tile sets by name, not by
		// identifier. Takes effect on the next draw.
		opC_TM2_Global.opC_TM2_TileMapHandlerScript.TileSetPrefabs = TileSetPrefabs;
	}
}
