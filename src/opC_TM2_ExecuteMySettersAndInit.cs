/*
 * Calls Init on each setter component found on this same GameObject, then on the tile map handler
 * that draws the level from what the setters stored. The order is fixed: tile map JSON file,
 * variables, level index, tileset materials, tileset prefabs, then the handler. A setter pushes
 * its value into the handler only when its own ExecuteOnInit is set. With the constructor
 * defaults, neither Awake nor Start calls Init, so something else must call it unless InitOnAwake
 * or InitOnStart is set in the inspector.
 */
using UnityEngine;
[System.Serializable]
public class opC_TM2_ExecuteMySettersAndInit : MonoBehaviour{		
	//! Should we log this Component
	public bool DoLog;	
	//! Should we init on Awake
	public bool InitOnAwake;		
	//! Should we init on Start
	public bool InitOnStart;
	//! Should we auto Init after Init has been called
	public bool ExecuteOnInit;
	public opC_TM2_ExecuteMySettersAndInit()
	{
		DoLog = true;
		ExecuteOnInit = true;
	}
	//! Custom log for this Component
	public virtual void  Log ( string TheMessage  )
	{
		if( DoLog ) {
			Debug.Log("opC_TM2_ExecuteMySettersAndInit : " + TheMessage);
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
		
		opC_TM2_SetTileMapFileFromJsonFile SetTileMapFileFromJsonFileComponent = null ;
		// GetComponent by name returns null when no such component is attached, so a missing
		// setter is skipped and the handler keeps its previous value for that field.
		SetTileMapFileFromJsonFileComponent = GetComponent("opC_TM2_SetTileMapFileFromJsonFile")as opC_TM2_SetTileMapFileFromJsonFile;			
		if( SetTileMapFileFromJsonFileComponent ) {
			SetTileMapFileFromJsonFileComponent.Init();
		}			
		
		opC_TM2_SetVariables SetVariablesComponent = null ;
		SetVariablesComponent = GetComponent("opC_TM2_SetVariables")as opC_TM2_SetVariables;			
		if( SetVariablesComponent ) {
			SetVariablesComponent.Init();
		}
		
		opC_TM2_SetLevelIndex SetLevelIndexComponent = null ;
		SetLevelIndexComponent = GetComponent("opC_TM2_SetLevelIndex")as opC_TM2_SetLevelIndex;			
		if( SetLevelIndexComponent ) {
			SetLevelIndexComponent.Init();
		}
		
		opC_TM2_SetTileSetMaterials SetTileSetMaterialsComponent = null ;
		SetTileSetMaterialsComponent = GetComponent("opC_TM2_SetTileSetMaterials")as opC_TM2_SetTileSetMaterials;			
		if( SetTileSetMaterialsComponent ) {
			SetTileSetMaterialsComponent.Init();
		}
		
		opC_TM2_SetTileSetPrefabs SetTileSetPrefabsComponent = null ;
		SetTileSetPrefabsComponent = GetComponent("opC_TM2_SetTileSetPrefabs")as opC_TM2_SetTileSetPrefabs;			
		if( SetTileSetPrefabsComponent ) {
			SetTileSetPrefabsComponent.Init();
		}	
		
		// This comes last so the level is built from the values just set. The handler registers
		// itself in opC_TM2_Global in its own Awake, which must run before this line.
		opC_TM2_Global.opC_TM2_TileMapHandlerScript.Init();
	}
}
