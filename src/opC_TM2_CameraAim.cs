using UnityEngine;
[System.Serializable]
public class opC_TM2_CameraAim : MonoBehaviour{		
	//! Should we log this Component
	public bool DoLog;	
	//! Should we init on Awake
	public bool InitOnAwake;		
	//! Should we init on Start
	public bool InitOnStart;
	//! Should we auto Init after Init has been called
	public bool ExecuteOnInit;		
	private bool IsInitiated; 
	public float LerpFactor;
	public opC_TM2_CameraAim()
	{
		InitOnAwake = true;
		ExecuteOnInit = true;		
		LerpFactor = 0.1f;
	}
	//! Custom log for this Component
	public virtual void  Log ( string TheMessage  )
	{
		if( DoLog ) {
			Debug.Log("ScriptName : " + TheMessage);
		}
	}
	public virtual void  Awake ()
	{	
		Log("Awake");
		// Registered so the tile map handler can call Init again after each level draw.
		opC_TM2_Global.opC_TM2_CameraAimScript = this;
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
		if( opC_TM2_Global.ThePlayer ) {
			// Snaps straight to the player so a new level does not start with a long glide.
			this.transform.position = opC_TM2_Global.ThePlayer.transform.position;
		}		
		if( ExecuteOnInit ) {
			Execute();
		}
	}
	public virtual void  Execute (){	
		if( !this.IsInitiated ) {
			return ;
		}
		Log("Execute");
		
		if( opC_TM2_Global.ThePlayer ) {
			// Covers a fixed share of the remaining gap each frame, so the pace depends on frame
			// rate. With 0.1, a gap of 10 becomes 9 after one frame. Lerp clamps the factor to
			// 0..1.
			this.transform.position = Vector3.Lerp(this.transform.position,opC_TM2_Global.ThePlayer.transform.position,this.LerpFactor);
		}
		
	}
	public virtual void  Update (){	
		Execute();
	}
}
