/*
 * Lets a touch drag a puzzle piece. A touch that starts on the piece's collider makes the piece
 * follow it on the z = 0 plane, lifted 6 units toward negative z while held. Releasing the piece
 * within SnapDistanceUnits of GoalPosition locks it there and calls the puzzle handler's
 * CheckIfPuzzleFinished. Each frame, Update runs Execute, which advances the time-based tweens,
 * starts, continues or ends the drag, then advances the tweens again so a drag that just ended
 * starts animating in the same frame. Touches come from the shared touch handler, and events such
 * as PuzzlePieceActivate go out by SendMessage to sibling components.
 */
using UnityEngine;

[System.Serializable]
public class ppP_PuzzlePiece : MonoBehaviour {
	public bool DoLog = false;
	public bool InitOnAwake = false;
	public bool InitOnStart = true;
	public bool ExecuteOnInit = true;
	private bool IsInitiated = false;

	public bool RightPosition = false;
	
	public Camera CurrentCamera;
	private Plane CastedPlane = new Plane();
	
	public GameObject DraggableGameObject;
	
	public Vector3 StartPosition = new Vector3();
	public Vector3 GoalPosition = new Vector3();
	public Vector3 RestPosition = new Vector3();
	
	public float StopDragTime;
	public float ActivationTime;
	
	public Vector3 ReleasePosition = new Vector3();
	public Vector3 TheLocalScale = new Vector3();
	
	public bool Activated = false;
	
	public float AnimateActivationScaleSeconds = 1f;
	public TweenName AnimateActivationScaleTween;
	
	public float StartScaleFactor = 1f;
	
	public bool SnapRelease = true;
	
	public bool DoAnimateSnap = true;
	public float AnimateSnapSeconds = 0.15f;
	public float SnapDistanceUnits = 2.5f;
	public TweenName AnimateSnapTween;
	
	public bool DoAnimateBack = false;
	public float AnimateBackSeconds = 1.0f;
	public TweenName AnimateBackTween;
	
	private Vector3 OffsetDistance = new Vector3(0f, 0f, 0f);

	private bool Dragging = false;
	/// <summary>
	/// Refreshed every frame from the touch handler by FingerId while dragging.
	/// </summary>
	private Touch DraggingTouch = new Touch();
	private int FingerId = 0;
	
	private Collider ColliderComponent;
	
	//Log function for displaying debug logs
	public virtual void Log(string TheMessage) {
		if (DoLog == true) {
			Debug.Log("ScriptName : " + TheMessage);
		}
	}

	//called at initialization of scene
	public virtual void Awake() {
		Log("Awake");
		
		if (InitOnAwake == true) {
			Init();
		}
	}

	//called at start of scene
	public virtual void Start() {
		Log("Start");
		
		if (InitOnStart == true) {
			Init();
		}
	}

	//initializes script variables
	public virtual void Init() {
		Log("Init");
		IsInitiated = true;
		
		//initializations
{
			RightPosition = false;
			
			// Places both stored times ten snap durations in the past, so no tween window is open
			// at start. With the defaults, StopDragTime is -1.5, and the elapsed time of at least
			// 1.5 s already exceeds both the 0.25 s snap window and the 1.1 s back window.
			StopDragTime = -AnimateSnapSeconds * 10f;
			ActivationTime = -AnimateSnapSeconds * 10f;
	
			if(!CurrentCamera) {
				CurrentCamera = Camera.main;
			}
			
			if(!DraggableGameObject) {
				DraggableGameObject = this.gameObject;
			}
			
			DraggableGameObject.transform.position = StartPosition;
			// Starts scaled by StartScaleFactor; the activation tween later eases it from that
			// factor toward 1.
			DraggableGameObject.transform.localScale = TheLocalScale * StartScaleFactor;
			
			// This collider is what TryToStartDragMe tests new touches against.
			ColliderComponent = DraggableGameObject.GetComponent(typeof(Collider)) as Collider;
			
		}

		//execute
		if (ExecuteOnInit == true) {
			Execute();
		}
	}
	
	//contains fuctionality of script
	public virtual void Execute() {
		if (IsInitiated == false) {
			return;
		}
		
		Log("Execute");

		UpdateAnimationFrame();

		//dragme
		if(Dragging == true) {
		
			// A finger no longer in the touch list yields a default Touch with phase Canceled.
			DraggingTouch = FindTouchByFingerId(FingerId);
		
			//stop drag if touch phase ended or canceled
			if(DraggingTouch.phase == TouchPhase.Ended || DraggingTouch.phase == TouchPhase.Canceled) {
				StopDragMe();
				
			//proceed with dragging
			} else {
				DragMe();
			
				//snap to goal position
				Vector3 TheDraggedPosition = DraggableGameObject.transform.position;
				// Compares at the goal's depth so that the drag lift of -6 on z does not count
				// toward the distance.
				TheDraggedPosition.z = GoalPosition.z;
				
				if(SnapRelease == true) {
					// Snaps as soon as the piece comes within range, without waiting for the
					// finger to lift.
					if(Vector3.Distance(GoalPosition, TheDraggedPosition) < SnapDistanceUnits) {
						StopDragMe();
					}
				}			
			}
			
		} else {

			//try to start dragging
			TryToStartDragMe();
			
		}
	
		UpdateAnimationFrame();
	}
	
	public virtual void UpdateAnimationFrame() {
		float AnimationScale = 0f;
		float AnimationAlpha = 0f;
		
		//animate activation
		if(Activated == true) {
			// Scaling stops updating 0.1 s after the tween duration, after which localScale keeps
			// the last value set here.
			if((Time.time - ActivationTime) <= (AnimateActivationScaleSeconds + 0.1f)) {

				AnimationScale = TweeningFunction.EaseFloat(AnimateActivationScaleTween, Time.time - ActivationTime, StartScaleFactor, 1f - StartScaleFactor, AnimateActivationScaleSeconds);
				DraggableGameObject.transform.localScale = TheLocalScale * AnimationScale;
				
			}
		}

		//animate snap
		if(DoAnimateSnap == true) {
			if(Dragging == false) {
				if(Vector3.Distance(GoalPosition, ReleasePosition) < SnapDistanceUnits) {
					if((Time.time - StopDragTime) <= (AnimateSnapSeconds + 0.1f)) {
		
						// Alpha eases from 1 to 0, moving the piece from ReleasePosition to
						// GoalPosition; an alpha of 0.5 puts it halfway between them.
						AnimationAlpha = TweeningFunction.EaseFloat(AnimateSnapTween, Time.time - StopDragTime, 1, -1, AnimateSnapSeconds);
						DraggableGameObject.transform.position = GoalPosition + (ReleasePosition - GoalPosition) * AnimationAlpha;
						
					}
				}
			}
		}
		
		//animate back
		if(DoAnimateBack == true) {
			if(Dragging == false) {
				// Only releases outside the snap range animate back, which is the complement of
				// the snap test above.
				if(Vector3.Distance(GoalPosition, ReleasePosition) >= SnapDistanceUnits) {
					if((Time.time - StopDragTime) <= (AnimateBackSeconds + 0.1f)) {

						AnimationAlpha = TweeningFunction.EaseFloat(AnimateBackTween, Time.time - StopDragTime, 1, -1, AnimateBackSeconds);
						DraggableGameObject.transform.position = StartPosition + (ReleasePosition - StartPosition) * AnimationAlpha;
						
						// Scale eases from 1 down to StartScaleFactor as the piece returns,
						// matching the state Init set up.
						AnimationScale = TweeningFunction.EaseFloat(AnimateBackTween, Time.time - StopDragTime, 1, -1 + StartScaleFactor, AnimateBackSeconds);
						DraggableGameObject.transform.localScale = TheLocalScale * AnimationScale;
						
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Returns the touch with this finger id from the handler's list. If none matches, it returns a
	/// default touch with phase Canceled, which Execute treats as the finger lifting.
	/// </summary>
	public virtual Touch FindTouchByFingerId(int FindFingerId) {
	
		Touch[] TheTouches = opC_To2_Global.opC_To2_HandlerScript.Touches;
		Touch TheTouch = new Touch();
		TheTouch.phase = TouchPhase.Canceled;
		
		for(int i = 0; i < TheTouches.Length; i++) {
			if(TheTouches[i].fingerId == FindFingerId) {
				TheTouch = TheTouches[i];
				break;
			}
		}
		
		return TheTouch;
	}
	
	//executes every frame
	public virtual void Update() {
		
		Execute();
		
	}
	
	//try to start dragging the attached gameobject
	public virtual void TryToStartDragMe() {
		// A piece that is already placed never starts a new drag.
		if(RightPosition == true) {
			return;
		}
		
		// When several touches started on the collider, the first id in the returned array is the
		// one followed.
		int[] TouchIdsStartedOnCollider = opC_To2_Gestures.TouchIdsStartedOnCollider(ColliderComponent);
		
		if(TouchIdsStartedOnCollider.Length > 0) {
			FingerId = TouchIdsStartedOnCollider[0];
			DraggingTouch = FindTouchByFingerId(FingerId);
			
			StartDragMe();
		}
	}
	
	//start dragging the attached gameobject
	public virtual void StartDragMe() {
		// The drag plane is z = 0 facing the forward axis; SetOffset and DragMe both project
		// touches onto it, so it must be set before SetOffset.
		CastedPlane = new Plane(Vector3.forward, Vector3.zero);
		
		// Storing this offset keeps the grabbed point under the finger instead of snapping the
		// piece's origin to it.
		SetOffset();
		Dragging = true;
		
		// Activation fires once until an animate-back release clears it, so the activate message
		// and the scale-up tween repeat only after a failed drop with DoAnimateBack on.
		if(Activated == false) {
			Activated = true;
			SendMessage("TriggerIdFromSendMessage", "PuzzlePieceActivate", SendMessageOptions.DontRequireReceiver);
			ActivationTime = Time.time;
		}
	}
	
	public virtual void SetOffset() {
		Vector3 TheTouchPosition = new Vector3(DraggingTouch.position.x, DraggingTouch.position.y, 0f);//trying to fix warning when compiling for ios
		OffsetDistance = DraggableGameObject.transform.position - ScreenPositionOnZeroZ(TheTouchPosition);
	}
	
	//stop dragging the attached gameobject
	public virtual void StopDragMe() {
		Dragging = false;
		StopDragTime = Time.time;
		
		// Flattens the release position to the goal's depth, undoing the drag lift, so the
		// distance tests and tweens that follow work in that plane.
		ReleasePosition = DraggableGameObject.transform.position;
		ReleasePosition.z = GoalPosition.z;
		
		DraggableGameObject.transform.position = ReleasePosition;
		
		if(Vector3.Distance(GoalPosition, ReleasePosition) < SnapDistanceUnits) {
			SendMessage("TriggerIdFromSendMessage", "PuzzlePieceInPlace", SendMessageOptions.DontRequireReceiver);
			RightPosition = true;
			
			// Requires the puzzle handler to be registered in opC_Puz_Global.
			opC_Puz_Global.opC_Puz_HandlerScript.CheckIfPuzzleFinished();
			
		} else {
			if(DoAnimateBack == true) {
				SendMessage("TriggerIdFromSendMessage", "PuzzlePieceSwooshBack", SendMessageOptions.DontRequireReceiver);
				Activated = false;
			}
		}
		
	} 
	
	//convert screen position to world position on z = 0 (same a cameras z)
	public virtual Vector3 ScreenPositionOnZeroZ(Vector3 ScreenPosition) {
		// Construct a ray from the current touch coordinates.
		Ray CameraRay = CurrentCamera.ScreenPointToRay(ScreenPosition);
		float DistanceFromRay = 0f;

		// Stays at the world origin if the ray misses the plane, for instance when the ray is
		// parallel to it or the plane lies behind the camera.
		Vector3 HitPoint = Vector3.zero;
		
		// Detect if the ray hits the plane.
		if (CastedPlane.Raycast(CameraRay, out DistanceFromRay)) {
			HitPoint = CameraRay.GetPoint(DistanceFromRay);
		}
		
		return HitPoint;
	}
	
	//drag the attached gameobject
	public virtual void DragMe() {
		Vector3 TheTouchPosition = new Vector3(DraggingTouch.position.x, DraggingTouch.position.y, 0f);//trying to fix warning when compiling for ios
		Vector3 TheScreenPositionOnZeroZ = ScreenPositionOnZeroZ(TheTouchPosition);
		
		DraggableGameObject.transform.position = TheScreenPositionOnZeroZ + OffsetDistance;
		
		// Lifts the held piece 6 units toward negative z; StopDragMe puts it back at
		// GoalPosition.z on release.
		DraggableGameObject.transform.position = DraggableGameObject.transform.position + new Vector3(0f, 0f, -6f);
	}

	//contains functionality if script is triggered by a scene
}
