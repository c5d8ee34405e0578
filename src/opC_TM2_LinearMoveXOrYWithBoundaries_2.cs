using UnityEngine;
[System.Serializable]
public class opC_TM2_LinearMoveXOrYWithBoundaries_2 : MonoBehaviour{		
	//! Should we log this Component
	public bool DoLog;	
	//! Should we init on Awake
	public bool InitOnAwake;	
	//! Trigger Ids to trigger init
	public string[] TriggerIds;
	//! Should we init on Start
	public bool InitOnStart;
	//! Should we auto Init after Init has been called
	public bool ExecuteOnInit;		
	private bool IsInitiated; 
	public Vector3 StartLocalPosition;
	public float Speed;	
	//! Calculated automatically based on colliders
	public float NegativeBoundary;
	//! Calculated automatically based on colliders
	public float PositiveBoundary;
	public opC_TM2_LinearMoveXOrYWithBoundaries_2()
	{
		// Starts on Start by default. It starts again on the TileMapReady broadcast if TriggerIds
		// lists that id.
		InitOnStart = true;
		ExecuteOnInit = true;
		Speed = 0.9f;
		NegativeBoundary = -10;
		PositiveBoundary = 10;
			
	}
	//! Triggers init() and is called based on .BroadCastOnReady() - Found on opC_TM2_TileMapHandeler
	public virtual void  TriggerIdFromSendMessage ( string RecivedTriggerId  )
	{
		Log("TriggerIdFromSendMessage");
		//! Get the names of the Ids into a array
		for (int i = 0;i < TriggerIds.Length;i++) {
			// Each matching entry calls Init, so a repeated id starts this more than once.
			if( RecivedTriggerId == TriggerIds[i] ) {
				Init();
			}
		}
	}
	//! Custom log for this Component
	public virtual void  Log ( string TheMessage  )
	{
		if( DoLog ) {
			Debug.Log("opC_TM2_LinearMoveXOrYWithBoundaries_2 : " + TheMessage);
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
		// Reads the start point again on every Init. A restart mid-motion makes the current
		// position the new center.
		StartLocalPosition = GetComponent<Transform>().localPosition;
		CreateBoundaries();
		if( ExecuteOnInit ) {
			Execute();
		}
	}
	//! Create boundaries based on colliders that has OnTriggerStay set.
	public virtual void  CreateBoundaries (){
		Log("CreateBoundaries");
		Ray TheRay = new Ray() ;
		RaycastHit TheHit = new RaycastHit() ;
		float TheDistance ;
		// -1 tests all layers. UseGlobal follows the project's setting for hitting triggers.
		int LayerMask = -1;
		QueryTriggerInteraction TriggerInteraction = QueryTriggerInteraction.UseGlobal;
		TheRay = new Ray(GetComponent<Transform>().position,new Vector3(-1,0,0));
		// The ray only reaches as far as the current boundary. After a hit shrinks the boundary,
		// later Inits search only that far.
		TheDistance = Mathf.Abs(NegativeBoundary);
		if( Physics.Raycast(TheRay,out TheHit,TheDistance,LayerMask,TriggerInteraction) ) {
			Log("Hit 1");
			// Floored so the platform stops a whole unit short. A wall 3.7 away gives -3. The ray
			// starts at the pivot, so the platform's own width is not subtracted.
			NegativeBoundary = -Mathf.Floor(TheHit.distance);
		}
		// Shows a one-unit direction marker in the Scene view for one frame.
		Debug.DrawRay(TheRay.origin,TheRay.direction,Color.green);
		TheRay = new Ray(GetComponent<Transform>().position,new Vector3(1,0,0));
		TheDistance = Mathf.Abs(PositiveBoundary);
		if( Physics.Raycast(TheRay,out TheHit,TheDistance,LayerMask,TriggerInteraction) ) {
			Log("Hit 2");
			PositiveBoundary = Mathf.Floor(TheHit.distance);
		}
		Debug.DrawRay(TheRay.origin,TheRay.direction,Color.green);
	}
	public virtual void  Execute (){	
		if( !this.IsInitiated ) {
			return ;
		}
		Log("Execute");
		// Only x moves. Y and z stay at the start position.
		Vector3 NegativeTarget = StartLocalPosition + new Vector3(NegativeBoundary,0,0);
		Vector3 PositiveTarget = StartLocalPosition + new Vector3(PositiveBoundary,0,0);    		
		// PingPong goes 0 to 1 and back, one way taking 1/Speed seconds, about 1.11 s at 0.9. It
		// is driven by Time.time, so the phase does not restart on Init.
		Vector3 TheDestination = NegativeTarget + (PositiveTarget-NegativeTarget) * Mathf.PingPong(Time.time*Speed,1);
		GetComponent<Transform>().localPosition = TheDestination;
	}
	public virtual void  Update (){	
		Execute();
	}
}
