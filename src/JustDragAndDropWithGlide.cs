/*
 * Drags an object across the z=0 plane by touch, keeping the point where it was grabbed, then lets
 * it glide with decaying velocity after release. A touch that starts anywhere on the screen begins
 * a drag, even though Init also computes TapRect from the named edge UI objects. Each frame,
 * Update calls Execute, which either follows the tracked finger or tries to start a drag and
 * glides.
 */
using UnityEngine;
using opC_To2;

public class JustDragAndDropWithGlide : MonoBehaviour {

	public bool DoLog = false;
	public bool InitOnAwake = true;
	public bool InitOnStart = false;
	public bool ExecuteOnInit = true;
	private bool IsInitiated = false;

	// Settings (Set in Inspector)
	public Camera TheOrtographicCamera;
	public string UiTopName = string.Empty;
	public string UiBottomName = string.Empty;
	public string UiLeftName = string.Empty;
	public string UiRightName = string.Empty;

	// Public Variables
	public Rect TapRect;
	public GameObject DraggableGameObject;
	public Vector3 OldPosition;
	public Vector3 DragVelocity;
	/// <summary>
	/// Glide divides this by 100, so 0.8 keeps 0.008 of the velocity per second; at 0.02 s per
	/// frame that keeps about 91% each frame.
	/// </summary>
	public float VelocityDamping = 0.8f;
	public Plane CastedPlane = new Plane(); 

	// Private Variables
	private Vector3 OffsetDistance = Vector3.zero;
	private bool Dragging = false;
	private Touch DraggingTouch;
	private int FingerId;
	private Collider ColliderComponent;
	public float LastPositionX;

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
		if (TheOrtographicCamera == null) TheOrtographicCamera = Camera.main;
		if (DraggableGameObject == null) DraggableGameObject = gameObject;

		Vector2 ScreenPixelResolution = GlobalVariables.ThePlatformResolutionData.ScreenPixelResolution;
		Rect TopRect = new Rect();
		Rect BottomRect = new Rect();
		Rect LeftRect = new Rect();
		Rect RightRect = new Rect();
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
		
		// Same margins as in FidgetSpinner: for example, a 1080x1920 screen with a 200 top bar and
		// nothing else gives a rect of 1080x1720 starting at y 200.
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
		Log("Execute");
		if (Dragging) {
			DraggingTouch = FindTouchByFingerId(FingerId);
			// A finger missing from the touch list reads as canceled and ends the drag.
			if (DraggingTouch.phase == TouchPhase.Ended || DraggingTouch.phase == TouchPhase.Canceled) StopDragMe();
			else DragMe();
		} else {
			TryToStartDragMe();
			// Glide runs after the start check, so on the frame a drag begins the object still
			// moves once by its leftover velocity.
			Glide();
		}
	}
	
	public bool vector2InsideRect(Vector2 theVector2,Rect theRect) {
		
		return (theVector2.x < theRect.x || theVector2.y < theRect.y || theVector2.x > theRect.xMax || theVector2.y > theRect.yMax ) ? false : true;
	}
	
	public void Glide () {
		DragVelocity *= Mathf.Pow(VelocityDamping/100, Time.deltaTime);
		Vector3 NewPosition = DraggableGameObject.transform.position + DragVelocity*Time.deltaTime;
		
		DraggableGameObject.transform.position = NewPosition;
	}
	
	public Touch FindTouchByFingerId (int FindFingerId) {
		Touch[] Touches = opC_To2_Global.opC_To2_HandlerScript.Touches;
		Touch TheTouch = new Touch();
		// A finger no longer in the touch list counts as canceled.
		TheTouch.phase = TouchPhase.Canceled;
		
		for (int i=0;i < Touches.Length; i++) {
			Touch T = Touches[i];
			if (T.fingerId == FindFingerId) {
				TheTouch = T;
				break;
			}
		}
		
		return TheTouch;
	}
	
	public void TryToStartDragMe () {
		Vector2 ScreenPixelResolution = GlobalVariables.ThePlatformResolutionData.ScreenPixelResolution;
		// Rect covering the whole screen in pixels, from the origin to the screen width and
		// height.
		Rect TheScreenSizedRect = new Rect(0,0,ScreenPixelResolution.x,ScreenPixelResolution.y);
		
		if (opC_To2_Global.opC_To2_HandlerScript == null) return;
		
		int[] PressedDowns = opC_To2_Gestures.TouchIdStartedInsideRect(TheScreenSizedRect);
		if (PressedDowns.Length > 0 ) {
			FingerId = PressedDowns[0];
			DraggingTouch = FindTouchByFingerId(FingerId);

			
			
			StartDragMe();
		}
	}
	
	public void StartDragMe () {
		Log("StartDragMe");
		CastedPlane = new Plane(Vector3.forward,Vector3.zero);
		SetOffset();
		// Seeds OldPosition so the first DragMe measures velocity from where the object stood at
		// touch-down.
		OldPosition = DraggableGameObject.transform.position;
		Dragging = true;
	}
	
	public void SetOffset () {
		// Object position minus touch point. For example, an object at (2,1,0) grabbed at
		// (1.5,1,0) keeps an offset of (0.5,0,0).
		OffsetDistance = DraggableGameObject.transform.position - ScreenPositionOnZeroZ(new Vector3(DraggingTouch.position.x,DraggingTouch.position.y,0));

	}
	
	public void StopDragMe () {
		Dragging = false;
	}
	
	public Vector3 ScreenPositionOnZeroZ (Vector3 ScreenPosition) {
		float Dist = 0;
		Ray ray = TheOrtographicCamera.ScreenPointToRay(ScreenPosition);
		Vector3 HitPoint = Vector3.zero;
		
		// A ray that misses the plane leaves the zero vector as the result.
		if (CastedPlane.Raycast (ray, out Dist)) {
			HitPoint = ray.GetPoint(Dist);
		}
		
		return HitPoint;
	}
	
	public void DragMe () {
		Vector3 TouchPosition = ScreenPositionOnZeroZ(new Vector3(DraggingTouch.position.x,DraggingTouch.position.y,0));
		Vector3 DestinationPosition = TouchPosition + OffsetDistance;
		
		
		// World units per second: moving 0.1 in 0.02 s gives 5, which Glide carries on after
		// release.
		DragVelocity = (DestinationPosition - OldPosition)/ Time.deltaTime;

		OldPosition = DestinationPosition;
		DraggableGameObject.transform.position = DestinationPosition;
	}	

}
