using UnityEngine;
[System.Serializable]
public class opC_TM2_SetLevelIndex : MonoBehaviour{		
	//! Should we log this Component
	public bool DoLog;	
	//! Should we init on Awake
	public bool InitOnAwake;		
	//! Should we init on Start
	public bool InitOnStart;
	//! Should we auto Init after Init has been called
	public bool ExecuteOnInit;
	//! The numeric index into the arrays in the .Json file	
	public int TheLevelIndex;
	public opC_TM2_SetLevelIndex()
	{
		DoLog = true;
		ExecuteOnInit = true;
	}
	//! Custom log for this Component
	public virtual void  Log ( string TheMessage  )
	{
		if( DoLog ) {
			Debug.Log("opC_TM2_SetLevelIndex : " + TheMessage);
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
		// Only stores the index and does not redraw. It must run before the handler's Execute. Use
		// GoToLevelIndex to switch levels later.
		opC_TM2_Global.opC_TM2_TileMapHandlerScript.LevelIndex = TheLevelIndex;
	}
}
