using UnityEngine;
[System.Serializable]
public class opC_TM2_SetVariables : MonoBehaviour{		
	//! Should we log this Component
	public bool DoLog;	
	//! Should we init on Awake
	public bool InitOnAwake;		
	//! Should we init on Start
	public bool InitOnStart;
	//! Should we auto Init after Init has been called
	public bool ExecuteOnInit;		
	//! The Pixels that make up 1 Unit
	public int PixelsPerUnit;	
	public opC_TM2_SetVariables()
	{
		DoLog = true;
		ExecuteOnInit = true;
		PixelsPerUnit = 16;
	}
	//! Custom log for this Component
	public virtual void  Log ( string TheMessage  )
	{
		if( DoLog ) {
			Debug.Log("opC_TM2_SetVariables : " + TheMessage);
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
		// Used for tile placement, tile scaling and pixel snapping, and must not be 0. Tiles that
		// are already drawn keep their old size until the next draw.
		opC_TM2_Global.opC_TM2_TileMapHandlerScript.PixelsPerUnit = PixelsPerUnit;
	}
}
