/*
 * Sizes an orthographic camera so one level pixel covers CameraZoom times RetinaPixelsPerPoint
 * screen pixels. Each frame it then places the camera by an integer pixel offset from the level's
 * top-left corner, optionally centred on a followed object and clamped to the level's pixel size.
 * It reads pixels per unit and the current level from the tile-map handler and reads screen data
 * from GlobalVariables, so both must exist before Init runs. Update does nothing until Init has
 * run. The offset is published in opC_TM2_Global.CameraPixelPosition for the parallax layers.
 */
using UnityEngine;

[System.Serializable]
public class opC_TM2_PixelPerfectCamera : MonoBehaviour {
	public bool DoLog = true;
	public bool InitOnAwake = false;
	public bool InitOnStart = false;
	public bool ExecuteOnInit = true;
	private bool IsInitiated = false;
	
	public float CameraZoom = 2f;
	
	public GameObject FollowGameObject;
	
	public int PositionTop = 0;
	public int PositionLeft = 0;

	public bool ConstrainMovement = true;
	
	/// <summary>
	/// Snapshot taken in Init and used for every later sizing and positioning step.
	/// </summary>
	private Vector2 ScreenPixelResolution = new Vector2();
	
	//Log function for displaying debug logs
	public virtual void Log(object TheMessage) {
		if (DoLog == true) {
			Debug.Log("opC_TM2_PixelPerfectCamera : " + TheMessage);
		}
	}

	//called at initialization of scene
	public virtual void Awake() {
		Log("Awake");
		
		opC_TM2_Global.opC_TM2_PixelPerfectCameraScript = this;
		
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
			int PixelsPerUnit = opC_TM2_Global.opC_TM2_TileMapHandlerScript.PixelsPerUnit;//project setting
			Log(PixelsPerUnit);
			
			//get retina set in globalvariables when scene started
			float RetinaPixelsPerPoint  = GlobalVariables.ThePlatformResolutionData.RetinaPixelsPerPoint;
			Log(RetinaPixelsPerPoint);
			
			Log (CameraZoom);
			ScreenPixelResolution = GlobalVariables.ThePlatformResolutionData.ScreenPixelResolution;
			
			Log(ScreenPixelResolution.x);
			Log(ScreenPixelResolution.y);
			
			// This reduces to height / (2 * PixelsPerUnit * CameraZoom * RetinaPixelsPerPoint).
			// For example, a height of 600, 16 pixels per unit, zoom 2 and retina 1 give 600 / 64
			// = 9.375 units, so the view is 18.75 units or 300 level pixels tall, with each level
			// pixel drawn as 2 screen pixels.
			float TheOrthograpicSize = (ScreenPixelResolution.x * (1 / (((ScreenPixelResolution.x / ScreenPixelResolution.y) * 1.0f) * 2.0f * PixelsPerUnit * (CameraZoom * RetinaPixelsPerPoint)))) * 1.0f;
				
			Log(TheOrthograpicSize);
			
			GetComponent<Camera>().orthographicSize = TheOrthograpicSize;
			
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
		
		PositionCamera();
	}

	//executes every frame
	public virtual void Update() {
		
		Execute();
		
	}
	
	//move the camera
	public virtual void PositionCamera() {
		float RetinaPixelsPerPoint  = GlobalVariables.ThePlatformResolutionData.RetinaPixelsPerPoint;
		
		CLASS_TM2_file TheMapFile = opC_TM2_Global.opC_TM2_TileMapHandlerScript.TileMapFile;
		int TheLevelIndex = opC_TM2_Global.opC_TM2_TileMapHandlerScript.LevelIndex;
		
		int PixelsPerUnit = opC_TM2_Global.opC_TM2_TileMapHandlerScript.PixelsPerUnit;
	
		//reposition to follow
		if(FollowGameObject) {
			// Centres on the target: its world position in level pixels minus half the visible
			// span in level pixels. The y value is negated because level pixels run downward while
			// world y runs upward.
			PositionLeft = (int)(Mathf.Round(FollowGameObject.transform.position.x * PixelsPerUnit) - (ScreenPixelResolution.x * 0.5f / (CameraZoom * RetinaPixelsPerPoint)));
			
		 	PositionTop = (int)(-Mathf.Round(FollowGameObject.transform.position.y * PixelsPerUnit) - (ScreenPixelResolution.y * 0.5f / (CameraZoom * RetinaPixelsPerPoint)));
		}

		//check if out of level
		if(ConstrainMovement == true) {
			// Clamps to the range from 0 to the level width minus the visible width. When the
			// level is narrower than the view, that upper bound is negative and Clamp returns it,
			// so the Max with 0 pins the offset to 0.
			PositionLeft = (int)Mathf.Max(0f, Mathf.Clamp(PositionLeft, 0, TheMapFile.arrayOfLevels[TheLevelIndex].levelPixelSize.INTEGER_width - (ScreenPixelResolution.x * (1.0f / (CameraZoom * RetinaPixelsPerPoint)))));
			
			PositionTop = (int)Mathf.Max(0f, Mathf.Clamp(PositionTop, 0, TheMapFile.arrayOfLevels[TheLevelIndex].levelPixelSize.INTEGER_height - (ScreenPixelResolution.y * (1.0f / (CameraZoom * RetinaPixelsPerPoint)))));
		}
		//position camera and save its position in a global variable
		opC_TM2_Global.CameraPixelPosition = new Vector2(PositionLeft, PositionTop);

		// The camera centre in world units is half the visible span plus the offset divided by
		// pixels per unit, with y negated and z set to -10.
		transform.position = new Vector3((ScreenPixelResolution.x * (1 / (PixelsPerUnit * (CameraZoom * RetinaPixelsPerPoint)) * 0.5f) + ((1.0f / (PixelsPerUnit * 1.0f)) * PositionLeft)), -((ScreenPixelResolution.y * (1 / (PixelsPerUnit * (CameraZoom * RetinaPixelsPerPoint)) * 0.5f)) + ((1.0f / (PixelsPerUnit * 1.0f)) * PositionTop)), -10);
	}

	//contains functionality if script is triggered by a scene
}
