/*
 * Spins an object about its z axis by touch and lets it coast after release. Each frame, Update
 * calls Execute. While dragging, the object follows the tracked finger until that touch ends;
 * otherwise the angular velocity decays and a new touch that starts inside TapRect is looked for.
 * Init computes TapRect as the screen minus the sizes of up to four named UI objects at the edges.
 * Every frame, the angular velocity picks the active motion-blur object and, scaled by frame time
 * and ProgressSpeed, is added to the shared progress handler.
 */
using UnityEngine;
using opC_To2;

/// <summary>
/// Pairs a speed threshold in degrees per second with the object to show once the spin is faster
/// than it.
/// </summary>
[System.Serializable]
public class CLASS_FS_ShowGameObjectAtRotationSpeed {
	public float Speed;
	public GameObject GameObject;
}

public class FidgetSpinner : MonoBehaviour {

	public bool DoLog = false;
	public bool InitOnAwake = true;
	public bool InitOnStart = false;
	public bool ExecuteOnInit = true;
	private bool IsInitiated = false;

	// Settings (Set in Inspector)
	public CLASS_FS_ShowGameObjectAtRotationSpeed[] MotionBlurLevels;
	public Camera TheOrtographicCamera;
	public string UiTopName = string.Empty;
	public string UiBottomName = string.Empty;
	public string UiLeftName = string.Empty;
	public string UiRightName = string.Empty;

	// Public Variables
	public Rect TapRect;
	public GameObject DraggableGameObject;
	public float OldRotationZ;
	public float DragVelocity;
	/// <summary>
	/// Fraction of angular velocity kept per second. Glide applies Pow(0.8, deltaTime) each frame,
	/// so one second keeps 0.8 of the speed whatever the frame rate; half a second keeps about
	/// 0.894.
	/// </summary>
	public float VelocityDamping = 0.8f;
	public Plane CastedPlane = new Plane();

	// Private Variables
	private float OffsetRotationZ;
	private bool Dragging = false;
	private Touch DraggingTouch;
	private int FingerId;
	private Collider ColliderComponent;
	public float LastPositionX;
	public int LastMotionBlurIndex;
	public float ProgressSpeed = 1;

	public void Log(object TheMessage) {
		if (DoLog) Debug.Log("InstantiateFullscreenWithCanvasBorders : " + TheMessage);
	}

	public void Awake() {
		Log("Awake");
		if (InitOnAwake) Init ();
	}
	
	public void Start () {
		Log("Start");
		if (InitOnStart) Init ();
	}

	public void Init () {
		Log("Init");
		IsInitiated = true;
		
		Log("Init");
		IsInitiated = true;
		// With no camera assigned, the main camera is used, and with no draggable object assigned,
		// this object turns.
		if (TheOrtographicCamera == null) TheOrtographicCamera = Camera.main;
		if (DraggableGameObject == null) DraggableGameObject = gameObject;
		
		Vector2 ScreenPixelResolution = GlobalVariables.ThePlatformResolutionData.ScreenPixelResolution;
		Rect TopRect = new Rect();
		Rect BottomRect = new Rect();
		Rect LeftRect = new Rect();
		Rect RightRect = new Rect();
		// An empty name leaves that rect zero-sized, so its side takes no margin; a nonempty name
		// must match a scene object that has a RectTransform.
		if (UiTopName.Length > 0 ) {
			GameObject TheGameObject = GameObject.Find(UiTopName);
			RectTransform TheUiRectComponent = TheGameObject.GetComponent(typeof(RectTransform)) as RectTransform;
			TopRect = TheUiRectComponent.rect;
		}	
		if (UiBottomName.Length > 0 ) {
			GameObject TheGameObject = GameObject.Find(UiBottomName);
			RectTransform TheUiRectComponent = TheGameObject.GetComponent(typeof(RectTransform)) as RectTransform;
			BottomRect = TheUiRectComponent.rect;
		}
		if (UiLeftName.Length > 0 ) {
			GameObject TheGameObject = GameObject.Find(UiLeftName);
			RectTransform TheUiRectComponent = TheGameObject.GetComponent(typeof(RectTransform)) as RectTransform;
			LeftRect = TheUiRectComponent.rect;
		}		
		if (UiRightName.Length > 0 ) {
			GameObject TheGameObject = GameObject.Find(UiRightName);
			RectTransform TheUiRectComponent = TheGameObject.GetComponent(typeof(RectTransform)) as RectTransform;
			RightRect = TheUiRectComponent.rect;
		}
		
		// Only left and right widths and top and bottom heights count, not where those UI objects
		// sit. For example, a 1080x1920 screen with left 100, right 50, top 200 and bottom 300
		// gives x 100, y 200, width 930, height 1420.
		TapRect = new Rect(LeftRect.width
		                   ,TopRect.height
		                   , ScreenPixelResolution.x - LeftRect.width - RightRect.width
		                   , ScreenPixelResolution.y - TopRect.height - BottomRect.height);
		
		if (ExecuteOnInit) Execute ();
	}
	
	public void Update () {
		Execute ();
	}
	
	public void Execute () {
		if (!IsInitiated) return;
		if (Dragging) {
			DraggingTouch = FindTouchByFingerId(FingerId);
			// A finger that has left the touch list comes back as canceled, so losing the finger
			// also ends the spin.
			if (DraggingTouch.phase == TouchPhase.Ended || DraggingTouch.phase == TouchPhase.Canceled) StopSpinMe();
			else SpinMe();
		} else {
			Glide();
			TryToStartSpinMe();
		}
		
		// Runs in both states, so the blur level follows the spin while dragging and while
		// coasting.
		SetMotionBlurLevel();
		// Example: 300 degrees per second over a 0.02 s frame with ProgressSpeed 1 passes 6, which
		// the handler turns into 0.006 progress.
		ppFS_Global.ppFS_HandlerScript.AddDragVelocity(DragVelocity*Time.deltaTime*ProgressSpeed);
	}
	
	public bool vector2InsideRect(Vector2 theVector2,Rect theRect) {
		
		// Points on the edge of the rect count as inside.
		return (theVector2.x < theRect.x || theVector2.y < theRect.y || theVector2.x > theRect.xMax || theVector2.y > theRect.yMax ) ? false : true;
	}
	

	
	/// <summary>
	/// Picks the last level whose Speed the absolute velocity exceeds, or index 0 if none does.
	/// With thresholds 0, 200 and 600 and a speed of 350, index 1 is chosen. Objects are toggled
	/// only when the index changes from LastMotionBlurIndex.
	/// </summary>
	public void SetMotionBlurLevel () {
		int TheIndex = 0;
		
		for (int i = 0; i < MotionBlurLevels.Length; ++i) {
			if (Mathf.Abs(DragVelocity) > MotionBlurLevels[i].Speed) {
				TheIndex = i;
			}
		}
		
		if (TheIndex != LastMotionBlurIndex) {
			Log(Mathf.Abs(DragVelocity));
			Log( TheIndex +" "+LastMotionBlurIndex);
			
			for (int i = 0; i < MotionBlurLevels.Length; ++i) {
				MotionBlurLevels[i].GameObject.SetActive(false);
			}
			
			MotionBlurLevels[TheIndex].GameObject.SetActive(true);
			LastMotionBlurIndex = TheIndex;
		}
	}

	public void Glide () {
		// The object keeps turning by DragVelocity times the frame time in degrees while the
		// velocity decays.
		DragVelocity *= Mathf.Pow(VelocityDamping, Time.deltaTime);
		Vector3 NewEulerAngles = DraggableGameObject.transform.localEulerAngles + new Vector3(0,0,DragVelocity*Time.deltaTime);
		
		DraggableGameObject.transform.localEulerAngles = NewEulerAngles;
	}
	
	/// <summary>
	/// Returns a canceled default Touch when no current touch has this finger id.
	/// </summary>
	public Touch FindTouchByFingerId (int FindFingerId) {
		Touch[] Touches = opC_To2_Global.opC_To2_HandlerScript.Touches;
		Touch TheTouch = new Touch();
		TheTouch.phase = TouchPhase.Canceled;
		
		// The first touch with a matching finger id is used.
		for (int i=0;i < Touches.Length; i++) {
			Touch T = Touches[i];
			if (T.fingerId == FindFingerId) {
				TheTouch = T;
				break;
			}
		}
		
		return TheTouch;
	}
	
	public void TryToStartSpinMe () {
		
		if (opC_To2_Global.opC_To2_HandlerScript == null) return;
		
		// Only the first finger id that started inside TapRect is taken; the method returns early
		// while the touch handler is not set.
		int[] PressedDowns = opC_To2_Gestures.TouchIdStartedInsideRect(TapRect);
		if (PressedDowns.Length > 0 ) {
			FingerId = PressedDowns[0];
			DraggingTouch = FindTouchByFingerId(FingerId);			
			
			StartSpinMe();
		}
	}
	
	public void StartSpinMe () {
		Log("StartSpinMe");
		// The plane through the origin facing z is set before SetOffset, because
		// ScreenPositionOnZeroZ casts onto it.
		CastedPlane = new Plane(Vector3.forward,Vector3.zero);
		SetOffset();
		
		Dragging = true;
	}
	
	/// <summary>
	/// The grabbed angle is kept relative to the object's rotation so the object does not jump to
	/// the finger. For example, with the finger at 90 degrees and the object at 30, the offset is
	/// 60; moving the finger to 100 turns the object to 40.
	/// </summary>
	public void SetOffset () {
		Vector3 TouchPointOnPlane = ScreenPositionOnZeroZ(new Vector3(DraggingTouch.position.x,DraggingTouch.position.y,0));
		Vector2 SpinnerCenter = new Vector2(DraggableGameObject.transform.position.x,DraggableGameObject.transform.position.y);
		Vector2 TouchPoint = new Vector2(TouchPointOnPlane.x,TouchPointOnPlane.y);
		float Rotz = AngleBetweenPositions(SpinnerCenter,TouchPoint);
		// Seeds the previous angle so the first SpinMe measures its turn from the touch-down
		// point.
		OldRotationZ = Rotz;
		OffsetRotationZ = Rotz - DraggableGameObject.transform.localEulerAngles.z;
	}
	
	public void StopSpinMe () {
		Dragging = false;
	}
	
	public Vector3 ScreenPositionOnZeroZ (Vector3 ScreenPosition) {
		float Dist = 0;
		Ray ray = TheOrtographicCamera.ScreenPointToRay(ScreenPosition);
		Vector3 HitPoint = Vector3.zero;
		
		// A ray that misses the plane leaves the result at the zero vector.
		if (CastedPlane.Raycast (ray, out Dist)) {
			HitPoint = ray.GetPoint(Dist);
		}
		
		return HitPoint;
	}
	
	public float AngleBetweenPositions (Vector2 p1, Vector2 p2) {
		// Degrees from -180 to 180, measured counterclockwise from the positive x axis.
		return Mathf.Atan2(p2.y - p1.y, p2.x - p1.x) * 180 / Mathf.PI;
	}

	public void SpinMe () {
		Vector3 TouchPointOnPlane = ScreenPositionOnZeroZ(new Vector3(DraggingTouch.position.x,DraggingTouch.position.y,0));


		Vector2 SpinnerCenter = new Vector2(DraggableGameObject.transform.position.x,DraggableGameObject.transform.position.y);
		Vector2 TouchPoint = new Vector2(TouchPointOnPlane.x,TouchPointOnPlane.y);
		float Rotz = AngleBetweenPositions(SpinnerCenter,TouchPoint);

		// Angular velocity in degrees per second. For example, 6 degrees in 0.02 s gives 300.
		// The turn since the last frame is taken within -180..180, so crossing the angle's seam at
		// 180 degrees does not count as a turn of nearly a whole circle the other way.
		DragVelocity = (Mathf.Repeat(Rotz - OldRotationZ + 180, 360) - 180)/ Time.deltaTime;


		OldRotationZ = Rotz;
		// Sets the object's angle to the finger angle minus the grab offset, with x and y
		// rotations set to zero.
		DraggableGameObject.transform.localEulerAngles = new Vector3(0,0,Rotz - OffsetRotationZ);
	}	

}
