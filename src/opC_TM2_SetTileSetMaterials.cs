using UnityEngine;
[System.Serializable]
public class opC_TM2_SetTileSetMaterials : MonoBehaviour{		
	//! Should we log this Component
	public bool DoLog;	
	//! Should we init on Awake
	public bool InitOnAwake;		
	//! Should we init on Start
	public bool InitOnStart;
	//! Should we auto Init after Init has been called
	public bool ExecuteOnInit;		
	//! The array of default materials to use for each tileset. There is a tileset for each element. E.g. [0] = First tileset, [1] = second tileset, ... [10] = eleventh tileset
	public Material[] TileSetDefaultMaterialArray;
	public opC_TM2_SetTileSetMaterials()
	{
		DoLog = true;
		ExecuteOnInit = true;
	}
	//! Custom log for this Component
	public virtual void  Log ( string TheMessage  )
	{
		if( DoLog ) {
			Debug.Log("opC_TM2_SetTileSetMaterials : " + TheMessage);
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
		// The handler keeps a reference to this same array, so later edits to its elements show up
		// there. Order must match tileSets in the JSON, because DrawLevel indexes it by global
		// tile set index.
		opC_TM2_Global.opC_TM2_TileMapHandlerScript.TileSetDefaultMaterialArray = TileSetDefaultMaterialArray;
	}
}
