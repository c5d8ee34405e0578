/*
 * Rotates CameraParentGameObject when one finger drags inside TheTouchArea, and the motion coasts
 * to a stop after release. Once Init has marked the script initiated, Update runs Execute every
 * frame. Without a drag, Execute tries to start one from a touch that began in the area; during a
 * drag, it updates or ends it. In both cases RotateCameraParentGameObject applies the decaying
 * velocity. Init resets the area to the full screen, so any narrowing must happen after Init.
 */
using UnityEngine;

public class TouchRotate : MonoBehaviour
{
    #region Inspector variables

    public bool DoLog;

    public bool InitOnAwake = true;
    public bool InitOnStart;

    public bool ExecuteOnInit = true;

    
    public GameObject CameraParentGameObject;

    public Rect TheTouchArea;
    #endregion
    
    #region Private variables

    bool IsInitiated;

    /// <summary>
    /// Dragging and FingerId together track the one finger that drives the rotation.
    /// </summary>
    bool Dragging;
    int FingerId;

    Vector2 TheDraggingTouchPosition = Vector3.zero;
    Vector2 TheLastDraggingTouchPosition = Vector3.zero;
    Vector2 TheDraggingTouchVelocity = Vector3.zero;


    /// <summary>
    /// Holds the accumulated Euler angles, written whole to the camera parent each frame. It starts
    /// at a yaw of -45.
    /// </summary>
    public Vector3 TheRotation = new Vector3(0, -45, 0);
    #endregion
    
    public virtual new void Log(object TheMessage)
    {
        if (DoLog)
        {
            Debug.Log("ppRP_TouchRotate : " + TheMessage);
        }
    }
    public virtual new void Awake()
    {
        Log("Awake");

        if (InitOnAwake == true)
        {
            Init();
        }
    }

    public virtual new void Start()
    {
        Log("Start");

        if (InitOnStart == true)
        {
            Init();
        }
    }

    public virtual new void Init()
    {
        Log("Init");

        IsInitiated = true;

        TheTouchArea = new Rect(0, 0, Screen.width, Screen.height);

        if (ExecuteOnInit == true)
        {
            Execute();
        }
    }

    public virtual new void Execute()
    {
        if (IsInitiated != true)
        {
            return;
        }
        // While dragging, the tracked finger is looked up every frame. Phase Ended or Canceled
        // stops the drag, and any other phase moves it.
        if (Dragging == true)
        {
            // If the finger is missing from five or fewer touches, the result has phase Canceled,
            // which ends the drag.
            Touch TheTouch = FindTouchByFingerId(FingerId);
            Log(TheTouch);

            if (TheTouch.phase == TouchPhase.Ended || TheTouch.phase == TouchPhase.Canceled)
            {
                Log("StopDrag");
                StopDragMe();
            }
            else
            {
                DragMe();
            }
        }
        else
        {
            Log("TryToStartDragMe");
            TryToStartDragMe();
        }
        RotateCameraParentGameObject();
    }

    public virtual new void RotateCameraParentGameObject()
    {
        float RetinaPixelsPerPoint = GlobalVariables.ThePlatformResolutionData.RetinaPixelsPerPoint;

        // Halving every frame gives inertia. Once the drag stops updating the velocity, a delta of
        // 20 becomes 10, then 5, then 2.5, and so on. A fresh delta is also halved in the same
        // frame it is measured.
        TheDraggingTouchVelocity *= 0.50f;

        Vector3 TheWishRotation = Vector3.zero;
        // Vertical finger motion pitches around x with the sign reversed, and horizontal motion
        // yaws around y.
        TheWishRotation.x = -TheDraggingTouchVelocity.y;
        TheWishRotation.y = TheDraggingTouchVelocity.x;

        // Dividing by pixels per point makes the turn depend on distance in points, so it matches
        // across screen densities.
        TheWishRotation /= RetinaPixelsPerPoint;

        float MaxWishRotationAll = 50;

        TheWishRotation.x = Mathf.Clamp(TheWishRotation.x, -MaxWishRotationAll, MaxWishRotationAll);
        TheWishRotation.y = Mathf.Clamp(TheWishRotation.y, -MaxWishRotationAll, MaxWishRotationAll);
        TheWishRotation.z = Mathf.Clamp(TheWishRotation.z, -MaxWishRotationAll, MaxWishRotationAll);
        // For example, a 40 pixel horizontal delta at 2 pixels per point becomes 20 after halving
        // and 10 after the division, and adds 5 degrees of yaw.
        TheRotation += TheWishRotation * 0.5f;

        // Pitch stays within -10..30 degrees, while yaw has no limit.
        TheRotation.x = Mathf.Clamp(TheRotation.x, -10, 30);

        CameraParentGameObject.transform.localEulerAngles = TheRotation;

        TheLastDraggingTouchPosition = TheDraggingTouchPosition;
    }

    /// <summary>
    /// Checks only the first five touches. Returns a default Touch when the finger is not among
    /// them, with phase Canceled when the list has no more than five.
    /// </summary>
    public virtual new Touch FindTouchByFingerId(int FindFingerId)
    {
        Touch NoTouch = new Touch();
        Touch[] TheTouchArray = opC_To2_Global.opC_To2_HandlerScript.Touches;

        Touch TheTouch = new Touch();
        TheTouch.phase = TouchPhase.Canceled;

        for (int i = 0; i < TheTouchArray.Length; i++)
        {
            if (i > 4)
            {
                Log("Long Loop!");
                return NoTouch;
            }
            Log("FindTouchByFingerId loop");

            if (TheTouchArray[i].fingerId == FindFingerId)
            {
                TheTouch = TheTouchArray[i];
                break;
            }
        }
        Log(TheTouch);

        return TheTouch;
    }

    public virtual new void Update()
    {
        Execute();
    }

    public virtual new void TryToStartDragMe()
    {
        int[] TouchIdsInTouchArea = opC_To2_Gestures.TouchIdStartedInsideRect(TheTouchArea);

        if (TouchIdsInTouchArea.Length > 0)
        {
            // Only the first id returned is tracked, and other fingers are ignored until this drag
            // ends.
            FingerId = TouchIdsInTouchArea[0];
            StartDragMe();
            // StartDragMe sets the last position to the current one, so the velocity in the first
            // frame is zero.
            DragMe();
        }
    }

    public virtual new void StartDragMe()
    {
        Touch TheTouch = FindTouchByFingerId(FingerId);

        TheLastDraggingTouchPosition = TheTouch.position;

        Dragging = true;
    }

    public virtual new void StopDragMe()
    {
        Dragging = false;
    }

    public virtual new void DragMe()
    {
        Touch TheTouch = FindTouchByFingerId(FingerId);

        TheDraggingTouchPosition = TheTouch.position;

        TheDraggingTouchVelocity = TheDraggingTouchPosition - TheLastDraggingTouchPosition;

        TheLastDraggingTouchPosition = TheTouch.position;
    }
}
