using UnityEngine;
[System.Serializable]
public class opC_TM2_SetGlobalPlayer : MonoBehaviour{		
	//! Should we log this Component
	public bool DoLog;	
	//! Should we init on Awake
	public bool InitOnAwake;		
	//! Should we init on Start
	public bool InitOnStart;
	//! Should we auto Init after Init has been called
	public bool ExecuteOnInit;		
	private bool IsInitiated; 
	public opC_TM2_SetGlobalPlayer()
	{
		InitOnAwake = true;
		ExecuteOnInit = true;		
	}
	//! Custom log for this Component
	public virtual void  Log ( string TheMessage  )
	{
		if( DoLog ) {
			Debug.Log("ScriptName : " + TheMessage);
		}
	}
	/// <summary>
	/// Awake only sets the player when InitOnAwake is on, which the constructor turns on by
	/// default.
	/// </summary>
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
		this.IsInitiated = true;
		if( ExecuteOnInit ) {
			Execute();
		}
	}
	public virtual void  Execute (){	
		// Execute does nothing until Init has run at least once.
		if( !this.IsInitiated ) {
			return ;
		}
		Log("Execute");
				
		// Publishes this object as the global player. CameraAim skips all following while this is
		// unset.
		opC_TM2_Global.ThePlayer = this.gameObject;
		
	}
}
