/*
 * Each frame, moves this object to FollowGameObject's world position, snapped to the pixel grid.
 * The position is multiplied by the tile map handler's PixelsPerUnit, rounded per axis as
 * ProcessPixelPosition selects, then divided back into units. Execute does nothing until Init has
 * set IsInitiated.
 */
using UnityEngine;
[System.Serializable]
public class opC_TM2_FollowPositionInPixels : MonoBehaviour{		
	//! Should we log this Component
	public bool DoLog;	
	//! Should we init on Awake
	public bool InitOnAwake;		
	//! Should we init on Start
	public bool InitOnStart;
	//! Should we auto Init after Init has been called
	public bool ExecuteOnInit;		
	private bool IsInitiated; 
	//! GameObject to follow
	public GameObject FollowGameObject;
	/// <summary>
	/// Original keeps the unsnapped position; Round, Ceil and Floor snap x, y and z alike.
	/// </summary>
	public ENUM_TM2_ProcessFloat ProcessPixelPosition;
	public opC_TM2_FollowPositionInPixels()
	{
		DoLog = true;
		ExecuteOnInit = true;
		ProcessPixelPosition = ENUM_TM2_ProcessFloat.Round;    	
	}
	//! Custom log for this Component
	public virtual void  Log ( string TheMessage  )
	{
		if( DoLog ) {
			Debug.Log("opC_TM2_SnapToPixelGrid : " + TheMessage);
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
		this.IsInitiated = true;
		if( ExecuteOnInit ) {
			Execute();
		}
	}
	public virtual void  Execute (){	
		if( !this.IsInitiated ) {
			return ;
		}
		Log("Execute");
		
		int PixelsPerUnit = opC_TM2_Global.opC_TM2_TileMapHandlerScript.PixelsPerUnit;
		
		Vector3 NewPosition = FollowGameObject.transform.position;
		// Worked example with 16 pixels per unit: x = 1.03 gives 16.48. Round and Floor give 16,
		// which becomes 1.0. Ceil gives 17, which becomes 1.0625.
		NewPosition *= PixelsPerUnit; 
		 
		switch ( ProcessPixelPosition ){
		case ENUM_TM2_ProcessFloat.Original :
			break;
		case ENUM_TM2_ProcessFloat.Round :
			NewPosition.x = Mathf.Round(NewPosition.x);
			NewPosition.y = Mathf.Round(NewPosition.y);
			NewPosition.z = Mathf.Round(NewPosition.z);		
			break;
		case ENUM_TM2_ProcessFloat.Ceil :
			NewPosition.x = Mathf.Ceil(NewPosition.x);
			NewPosition.y = Mathf.Ceil(NewPosition.y);
			NewPosition.z = Mathf.Ceil(NewPosition.z);			
			break;
		case ENUM_TM2_ProcessFloat.Floor :
			NewPosition.x = Mathf.Floor(NewPosition.x);
			NewPosition.y = Mathf.Floor(NewPosition.y);
			NewPosition.z = Mathf.Floor(NewPosition.z);
			break;				
		
		}
		// The divisor is a float, so the snapped pixel values return to fractional units.
		NewPosition /= PixelsPerUnit*1.0f;		
		transform.position = NewPosition;
	}
	public virtual void  Update (){
		Execute();
	}
}
